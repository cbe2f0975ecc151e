/*
 * Extends the patient with an AHV number, a nullable billing mode code and two insurance flags.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Repositories;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IPatientCh : IPatient, IEntity, INotifyPropertyChanged
  {
    string AhvNumber { get; set; }
    int? BillingMode { get; set; }
    bool NotInsuredDomestically { get; set; }
    bool InsuranceInformationMissing { get; set; }

    /// <summary>
    /// Takes card data, a list of candidate insurances and a repository in one call, so applying a
    /// card can reach insurance records through the repository that is passed in.
    /// </summary>
    void ApplyCardInformation(ICardInformation cardInformation, IList<IInsuranceCh> insurances, IPatientRepository repository);
  }
}
