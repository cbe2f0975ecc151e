/*
 * Code-behind for the Open view, which builds its XAML controls and takes the injected OpenVM as
 * data context.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.AccountingModule.ViewModels;

namespace Belvinix.Client.Modules.AccountingModule.Views
{
    public partial class Open : UserControl
    {
        public Open(OpenVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
