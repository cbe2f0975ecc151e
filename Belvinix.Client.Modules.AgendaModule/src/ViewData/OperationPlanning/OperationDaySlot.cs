/*
 * Planning list entry for a regular operation day that reports how many interval slots the day has
 * and how many remain free.
 */
namespace Belvinix.Client.Modules.AgendaModule.ViewData.OperationPlanning
{
    using System;
    using System.Linq;

    using Belvinix.Common.Interfaces.Entities;

    public class OperationDaySlot : IDateEntry
    {
        public IOperationDay OperationDay { get; set; }

        public bool IsIrregular { get; set; }

        /// <summary>
        /// Example: 08:00 to 12:00 at a 30 minute interval gives 240 / 30 = 8 slots; a partial last
        /// interval is dropped by integer division.
        /// </summary>
        public int NoTotal => this.OperationDay == null ? 0 : (int)(this.OperationDay.EndTime - this.OperationDay.StartTime).TotalMinutes / this.OperationDay.Interval;

        public int NoFree
        {
            get
            {
                if (this.OperationDay == null || this.OperationDay.Operations == null)
                {
                    return 0;
                }
                var slots = SlotFactory.MakeSlots(this.OperationDay.Operations.ToList(), this.OperationDay).ToList();
                // Rebuilds the slot layout on every read and subtracts the heights of slots booked
                // with a patient, a pause or a free patient; other slots count as free.
                return this.NoTotal - (from x in slots
                    where x.Operation != null && (x.Operation.HasPatient || x.Operation.IsPause || x.Operation.IsFreePatient)
                    select x.Height).Sum();
            }
        }

        /// <summary>
        /// A null day yields default(DateTime).
        /// </summary>
        public DateTime Date => this.OperationDay?.Date ?? new DateTime();
    }
}
