// Stand-in for the maker's collection helpers.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Common.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// The items in an observable collection, in their order.
        /// </summary>
        public static ObservableCollection<T> ToObservable<T>(this IEnumerable<T> items)
        {
            return new ObservableCollection<T>(items);
        }
    }
}
