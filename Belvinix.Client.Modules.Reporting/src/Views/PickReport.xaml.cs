/*
 * Ninject resolves this view under its reporting view name and passes in the view model that
 * becomes the data context for its bindings.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.Reporting.ViewModels;
using Ninject;

namespace Belvinix.Client.Modules.Reporting.Views
{
    public partial class PickReport : UserControl
    {
        [Inject]
        public PickReport(PickReportVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
