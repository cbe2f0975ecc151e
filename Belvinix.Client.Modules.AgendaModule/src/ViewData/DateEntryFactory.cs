/*
 * Turns an operation day into the entry shown in the planning view. A holiday becomes a slot with
 * its date and title; any other day becomes an operation-day slot.
 */
namespace Belvinix.Client.Modules.AgendaModule.ViewData
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Belvinix.Client.Modules.AgendaModule.ViewData.OperationPlanning;
    using Belvinix.Common.Interfaces.Entities;
    using Belvinix.Common.Interfaces.Entities.AgendaModule;

    public static class DateEntryFactory
    {
        public static IDateEntry Convert(IOperationDay day, IList<IOperationPlanningSchema> schemata)
        {
            if (day.IsHoliday)
            {
                return new HolidaySlot { Date = day.Date, Title = day.Title };
            }
            // Irregular means no schema's weekday equals the day's weekday; All is true on an
            // empty list, so with no schemata every day counts as irregular.
            return new OperationDaySlot { OperationDay = day, IsIrregular = schemata.All(x => (DayOfWeek)x.WeekDayType != day.Date.DayOfWeek) };
        }
    }
}
