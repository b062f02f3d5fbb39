namespace Ralsanex.Ppm.Data
{
    /// <summary>
    /// Direction
    /// </summary>
    public enum Direction : byte
    {
        /// <summary>
        /// Up
        /// </summary>
        Up,

        /// <summary>
        /// Down
        /// </summary>
        Down,
    }
}
