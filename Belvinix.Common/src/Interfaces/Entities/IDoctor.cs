using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// A staff member who treats patients and may bill.
  /// </summary>
  public interface IDoctor : IStaff, IUser, IEntity, INotifyPropertyChanged
  {
    bool CanSendInvoices { get; set; }
    string Speciality { get; set; }
    string StatisticsPassword { get; set; }
  }
}
