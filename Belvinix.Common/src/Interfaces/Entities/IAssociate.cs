using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// A person associated with a patient, such as a partner or legal representative.
  /// </summary>
  public interface IAssociate : IEntity, INotifyPropertyChanged
  {
    string Name { get; set; }
    bool IsMailReceiver { get; set; }
    bool IsLegalRepresentative { get; set; }
    string Role { get; set; }
    int AddressId { get; set; }
    IAddress Address { get; set; }
  }
}
