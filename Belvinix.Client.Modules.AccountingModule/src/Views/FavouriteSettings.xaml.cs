/*
 * Code-behind for the favourite settings view: Ninject calls the marked constructor, which loads
 * the XAML and makes FavouriteSettingsVM its binding source.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.AccountingModule.ViewModels;
using Ninject;

namespace Belvinix.Client.Modules.AccountingModule.Views
{
    public partial class FavouriteSettings : UserControl
    {
        [Inject]
        public FavouriteSettings (FavouriteSettingsVM viewModel)
        {
            InitializeComponent();            
            DataContext = viewModel;            
        }

        
    }
}
