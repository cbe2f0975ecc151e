/*
 * Builds a PatientSearchResult test entity in which Id and PatientId are both 1 and the match is
 * reported on the Name field. It adds nothing beyond the base builder.
 */
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Data.ComplexTypes;
namespace TestData.Builders
{
    public class PatientSearchResultBuilder : BuilderBase<PatientSearchResult, PatientSearchResultBuilder>
    {
        public PatientSearchResultBuilder()
        {
            Entity = new PatientSearchResult
            {
                MatchingField = "Name",
                PatientDescription = "Ueli Kabueli (ID=1)",
                Id = 1,
                PatientId = 1
            };
        }

    }
}
