/*
 * Shows the week view, with the WeekViewVM that Ninject injects set as DataContext for its XAML
 * bindings.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.AgendaModule.ViewModels;
using Ninject;

namespace Belvinix.Client.Modules.AgendaModule.Views
{
    public partial class WeekView : UserControl
    {
        [Inject]
        public WeekView(WeekViewVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
