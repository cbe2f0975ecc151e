/*
 * Code-behind for the Sent view, which builds its XAML controls and takes the injected SentVM as
 * data context.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.AccountingModule.ViewModels;

namespace Belvinix.Client.Modules.AccountingModule.Views
{
    public partial class Sent : UserControl
    {
        public Sent(SentVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
