/*
 * Builds an InterventionEntry test entity dated today. The constructor leaves InterventionType and
 * Name unset, and each of the three variant methods sets both together, so the name matches the
 * chosen type.
 */
using System;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;

namespace TestData.Builders
{
    public class InterventionEntryBuilder : BuilderBase<InterventionEntry, InterventionEntryBuilder>
    {
        public InterventionEntryBuilder()
        {
            // DateTime.Today has a zero time part, so Date is midnight of the day the builder is
            // created.
            Entity = new InterventionEntry()
            {
                Date = DateTime.Today,
            };
        }

        public InterventionEntryBuilder Operation()
        {
            return With(x => x.InterventionType = InterventionType.Operation)
                .With(x => x.Name = "Operation");
        }

        public InterventionEntryBuilder LaserTreatment()
        {
            return With(x => x.InterventionType = InterventionType.LaserTreatment)
                .With(x => x.Name = "Laser Treatment");
        }

        public InterventionEntryBuilder Injection()
        {
            return With(x => x.InterventionType = InterventionType.Injection)
                .With(x => x.Name = "Injection");
        }
    }
}
