/*
 * Extends a service price with medical, technical and assistant taxpoints, an integer assistant
 * amount, and medical and technical weights.
 */
using System.ComponentModel;
using Belvinix.Common.Enumerations;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface ITarmedServicePrice : IServicePrice, IEntity, INotifyPropertyChanged
  {
    decimal TaxpointMedical { get; set; }
    decimal TaxpointTechnical { get; set; }
    decimal TaxpointAssistant { get; set; }
    int TaxpointAssistantAmount { get; set; }

    decimal WeightMedical { get; set; }
    decimal WeightTechnical { get; set; }
  }
}
