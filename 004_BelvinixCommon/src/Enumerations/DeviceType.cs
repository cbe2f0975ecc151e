namespace Belvinix.Common.Enumerations
{
    /// <summary>
    /// The kind of a connected device; a plain enum, because device attributes take it as argument.
    /// </summary>
    public enum DeviceType
    {
        Export,
        TonometerX
    }
}
