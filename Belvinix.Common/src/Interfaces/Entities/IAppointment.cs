/*
 * An appointment entity. It keeps both the foreign-key ids and the navigation objects for its
 * staff member, creator and surgeon, plus its change history.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// An appointment of a staff member on Date between StartTime and EndTime.
  /// </summary>
  public interface IAppointment : IEntity, INotifyPropertyChanged, IDateable
  {
    /// <summary>
    /// Times of day as TimeSpan; the day itself is not declared in this interface.
    /// </summary>
    TimeSpan StartTime { get; set; }
    TimeSpan EndTime { get; set; }
    string Comment { get; set; }
    int Color { get; set; }
    DateTime Created { get; set; }
    bool IsAlternativeColor { get; set; }
    bool DidNotAppear { get; set; }
    /// <summary>
    /// Each id pairs with a navigation property below. SurgeonId is nullable, so an appointment can
    /// have no surgeon.
    /// </summary>
    int StaffId { get; set; }
    int CreatorId { get; set; }
    int? SurgeonId { get; set; }
    /// <summary>
    /// Get-only, so implementers compute or supply it themselves.
    /// </summary>
    string Title { get; }
    IStaff Staff { get; set; }
    IUser Creator { get; set; }
    IDoctor Surgeon { get; set; }
    /// <summary>
    /// Read-only sequence of the recorded changes, each holding a user and a timestamp.
    /// </summary>
    IEnumerable<IAppointmentChange> AppointmentChanges { get; }
  }
}
