namespace Belvinix.Common.Enumerations
{
    /// <summary>
    /// The kind of a connected device; a plain enum, because device attributes take it as argument.
    /// </summary>
    public enum DeviceType
    {
        Export,
        TonometerX,
        /// <summary>
        /// Only sends its measurements; nothing can be exported to it.
        /// </summary>
        Import
    }
}
