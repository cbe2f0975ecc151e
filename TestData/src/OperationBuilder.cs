/*
 * Builds a test operation with fixed clinical text, left-side values and a 09:00 to 09:30 slot.
 * Optional methods then add a named free patient, a built patient, provisional or pause flags, or
 * an operation day, and each returns the builder for chaining.
 */
using System;
using Belvinix.Common.Data.Entities;
using Belvinix.Common.Enumerations;

namespace TestData.Builders
{
    public class OperationBuilder : BuilderBase<Operation, OperationBuilder>
    {
        public OperationBuilder()
        {
            Entity = new Operation();

        With(x => x.Allergy = "Latex"  );
        With(x => x.Diagnosis = "AMD"  );
        With(x => x.DominantEyeSideType = (int) SideType.Left  );
        With(x => x.Drug = "Formedin"  );
        With(x => x.Lens = "Torisch"  );
        With(x => x.OperationTarget = "Isometrische Projektion"  );
        With(x => x.OperationType = "Katarakt"  );
        With(x => x.Remarks = "Gute Aussichten"  );
        With(x => x.SideType = (int) SideType.Left  );
        // Parsing "09:00" and "09:30" gives two times of day that are 30 minutes apart.
        With(x => x.Start = TimeSpan.Parse("09:00"));
        With(x => x.Stop = TimeSpan.Parse("09:30"));
        With(x => x.TypeOfAnesthesia = "Full");
        With(x => x.VisitType = (int) OperationVisitType.First);
        }

        public OperationBuilder WithFreePatient()
        {
            With(x => x.FreePatientName = "Morgan Freeman");
            With(x => x.IsFreePatient = true);
            return this;
        }

        public OperationBuilder WithPatient()
        {
            With(x => x.Patient = new PatientBuilder().Get());
            // Reads Entity.Patient, so it has to follow the line that sets Patient, and the id
            // then matches the built patient.
            With(x => x.PatientId = Entity.Patient.Id);
            return this;
        }

        public OperationBuilder Provisional()
        {
            With(x =>x.IsProvisional = true);
            return this;
        }

        public OperationBuilder Pause()
        {
            With(x => x.IsPause = true);
            return this;
        }

        public OperationBuilder WithDay()
        {
            With(x => x.OperationDay = new OperationDay
            {
                Id = 1,
                Date = DateTime.Today,
                Surgeon = new DoctorBuilder().Get(),
                SurgeonId = 1,
            });

            // Matches the Id of 1 given to the operation day above.
            With(x => x.OperationDayId = 1);

            return this;
        }
    }
}
