/*
 * Builds an OphtSubjectiveRefraction test entity with the same pupillary distance, remark, and
 * per-eye sphere, cylinder and axis as OphtObjectiveRefractionBuilder. It also sets an addition
 * and a visual acuity for each eye.
 */
using Belvinix.Common.Data.Entities;

namespace TestData.Builders
{
    public class OphtSubjectiveRefractionBuilder : BuilderBase<OphtSubjectiveRefraction, OphtSubjectiveRefractionBuilder>
    {
        public OphtSubjectiveRefractionBuilder()
        {
            Entity = new OphtSubjectiveRefraction();
            With(glasses => { glasses.PupillaryDistance = 62; });
            With(glasses => { glasses.Remarks = "Lesebrille"; });
            With(glasses =>
            {
                const int axis = 10;
                // OD's addition 2 and visual acuity 1 are int constants that convert implicitly to
                // the decimal properties, which the OS block fills with the decimals 1.75 and
                // 1.25.
                const int addition = 2;
                const int visualAcuity = 1;
                glasses.OD = new OphtSubjectiveRefractionValue
                {
                    Sphere = -2,
                    Cylinder = (decimal) -0.75,
                    Axis = axis,
                    Addition = addition,
                    VisualAcuity = visualAcuity
                };
            });
            With(glasses =>
            {
                const int axis = 85;
                glasses.OS = new OphtSubjectiveRefractionValue
                {
                    Sphere = (decimal) -1.5,
                    Cylinder = -1,
                    Axis = axis,
                    Addition = (decimal) 1.75,
                    VisualAcuity = (decimal) 1.25
                };
            });
        }
    }
}
