using Ralsanex.Protocol.Capability.Framework;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.Ftb8xx
{
    /// <summary>
    /// The full report is enabled by its software option (OptFullReport) alone.
    /// </summary>
    public sealed class FullReportCapability : Capabilities, IFullReportCapability
    {
        private readonly IProtocolOption m_fullReportOption;

        public FullReportCapability(IProtocolOption fullReportOption)
        {
            m_fullReportOption = fullReportOption;
        }

        public bool FullReportEnabled
        {
            get { return IsOptionEnabled(m_fullReportOption); }
        }
    }
}
