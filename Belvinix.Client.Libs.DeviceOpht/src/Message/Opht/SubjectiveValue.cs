/*
 * Holds one eye's subjective refraction with visual acuity and both prisms, all nullable so
 * unmeasured values stay empty; SubjectiveMessage copies it into the stored refraction value by
 * matching property names.
 */
namespace Belvinix.Client.Libs.DeviceOpht.Message.Opht
{
    /// <summary>
    ///     Subjective refraction of one eye.
    /// </summary>
    public class SubjectiveValue
    {
        public SubjectiveValue()
        {
        }

        /// <summary>
        /// Arguments follow the property order below: sphere, cylinder, axis, addition, visual
        /// acuity, then horizontal prism and base, then vertical prism and base; any of them may be
        /// null.
        /// </summary>
        public SubjectiveValue(decimal? sph, decimal? cyl, decimal? ax, decimal? add, decimal? va, decimal? prismH, char? prismHBase, decimal? prismV, char? prismVBase)
        {
            Sphere = sph;
            Cylinder = cyl;
            Axis = ax;
            Addition = add;
            VisualAcuity = va;
            PrismH = prismH;
            PrismHBase = prismHBase;
            PrismV = prismV;
            PrismVBase = prismVBase;
        }

        public decimal? Sphere { get; set; }

        public decimal? Cylinder { get; set; }

        public decimal? Axis { get; set; }

        public decimal? Addition { get; set; }

        public decimal? VisualAcuity { get; set; }

        public decimal? PrismH { get; set; }

        public char? PrismHBase { get; set; }

        public decimal? PrismV { get; set; }

        public char? PrismVBase { get; set; }
    }
}
