using System.Collections.Generic;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;

namespace Belvinix.Common.Interfaces.BusinessEngines
{
  /// <summary>
  /// The patient rules: the warnings shown for a patient, and a new patient.
  /// </summary>
  public interface IPatientBusinessEngine
  {
    IEnumerable<IWarning> GetWarnings(IPatientCh patient);

    IPatient CreatePatient(IPatientRepository repository, IAuthService authService);
  }
}
