/*
 * Planning list entry that carries nothing but a date.
 */
namespace Belvinix.Client.Modules.AgendaModule.ViewData.OperationPlanning
{
    using System;

    public class DateLabel : IDateEntry
    {
        public DateTime Date { get; set; }
    }
}
