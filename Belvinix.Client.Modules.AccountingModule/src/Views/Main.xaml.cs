/*
 * Code-behind for the accounting main view; the injected AccountingMainVM becomes its data context
 * once the XAML controls are built.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.AccountingModule.ViewModels;

namespace Belvinix.Client.Modules.AccountingModule.Views
{
    public partial class Main : UserControl
    {
        public Main(AccountingMainVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
