namespace Belvinix.Client.Libs.DeviceOpht.Message.Opht
{
    /// <summary>
    ///     Glasses values of one eye.
    /// </summary>
    public class GlassesValue
    {
        public GlassesValue()
        {
        }

        /// <summary>
        ///     Values in the order sphere, cylinder, axis, addition, horizontal prism and base,
        ///     vertical prism and base.
        /// </summary>
        public GlassesValue(decimal? sph, decimal? cyl, decimal? ax, decimal? addition, decimal? prismH, char? prismHBase, decimal? prismV, char? prismVBase)
        {
            Sphere = sph;
            Cylinder = cyl;
            Axis = ax;
            Addition = addition;
            PrismH = prismH;
            PrismHBase = prismHBase;
            PrismV = prismV;
            PrismVBase = prismVBase;
        }

        public decimal? Sphere { get; set; }

        public decimal? Cylinder { get; set; }

        public decimal? Axis { get; set; }

        public decimal? Addition { get; set; }

        public decimal? PrismH { get; set; }

        public char? PrismHBase { get; set; }

        public decimal? PrismV { get; set; }

        public char? PrismVBase { get; set; }
    }
}
