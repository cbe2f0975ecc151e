/*
 * Extension helpers that turn a value into query text of the form key=value, and that copy an
 * object's members into a T through ValueInjecter's DeepCloneInjection.
 */
using System;
using System.Linq;
using Common.Extensions;
using Belvinix.Common.Cloning;
using Omu.ValueInjecter;

namespace Belvinix.Common.Extensions
{
    public static class ObjectExtensions
    {
        public static string ToUriParameter(this object value, string key)
        {
            // Null becomes the literal NULL rather than an empty value.
            if (value == null)
                return "{0}={1}".F(key, "NULL");

            if (value is DateTime)
            {
                // Only the date part is written, so any time of day is dropped.
                var date = (DateTime)value;
                return "{0}={1}".F(key, date.ToString("yyyy-MM-dd"));
            }

            var array = value as Array;

            if (array != null)
            {
                // Each element is formatted with the same key, recursing into nested arrays; for
                // example, elements 1 and 2 give two key parts joined by &. An empty array yields
                // an empty string.
                var parameter = array.Cast<object>().Select(o => o.ToUriParameter(key));

                return String.Join("&", parameter);
            }

            return "{0}={1}".F(key, value.ToString());
        }

        public static T Inject<T>(this object value) where T : new()
        {
            // InjectFrom returns object, hence the cast back to T.
            return (T)new T().InjectFrom<DeepCloneInjection>(value);
        }
        public static T Inject<T>(this object value, T destination)
        {
            // Fills the supplied destination in place and returns it, so no new() constraint is
            // needed.
            return (T)destination.InjectFrom<DeepCloneInjection>(value);
        }
    }
}
