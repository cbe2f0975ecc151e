using System.Windows;
using System.Windows.Controls;
using Belvinix.Client.Modules.UserModule.ViewModels;

namespace Belvinix.Client.Modules.UserModule.Views
{
    /// <summary>
    /// Its view model comes from the window that hosts it.
    /// </summary>
    public partial class AskPassword : UserControl
    {
        public AskPassword()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A PasswordBox does not bind its password, so the three are handed to the view model as
        /// typed.
        /// </summary>
        private void PasswordChanged(object sender, RoutedEventArgs e)
        {
            var viewModel = (AskPasswordVM)DataContext;
            viewModel.OldPassword = OldPasswordBox.Password;
            viewModel.NewPassword1 = NewPassword1Box.Password;
            viewModel.NewPassword2 = NewPassword2Box.Password;
        }
    }
}
