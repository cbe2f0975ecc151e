/*
 * Ninject calls the marked constructor with the view model, which becomes the data context that
 * the XAML bindings read.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.PatientModule.ViewModels;
using Ninject;

namespace Belvinix.Client.Modules.PatientModule.Views
{
    public partial class InsuranceSettings : UserControl
    {
        [Inject]
        public InsuranceSettings(InsuranceSettingsVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
