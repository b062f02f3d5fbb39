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
        // The iOLM catalog's calibrations (139): the loop fiber, a mandatory test fiber other than launch and receive,
        // and a calibration whose fiber is not known yet.
        Loop = 3, MandatoryFiber = 4, Unknown = 5,
        // The iOLM catalog's (139) measurement with the calibrated fibers in place, not a calibration of one of them.
        CommaMeasured = 6,
    }
}
