using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// A stored appointment text to pick from; Type holds the display name of an AgendaFavouriteType.
  /// </summary>
  public interface IAppointmentTextFavourite : IEntity, INotifyPropertyChanged
  {
    string Title { get; set; }
    string Type { get; set; }
    string Text { get; set; }
  }
}
