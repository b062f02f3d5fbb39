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
        DatacomOptical,
        /// <summary>
        /// The names 095's shared UI layout gives the port 1 BERT formats (transport is telecom)
        /// </summary>
        Port1BertTransportElectrical = TelecomElectrical,
        Port1BertTransportOptical = TelecomOptical,
        Port1BertDatacomElectrical = DatacomElectrical,
        Port1BertDatacomOptical = DatacomOptical,
        /// <summary>
        /// The names 112's Ethernet shared UI layout gives the datacom formats
        /// </summary>
        DataComElectrical = DatacomElectrical,
        DataComOptical = DatacomOptical
    }
}
