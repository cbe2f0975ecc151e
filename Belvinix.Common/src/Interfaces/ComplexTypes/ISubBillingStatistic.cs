namespace Belvinix.Common.Interfaces.ComplexTypes
{
  /// <summary>
  /// The turnover of one provider within a billing statistic.
  /// </summary>
  public interface ISubBillingStatistic
  {
    string Name { get; set; }
    decimal Custom { get; set; }
    decimal Consumable { get; set; }
    decimal Drugs { get; set; }
    decimal Tarmed { get; set; }
    decimal Total { get; set; }
  }
}
