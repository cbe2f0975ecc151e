/*
 * Holds the text of a service in one language, linked to the service by navigation and id.
 */
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IServiceText : IEntity, INotifyPropertyChanged
  {
    string Text { get; set; }
    string Language { get; set; }

    IService Service { get; set; }
    int ServiceId { get; set; }
  }
}
