/*
 * Code-behind for the invoice selection view, which builds its XAML controls and binds to the
 * injected SelectInvoiceVM.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.AccountingModule.ViewModels;

namespace Belvinix.Client.Modules.AccountingModule.Views
{
    public partial class SelectInvoice : UserControl
    {
        public SelectInvoice(SelectInvoiceVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
