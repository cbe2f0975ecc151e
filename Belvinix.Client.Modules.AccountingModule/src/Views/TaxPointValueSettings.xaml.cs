/*
 * Code-behind for the tax point value settings view, which builds its XAML controls and binds to
 * the injected TaxPointValueSettingsVM.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.AccountingModule.ViewModels;

namespace Belvinix.Client.Modules.AccountingModule.Views
{
    public partial class TaxPointValueSettings : UserControl
    {
        public TaxPointValueSettings(TaxPointValueSettingsVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
