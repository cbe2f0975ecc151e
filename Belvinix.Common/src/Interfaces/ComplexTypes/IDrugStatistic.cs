namespace Belvinix.Common.Interfaces.ComplexTypes
{
  /// <summary>
  /// The amount of one drug billed.
  /// </summary>
  public interface IDrugStatistic
  {
    string DrugName { get; set; }
    decimal Amount { get; set; }
  }
}
