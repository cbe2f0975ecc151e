/*
 * Code-behind for the block settings view: it loads the XAML content and makes the given
 * BlockSettingsVM its binding source.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.AccountingModule.ViewModels;

namespace Belvinix.Client.Modules.AccountingModule.Views
{
    public partial class BlockSettings : UserControl
    {
        public BlockSettings (BlockSettingsVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;            
        }

        
    }
}
