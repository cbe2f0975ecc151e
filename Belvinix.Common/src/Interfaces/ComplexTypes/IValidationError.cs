namespace Belvinix.Common.Interfaces.ComplexTypes
{
  /// <summary>
  /// An error found when an invoice is validated.
  /// </summary>
  public interface IValidationError
  {
    string Message { get; set; }
    string Position { get; set; }
    bool IsFatal { get; set; }
  }
}
