/*
 * Holds six nullable decimal readings tied to an OphtConsultation through both a navigation
 * property and a nullable foreign-key id. Every persisted property follows one pattern: return
 * when the new value equals the old one, otherwise store it, set IsChanged and call
 * OnPropertyChanged with that property's name. MaxBc is outside this pattern and is neither mapped
 * nor serialized. None of the setters touch any other property, so the readings are independent of
 * one another.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Belvinix.Common.Interfaces.Entities;
using Newtonsoft.Json;

namespace Belvinix.Common.Data.Entities
{
  public class OphtNumericValue : Entity, IOphtNumericValue
  {

    private int _id;
    /// <summary>
    ///  Id
    /// </summary>
    public override int Id
    {
      get { return _id; }
      set
      {
        // Plain int comparison; assigning the current id neither marks the entity changed nor
        // notifies.
        if (_id == value) return;
        _id = value;
        IsChanged = true;
        OnPropertyChanged("Id");
      }
    }

    private decimal? _sineCorrectione;
    public decimal? SineCorrectione
    {
      get { return _sineCorrectione; }
      set
      {
        // Equals on the boxed nullables: null equals null, 0 equals 0.00, but replacing null with
        // 0 is a change.
        if (Equals(_sineCorrectione, value)) return;
        _sineCorrectione = value;
        IsChanged = true;
        OnPropertyChanged("SineCorrectione");
      }
    }

    /// <summary>
    /// With own glasses
    /// </summary>
    private decimal? _withOwnGlasses;
    public decimal? WithOwnGlasses
    {
      get { return _withOwnGlasses; }
      set
      {
        // Same guard as the other readings; a new value sets IsChanged before the notification is
        // raised.
        if (Equals(_withOwnGlasses, value)) return;
        _withOwnGlasses = value;
        IsChanged = true;
        OnPropertyChanged("WithOwnGlasses");
      }
    }

    /// <summary>
    /// Best Corrected Visual Acuity
    /// </summary>
    private decimal? _bestCorrectedVisualAcuity;
    public decimal? BestCorrectedVisualAcuity
    {
      get { return _bestCorrectedVisualAcuity; }
      set
      {
        if (Equals(_bestCorrectedVisualAcuity, value)) return;
        _bestCorrectedVisualAcuity = value;
        IsChanged = true;
        OnPropertyChanged("BestCorrectedVisualAcuity");
      }
    }

    private decimal? _nearVisualAcuity;
    /// <summary>
    ///  Ближняя острота зрения
    /// </summary>
    public decimal? NearVisualAcuity
    {
      get { return _nearVisualAcuity; }
      set
      {
        if (Equals(_nearVisualAcuity, value)) return;
        _nearVisualAcuity = value;
        IsChanged = true;
        OnPropertyChanged("NearVisualAcuity");
      }
    }

    private decimal? _intraocularPressure;
    /// <summary>
    ///  Внутриглазное давление
    /// </summary>
    public decimal? IntraocularPressure
    {
      get { return _intraocularPressure; }
      set
      {
        if (Equals(_intraocularPressure, value)) return;
        _intraocularPressure = value;
        IsChanged = true;
        OnPropertyChanged("IntraocularPressure");
      }
    }

    private decimal? _pinhole;
    /// <summary>
    ///  Pinhole
    /// </summary>
    public decimal? Pinhole
    {
      get { return _pinhole; }
      set
      {
        if (Equals(_pinhole, value)) return;
        _pinhole = value;
        IsChanged = true;
        OnPropertyChanged("Pinhole");
      }
    }

    /// <summary>
    /// NotMapped keeps it out of the database mapping and JsonIgnore out of Json.NET output; as a
    /// plain auto-property, assigning it neither sets IsChanged nor raises a notification.
    /// </summary>
    [NotMapped, JsonIgnore]
    public decimal? MaxBc { get; set; }

    private OphtConsultation _consultation;
    /// <summary>
    /// Consultation
    /// </summary>
    public virtual OphtConsultation Consultation
    {
      get { return _consultation; }
      set
      {
        // ReferenceEquals skips only the same instance; any other object, even one the entity's
        // own Equals would match, is stored and marks a change.
        if (ReferenceEquals(_consultation, value)) return;
        _consultation = value;
        IsChanged = true;
        OnPropertyChanged("Consultation");
      }
    }

    /// <summary>
    /// Independent of Consultation: neither setter here updates the other, so linking by object
    /// leaves this id as it was.
    /// </summary>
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
  }
}
