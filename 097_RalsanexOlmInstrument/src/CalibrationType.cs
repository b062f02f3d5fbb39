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
        // Names the OLM application (064) reads and sets: the launch and receive cord (LCD, RCD) calibrations.
        Launch = LaunchFiber, LCD = LaunchFiber, RCD = ReceiveFiber,
    }
}
