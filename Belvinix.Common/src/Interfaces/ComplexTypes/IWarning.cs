using Belvinix.Common.Enumerations;

namespace Belvinix.Common.Interfaces.ComplexTypes
{
  /// <summary>
  /// A warning about a patient or an invoice; WarningType holds a WarningType value.
  /// </summary>
  public interface IWarning
  {
    int? WarningType { get; set; }
    string Text { get; set; }
    string Title { get; set; }
  }
}
