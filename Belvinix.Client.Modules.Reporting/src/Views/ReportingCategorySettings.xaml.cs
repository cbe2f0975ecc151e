/*
 * Navigating to the category settings view name makes Ninject build this control and pass in the
 * view model that its XAML binds to.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.Reporting.ViewModels;
using Ninject;

namespace Belvinix.Client.Modules.Reporting.Views
{
    public partial class ReportingCategorySettings : UserControl
    {
        [Inject]
        public ReportingCategorySettings(ReportingCategorySettingsVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
