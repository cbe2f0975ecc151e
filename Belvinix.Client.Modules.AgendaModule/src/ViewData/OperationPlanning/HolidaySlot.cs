/*
 * Planning list entry for a holiday, holding its date and display title.
 */
namespace Belvinix.Client.Modules.AgendaModule.ViewData.OperationPlanning
{
    using System;

    public class HolidaySlot : IDateEntry
    {
        public string Title { get; set; }

        public DateTime Date { get; set; }
    }
}
