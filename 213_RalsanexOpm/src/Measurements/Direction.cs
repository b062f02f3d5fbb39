namespace Ralsanex.Opm.Measurements
{
    /// <summary>
    /// Direction of upstream
    /// </summary>
    public enum Direction : byte
    {
        /// <summary>
        /// Up is zero, so the default is upstream.
        /// </summary>
        Up = 0,
        Down = 1,
        Out
    }
}
