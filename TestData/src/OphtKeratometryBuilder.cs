/*
 * Builds an OphtKeratometry test entity with fixed readings for both eyes. OD and OS each get two
 * radius, dioptrine and axis values, and the entity as a whole gets one Conv value.
 */
using Belvinix.Common.Data.Entities;

namespace TestData.Builders
{
    public class OphtKeratometryBuilder : BuilderBase<OphtKeratometry, OphtKeratometryBuilder>
    {
        public OphtKeratometryBuilder()
        {
            // radius1OD is an int (8) while the other radii are decimal; Radius1 also takes
            // radius1OS, a decimal, so the 8 converts implicitly to decimal on assignment.
            const int radius1OD = 8;
            const decimal radius2OD = (decimal) 8.1;
            const int dioptrine1OD = 41;
            const int dioptrine2OD = 42;
            // Within each eye the second axis is the first plus 90: 20 and 110 for OD, 60 and 150
            // for OS.
            const int axis1OD = 20;
            const int axis2OD = 110;
            const decimal radius1OS = (decimal) 7.9;
            const decimal radius2OS = (decimal) 8.1;
            const int dioptrine1OS = 40;
            const int dioptrine2OS = 42;
            const int axis1OS = 60;
            const int axis2OS = 150;
            const decimal conv = (decimal) 337.5;

            Entity = new OphtKeratometry
            {
                OD = new OphtKeratometryValue
                {
                    Radius1 = radius1OD,
                    Radius2 = radius2OD,
                    Dioptrine1 = dioptrine1OD,
                    Dioptrine2 = dioptrine2OD,
                    Axis1 = axis1OD,
                    Axis2 = axis2OD
                },
                OS = new OphtKeratometryValue
                {
                    Radius1 = radius1OS,
                    Radius2 = radius2OS,
                    Dioptrine1 = dioptrine1OS,
                    Dioptrine2 = dioptrine2OS,
                    Axis1 = axis1OS,
                    Axis2 = axis2OS
                },
                Conv = conv
            };
        }
    }
}
