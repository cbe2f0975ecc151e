/*
 * Links a service used as a drug to a treatment type, held both as a nullable integer code and as
 * a settable enum.
 */
using System.ComponentModel;
using Belvinix.Common.Enumerations;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface ITreatmentTypeDrugAssociation : IEntity, INotifyPropertyChanged
  {
    IService Drug { get; set; }
    int DrugId { get; set; }
    int? Type { get; set; }
    TreatmentType TreatmentType { get; set; }
  }
}
