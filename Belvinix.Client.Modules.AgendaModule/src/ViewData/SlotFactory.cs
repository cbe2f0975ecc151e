/*
 * Lays an operation day out as slots, one per interval step from start time up to, but not
 * including, end time.
 */
namespace Belvinix.Client.Modules.AgendaModule.ViewData
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Belvinix.Client.Modules.AgendaModule.ViewData.OperationPlanning;
    using Belvinix.Common.Interfaces.Entities;
    
    public class SlotFactory
    {
        public static IEnumerable<OperationSlot> MakeSlots(IList<IOperation> operations, IOperationDay day)
        {
            var list = new List<OperationSlot>();
            for (var time = day.StartTime; time < day.EndTime; time = time.Add(new TimeSpan(0, day.Interval, 0)))
            {
                // Only an operation starting exactly on a step is matched, and only the first one
                // if several start there.
                var o = operations.FirstOrDefault(x => x.Start == time);
                var noSlots = 1;
                if (o != null)
                {
                    // Height is the operation's length in whole intervals, e.g. 09:00 to 10:30 at
                    // 30 minutes gives 3. The loop still emits the 09:30 and 10:00 steps as their
                    // own slots.
                    noSlots = (int)(o.Stop - o.Start).TotalMinutes / day.Interval;
                }
                var slot = new OperationSlot { Height = noSlots, Operation = o, Interval = day.Interval, Time = time };
                list.Add(slot);
            }
            return list;
        }
    }
}
