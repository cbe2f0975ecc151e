/*
 * Builds an OphtConsultation for tests with fixed dates, free-text findings and identical numeric
 * values for both eyes. Optional methods attach glasses, refractions, keratometries or a doctor
 * id. Each of these methods goes through With and returns the builder, so they chain in any order
 * before Get.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Belvinix.Common.Data.Entities;

namespace TestData.Builders
{
    public class OphtConsultationBuilder : BuilderBase<OphtConsultation, OphtConsultationBuilder>
    {
        public OphtConsultationBuilder()
        {
            // A single local value feeds SineCorrectione and BestCorrectedVisualAcuity for both
            // eyes, so those four fields always match.
            var sine = 1;

            // Date and Created are fixed rather than taken from the clock, which keeps results
            // repeatable.
            Entity = new OphtConsultation
            {
                Date = new DateTime(2015, 1, 1),
                Created = new DateTime(2015, 1, 1),
                Subjective = "Subjectiv gesehen ist das Sehen sei sicherlich nicht besser geworden seit der letzten Kontrolle.",
                Objective = "Objectiver Spalt: Schöne Pseudophakie bds. Sicca-Zeichen!\nFundus in Mydriase: Etwas strukturlose Makual bds, sonst schön.",
                Assessment = "Assessment der Myopie, Presbyopie\nKlinisch hochgradiger Verdacht auf migräniforme Sehstörung ohne Kopfschmerzen",
                Procedure = "Die Prozedur der Cat-OP auf Wunsch der Patientin links beginnend mit Ziel-Refraktion Emmetropie.",
                OD = new OphtNumericValue
                {
                    SineCorrectione = sine,
                    WithOwnGlasses = 1,
                    BestCorrectedVisualAcuity = sine,
                    NearVisualAcuity = 1,
                    IntraocularPressure = 1
                },
                OS = new OphtNumericValue
                {
                    SineCorrectione = sine,
                    WithOwnGlasses = 1,
                    BestCorrectedVisualAcuity = sine,
                    NearVisualAcuity = 1,
                    IntraocularPressure = 1
                }
            };
        }

        /// <summary>
        /// Sets only the foreign key; no Doctor object is attached.
        /// </summary>
        public OphtConsultationBuilder WithDoctorId(int id)
        {
            return With(x => x.DoctorId = id);
        }

        /// <summary>
        /// Get(1) copies the entity through its Copy method. It yields a one-element list whose
        /// item, unless the builder is live, gets Id 1 and a new Guid where those properties exist.
        /// </summary>
        public OphtConsultationBuilder WithGlasses()
        {
            return With(x => x.Glasses = new OpthGlassesBuilder().Get(1).ToList());
        }

        /// <summary>
        /// Uses the same Get(1) path as WithGlasses, giving one subjective refraction.
        /// </summary>
        public OphtConsultationBuilder WithSubjective()
        {
            return With(x => x.SubjectiveRefractions = new OphtSubjectiveRefractionBuilder().Get(1).ToList());
        }

        /// <summary>
        /// Uses the same Get(1) path, giving one objective refraction.
        /// </summary>
        public OphtConsultationBuilder WithObjective()
        {
            return With(x => x.ObjectiveRefractions = new OphtObjectiveRefractionBuilder().Get(1).ToList());
        }

        /// <summary>
        /// Adds a single keratometry whose right-eye and left-eye values are identical. The two
        /// axes, 20 and 110, are 90 degrees apart.
        /// </summary>
        public OphtConsultationBuilder WithKeratometries()
        {
            var r1 = 8;
            var r2 = 9;
            var d1 = 41;
            var d2 = 43;

            return With(x => x.Keratometries = new Collection<OphtKeratometry>
            {
                new OphtKeratometry
                {
                    OD = new OphtKeratometryValue
                    {
                        Radius1 = r1,
                        Radius2 = r2,
                        Dioptrine1 = d1,
                        Dioptrine2 = d2,
                        Axis1 = 20, 
                        Axis2 = 110
                    },
                    OS = new OphtKeratometryValue
                    {
                        Radius1 = r1,
                        Radius2 = r2,
                        Dioptrine1 = d1,
                        Dioptrine2 = d2,
                        Axis1 = 20,
                        Axis2 = 110
                    },
                    Conv = (decimal) 337.5
                }
            });
        }
    }
}
