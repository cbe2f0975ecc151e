using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  /// <summary>
  /// A diagnosis as entered on an invoice.
  /// </summary>
  public interface IDiagnosisEntry : IEntity, INotifyPropertyChanged
  {
    int DiagnosisId { get; set; }
    int InvoiceId { get; set; }
    IInvoice Invoice { get; set; }
    IDiagnosis Diagnosis { get; set; }
  }
}
