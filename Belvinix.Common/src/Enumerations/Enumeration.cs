using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Belvinix.Common.Language;

namespace Belvinix.Common.Enumerations
{
    /// <summary>
    /// Base of the fixed value lists: each list is the set of its public static instances, each with
    /// a nullable value (the stored column) and a display name (the resource key of its text).
    /// </summary>
    public abstract class Enumeration : INotifyPropertyChanged
    {
        protected Enumeration()
        {
        }

        protected Enumeration(int? value, string displayName)
        {
            Value = value;
            DisplayName = displayName;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #region properties

        public int? Value { get; }

        public string DisplayName { get; }

        /// <summary>
        /// The text of DisplayName in EnumerationStrings for the current culture; the display name
        /// itself when there is no such text.
        /// </summary>
        public string LocalizedDisplayName
        {
            get
            {
                var strings = EnumerationStrings.Singleton;
                return (DisplayName == null ? null : strings.ResourceManager.GetString(DisplayName, strings.Culture)) ?? DisplayName;
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// The instances of T, in declaration order.
        /// </summary>
        public static IEnumerable<T> GetAll<T>() where T : Enumeration
        {
            return typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)
                .Select(f => f.GetValue(null))
                .OfType<T>();
        }

        /// <summary>
        /// The instance of T with this value (null finds the instance without value), or null.
        /// </summary>
        public static T FromValue<T>(int? value) where T : Enumeration
        {
            return GetAll<T>().FirstOrDefault(x => x.Value == value);
        }

        public static T FromDisplayName<T>(string displayName) where T : Enumeration
        {
            return GetAll<T>().FirstOrDefault(x => x.DisplayName == displayName);
        }

        public static implicit operator int?(Enumeration enumeration)
        {
            return enumeration?.Value;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
