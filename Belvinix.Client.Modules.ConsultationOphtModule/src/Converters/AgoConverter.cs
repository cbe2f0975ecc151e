/*
 * Turns a consultation into localized elapsed-time text for one-way WPF bindings: the time since
 * its creation picks a unit by thresholds and is divided into that unit before being placed in a
 * localized format string.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using Belvinix.Common.Language;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Client.Modules.ConsultationOphtModule.Converters
{
    public class AgoConverter : IValueConverter
    {
        private Strings Strings { get; }

        public AgoConverter()
        {
            Strings = new Strings();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var cons = value as IConsultation;

            // Any value that is not a consultation, including null, gives null rather than text.
            if (cons == null)
                return null;

            var ts = DateTime.Now - cons.Created;

            string quantity;
            double interval;

            // Thresholds are checked in rising order; for 45 days, 45 is not under 7 or 30 but is
            // under 365, so the month unit gives 45 / 30 = 1.5.
            if (ts.TotalDays < 7)
            {
                quantity = Strings.DayAbbrev;
                interval = ts.TotalDays;
            } else if (ts.TotalDays < 30)
            {
                quantity = Strings.WeekAbbrev;
                interval = ts.TotalDays / 7;
            }
            else if (ts.TotalDays < 365)
            {
                quantity = Strings.MonthAbbrev;
                interval = ts.TotalDays / 30;
            }
            else
            {
                quantity = Strings.YearAbbrev;
                interval = ts.TotalDays / 365;
            }

            return String.Format(Strings.ConsAgoFormat, interval, quantity);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only the one-way direction is supported; converting text back to a consultation
            // throws.
            throw new NotSupportedException();
        }
    }
}
