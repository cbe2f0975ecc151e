/*
 * Groups the operations of one date under a required surgeon, with title, start and end time, an
 * integer interval and a holiday flag. Operations is a read-only sequence, so it changes only
 * through AddOperation and RemoveOperation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IOperationDay : IEntity, INotifyPropertyChanged
  {
    DateTime Date { get; set; }

    IUser Surgeon { get; set; }
    int SurgeonId { get; set; }

    IEnumerable<IOperation> Operations { get; }

    string Title { get; set; }
    TimeSpan StartTime { get; set; }
    TimeSpan EndTime { get; set; }
    int Interval { get; set; }
    bool IsHoliday { get; set; }

    void AddOperation(IOperation op);
    void RemoveOperation(IOperation op);
  }
}
