/*
 * Paid state at sort position 3, carrying payment details: the amount, free text (up to 1000
 * characters by annotation), a processing date and a nullable ReadType, each with the usual
 * change-tracked setter. The invoice is closed to editing, sending, printing and reopening, while
 * PDF output and deletion stay allowed.
 */
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;
using System;
using System.ComponentModel.DataAnnotations;

namespace Belvinix.Common.Data.Entities
{
    public class InvoiceStatusPaid : InvoiceStatus, IInvoiceStatusPaid
    {
        private decimal _amount;
        private string _text;
        private DateTime _processDate;
        private int? _readType;

        public decimal Amount { get => _amount; set { if (!Equals(_amount, value)) { _amount = value; IsChanged = true; OnPropertyChanged(nameof(Amount)); } } }
        [StringLength(1000)]
        public string Text { get => _text; set { if (!string.Equals(_text, value)) { _text = value; IsChanged = true; OnPropertyChanged(nameof(Text)); } } }
        public DateTime ProcessDate { get => _processDate; set { if (!Equals(_processDate, value)) { _processDate = value; IsChanged = true; OnPropertyChanged(nameof(ProcessDate)); } } }
        /// <summary>
        /// Equals treats two nulls as equal, so clearing an already empty ReadType raises nothing
        /// and leaves IsChanged alone.
        /// </summary>
        public int? ReadType { get => _readType; set { if (!Equals(_readType, value)) { _readType = value; IsChanged = true; OnPropertyChanged(nameof(ReadType)); } } }
        public override int SortIndex => 3;
        public override bool CanDelete => true;
        public override bool CanSend => false;
        public override bool CanPrint => false;
        public override bool CanPdf => true;
        public override bool CanReopen => false;
        public override bool CanEditInvoice => false;
        public override InvoiceStatusType Type => InvoiceStatusType.Paid;
    }
}
