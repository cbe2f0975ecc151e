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
        public KeratometryValue(decimal? radius1, decimal? radius2, decimal? dioptre1, decimal? dioptre2, int? axis1, int? axis2)
        {
            Radius1 = radius1;
            Radius2 = radius2;
            Dioptrine1 = dioptre1;
            Dioptrine2 = dioptre2;
            Axis1 = axis1;
            Axis2 = axis2;
        }

        public decimal? Radius1 { get; set; }

        public decimal? Radius2 { get; set; }

        public decimal? Dioptrine1 { get; set; }

        public decimal? Dioptrine2 { get; set; }

        public int? Axis1 { get; set; }

        public int? Axis2 { get; set; }
    }
}
