/*
 * Code-behind for the Paid view, which builds its XAML controls and takes the injected PaidVM as
 * data context.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.AccountingModule.ViewModels;

namespace Belvinix.Client.Modules.AccountingModule.Views
{
    public partial class Paid : UserControl
    {
        public Paid(PaidVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
