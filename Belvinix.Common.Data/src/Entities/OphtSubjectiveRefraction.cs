/*
 * Groups a subjective refraction: one OphtSubjectiveRefractionValue for each eye (OD and OS),
 * pupillary distance, remarks up to the annotated 2000 characters, and the parent consultation,
 * each navigation property paired with its own id. Setters return on an equal value, otherwise set
 * IsChanged and notify. Navigation setters raise both their plain name and the fully qualified
 * IOphtSubjectiveRefraction member name. The explicit interface members convert and forward to the
 * public setters, so interface and class callers share one store and one set of notifications.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Belvinix.Common.Interfaces.Entities;
using Newtonsoft.Json;

namespace Belvinix.Common.Data.Entities
{
  public class OphtSubjectiveRefraction : Entity, IOphtSubjectiveRefraction
  {
    private int _id;
    public override int Id
    {
      get { return _id; }
      set
      {
        // Plain int comparison; assigning the current id changes nothing.
        if (_id == value) return;
        _id = value;
        IsChanged = true;
        OnPropertyChanged("Id");
      }
    }

    /// <summary>
    /// Non-nullable decimal, so an unset distance reads as 0.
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
        // Equals boxes both sides and compares by value, so 64 replacing 64.00 is no change.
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
    [StringLength(2000)]
    public string Remarks
    {
      get { return _remarks; }
      set
      {
        // Ordinal comparison: a case-only edit counts as a change, and null differs from an empty
        // string. This setter does not check the StringLength limit.
        if (string.Equals(_remarks, value, StringComparison.Ordinal)) return;
        _remarks = value;
        IsChanged = true;
        OnPropertyChanged("Remarks");
      }
    }

    private OphtSubjectiveRefractionValue _od;

    /// <summary>
    ///  OD
    /// </summary>
    public virtual OphtSubjectiveRefractionValue OD
    {
      get { return _od; }
      set
      {
        // The static Equals short-circuits on the same reference or two nulls, then defers to the
        // value's own Equals.
        if (Equals(_od, value)) return;
        _od = value;
        IsChanged = true;
        // The interface member name is raised first so listeners bound through the interface
        // refresh as well as those bound to OD.
        OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtSubjectiveRefraction.OD");
        OnPropertyChanged("OD");
      }
    }

    /// <summary>
    /// Starts at 0 and is not updated by the OD setter; the navigation property and the id are set
    /// separately.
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

    private OphtSubjectiveRefractionValue _os;

    /// <summary>
    ///  OS
    /// </summary>
    public virtual OphtSubjectiveRefractionValue OS
    {
      get { return _os; }
      set
      {
        if (Equals(_os, value)) return;
        _os = value;
        IsChanged = true;
        OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtSubjectiveRefraction.OS");
        OnPropertyChanged("OS");
      }
    }

    /// <summary>
    /// Like ODId, independent of the OS navigation property.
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
    /// Excluded from mapping and JSON, with no change tracking or notification.
    /// </summary>
    [NotMapped, JsonIgnore]
    public string Title { get; set; }

    private OphtConsultation _consultation;
    /// <summary>
    ///  ОфтКонсультацию
    /// </summary>
    public virtual OphtConsultation Consultation
    {
      get { return _consultation; }
      set
      {
        // Equal or both-null values return early; otherwise the parent is replaced and both names
        // are raised.
        if (Equals(_consultation, value)) return;
        _consultation = value;
        IsChanged = true;
        OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtSubjectiveRefraction.Consultation");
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

    #region Implementation of IOphtSubjectiveRefraction

    /// <summary>
    /// Explicit interface member that forwards to the concrete OD property.
    /// </summary>
    IOphtSubjectiveRefractionValue IOphtSubjectiveRefraction.OD
    {
      get { return OD; }
      set
      {
        if (Equals(OD, value)) return;
        // The as cast maps any other implementation of the interface to null, which clears OD. The
        // public setter has already set IsChanged and raised both names before the repeat below.
        OD = value as OphtSubjectiveRefractionValue;
        IsChanged = true;
        OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtSubjectiveRefraction.OD");
      }
    }

    IOphtSubjectiveRefractionValue IOphtSubjectiveRefraction.OS
    {
      get { return OS; }
      set
      {
        if (Equals(OS, value)) return;
        // Same conversion for OS: a value of another implementing type is stored as null.
        OS = value as OphtSubjectiveRefractionValue;
        IsChanged = true;
        OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtSubjectiveRefraction.OS");
      }
    }
    
    IOphtConsultation IOphtSubjectiveRefraction.Consultation { 
      get { return Consultation; }
      set
      {
        if (Equals(Consultation, value)) return;
        // A consultation that is not an OphtConsultation becomes null and detaches the parent.
        Consultation = value as OphtConsultation;
        IsChanged = true;
        OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtSubjectiveRefraction.Consultation");
      }
    }
    #endregion
  }
}
