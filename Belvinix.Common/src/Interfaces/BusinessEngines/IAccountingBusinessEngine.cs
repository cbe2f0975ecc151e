using System;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Interfaces.BusinessEngines
{
  /// <summary>
  /// The accounting rules: invoice states, positions and diagnoses of an invoice.
  /// </summary>
  public interface IAccountingBusinessEngine
  {
    void ChangeInvoiceStatus(IInvoice invoice, IInvoiceStatus status);

    IInvoicePosition AddServicetoInvoice(IInvoiceCh invoice, DateTime date, IStaff serviceProvider, SideType side, IService service);

    IDiagnosisEntry DiagnosisToEntry(IDiagnosis diagnosis, IInvoiceCh invoice);
  }
}
