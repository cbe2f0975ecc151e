namespace Belvinix.Client.Libs.DeviceOpht.Message.Opht
{
    /// <summary>
    ///     Keratometry of one eye: the two principal meridians with radius, dioptres and axis.
    /// </summary>
    public class KeratometryValue
    {
        public KeratometryValue()
        {
        }

        /// <summary>
        ///     Values in the order radius 1, radius 2, dioptres 1, dioptres 2, axis 1, axis 2.
        /// </summary>
        public KeratometryValue(decimal? r1, decimal? r1Axis, decimal? r2, decimal? r2Axis, int? r1AxisLimbo, int? r2AxisLimbo)
        {
            Radius1 = r1;
            Radius2 = r1Axis;
            Dioptrine1 = r2;
            Dioptrine2 = r2Axis;
            Axis1 = r1AxisLimbo;
            Axis2 = r2AxisLimbo;
        }

        public decimal? Radius1 { get; set; }

        public decimal? Radius2 { get; set; }

        public decimal? Dioptrine1 { get; set; }

        public decimal? Dioptrine2 { get; set; }

        public int? Axis1 { get; set; }

        public int? Axis2 { get; set; }
    }
}
