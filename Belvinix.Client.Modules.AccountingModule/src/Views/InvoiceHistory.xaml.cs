/*
 * Code-behind for the invoice history view: it loads the XAML and, when a view model is given,
 * binds to it.
 */
using System.Windows;
using System.Windows.Controls;
using Belvinix.Client.Modules.AccountingModule.ViewModels;
using Telerik.Windows.Controls;

namespace Belvinix.Client.Modules.AccountingModule.Views
{
    public partial class InvoiceHistory : UserControl
    {
        public InvoiceHistory()
        {
            InitializeComponent();
        }

        public InvoiceHistory(InvoiceHistoryVM viewModel)
        {            
            InitializeComponent();
            DataContext = viewModel;
        }

        /// <summary>
        /// Copies the root element's Language to the grid once it loads, so the grid formats values
        /// such as dates by the view's culture. A sender that is not a RadGridView is ignored.
        /// </summary>
        private void DateGrid_Loaded(object sender, RoutedEventArgs e)
        {
            var radGrid = sender as RadGridView;
            if (radGrid != null)
                radGrid.Language = Root.Language;
        }
    }
}
