/*
 * Declares how a capability set is registered under the interface type key T.
 */
namespace Ralsanex.Protocol.Capability.FrameworkTypes
{
    public interface ICapabilityConfiguration
    {
        void AddCapabilities<T>(ICapabilities capabilities) where T : ICapabilities;
    }
}
