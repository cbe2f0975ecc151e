/*
 * A price for a service within a validity window; ValidTo is required here, while Price is
 * nullable.
 */
using System;
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IServicePrice : IEntity, INotifyPropertyChanged
  {
    DateTime ValidFrom { get; set; }
    DateTime ValidTo { get; set; }
    decimal? Price { get; set; }

    IService Service { get; set; }
    int ServiceId { get; set; }
  }
}
