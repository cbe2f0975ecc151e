/*
 * The module places this control in the footer region at start, and Ninject injects the view model
 * that the control binds to.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.UserModule.ViewModels;
using Ninject;

namespace Belvinix.Client.Modules.UserModule.Views
{
    public partial class Footer : UserControl
    {
        [Inject]
        public Footer(FooterVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
