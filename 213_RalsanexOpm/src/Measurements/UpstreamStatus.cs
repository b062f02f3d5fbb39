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
        Meter,
        None = Undefined,
        NotSet = Undefined, Unspecified = Undefined, Off = Disabled, NoSignal = Disabled, On = Enabled, Active = Enabled, Burst = Enabled, Good = Enabled, Unknown = Undefined, Downstream = Disabled, DownstreamOnly = Disabled, UpstreamAndDownstream = Enabled
    }
}
