/*
 * Holds optional sphere, cylinder and axis values and a get-only Text, fewer fields than the
 * glasses and subjective values.
 */
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IOphtObjectiveRefractionValue : IEntity, INotifyPropertyChanged
  {
    decimal? Sphere { get; set; }
    decimal? Cylinder { get; set; }
    decimal? Axis { get; set; }
    string Text { get;}
  }
}
