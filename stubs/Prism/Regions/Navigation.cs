// Stand-in for Prism's navigation contracts: the navigation context with its parameters, the
// result of a navigation request, and the interfaces a view model implements to take part in
// navigation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Practices.Prism.Regions
{
    public interface INavigationAware
    {
        void OnNavigatedTo(NavigationContext navigationContext);

        bool IsNavigationTarget(NavigationContext navigationContext);

        void OnNavigatedFrom(NavigationContext navigationContext);
    }

    public interface IConfirmNavigationRequest : INavigationAware
    {
        void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback);
    }

    public class NavigationParameters : IEnumerable<KeyValuePair<string, object>>
    {
        private readonly Dictionary<string, object> _parameters = new Dictionary<string, object>();

        /// <summary>
        /// A key that was never added reads as null.
        /// </summary>
        public object this[string key]
        {
            get
            {
                object value;
                return _parameters.TryGetValue(key, out value) ? value : null;
            }
        }

        public void Add(string key, object value)
        {
            // Prism keeps a list in which a key may repeat; this dictionary throws on a second Add
            // of one key.
            _parameters.Add(key, value);
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            return _parameters.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class NavigationContext
    {
        public NavigationContext(IRegionNavigationService navigationService, Uri uri, NavigationParameters navigationParameters)
        {
            NavigationService = navigationService;
            Uri = uri;
            // Prism also reads the Uri's query into the parameters; here only the given ones are
            // kept, and null gives none.
            Parameters = navigationParameters ?? new NavigationParameters();
        }

        public IRegionNavigationService NavigationService { get; }

        public Uri Uri { get; }

        public NavigationParameters Parameters { get; }
    }

    public class NavigationResult
    {
        public NavigationResult(bool? result)
        {
            Result = result;
        }

        public NavigationResult(Exception error)
        {
            Error = error;
            Result = false;
        }

        public bool? Result { get; }

        public Exception Error { get; }
    }
}
