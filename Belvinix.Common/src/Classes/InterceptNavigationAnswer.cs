namespace Belvinix.Common.Classes
{
    /// <summary>
    /// The answer of the navigation intercept window when a view with unsaved changes is left.
    /// </summary>
    public enum InterceptNavigationAnswer
    {
        SaveAndContinue,
        RejectAndContinue,
        GoBack
    }
}
