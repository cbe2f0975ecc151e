/*
 * Binds an AppointmentType to one toggle per type, with that type's display name passed as the
 * converter parameter.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Belvinix.Common.Enumerations;

namespace Belvinix.Client.Modules.AgendaModule.Converters
{
   public class AppointmentTypeConverter : IValueConverter
   {
      public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
      {
         var type = (AppointmentType)value;
         // Both sides are cast to Enumeration, so the comparison is resolved for that type.
         return (Enumeration)Enumeration.FromDisplayName<AppointmentType>( (string)parameter ) == (Enumeration)type;
      }

      public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
      {
         var isChecked = (bool)value;
         var parameterString = (string)parameter;

         // Unchecking a toggle yields null rather than a type.
         if( isChecked )
            return Enumeration.FromDisplayName<AppointmentType>( parameterString );

         return null;
      }
   }
}
