namespace Belvinix.Client.Libs.DeviceOpht.Core
{
    /// <summary>
    ///     The control characters of the serial protocols, as strings.
    /// </summary>
    public static class AsciiChar
    {
        public const string Soh = "\x01";
        public const string Stx = "\x02";
        public const string Etx = "\x03";
        public const string Eot = "\x04";
        public const string Enq = "\x05";
        public const string Ack = "\x06";
        public const string Lf = "\n";
        public const string Cr = "\r";
        public const string Etb = "\x17";

        /// <summary>
        ///     Every control character above, e.g. to split a message into its records.
        /// </summary>
        public static readonly char[] All = (Soh + Stx + Etx + Eot + Enq + Ack + Lf + Cr + Etb).ToCharArray();

        /// <summary>
        ///     Replaces the written names [SOH], [STX], [ETX], [EOT], [ETB], [CR] and [LF] by their
        ///     characters, e.g. "[SOH]CRM[EOT]" gives "\x01CRM\x04".
        /// </summary>
        public static string Parse(string text)
        {
            return text.Replace("[SOH]", Soh).Replace("[STX]", Stx).Replace("[ETX]", Etx).Replace("[EOT]", Eot)
                .Replace("[ETB]", Etb).Replace("[CR]", Cr).Replace("[LF]", Lf);
        }
    }
}
