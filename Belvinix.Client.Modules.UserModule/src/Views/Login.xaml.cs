using System.Windows;
using System.Windows.Controls;
using Belvinix.Client.Modules.UserModule.ViewModels;
using Ninject;

namespace Belvinix.Client.Modules.UserModule.Views
{
    public partial class Login : UserControl
    {
        [Inject]
        public Login(LoginVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            // The view model clears the password after each attempt; the box shows that.
            viewModel.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(LoginVM.Password) && string.IsNullOrEmpty(viewModel.Password))
                    PasswordBox.Clear();
            };
        }

        /// <summary>
        /// A PasswordBox does not bind its password, so it is handed to the view model as typed.
        /// </summary>
        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            ((LoginVM)DataContext).Password = PasswordBox.Password;
        }
    }
}
