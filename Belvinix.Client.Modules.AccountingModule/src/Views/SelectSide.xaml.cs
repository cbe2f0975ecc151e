/*
 * Code-behind for the side selection view, which builds its XAML controls and binds to the
 * injected SelectSideVM.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.AccountingModule.ViewModels;

namespace Belvinix.Client.Modules.AccountingModule.Views
{
    public partial class SelectSide : UserControl
    {
        public SelectSide(SelectSideVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
