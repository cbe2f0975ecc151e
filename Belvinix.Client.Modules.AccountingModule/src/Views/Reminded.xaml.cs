/*
 * Code-behind for the Reminded view, which builds its XAML controls and takes the injected
 * RemindedVM as data context.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.AccountingModule.ViewModels;

namespace Belvinix.Client.Modules.AccountingModule.Views
{
    public partial class Reminded : UserControl
    {
        public Reminded(RemindedVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
