namespace Ralsanex.Mxp.Module.Otdr
{
    /// <summary>
    /// Unit used to express the pulse width: as a time or as a distance along the fibre.
    /// </summary>
    public enum EPulseWidth
    {
        #region Time
        /// <summary>
        /// Unité de largeur d'impulsion temporelle
        /// </summary>
        Time,
        #endregion // Time

        #region Distance
        /// <summary>
        /// Unité de largeur d'impulsion en distance
        /// </summary>
        Distance
        #endregion // Distance
    }
}
