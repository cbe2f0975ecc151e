/*
 * Picks a horizontal gradient brush for an eye's pressure reading: green when the reading is at or
 * below that eye's target, orange when it is less than 3 above, red otherwise. The target comes
 * from the statistic's side, and falls back to 21 when the statistic or that side's target value
 * is absent.
 */
using System;
using System.Globalization;
using System.Windows.Media;

namespace Belvinix.Client.Modules.ConsultationOphtModule.Converters
{
    public class PressureToColorConverter : System.Windows.Data.IValueConverter
    {
        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A direct cast: null passes through, but a value of any other type throws.
            var statistic = (Tools.EyeStatistic) value;
            // Side "OD" reads the OD target; every other side value reads the OS target.
            var targetPressure = statistic == null ? 21 : (statistic.Side == "OD" ? statistic.PressureTarget?.ValueOD : statistic.PressureTarget?.ValueOS)?? 21 ;

            // With no statistic or no reading the pressure is taken as the target itself, so it
            // always shows green.
            var pressure = statistic?.Pressure ?? targetPressure;

            GradientStopCollection stops;
            // For a target of 18, a pressure of 18 is green, 20 is orange since 20 < 21, and 21 is
            // red.
            if (pressure <= targetPressure)
            {
                stops = new GradientStopCollection
                {
                    new GradientStop()
                    {
                        // Each palette's first stop is placed at offset 1.0 and its second at 0.0,
                        // so the palette's order is reversed along the brush; each palette needs
                        // at least two stops.
                        Color = Belvinix.Common.Classes.ColorHelper.GreenGradient.GradientStops[0].Color,
                        Offset = 1.0
                    },
                    new GradientStop()
                    {
                        Color = Belvinix.Common.Classes.ColorHelper.GreenGradient.GradientStops[1].Color,
                        Offset = 0.0
                    }
                };
            } else if (pressure < (targetPressure + 3))
            {
                stops = new GradientStopCollection
                {
                    new GradientStop()
                    {
                        Color = Belvinix.Common.Classes.ColorHelper.OrangeGradient.GradientStops[0].Color,
                        Offset = 1.0
                    },
                    new GradientStop()
                    {
                        Color = Belvinix.Common.Classes.ColorHelper.OrangeGradient.GradientStops[1].Color,
                        Offset = 0.0
                    }
                };
            }
            else
            {
                stops = new GradientStopCollection
                {
                    new GradientStop()
                    {
                        Color = Belvinix.Common.Classes.ColorHelper.RedGradient.GradientStops[0].Color,
                        Offset = 1.0
                    },
                    new GradientStop()
                    {
                        Color = Belvinix.Common.Classes.ColorHelper.RedGradient.GradientStops[1].Color,
                        Offset = 0.0
                    }
                };
            }

            // The brush runs left to right across the area it fills.
            return new LinearGradientBrush(stops, 0.0)
            {
                StartPoint = new System.Windows.Point(0.0, 0.0),
                EndPoint = new System.Windows.Point(1.0, 0.0)
            };
        }
        public PressureToColorConverter()
        {
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
