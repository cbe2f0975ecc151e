/*
 * Maps a nullable numeric id to an ItemColor in reverse order: 0 gives Color4, 1 gives Color3, 2
 * gives Color2 and 3 gives Color1.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Belvinix.Client.Libs.Controls.ColoredItem;

namespace Belvinix.Client.Modules.AgendaModule.Converters
{
   public class ItemColorConverter : IValueConverter
   {
      public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
      {
         var id = (int?)value;
         if( id == null )
            return ItemColor.Undefined;
         // Ids outside 0 to 3 fall through to Undefined, the same as null.
         switch( id )
         {
            case 0:
               return ItemColor.Color4;
            case 1:
               return ItemColor.Color3;
            case 2:
               return ItemColor.Color2;
            case 3:
               return ItemColor.Color1;
         }
         return ItemColor.Undefined;
      }

      /// <summary>
      /// Only one-way conversion is supported.
      /// </summary>
      public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
      {
         throw new NotSupportedException();
      }
   }
}
