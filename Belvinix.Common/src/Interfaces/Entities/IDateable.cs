using System;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// Something that lies on a date, such as an appointment, a reminder or a todo.
  /// </summary>
  public interface IDateable
  {
    DateTime Date { get; set; }
  }
}
