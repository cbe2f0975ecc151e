/*
 * Stores sphere, cylinder and axis for one eye of an objective refraction and renders them as one
 * line in Text. Every setter returns early on an equal value; otherwise it sets IsChanged and
 * calls OnPropertyChanged for Text before its own name, so displays of the summary stay current.
 */
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
  public class OphtObjectiveRefractionValue : Entity, IOphtObjectiveRefractionValue
  {
    private int _id;
    public override int Id
    {
      get { return _id; }
      set
      {
        if (_id == value) return;
        _id = value;
        IsChanged = true;
        OnPropertyChanged("Id");
      }
    }
    
    private decimal? _sphere;
    /// <summary>
    ///  Sphere
    /// </summary>
    public decimal? Sphere
    {
      get { return _sphere; }
      set
      {
        // Equals on the boxed nullables: null equals null, and -1.5 equals -1.50, so neither case
        // is a change.
        if (Equals(_sphere, value)) return;
        _sphere = value;
        IsChanged = true;
        OnPropertyChanged("Text");
        OnPropertyChanged("Sphere");
      }
    }
    
    private decimal? _cylinder;
    /// <summary>
    ///  Cylinder
    /// </summary>
    public decimal? Cylinder
    {
      get { return _cylinder; }
      set
      {
        if (Equals(_cylinder, value)) return;
        _cylinder = value;
        IsChanged = true;
        OnPropertyChanged("Text");
        OnPropertyChanged("Cylinder");
      }
    }
    
    private decimal? _axis;
    /// <summary>
    ///  Axis
    /// </summary>
    public decimal? Axis
    {
      get { return _axis; }
      set
      {
        if (Equals(_axis, value)) return;
        _axis = value;
        IsChanged = true;
        OnPropertyChanged("Text");
        OnPropertyChanged("Axis");
      }
    }

    public string Text
    {
      // The two-section format always shows a sign: -1.25, -0.5 and 90 give "-1.25 -0.50 @ 90°",
      // and zero prints as "+0.00". Axis shows no decimals, and a null part prints empty.
      get { return $"{Sphere:+0.00;-0.00} {Cylinder:+0.00;-0.00} @ {Axis:0}°"; }
    }
    
  }
}
