using System.Windows.Controls;
using Belvinix.Client.Modules.UserModule.ViewModels;
using Ninject;

namespace Belvinix.Client.Modules.UserModule.Views
{
    public partial class HomeTodoPanel : UserControl
    {
        /// <summary>
        /// Ninject calls this constructor; the view model becomes the binding source.
        /// </summary>
        [Inject]
        public HomeTodoPanel(HomeTodoPanelVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
