/*
 * State for an invoice flagged Incorrect, at sort position 1. The invoice may still be edited,
 * deleted or rendered to PDF, but it cannot be sent, printed or reopened.
 */
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    public class InvoiceStatusError : InvoiceStatus, IInvoiceStatusError
    {
        public override int SortIndex => 1;
        public override bool CanDelete => true;
        public override bool CanSend => false;
        public override bool CanPrint => false;
        public override bool CanPdf => true;
        public override bool CanReopen => false;
        public override InvoiceStatusType Type => InvoiceStatusType.Incorrect;
        public override bool CanEditInvoice => true;
    }
}
