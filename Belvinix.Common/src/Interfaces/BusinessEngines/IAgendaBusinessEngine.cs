using System;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Entities.AgendaModule;

namespace Belvinix.Common.Interfaces.BusinessEngines
{
  /// <summary>
  /// The operation planning rules: operation days from a schema, operations of patients on a day.
  /// </summary>
  public interface IAgendaBusinessEngine
  {
    IOperationDay CreateOperationDayOnDate(DateTime date, IOperationPlanningSchema schema, IDoctor surgeon);

    IOperation CreatePatientOperation(IOperationDay day, IPatient patient, TimeSpan start, TimeSpan end);
  }
}
