/*
 * Turns an integer colour index into a vertical two-stop gradient brush, reading colour pairs from
 * ColorHelper.Colors. Each index owns two consecutive entries, a dark one and a light one, and a
 * value that is not an int gives null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Belvinix.Common.Classes;

namespace Belvinix.Client.Modules.AgendaModule.Converters
{
   public class AppointmentColorConverter : IValueConverter
   {
      public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
      {
         if( !( value is int ) )
            return null;

         // A missing parameter or the string "Dark" picks the dark variant; any other string picks
         // the light one.
         bool isDark = parameter == null || (string)parameter == "Dark";

         var gradientStops = new GradientStopCollection();
         int i = (int)value;
         // For index 3, dark reads Colors[6] and light reads Colors[7].
         if( isDark )
         {
            gradientStops.Add( new GradientStop { Color = ColorHelper.Colors[i * 2].Item1, Offset = 0.0 } );
            gradientStops.Add( new GradientStop { Color = ColorHelper.Colors[i * 2].Item2, Offset = 1.0 } );
         }
         else
         {
            gradientStops.Add( new GradientStop { Color = ColorHelper.Colors[i * 2 + 1].Item1, Offset = 0.0 } );
            gradientStops.Add( new GradientStop { Color = ColorHelper.Colors[i * 2 + 1].Item2, Offset = 1.0 } );
         }

         // An angle of 90 degrees runs the gradient from top to bottom.
         return new LinearGradientBrush( gradientStops, 90 );
      }

      public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
      {
         throw new NotSupportedException();
      }
   }
}
