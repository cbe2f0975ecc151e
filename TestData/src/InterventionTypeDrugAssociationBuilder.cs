/*
 * Builds an InterventionTypeDrugAssociation test entity that links a drug built through
 * ServiceBuilder to an intervention type. Each of the three methods sets only InterventionType, so
 * when several are called the last one wins.
 */
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;

namespace TestData.Builders
{
    public class InterventionTypeDrugAssociationBuilder : BuilderBase<InterventionTypeDrugAssociation, InterventionTypeDrugAssociationBuilder>
    {
        public InterventionTypeDrugAssociationBuilder()
        {
            // DrugId is the literal 1 and is not read from the built drug, so the two disagree if
            // ServiceBuilder gives the drug another Id.
            Entity = new InterventionTypeDrugAssociation
            {
                Drug = new ServiceBuilder().Drug().WithTexts().Get(),
                DrugId = 1
            };
        }

        public InterventionTypeDrugAssociationBuilder Injection()
        {
            return With(x => x.InterventionType = InterventionType.Injection);
        }

        public InterventionTypeDrugAssociationBuilder Operation()
        {
            return With(x => x.InterventionType = InterventionType.Operation);
        }

        public InterventionTypeDrugAssociationBuilder LaserTreatment()
        {
            return With(x => x.InterventionType = InterventionType.LaserTreatment);
        }
    }
}
