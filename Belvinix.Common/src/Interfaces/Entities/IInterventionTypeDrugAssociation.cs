using System.ComponentModel;
using Belvinix.Common.Enumerations;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// Assigns a drug to an intervention type.
  /// </summary>
  public interface IInterventionTypeDrugAssociation : IEntity, INotifyPropertyChanged
  {
    int DrugId { get; set; }
    int? Type { get; set; }
    InterventionType InterventionType { get; set; }
    IService Drug { get; set; }
  }
}
