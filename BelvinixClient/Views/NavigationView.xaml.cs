using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Belvinix.Common.Interfaces.Services;
using Ninject;

namespace Belvinix.Client.Views
{
    /// <summary>
    /// The menu of the navigation region: each button names in its Tag the navigation method it
    /// calls, with the method's default arguments.
    /// </summary>
    public partial class NavigationView : UserControl
    {
        private readonly INavigationService _navigationService;

        [Inject]
        public NavigationView(INavigationService navigationService)
        {
            _navigationService = navigationService;
            InitializeComponent();
        }

        private void Navigate(object sender, RoutedEventArgs e)
        {
            var method = typeof(INavigationService).GetMethod((string)((Button)sender).Tag);
            method.Invoke(_navigationService, method.GetParameters().Select(p => p.DefaultValue).ToArray());
        }
    }
}
