/*
 * WPF converter that turns a due date into a vertical gradient brush. A date before today gives
 * red, today gives orange, and a later date gives green. A null or "Dark" parameter selects the
 * dark colour pair, and any other string selects the light pair.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Belvinix.Common.Classes;

namespace Belvinix.Common.Converters
{
    public class DueDateToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Both values are cast directly. A non-string parameter throws InvalidCastException,
            // and a value that is not a boxed DateTime throws during unboxing.
            var colorHolder = (string)parameter;
            var dueDate = (DateTime) value;
            // DateTime.Today is midnight, so only a due date at exactly 00:00 today counts as
            // today. A due date of today at 14:00 is greater than now and gets green, not orange.
            var now = DateTime.Today;
            var isDark = colorHolder == null || colorHolder == "Dark";
            if (dueDate < now)
            {
                return isDark
                    ? TupleToBrush(ColorHelper.Red)
                    : TupleToBrush(ColorHelper.LightRed);
            }
            if (dueDate == now)
            {
                return isDark
                    ? TupleToBrush(ColorHelper.Orange)
                    : TupleToBrush(ColorHelper.LightOrange);
            }
            return isDark
                ? TupleToBrush(ColorHelper.Green)
                : TupleToBrush(ColorHelper.LightGreen);
        }

        private LinearGradientBrush TupleToBrush(Tuple<Color, Color> tuple)
        {
            // A new brush is built for each call. The 90-degree angle runs the gradient top to
            // bottom, with Item1 at the top and Item2 at the bottom.
            return new LinearGradientBrush(new GradientStopCollection{new GradientStop{Color = tuple.Item1, Offset = 0}, new GradientStop{Color = tuple.Item2, Offset = 1}}, 90);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
