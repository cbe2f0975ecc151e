/*
 * Code-behind for the change-invoice-status view; it only loads the XAML and sets no binding
 * source.
 */
using System.Windows.Controls;

namespace Belvinix.Client.Modules.AccountingModule.Views
{
    public partial class ChangeInvoiceStatus : UserControl
    {
        public ChangeInvoiceStatus()
        {
            InitializeComponent();
        }
    }
}
