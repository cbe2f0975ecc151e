/*
 * Holds one eye's sphere, cylinder and axis, each nullable so an unmeasured value stays empty;
 * ObjectiveMessage copies it to and from the stored refraction values by matching property names.
 */
namespace Belvinix.Client.Libs.DeviceOpht.Message.Opht
{
    /// <summary>
    ///     Objective refraction of one eye.
    /// </summary>
    public class ObjectiveValue
    {
        public ObjectiveValue()
        {
        }

        public ObjectiveValue(decimal? sph, decimal? cyl, decimal? ax)
        {
            Sphere = sph;
            Cylinder = cyl;
            Axis = ax;
        }

        public decimal? Sphere { get; set; }

        public decimal? Cylinder { get; set; }

        public decimal? Axis { get; set; }
    }
}
