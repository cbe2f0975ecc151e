/*
 * Rejected state at sort position 5, and the only state whose flags allow reopening. It also
 * allows deletion and PDF output but not editing, sending or printing. It records whether the
 * rejection was processed, plus Insurance and Contact text.
 */
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    public class InvoiceStatusRejected : InvoiceStatus, IInvoiceStatusRejected
    {
        private bool _isProcessed;
        private string _insurance;
        private string _contact;

        /// <summary>
        /// IsProcessed is false on a new instance, including one created by InvoiceStatus.FromType.
        /// </summary>
        public bool IsProcessed { get => _isProcessed; set { if (_isProcessed != value) { _isProcessed = value; IsChanged = true; OnPropertyChanged(nameof(IsProcessed)); } } }
        public string Insurance { get => _insurance; set { if (!string.Equals(_insurance, value)) { _insurance = value; IsChanged = true; OnPropertyChanged(nameof(Insurance)); } } }
        public string Contact { get => _contact; set { if (!string.Equals(_contact, value)) { _contact = value; IsChanged = true; OnPropertyChanged(nameof(Contact)); } } }
        public override int SortIndex => 5;
        public override bool CanDelete => true;
        public override bool CanSend => false;
        public override bool CanPrint => false;
        public override bool CanPdf => true;
        public override bool CanReopen => true;
        public override bool CanEditInvoice => false;
        public override InvoiceStatusType Type => InvoiceStatusType.Rejected;
    }
}
