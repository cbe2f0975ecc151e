/*
 * Code-behind for the user invoices statistic view, which builds its XAML controls and binds to
 * the injected UserInvoiceStatisticVM.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.AccountingModule.ViewModels;

namespace Belvinix.Client.Modules.AccountingModule.Views
{
    public partial class UserInvoicesStatistic : UserControl
    {
        public UserInvoicesStatistic(UserInvoiceStatisticVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
