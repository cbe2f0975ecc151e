/*
 * Hosts the main consultation view and sets the view model that Ninject injects as its data
 * context.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.ConsultationOphtModule.ViewModels;
using Ninject;

namespace Belvinix.Client.Modules.ConsultationOphtModule.Views
{
    public partial class ConsultationMain : UserControl
    {
        [Inject]
        public ConsultationMain(ConsultationMainVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
