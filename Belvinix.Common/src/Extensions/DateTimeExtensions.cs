/*
 * Finds the nearest startOfWeek day on or before a date, at midnight.
 */
using System;

namespace Belvinix.Common.Extensions
{
    public static class DateTimeExtensions
    {
        public static DateTime StartOfWeek(this DateTime date, DayOfWeek startOfWeek)
        {
            var diff = date.DayOfWeek - startOfWeek;
            // Subtracting the two enum values can go negative; adding 7 then steps back into the
            // previous week. A Sunday (0) with a Monday (1) start gives -1, which becomes 6, so
            // the result is six days earlier.
            if (diff < 0)
                diff += 7;

            return date.AddDays(-1 * diff).Date;
        }
    }
}
