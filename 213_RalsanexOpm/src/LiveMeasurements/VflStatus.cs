namespace Ralsanex.Opm.LiveMeasurements
{
    /// <summary>
    /// Red laser fiber checker status
    /// </summary>
    public enum VflStatus : byte
    {
        /// <summary>
        /// Disabled is zero, so a default byte reads as off.
        /// </summary>
        Disabled = 0,
        Cw,
        Burst,
        /// <summary>
        /// Undefined is 3 and comes last; adding members before it changes its value.
        /// </summary>
        Undefined
    }
}
