namespace Ralsanex.Protocol.Capability.FrameworkTypes
{
    /// <summary>
    /// A capability catalog that capabilities managers fill.
    /// </summary>
    public interface IConfigurableCapabilityCatalog : ICapabilityCatalog, ICapabilityConfiguration
    {
    }
}
