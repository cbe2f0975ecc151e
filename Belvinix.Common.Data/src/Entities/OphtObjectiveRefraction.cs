/*
 * Groups an objective refraction: one OphtObjectiveRefractionValue per eye (OD and OS), pupillary
 * distance, remarks, and the parent consultation, each navigation property paired with its own id.
 * Setters skip equal values, otherwise set IsChanged and notify. Navigation setters raise both the
 * plain name and the fully qualified interface member name. The explicit IOphtObjectiveRefraction
 * members forward to the public properties, so a change made through either path reaches listeners
 * of both names.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Belvinix.Common.Interfaces.Entities;
using Newtonsoft.Json;

namespace Belvinix.Common.Data.Entities
{
  public class OphtObjectiveRefraction : Entity, IOphtObjectiveRefraction
  {
    private int _id;
    public override int Id
    {
      get { return _id; }
      set
      {
        // Plain int comparison; the same id leaves IsChanged untouched.
        if (_id == value) return;
        _id = value;
        IsChanged = true;
        OnPropertyChanged("Id");
      }
    }

    /// <summary>
    /// Non-nullable, so an unset distance reads as 0 rather than null.
    /// </summary>
    private decimal _pupillaryDistance;
    ///<summary>
    /// Межзрачковое растояние
    ///</summary>
    public decimal PupillaryDistance
    {
      get { return _pupillaryDistance; }
      set
      {
        // Equals boxes both decimals and compares by value, so 62 and 62.0 count as equal.
        if (Equals(_pupillaryDistance, value)) return;
        _pupillaryDistance = value;
        IsChanged = true;
        OnPropertyChanged("PupillaryDistance");
      }
    }

    private string _remarks;
    ///<summary>
    /// Примечания
    ///</summary>
    [StringLength(200)]
    public string Remarks
    {
      get { return _remarks; }
      set
      {
        // Ordinal comparison, so a change of letter case is a change and null differs from an
        // empty string. The StringLength(200) annotation is not enforced by this setter, which
        // accepts any length.
        if (string.Equals(_remarks, value, StringComparison.Ordinal)) return;
        _remarks = value;
        IsChanged = true;
        OnPropertyChanged("Remarks");
      }
    }

    private OphtObjectiveRefractionValue _od;
    /// <summary>
    ///  OD
    /// </summary>
    public virtual OphtObjectiveRefractionValue OD
    {
      get { return _od; }
      set
      {
        // The static Equals returns true for the same reference or two nulls, and otherwise defers
        // to the stored value's own Equals.
        if (Equals(_od, value)) return;
        _od = value;
        IsChanged = true;
        // Raising the fully qualified interface name lets bindings made through
        // IOphtObjectiveRefraction refresh together with those bound to OD.
        OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtObjectiveRefraction.OD");
        OnPropertyChanged("OD");
      }
    }

    /// <summary>
    /// An int starting at 0; the OD setter never updates it, so it must be set separately.
    /// </summary>
    private int _oDId;
    /// <summary>
    /// OD ID
    /// </summary>
    public int ODId
    {
      get { return _oDId; }
      set
      {
        if (_oDId == value) return;
        _oDId = value;
        IsChanged = true;
        OnPropertyChanged("ODId");
      }
    }

    private OphtObjectiveRefractionValue _os;
    /// <summary>
    ///  OS
    /// </summary>
    public virtual OphtObjectiveRefractionValue OS
    {
      get { return _os; }
      set
      {
        if (Equals(_os, value)) return;
        _os = value;
        IsChanged = true;
        OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtObjectiveRefraction.OS");
        OnPropertyChanged("OS");
      }
    }

    /// <summary>
    /// Like ODId, never updated by the OS setter.
    /// </summary>
    private int _oSId;
    /// <summary>
    /// OS ID
    /// </summary>
    public int OSId
    {
      get { return _oSId; }
      set
      {
        if (_oSId == value) return;
        _oSId = value;
        IsChanged = true;
        OnPropertyChanged("OSId");
      }
    }

    /// <summary>
    /// Not mapped or serialized, and assigning it raises no notification.
    /// </summary>
    [NotMapped, JsonIgnore]
    public string Title { get; set; }

    private OphtConsultation _consultation;
    /// <summary>
    /// Родительская консутьтация
    /// </summary>
    public virtual OphtConsultation Consultation
    {
      get { return _consultation; }
      set
      {
        // Same guard as OD and OS: identical or both null returns early, otherwise the value's own
        // Equals decides.
        if (Equals(_consultation, value)) return;
        _consultation = value;
        IsChanged = true;
        OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtObjectiveRefraction.Consultation");
        OnPropertyChanged("Consultation");
      }
    }

    private int? _consultationId;
    /// <summary>
    /// ConsultationId
    /// </summary>
    public int? ConsultationId
    {
      get { return _consultationId; }
      set
      {
        if (Equals(_consultationId, value)) return;
        _consultationId = value;
        IsChanged = true;
        OnPropertyChanged("ConsultationId");
      }
    }
    #region Implementation of IOphtObjectiveRefraction

    /// <summary>
    /// Explicit implementation that exposes OD through the interface type while the public property
    /// keeps the concrete type.
    /// </summary>
    IOphtObjectiveRefractionValue IOphtObjectiveRefraction.OD
    {
      get { return OD; }
      set
      {
        if (Equals(OD, value)) return;
        // The as cast turns any implementation other than OphtObjectiveRefractionValue into null,
        // so such a value clears OD. The public setter has already set IsChanged and raised both
        // names; the next two lines repeat that.
        OD = value as OphtObjectiveRefractionValue;
        IsChanged = true;
        OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtObjectiveRefraction.OD");
      }
    }

    IOphtObjectiveRefractionValue IOphtObjectiveRefraction.OS
    {
      get { return OS; }
      set
      {
        if (Equals(OS, value)) return;
        // Same conversion as the OD member: a foreign implementation is stored as null.
        OS = value as OphtObjectiveRefractionValue;
        IsChanged = true;
        OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtObjectiveRefraction.OS");
      }
    }

    IOphtConsultation IOphtObjectiveRefraction.Consultation { 
      get { return Consultation; }
      set
      {
        if (Equals(Consultation, value)) return;
        // An IOphtConsultation that is not an OphtConsultation becomes null here and clears the
        // parent.
        Consultation = value as OphtConsultation;
        IsChanged = true;
        OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtObjectiveRefraction.Consultation");
      }
    }

    #endregion
  }
}
