/*
 * Ninject builds this view through its marked constructor and hands in the view model that the
 * XAML binds to.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.PatientModule.ViewModels;
using Ninject;

namespace Belvinix.Client.Modules.PatientModule.Views
{
    public partial class PatientDetail : UserControl
    {
        [Inject]
        public PatientDetail(PatientDetailVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
