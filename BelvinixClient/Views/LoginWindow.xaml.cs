using System.Windows;
using Belvinix.Common.ViewModel;

namespace Belvinix.Client.Views
{
    /// <summary>
    /// Hosts the login region; it closes when the login view model asks to, after a login.
    /// </summary>
    public partial class LoginWindow : Window
    {
        public LoginWindow()
        {
            InitializeComponent();
            var viewModel = (ViewModelBase)((FrameworkElement)LoginRegion.Content).DataContext;
            viewModel.CloseRequested += (s, e) => Close();
        }
    }
}
