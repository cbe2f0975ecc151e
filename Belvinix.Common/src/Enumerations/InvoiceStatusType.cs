/*
 * Models invoice statuses as Enumeration instances and works out, from the numeric Value alone,
 * which actions a status allows. Each Can property returns false when Value is null. Otherwise it
 * checks Value against a fixed list of status numbers, so renumbering a status changes its
 * permissions.
 */
using System;
using System.Linq;

namespace Belvinix.Common.Enumerations
{
    public class InvoiceStatusType : Enumeration
    {
        /// <summary>
        /// True for Open, Incorrect, Sent, Paid and Rejected (0 to 4). Reminded (5), Deleted (6)
        /// and Undefined give false.
        /// </summary>
        public bool CanDelete
        {
            get
            {
                if (Value == null) return false;
                return new[] { 0, 1, 2, 3, 4 }.Contains(Value.Value);
            }
        }

        public bool CanSend
        {
            get
            {
                if (Value == null) return false;
                return new[] { 0 }.Contains(Value.Value);
            }
        }

        public bool CanPrint
        {
            get
            {
                if (Value == null) return false;
                return new[] { 0 }.Contains(Value.Value);
            }
        }

        public bool CanRemind
        {
            get
            {
                if (Value == null) return false;
                // Reminding applies to Sent (2) and to an invoice already Reminded (5), so a
                // reminded invoice stays remindable.
                return new[] { 2, 5 }.Contains(Value.Value);
            }
        }

        public bool CanPdf
        {
            get
            {
                if (Value == null) return false;
                // Every status from Sent (2) through Reminded (5) allows a PDF. Open and Incorrect
                // do not.
                return new[] { 2, 3, 4, 5 }.Contains(Value.Value);
            }
        }

        public bool CanReopen
        {
            get
            {
                if (Value == null) return false;
                // Only Rejected (4) can be reopened.
                return new[] { 4 }.Contains(Value.Value);
            }
        }

        public bool CanEditInvoice
        {
            get
            {
                if (Value == null) return false;
                // Covers 0 to 5, so only Deleted (6) and Undefined (null) block editing.
                return new[] { 0, 1, 2, 3, 4, 5 }.Contains(Value.Value);
            }
        }

        public InvoiceStatusType()
        {
        }

        private InvoiceStatusType(int? value, String displayName) : base(value, displayName)
        {
        }

        public static InvoiceStatusType Undefined = new InvoiceStatusType(null, "Undefined");
        public static InvoiceStatusType Open = new InvoiceStatusType(0, "Open");
        public static InvoiceStatusType Incorrect = new InvoiceStatusType(1, "Incorrect");
        public static InvoiceStatusType Sent = new InvoiceStatusType(2, "Sent");
        public static InvoiceStatusType Paid = new InvoiceStatusType(3, "Paid");
        public static InvoiceStatusType Rejected = new InvoiceStatusType(4, "Rejected");
        public static InvoiceStatusType Reminded = new InvoiceStatusType(5, "Reminded");
        public static InvoiceStatusType Deleted = new InvoiceStatusType(6, "Deleted");
    }
}
