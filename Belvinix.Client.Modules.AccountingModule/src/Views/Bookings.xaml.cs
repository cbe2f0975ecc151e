/*
 * Code-behind for the bookings grid: it binds the grid to BookingsVM and tints each row as the
 * grid loads it. A booking whose payment difference exceeds 2 in magnitude turns light red, and a
 * manually read booking turns light orange.
 */
using System;
using System.Windows.Controls;

using Belvinix.Client.Modules.AccountingModule.ViewModels;
using Belvinix.Common.Classes;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.ComplexTypes;

using Ninject;

namespace Belvinix.Client.Modules.AccountingModule.Views
{
    public partial class Bookings : UserControl
    {
        [Inject]
        public Bookings(BookingsVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            // The DataGrid's rows are coloured as they load.
            Grid.LoadingRow += (s, e) => RadGridView_RowLoaded(s, new Telerik.Windows.Controls.GridView.RowLoadedEventArgs(e.Row, e.Row.Item));
            
        }

        /// <summary>
        /// Red wins over orange: a Manual booking with PaymentDifference -3 turns red. A booking
        /// with difference exactly 2 is tinted only if it is Manual. A null item leaves the row's
        /// background as it was.
        /// </summary>
        private void RadGridView_RowLoaded(object sender, Telerik.Windows.Controls.GridView.RowLoadedEventArgs e)
        {
            var invoiceBooking = (IInvoiceBooking)e.DataElement;
            if (invoiceBooking != null && (Math.Abs(invoiceBooking.PaymentDifference) > 2))
            {
                e.Row.Background = new System.Windows.Media.SolidColorBrush(ColorHelper.LightRed.Item1);
            }
            else if (invoiceBooking != null && (invoiceBooking.ReadType == BookingReadingType.Manual))
            {
                e.Row.Background = new System.Windows.Media.SolidColorBrush(ColorHelper.LightOrange.Item1);

            }
        }
    }
}
