/*
 * Shows the agenda text favourites settings, with the AgendaTextFavouritesSettingsVM that Ninject
 * injects set as DataContext for its XAML bindings.
 */
using System.Windows.Controls;
using Belvinix.Client.Modules.AgendaModule.ViewModels;
using Ninject;

namespace Belvinix.Client.Modules.AgendaModule.Views
{
    public partial class AgendaTextFavouritesSettings : UserControl
    {
        [Inject]
        public AgendaTextFavouritesSettings(AgendaTextFavouritesSettingsVM viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
