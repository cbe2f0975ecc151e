/*
 * Records one objective refraction with pupillary distance, remarks and title, required OD and OS
 * value records held as navigation plus id, and an optional consultation back-reference.
 */
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IOphtObjectiveRefraction : IEntity, INotifyPropertyChanged
  {
    decimal PupillaryDistance { get; set; }
    string Remarks { get; set; }

    IOphtObjectiveRefractionValue OD { get; set; }
    int ODId { get; set; }

    IOphtObjectiveRefractionValue OS { get; set; }
    int OSId { get; set; }

    IOphtConsultation Consultation { get; set; }
    int? ConsultationId { get; set; }

    string Title { get; set; }
  }
}
