/*
 * Hosts the device settings view and sets the injected OphtDeviceSettingsVM as its data context.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.ConsultationOphtModule.ViewModels;
using Ninject;

namespace Belvinix.Client.Modules.ConsultationOphtModule.Views
{
    public partial class DeviceSettings : UserControl
    {
        [Inject]
        public DeviceSettings(OphtDeviceSettingsVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
