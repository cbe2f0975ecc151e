namespace Belvinix.Common.Interfaces.ComplexTypes
{
  /// <summary>
  /// The accounting defaults, practice-wide or for one biller.
  /// </summary>
  public interface IAccountingSetting
  {
    int? DefaultTiChapter { get; set; }
  }
}
