/*
 * Code-behind for the server options view: Ninject calls the marked constructor, which loads the
 * XAML and makes OptionsVM its binding source.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.AccountingModule.ViewModels;
using Ninject;

namespace Belvinix.Client.Modules.AccountingModule.Views
{
    public partial class Options : UserControl
    {
        [Inject]
        public Options (OptionsVM viewModel)
        {
            InitializeComponent();            
            DataContext = viewModel;            
        }

        
    }
}
