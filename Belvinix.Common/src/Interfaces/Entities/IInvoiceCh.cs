/*
 * Extends the invoice contract with nullable integer codes for billing mode, billing law and
 * treatment reason, get-only enum views of the first two, and a case number.
 */
using System.ComponentModel;
using Belvinix.Common.Enumerations;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IInvoiceCh : IInvoice, IEntity, INotifyPropertyChanged
  {
    int? BillingMode { get; set; }
    BillingModeType BillingModeType { get; }
    int? BillingLaw { get; set; }
    int? TreatmentReasonType { get; set; }
    BillingLawType BillingLawType { get; }
    string CaseNumber { get; set; }
  }
}
