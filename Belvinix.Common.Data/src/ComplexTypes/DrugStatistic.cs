/*
 * Pairs a drug name with a decimal amount for statistics.
 */
using Belvinix.Common.Interfaces.ComplexTypes;

namespace Belvinix.Common.Data.ComplexTypes
{
    public class DrugStatistic : IDrugStatistic
    {
        public string DrugName { get; set; }
        public decimal Amount { get; set; }
    }
}
