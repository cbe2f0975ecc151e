/*
 * Builds an OphtPatientClassification test entity already marked as selected, with internal name
 * "CLA"; nothing else is preset.
 */
using Belvinix.Common.Data.Entities;

namespace TestData.Builders
{
    public class OphtPatientClassificationBuilder : BuilderBase<OphtPatientClassification, OphtPatientClassificationBuilder>
    {
        public OphtPatientClassificationBuilder()
        {
            Entity = new OphtPatientClassification
            {
                IsSelected = true,
                InternalName = "CLA"
            };
        }
    }
}
