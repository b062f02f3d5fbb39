/*
 * Base for capability sets; its helper counts an option as enabled only when it is non-null with
 * Status true.
 */
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.Capability.Framework
{
    public abstract class Capabilities : ICapabilities
    {
        protected static bool IsOptionEnabled(IProtocolOption option) => option != null && option.Status;
    }
}
