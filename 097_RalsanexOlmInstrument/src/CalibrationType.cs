namespace Ralsanex.Olm.Instrument
{
    /// <summary>
    /// Kind of fiber calibration
    /// </summary>
    public enum CalibrationType
    {
        /// <summary>
        /// Zero is the default, meaning no calibration fiber.
        /// </summary>
        None = 0,
        LaunchFiber = 1,
        ReceiveFiber = 2,
    }
}
