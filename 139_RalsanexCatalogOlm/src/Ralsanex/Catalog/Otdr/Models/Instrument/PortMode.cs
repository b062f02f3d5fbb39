namespace Ralsanex.Catalog.Otdr.Models.Instrument
{
    #region ----------- Type -----------
    /// <summary>
    /// Enumeration containing all available port modes
    /// </summary>
    [System.CLSCompliant(true)]
    public enum PortMode
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown,
        /// <summary>
        /// Monomode
        /// </summary>
        SingleMode,
        /// <summary>
        /// Monomode live
        /// </summary>
        SingleModeLive,
        /// <summary>
        /// Multimode
        /// </summary>
        MultiMode,
        /// <summary>
        /// Monomode and monomode live
        /// </summary>
        SingleModeAndSingleModeLive
    }
    #endregion
}
