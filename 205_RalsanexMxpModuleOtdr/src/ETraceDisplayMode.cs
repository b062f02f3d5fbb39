namespace Ralsanex.Mxp.Module.Otdr
{
    /// <summary>
    /// How the trace is shown: the complete trace, an optimum view, a span, or a zoomed region.
    /// </summary>
    public enum ETraceDisplayMode
    {
        #region Complete
        /// <summary>
        /// Mode d'affichage
        /// </summary>
        Complete,
        #endregion // Complete

        #region Optimum
        /// <summary>
        /// Mode d'affichage
        /// </summary>
        Optimum,
        #endregion // Optimum

        #region Span
        /// <summary>
        /// Mode d'affichage
        /// </summary>
        Span,
        #endregion // Span

        #region Zoom
        /// <summary>
        /// Mode d'affichage
        /// </summary>
        Zoom
        #endregion // Zoom
    }
}
