/*
 * Chooses the fill for an operation: purple for a free patient and blue otherwise. A provisional
 * operation gets a striped version of that same colour pair, and anything that is not an
 * IOperation gives null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Belvinix.Common.Classes;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Client.Modules.AgendaModule.Converters
{
   public class ProvisionalBrushConverter : IValueConverter
   {
      public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
      {
         if( !( value is IOperation ) )
            return null;
         var operation = (IOperation)value;

         GradientBrush brush;
         if( operation.IsFreePatient )
            brush = ColorHelper.PurpleGradient;
         else
            brush = ColorHelper.BlueGradient;

         // The stripes reuse the first two stops of the chosen gradient, so it must have at least
         // two. Absolute mapping from (0,0) to (18,18) with Repeat tiles the pattern every 18
         // units along the diagonal. Stops at 0.526 and 0.527 make a near-hard edge, so each tile
         // shows two solid bands instead of a blend.
         if( operation.IsProvisional )
            brush = new LinearGradientBrush
                    {
                       EndPoint = new Point( 18, 18 ),
                       MappingMode = BrushMappingMode.Absolute,
                       SpreadMethod = GradientSpreadMethod.Repeat,
                       StartPoint = new Point( 0, 0 ),
                       GradientStops = new GradientStopCollection
                                       {
                                          new GradientStop { Color = brush.GradientStops[0].Color, Offset = 0 },
                                          new GradientStop { Color = brush.GradientStops[0].Color, Offset = 0.526 },
                                          new GradientStop { Color = brush.GradientStops[1].Color, Offset = 0.527 },
                                          new GradientStop { Color = brush.GradientStops[1].Color, Offset = 1 }
                                       }
                    };

         return brush;
      }

      public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
      {
         throw new NotSupportedException();
      }
   }
}
