/*
 * Detail row for BillingStatistic: a name, four category amounts and a Total that is stored, not
 * computed.
 */
using Belvinix.Common.Interfaces.ComplexTypes;

namespace Belvinix.Common.Data.ComplexTypes
{
    public class SubBillingStatistic : ISubBillingStatistic
    {
        public string Name { get; set; }
        public decimal Custom { get; set; }
        public decimal Consumable { get; set; }
        public decimal Drugs { get; set; }
        public decimal Tarmed { get; set; }
        public decimal Total { get; set; }
    }
}
