/*
 * The reporting module binds this view under its view name, and Ninject supplies the
 * CreateDocumentVM that it binds against.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.Reporting.ViewModels;
using Ninject;

namespace Belvinix.Client.Modules.Reporting.Views
{
    public partial class CreateReport : UserControl
    {
        [Inject]
        public CreateReport(CreateDocumentVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
