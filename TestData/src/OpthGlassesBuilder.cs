/*
 * Builds a test glasses prescription with a pupillary distance of 62, a remark text, and one
 * OphtGlassesValue each for OD and OS.
 */
using Belvinix.Common.Data.Entities;

namespace TestData.Builders
{
    public class OpthGlassesBuilder : BuilderBase<OphtGlasses, OpthGlassesBuilder>
    {
        public OpthGlassesBuilder()
        {
            Entity = new OphtGlasses();

                // The double literals are cast to decimal, so a value such as -0.75 for the OD
                // cylinder is stored as a decimal.
                With(glasses => glasses.PupillaryDistance = (decimal) 62.0);
                With(glasses => glasses.Remarks = "Lesebrille");
                With(glasses => glasses.OD = new OphtGlassesValue
                {
                    Sphere = (decimal) -2.0,
                    Cylinder = (decimal) -0.75,
                    Axis = 10,
                    Addition = 2,
                });

                With(glasses => glasses.OS = new OphtGlassesValue
                {
                    Sphere = (decimal) -1.50,
                    Cylinder = (decimal) -1.00,
                    Axis = 85,
                    Addition = (decimal) 1.75,
                });
        }
    }
}
