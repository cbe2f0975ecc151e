/*
 * Deleted state at sort position 6. Every permission flag is false, so none of the covered actions
 * (delete, send, print, PDF, reopen, edit) is allowed once an invoice reaches it.
 */
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    public class InvoiceStatusDeleted : InvoiceStatus, IInvoiceStatusDeleted
    {
        public override int SortIndex => 6;
        public override bool CanDelete => false;
        public override bool CanSend => false;
        public override bool CanPrint => false;
        public override bool CanPdf => false;
        public override bool CanReopen => false;
        public override bool CanEditInvoice => false;
        public override InvoiceStatusType Type => InvoiceStatusType.Deleted;
    }
}
