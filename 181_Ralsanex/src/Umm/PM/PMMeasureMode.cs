namespace Ralsanex.Umm.PM
{
    /// <summary>
    /// Defines the power meter measure mode.
    /// </summary>
    public enum PMMeasureMode
    {
        /// <summary>
        /// The order sets the numeric values; stored or compared numbers change if members are
        /// reordered.
        /// </summary>
        AbsolutePower,
        RelativePower,
        InsertionLoss
    }

}
