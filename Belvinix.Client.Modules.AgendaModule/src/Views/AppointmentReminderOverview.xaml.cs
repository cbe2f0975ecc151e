/*
 * Shows the reminder overview; the injected AppointmentReminderOverviewVM becomes DataContext, so
 * the XAML binds to its list, filter and commands.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.AgendaModule.ViewModels;
using Ninject;

namespace Belvinix.Client.Modules.AgendaModule.Views
{
    public partial class AppointmentReminderOverview : UserControl
    {
        [Inject]
        public AppointmentReminderOverview(AppointmentReminderOverviewVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
