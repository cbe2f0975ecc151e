/*
 * Picks an ItemColor for an invoice row from its status: open or incorrect invoices are red,
 * reminded ones yellow, sent ones green until they age, and every other status gets the default
 * color. Only Convert is used; writing back throws NotSupportedException.
 */
namespace Belvinix.Client.Modules.AccountingModule.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    using Belvinix.Client.Libs.Controls.ColoredItem;
    using Belvinix.Common.Enumerations;
    using Belvinix.Common.Interfaces.Entities;

    public class InvoiceColorConverter : IValueConverter
    {
        #region Public Methods and Operators

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var invoice = value as IInvoiceCh;

            if ((invoice.State == InvoiceStatusType.Open) || (invoice.State == InvoiceStatusType.Incorrect))
            {
                return ItemColor.Red;
            }

            if (invoice.State == InvoiceStatusType.Reminded)
            {
                return ItemColor.Yellow;
            }

            if (invoice.State == InvoiceStatusType.Sent)
            {
                // Age runs from the date of the current state to today; only strictly more than 30
                // days turns a sent invoice yellow, so one whose state date is midnight exactly 30
                // days ago stays green.
                if ((DateTime.Today - invoice.CurrentState.Date).TotalDays > 30)
                {
                    return ItemColor.Yellow;
                }

                return ItemColor.Green;
            }

            return ItemColor.Default;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
