using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;

namespace Belvinix.Client.Views
{
    /// <summary>
    /// The settings screen: one tab a settings region, filled by the navigation service. Its
    /// DataContext is the strings, so the screen itself confirms leaving, for its settings views.
    /// </summary>
    public partial class Settings : UserControl, IConfirmNavigationRequest
    {
        public Settings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each settings view's view model is asked in turn, tab by tab, to save or drop its edits.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            var viewModels = Tabs.Items.OfType<TabItem>()
                .SelectMany(tab => ((ItemsControl)((ScrollViewer)tab.Content).Content).Items.OfType<FrameworkElement>())
                .Select(view => view.DataContext);
            SettingsConfirmation.ConfirmInTurn(viewModels, navigationContext, continuationCallback);
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
    }
}
