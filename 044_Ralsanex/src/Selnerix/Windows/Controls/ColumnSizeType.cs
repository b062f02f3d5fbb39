namespace Ralsanex.Selnerix.Windows.Controls
{
    /// <summary>
    /// Specifies the size type for a specific column.
    /// </summary>
    public enum ColumnSizeType
    {
        /// <summary>
        /// No size type.
        /// </summary>
        None = 0,

        /// <summary>
        /// Absolute size type.
        /// </summary>
        Absolute = 1,

        /// <summary>
        /// Percent of available display size type.
        /// </summary>
        Percent = 2,
    }
}
