using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Regions;

namespace Belvinix.Client.Views
{
    /// <summary>
    /// Asks the view models of the settings screen in turn whether they may be left, as Prism asks
    /// the views of a region: the first that refuses keeps the screen, and those after it are not
    /// asked.
    /// </summary>
    public static class SettingsConfirmation
    {
        public static void ConfirmInTurn(IEnumerable<object> viewModels, NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            var next = continuationCallback;
            foreach (var viewModel in viewModels.OfType<IConfirmNavigationRequest>().Reverse())
            {
                var then = next;
                next = canLeave =>
                {
                    if (canLeave)
                        viewModel.ConfirmNavigationRequest(navigationContext, then);
                    else
                        continuationCallback(false);
                };
            }
            next(true);
        }
    }
}
