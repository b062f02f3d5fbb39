namespace Ralsanex.Protocol.Capability.FrameworkTypes
{
    /// <summary>
    /// Read side of a capability catalog: the capabilities registered under T, or null when none are.
    /// </summary>
    public interface ICapabilityCatalog
    {
        T GetCapabilities<T>() where T : ICapabilities;
    }
}
