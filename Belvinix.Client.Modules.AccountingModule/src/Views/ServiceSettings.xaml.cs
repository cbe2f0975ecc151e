/*
 * Code-behind for the service settings view, which builds its XAML controls and binds to the
 * injected ServiceSettingsVM.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.AccountingModule.ViewModels;

namespace Belvinix.Client.Modules.AccountingModule.Views
{
    public partial class ServiceSettings : UserControl
    {
        public ServiceSettings(ServiceSettingsVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
