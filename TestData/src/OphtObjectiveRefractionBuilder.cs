/*
 * Builds an OphtObjectiveRefraction test entity through a series of With calls: pupillary distance
 * 62, a remark, and separate OD and OS values, each with sphere, cylinder and axis.
 */
using Belvinix.Common.Data.Entities;

namespace TestData.Builders
{
    public class OphtObjectiveRefractionBuilder : BuilderBase<OphtObjectiveRefraction, OphtObjectiveRefractionBuilder>
    {
        public OphtObjectiveRefractionBuilder()
        {
            Entity = new OphtObjectiveRefraction();
            With(glasses => { glasses.PupillaryDistance = 62; });
            With(glasses => { glasses.Remarks = "Lesebrille"; });
            With(glasses =>
            {
                const int axis = 10;
                // OphtSubjectiveRefractionBuilder uses the same sphere, cylinder and axis for each
                // eye, so changing these numbers here makes the two builders differ.
                glasses.OD = new OphtObjectiveRefractionValue
                {
                    Sphere = -2,
                    Cylinder = (decimal) -0.75,
                    Axis = axis
                };
            });
            With(glasses =>
            {
                const int axis = 85;
                glasses.OS = new OphtObjectiveRefractionValue
                {
                    Sphere = (decimal) -1.5,
                    Cylinder = -1,
                    Axis = axis
                };
            });
        }
    }
}
