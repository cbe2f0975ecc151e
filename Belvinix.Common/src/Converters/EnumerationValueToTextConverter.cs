/*
 * Looks up an Enumeration subclass by the name given as the converter parameter. It then calls
 * Enumeration's FromValue for that type through reflection and returns the instance's
 * LocalizedDisplayName.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using Belvinix.Common.Enumerations;

namespace Belvinix.Common.Converters
{
	/// <summary>
	/// Converts the Integer value of an enumeration to it's LocalizedDisplayName
	/// </summary>
	public class EnumerationValueToTextConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
            var displayValue = (int?)value;
            // Only types in this converter's own assembly are searched, matched by simple name
            // such as "SideType". Single throws when no type, or more than one type, has that
            // name.
            var enumerationType = GetType().Assembly.GetTypes().Single(x => x.Name == (string)parameter);
		    // Single also requires exactly one public method of Enumeration whose name contains
		    // "FromValue". With parameter "SideType" and value 1, this calls
		    // FromValue<SideType>(1), and a null value is passed on as null.
		    var currentInstance = typeof(Enumeration).GetMethods().Single(x => x.Name.Contains("FromValue")).MakeGenericMethod(enumerationType).Invoke(null, new object[] { displayValue});
		    var localizedDisplayName = typeof (Enumeration).GetProperty("LocalizedDisplayName").GetValue(currentInstance);
		    return localizedDisplayName;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
