namespace Belvinix.Common.Enumerations
{
    /// <summary>
    /// Kept apart from Enumeration: the value converter expects exactly one FromValue method there.
    /// </summary>
    public static class EnumerationExtensions
    {
        public static T FromValue<T>(this int? value) where T : Enumeration
        {
            return Enumeration.FromValue<T>(value);
        }
    }
}
