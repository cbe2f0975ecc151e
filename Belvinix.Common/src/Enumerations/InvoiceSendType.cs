namespace Belvinix.Common.Enumerations
{
    /// <summary>
    /// Holds the InvoiceSendType instances: Undefined with a null value, then Electronic, Print and
    /// Manual numbered 0 to 2.
    /// </summary>
    public class InvoiceSendType : Enumeration
    {
        public static InvoiceSendType Undefined = new InvoiceSendType(null, "Undefined");
        public static InvoiceSendType Electronic = new InvoiceSendType(0, "Electronic");
        public static InvoiceSendType Print = new InvoiceSendType(1, "Print");
        public static InvoiceSendType Manual = new InvoiceSendType(2, "Manual");

        public InvoiceSendType()
        {
        }

        private InvoiceSendType(int? value, string displayName)
            : base(value, displayName)
        {
        }
    }
}
