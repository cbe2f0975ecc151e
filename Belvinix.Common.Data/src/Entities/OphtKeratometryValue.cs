/*
 * Holds one keratometry reading as two radii, two dioptric powers and two axes, and derives
 * astigmatism figures and a display string from them. Each stored setter returns when the new
 * value equals the old one; otherwise it stores it, sets IsChanged and calls OnPropertyChanged for
 * every computed property that reads it before its own name, so bound views also refresh derived
 * values. PositiveAst, NegativeAst, the two angle properties and Text are computed on every read
 * and never stored.
 */
using System;

namespace Belvinix.Common.Data.Entities
{
  public class OphtKeratometryValue : Entity, Interfaces.Entities.IOphtKeratometryValue
  {
    private int _id;
    public override int Id
    {
      get { return _id; }
      set
      {
        // Plain int comparison, so assigning the current id leaves IsChanged as it is.
        if (_id == value) return;
        _id = value;
        IsChanged = true;
        OnPropertyChanged("Id");
      }
    }

    private decimal? _radius1;
    public decimal? Radius1
    {
      get { return _radius1; }
      set
      {
        // Equals on the boxed nullables treats two nulls as equal and compares decimals by value,
        // so 1.5 replacing 1.50 counts as no change.
        if (Equals(_radius1, value)) return;
        _radius1 = value;
        IsChanged = true;
        OnPropertyChanged("Text");
        OnPropertyChanged("Radius1");
      }
    }

    private decimal? _radius2;
    public decimal? Radius2
    {
      get { return _radius2; }
      set
      {
        if (Equals(_radius2, value)) return;
        _radius2 = value;
        IsChanged = true;
        OnPropertyChanged("Text");
        OnPropertyChanged("Radius2");
      }
    }

    private decimal? _dioptrine1;
    public decimal? Dioptrine1
    {
      get { return _dioptrine1; }
      set
      {
        if (Equals(_dioptrine1, value)) return;
        _dioptrine1 = value;
        IsChanged = true;
        // A power change can alter both the difference and which power is larger, so all four
        // derived names are raised.
        OnPropertyChanged("PositiveAst");
        OnPropertyChanged("NegativeAst");
        OnPropertyChanged("PositiveAstAngle");
        OnPropertyChanged("NegativeAstAngle");
        OnPropertyChanged("Text");
        OnPropertyChanged("Dioptrine1");
      }
    }

    private decimal? _dioptrine2;
    public decimal? Dioptrine2
    {
      get { return _dioptrine2; }
      set
      {
        if (Equals(_dioptrine2, value)) return;
        _dioptrine2 = value;
        IsChanged = true;
        OnPropertyChanged("PositiveAst");
        OnPropertyChanged("NegativeAst");
        OnPropertyChanged("PositiveAstAngle");
        OnPropertyChanged("NegativeAstAngle");
        OnPropertyChanged("Text");
        OnPropertyChanged("Dioptrine2");
      }
    }

    private int? _axis1;
    public int? Axis1
    {
      get { return _axis1; }
      set
      {
        if (Equals(_axis1, value)) return;
        _axis1 = value;
        IsChanged = true;
        // Axes feed only the angle properties and Text, not the Ast magnitudes, which use the
        // powers alone.
        OnPropertyChanged("PositiveAstAngle");
        OnPropertyChanged("NegativeAstAngle");
        OnPropertyChanged("Text");
        OnPropertyChanged("Axis1");
      }
    }

    private int? _axis2;
    public int? Axis2
    {
      get { return _axis2; }
      set
      {
        if (Equals(_axis2, value)) return;
        _axis2 = value;
        IsChanged = true;
        OnPropertyChanged("PositiveAstAngle");
        OnPropertyChanged("NegativeAstAngle");
        OnPropertyChanged("Text");
        OnPropertyChanged("Axis2");
      }
    }

    public decimal PositiveAst
    {
      get
      {
        // Lifted subtraction yields null if either power is missing, and the result is then 0; for
        // 43.25 and 42.00 this gives 1.25, and NegativeAst gives -1.25.
        var res = Dioptrine1 - Dioptrine2;
        return Math.Abs(res ?? 0);
      }
    }

    public decimal NegativeAst
    {
      get
      {
        var res = Dioptrine1 - Dioptrine2;
        return -Math.Abs(res ?? 0);
      }
    }

    public int? PositiveAstAngle
    {
      // Returns the axis of the larger power: powers 42.00 and 43.25 with axes 90 and 180 give 180
      // here and 90 for NegativeAstAngle. Equal powers pick Axis1, while a missing power makes the
      // comparison false and picks Axis2.
      get { return Dioptrine1 >= Dioptrine2 ? Axis1 : Axis2; }
    }

    public int? NegativeAstAngle
    {
      get { return Dioptrine1 >= Dioptrine2 ? Axis2 : Axis1; }
    }

    public string Text
    {
      // Null values format as empty, leaving only the labels and units, for example "R: mm / mm".
      get { return $"R: {Radius1:0.00}mm / {Radius2:0.00}mm; D: {Dioptrine1:0.00}dpt / {Dioptrine2:0.00}dpt; A: {Axis1:0}° / {Axis2:0}°"; }
    }
  }
}
