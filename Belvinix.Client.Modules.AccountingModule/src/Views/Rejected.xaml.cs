/*
 * Code-behind for the Rejected view, which builds its XAML controls and takes the injected
 * RejectedVM as data context.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.AccountingModule.ViewModels;

namespace Belvinix.Client.Modules.AccountingModule.Views
{
    public partial class Rejected : UserControl
    {
        public Rejected(RejectedVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
