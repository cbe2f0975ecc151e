/*
 * Builds an Allergy test entity whose only preset field is the name "Latex".
 */
using Belvinix.Common.Data.Entities;

namespace TestData.Builders
{
    public class AllergyBuilder : BuilderBase<Allergy, AllergyBuilder>
    {
        public AllergyBuilder()
        {
            Entity = new Allergy
            {
                Name = "Latex"
            };
        }
    }
}
