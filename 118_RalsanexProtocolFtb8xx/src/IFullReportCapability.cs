using Ralsanex.Protocol.Capability.FrameworkTypes;

namespace Ralsanex.Protocol.Ftb8xx
{
    /// <summary>
    /// Looked up by this interface type in the application capability catalog.
    /// </summary>
    public interface IFullReportCapability : ICapabilities
    {
        bool FullReportEnabled { get; }
    }
}
