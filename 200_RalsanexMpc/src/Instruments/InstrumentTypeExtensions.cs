namespace Ralsanex.Mpc.Instruments
{
    /// <summary>
    /// Instrument type extensions
    /// </summary>
    public static class InstrumentTypeExtensions
    {
        /// <summary>
        /// Only BLE instruments report RSSI.
        /// </summary>
        public static bool HasRssi(this InstrumentType type) => type == InstrumentType.Ble;
    }
}
