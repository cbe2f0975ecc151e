/*
 * This control is bound under the user administration view name, and Ninject injects the view
 * model that becomes its data context.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.UserModule.ViewModels;
using Ninject;

namespace Belvinix.Client.Modules.UserModule.Views
{
    public partial class UserAdmin : UserControl
    {
        [Inject]
        public UserAdmin(UserAdminVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
