namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Reusable Shared UI per-port status configuration type
    /// </summary>
    public enum PerPortStatusConfiguration
    {
        /// <summary>
        /// Telecom Electrical format
        /// </summary>
        TelecomElectrical,
        /// <summary>
        /// Telecom Optical format
        /// </summary>
        TelecomOptical,
        /// <summary>
        /// Datacom Electrical format
        /// </summary>
        DatacomElectrical,
        /// <summary>
        /// Datacom Optical format
        /// </summary>
        DatacomOptical
    }
}
