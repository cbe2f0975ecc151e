/*
 * Hosts the patient classifications view and sets the view model that Ninject injects as its data
 * context.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.ConsultationOphtModule.ViewModels;
using Ninject;

namespace Belvinix.Client.Modules.ConsultationOphtModule.Views
{
    public partial class OphtPatientClassifications : UserControl
    {
        [Inject]
        public OphtPatientClassifications(OphtPatientClassificationsVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
