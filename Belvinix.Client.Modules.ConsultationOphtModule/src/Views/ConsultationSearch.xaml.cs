/*
 * Hosts the consultation search view and sets the view model that Ninject injects as its data
 * context.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.ConsultationOphtModule.ViewModels;
using Ninject;

namespace Belvinix.Client.Modules.ConsultationOphtModule.Views
{
    public partial class ConsultationSearch : UserControl
    {
        [Inject]
        public ConsultationSearch(ConsultationSearchVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
