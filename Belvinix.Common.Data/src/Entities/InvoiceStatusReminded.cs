/*
 * Reminder state at sort position 4. It tracks a ReminderLevel and a nullable SumexTimestamp with
 * change-tracked setters. It permits only deletion and PDF output, so the invoice stays closed to
 * editing, sending, printing and reopening.
 */
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    public class InvoiceStatusReminded : InvoiceStatus, IInvoiceStatusReminded
    {
        private int? _sumexTimestamp;
        private int _reminderLevel;

        public int? SumexTimestamp { get => _sumexTimestamp; set { if (!Equals(_sumexTimestamp, value)) { _sumexTimestamp = value; IsChanged = true; OnPropertyChanged(nameof(SumexTimestamp)); } } }
        /// <summary>
        /// ReminderLevel is a plain int with no range check here, and a new instance starts at 0.
        /// </summary>
        public int ReminderLevel { get => _reminderLevel; set { if (_reminderLevel != value) { _reminderLevel = value; IsChanged = true; OnPropertyChanged(nameof(ReminderLevel)); } } }
        public override int SortIndex => 4;
        public override bool CanDelete => true;
        public override bool CanSend => false;
        public override bool CanPrint => false;

        public override bool CanPdf => true;
        public override bool CanReopen => false;
        public override bool CanEditInvoice => false;
        public override InvoiceStatusType Type => InvoiceStatusType.Reminded;
    }
}
