/*
 * Records one keratometry with remarks, title and an optional Conv value, required OD and OS value
 * records held as navigation plus id, and an optional consultation back-reference.
 */
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IOphtKeratometry : IEntity, INotifyPropertyChanged
  {
    string Remarks { get; set; }

    decimal? Conv { get; set; }

    IOphtKeratometryValue OD { get; set; }
    int ODId { get; set; }

    IOphtKeratometryValue OS { get; set; }
    int OSId { get; set; }

    string Title { get; set; }

    IOphtConsultation Consultation { get; set; }
    int? ConsultationId { get; set; }
  }
}
