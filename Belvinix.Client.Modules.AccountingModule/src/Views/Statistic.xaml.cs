/*
 * Code-behind for the statistic view, which builds its XAML controls and takes the injected
 * StatisticVM as data context.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.AccountingModule.ViewModels;

namespace Belvinix.Client.Modules.AccountingModule.Views
{
    public partial class Statistic : UserControl
    {
        public Statistic(StatisticVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
