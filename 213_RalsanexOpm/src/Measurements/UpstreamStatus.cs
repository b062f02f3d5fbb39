namespace Ralsanex.Opm.Measurements
{
    /// <summary>
    /// Upstream (wavelength identification) status
    /// </summary>
    public enum UpstreamStatus
    {
        /// <summary>
        /// Zero means unknown, not disabled.
        /// </summary>
        Undefined = 0,
        Disabled,
        Enabled,
        Meter
    }
}
