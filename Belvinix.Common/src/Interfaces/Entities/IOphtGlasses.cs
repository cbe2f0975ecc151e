/*
 * Records one glasses prescription: pupillary distance, remarks and title, required OD and OS
 * value records held as navigation plus id, and an optional back-reference to a consultation.
 */
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IOphtGlasses : IEntity, INotifyPropertyChanged
  {
    decimal PupillaryDistance { get; set; }
    string Remarks { get; set; }

    IOphtGlassesValue OD { get; set; }
    int ODId { get; set; }

    IOphtGlassesValue OS { get; set; }
    int OSId { get; set; }

    IOphtConsultation Consultation { get; set; }
    int? ConsultationId { get; set; }

    string Title { get; set; }
  }
}
