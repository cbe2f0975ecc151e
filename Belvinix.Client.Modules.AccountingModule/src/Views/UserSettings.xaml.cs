/*
 * Code-behind for the user settings view, which builds its XAML controls and takes the injected
 * UserSettingsVM as data context.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.AccountingModule.ViewModels;

namespace Belvinix.Client.Modules.AccountingModule.Views
{
    public partial class UserSettings : UserControl
    {
        public UserSettings(UserSettingsVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
