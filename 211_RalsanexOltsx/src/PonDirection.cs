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
    }
}
