/*
 * Builds a TreatmentEntry test entity starting today, with End at DateTime.MaxValue. The two
 * methods each set the treatment type together with a matching drug name.
 */
using System;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;

namespace TestData.Builders
{
    public class TreatmentEntryBuilder : BuilderBase<TreatmentEntry, TreatmentEntryBuilder>
    {
        public TreatmentEntryBuilder()
        {
            // DateTime.MaxValue is the latest representable DateTime, so End is later than or
            // equal to any date it is compared with.
            Entity = new TreatmentEntry()
            {
                Start = DateTime.Today,
                End = DateTime.MaxValue
            };
        }

        public TreatmentEntryBuilder InternalMedicineDrugTreatment()
        {
            return With(x => x.TreatmentType = TreatmentType.InternalMedicineDrugTreatment)
                .With(x => x.Name = "Placebo Forte 200mg");
        }

        public TreatmentEntryBuilder OphthalmicDrugTreatment()
        {
            return With(x => x.TreatmentType = TreatmentType.OphthalmicDrugTreatment)
                .With(x => x.Name = "Hypervis Tabl 100mg 50 Stk.");
        }
    }
}
