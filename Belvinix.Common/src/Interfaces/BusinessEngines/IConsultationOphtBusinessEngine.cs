/*
 * Declares the operations that build an ophthalmic consultation. The measurement parts (glasses,
 * objective and subjective refraction, keratometry) are each created for a given consultation. The
 * patient's allergy, drug, operation and drop entries are each created from the patient and a
 * name. CreateConsultation is the only asynchronous member.
 */
using System.Threading.Tasks;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;

namespace Belvinix.Common.Interfaces.BusinessEngines
{
  /// <summary>
  /// Creates the parts of an ophthalmic consultation and the patient's history entries.
  /// </summary>
  public interface IConsultationOphtBusinessEngine
  {
    IOphtGlasses CreateGlasses(IOphtConsultation consultation);
    IOphtObjectiveRefraction CreateObjectiveRefraction(IOphtConsultation consultation);
    IOphtSubjectiveRefraction CreateSubjectiveRefraction(IOphtConsultation consultation);
    IOphtKeratometry CreateKeratometry(IOphtConsultation consultation);
    /// <summary>
    /// Takes a particular subjective refraction as well as the consultation, so the glasses are
    /// built from that refraction.
    /// </summary>
    IOphtGlasses GlassesFromSubjective(IOphtConsultation consultation, IOphtSubjectiveRefraction subjectiveRefraction);

    /// <summary>
    /// Besides the patient, it gets the patient's last consultation and the repository to use.
    /// </summary>
    Task<IOphtConsultation> CreateConsultation(IPatient patient, IOphtConsultation lastConsultation, IConsultationRepository repo);

    IAllergy CreateAllergy(IPatient patient, string name);
    ITreatmentEntry CreateDrugEntry(IPatient patient, string name);
    IInterventionEntry CreateOperationEntry(IPatient patient, string name);
    ITreatmentEntry CreateDrop(IPatient patient, string name);
  }
}
