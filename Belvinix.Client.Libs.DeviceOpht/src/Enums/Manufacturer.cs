namespace Belvinix.Client.Libs.DeviceOpht.Enums
{
    /// <summary>
    ///     D.e.v.i.c.e. Manufacturer.
    /// </summary>
    public enum Manufacturer
    {
        /// <summary>
        ///     Topcon.
        /// </summary>
        Topcon,

        /// <summary>
        ///     Nidek.
        /// </summary>
        Nidek,

        /// <summary>
        ///     Cannon.
        /// </summary>
        Cannon,

        /// <summary>
        ///     Haag-Streit.
        /// </summary>
        HaagStreit,

        /// <summary>
        /// Rodenstock
        /// </summary>
        Rodenstock,

        /// <summary>
        /// Leica Moller-Wedel
        /// </summary>
        MoellerWedel,
    }
}
