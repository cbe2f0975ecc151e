/*
 * Builds an OphtNumericValue test entity with a fixed intraocular pressure of 20 and three decimal
 * values: NearVisualAcuity 1.2, SineCorrectione 0.8 and WithOwnGlasses 1.5.
 */
using Belvinix.Common.Data.Entities;

namespace TestData.Builders
{
    public class OphtNumericValueBuilder : BuilderBase<OphtNumericValue, OphtNumericValueBuilder>
    {
        public OphtNumericValueBuilder()
        {
            const int intraocularPressure = 20;
            decimal nearVisualAcuity = (decimal) 1.2;
            decimal sineCorrectione = (decimal) 0.8;
            decimal withOwnGlasses = (decimal) 1.5;

            Entity = new OphtNumericValue
            {
                IntraocularPressure = intraocularPressure,
                NearVisualAcuity = nearVisualAcuity,
                SineCorrectione = sineCorrectione,
                WithOwnGlasses = withOwnGlasses
            };
        }
    }
}
