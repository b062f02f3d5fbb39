using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    /// <summary>
    /// Provides the interface for the Pattern Test Feature
    /// </summary>
    public interface ITFPattern : ITestFeature
    {
        ITFPatternBrowserTx BrowserTx { get; }

        ITFPatternBrowserRx BrowserRx { get; }

        /// <summary>
        /// The auxiliary receiver's browser (dual receive).
        /// </summary>
        ITFPatternBrowserRx BrowserRx2 { get; }

        /// <summary>
        /// Enables or disables the auxiliary pattern receiver and its SDT.
        /// </summary>
        void DualRxTestAppEnable(bool dualRxEnable);

        void RtdTestAppEnable(bool rtdEnable);

        void SdtMainTestAppEnable(bool sdtEnable);

        /// <summary>
        /// Number of lane nodes the lane controller node gets.
        /// </summary>
        int NumLanes { set; }

        /// <summary>
        /// The pattern node the setup builds.
        /// </summary>
        PatternType CurrentPatternType { set; }
    }
}
