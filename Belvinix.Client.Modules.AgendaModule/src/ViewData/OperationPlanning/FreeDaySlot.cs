/*
 * Planning list entry for a free day, holding only its date.
 */
namespace Belvinix.Client.Modules.AgendaModule.ViewData.OperationPlanning
{
    using System;

    public class FreeDaySlot : IDateEntry
    {
        public DateTime Date { get; set; }
    }
}
