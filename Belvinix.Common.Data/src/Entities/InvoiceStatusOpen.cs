/*
 * Starting state at sort position 0, and the only state whose flags allow sending and printing.
 * Editing, deleting and PDF output are allowed too; reopening is not.
 */
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    public class InvoiceStatusOpen : InvoiceStatus, IInvoiceStatusOpen
    {
        public override int SortIndex => 0;
        public override bool CanDelete => true;
        public override bool CanSend => true;
        public override bool CanPrint => true;
        public override bool CanPdf => true;
        public override bool CanReopen => false;
        public override InvoiceStatusType Type => InvoiceStatusType.Open;
        public override bool CanEditInvoice => true;
    }
}
