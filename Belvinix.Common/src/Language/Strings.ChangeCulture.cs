/*
 * Switches the culture, then raises a change notification for each public string property so
 * listeners re-read it.
 */
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Belvinix.Common.Language
{
    public partial class Strings : INotifyPropertyChanged
    {
        public void ChangeCulture(CultureInfo culture)
        {
            // Set before notifying, so handlers reading the properties get the new culture.
            Culture = culture;
            foreach (var prop in GetType().GetProperties().Where(p => p.PropertyType == typeof (string)).ToList())
            {
                OnPropertyChanged(prop.Name);
            }
        }
    }
}
