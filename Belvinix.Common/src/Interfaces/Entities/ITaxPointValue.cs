/*
 * Holds a decimal value for a canton and a billing law over a validity period, storing nullable
 * integer codes beside get-only enum views.
 */
using System;
using System.ComponentModel;
using Belvinix.Common.Enumerations;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface ITaxPointValue : IEntity, INotifyPropertyChanged
  {
    int? Canton { get; set; }
    int? BillingLaw { get; set; }
    DateTime ValidFrom { get; set; }
    DateTime ValidTo { get; set; }
    decimal Value { get; set; }

    CantonType CantonType { get; }
    BillingLawType BillingLawType { get; }
  }
}
