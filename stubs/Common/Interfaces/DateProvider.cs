// Stand-in for the maker's date source: today's date from the system clock.
using System;

namespace Common.Interfaces
{
    public class DateProvider : IDateProvider
    {
        public DateTime Today => DateTime.Today;
    }
}
