namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Direction of a PON wavelength.
    /// </summary>
    public enum PonDirection
    {
        Unspecified,
        Upstream,
        Downstream,
        // The name the OLTS MXP summary (204) tests a non-PON wavelength with.
        None = Unspecified,
    }
}
