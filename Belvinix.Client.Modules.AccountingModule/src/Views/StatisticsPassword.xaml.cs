using System.Windows;
using System.Windows.Controls;
using Belvinix.Client.Modules.AccountingModule.ViewModels;

namespace Belvinix.Client.Modules.AccountingModule.Views
{
    public partial class StatisticsPassword : UserControl
    {
        /// <summary>
        /// The dialog window sets the view model as the data context.
        /// </summary>
        public StatisticsPassword()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A PasswordBox does not bind its password, so it is handed to the view model as typed.
        /// </summary>
        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            ((StatisticsPasswordVM)DataContext).Password = PasswordBox.Password;
        }
    }
}
