/*
 * Extends a consultation with four free-text notes, an OD and an OS numeric value record, and four
 * child collections: glasses, objective and subjective refractions, and keratometries. Both value
 * records are required and held as navigation property plus id. The collections are read-only
 * sequences, so each one changes only through its matching Add and Remove method.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IOphtConsultation : IConsultation, IEntity, INotifyPropertyChanged
  {
    string Subjective { get; set; }
    string Objective { get; set; }
    string Assessment { get; set; }
    string Procedure { get; set; }

    /// <summary>
    /// Get-only counterparts of Assessment and Procedure; implementations supply them, so they
    /// cannot be assigned.
    /// </summary>
    string AbbrevAssessment { get; }
    string AbbrevProcedure { get; }

    IOphtNumericValue OD { get; set; }
    int ODId { get; set; }

    IOphtNumericValue OS { get; set; }
    int OSId { get; set; }

    IEnumerable<IOphtGlasses> Glasses { get; }
    IEnumerable<IOphtObjectiveRefraction> ObjectiveRefractions { get; }
    IEnumerable<IOphtSubjectiveRefraction> SubjectiveRefractions { get; }
    IEnumerable<IOphtKeratometry> Keratometries { get; }

    /// <summary>
    /// Each child type carries its own nullable ConsultationId and Consultation back-reference;
    /// these methods are the only way the interface offers to change the collections.
    /// </summary>
    void AddGlasses(IOphtGlasses glasses);
    void AddObjective(IOphtObjectiveRefraction objective);
    void AddSubjective(IOphtSubjectiveRefraction subjective);
    void AddKeratometry(IOphtKeratometry keratometry);

    void RemoveGlasses(IOphtGlasses glasses);
    void RemoveObjective(IOphtObjectiveRefraction objective);
    void RemoveSubjective(IOphtSubjectiveRefraction subjective);
    void RemoveKeratometry(IOphtKeratometry keratometry);
  }
}
