using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    /// <summary>
    /// The suspend and resume manager: listeners register through it and the power management
    /// drives the suspend and resume of the test through it.
    /// </summary>
    internal interface ISuspendResumeManager : ISuspendResumeNotifier, ISuspendResumeController
    {
    }
}
