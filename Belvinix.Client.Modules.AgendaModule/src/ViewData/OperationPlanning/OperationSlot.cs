namespace Belvinix.Client.Modules.AgendaModule.ViewData.OperationPlanning
{
    using System;

    using Belvinix.Common.Interfaces.Entities;

    /// <summary>
    /// One interval row of an operation day: its start time, the operation starting there (if
    /// any) and how many intervals that operation spans.
    /// </summary>
    public class OperationSlot
    {
        public TimeSpan Time { get; set; }

        public IOperation Operation { get; set; }

        /// <summary>
        /// In intervals.
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// In minutes.
        /// </summary>
        public int Interval { get; set; }
    }
}
