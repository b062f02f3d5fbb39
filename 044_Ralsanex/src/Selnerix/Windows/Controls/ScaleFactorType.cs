namespace Ralsanex.Selnerix.Windows.Controls
{
    /// <summary>
    /// Holds the scale factor mode enumerators.
    /// </summary>
    public enum ScaleFactorType
    {
        /// <summary>
        /// Scaling is relative rather than absolute.
        /// </summary>
        FromRelativeValue = 0,

        /// <summary>
        /// Scaling is absolute rather than relative.
        /// </summary>
        FromAbsoluteValue = 1,
    }
}
