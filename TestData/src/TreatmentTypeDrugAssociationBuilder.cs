/*
 * Builds a TreatmentTypeDrugAssociation test entity around a drug from ServiceBuilder, with DrugId
 * fixed at 1 rather than read from that drug. The constructor sets no TreatmentType;
 * InternalMedicine or OphthalmicDrug chooses it.
 */
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;

namespace TestData.Builders
{
    public class TreatmentTypeDrugAssociationBuilder : BuilderBase<TreatmentTypeDrugAssociation, TreatmentTypeDrugAssociationBuilder>
    {
        public TreatmentTypeDrugAssociationBuilder()
        {
            Entity = new TreatmentTypeDrugAssociation
            {
                Drug = new ServiceBuilder().Drug().WithTexts().Get(),
                DrugId = 1
            };
        }

        public TreatmentTypeDrugAssociationBuilder InternalMedicine()
        {
            return With(x => x.TreatmentType = TreatmentType.InternalMedicineDrugTreatment);
        }

        public TreatmentTypeDrugAssociationBuilder OphthalmicDrug()
        {
            return With(x => x.TreatmentType = TreatmentType.OphthalmicDrugTreatment);
        }
    }
}
