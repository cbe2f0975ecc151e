/*
 * Hosts the refraction history view and sets the view model that Ninject injects as its data
 * context.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.ConsultationOphtModule.ViewModels;
using Ninject;

namespace Belvinix.Client.Modules.ConsultationOphtModule.Views
{
    public partial class RefractionHistory : UserControl
    {
        [Inject]
        public RefractionHistory(RefractionHistoryVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
