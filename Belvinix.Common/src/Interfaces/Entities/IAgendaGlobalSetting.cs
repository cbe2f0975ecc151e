using System;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// The practice-wide agenda settings: opening hours, slot interval and default length in minutes.
  /// </summary>
  public interface IAgendaGlobalSetting
  {
    TimeSpan StartTime { get; set; }
    TimeSpan EndTime { get; set; }
    int Interval { get; set; }
    int DefaultLength { get; set; }
  }
}
