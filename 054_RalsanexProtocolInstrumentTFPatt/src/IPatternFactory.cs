using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    /// <summary>
    /// Provides the interface for the Pattern Factory, which is a TestSetup object
    /// </summary>
    public interface IPatternFactory : ITestFeatureFactory
    {
        /// <summary>
        /// Constructs a TestFeature Instance
        /// </summary>
        ITestFeature CreateTestFeatureInstance(TransmissionDirection direction);

        /// <summary>
        /// Returns the canvas node id of a pattern node.
        /// </summary>
        ITestCanvasNodeId NodeId(PatternType patternType);

        /// <summary>
        /// Returns the canvas node id of a pattern lane (0 to MaxPatternLanes - 1).
        /// </summary>
        ITestCanvasNodeId LaneNodeId(int laneNumber);

        /// <summary>
        /// Creates the transmit browser for a feature made by this factory.
        /// </summary>
        ITFPatternBrowserTx CreateTestFeatureBrowserTx(ITestFeature testFeature);

        /// <summary>
        /// Creates the main receive browser.
        /// </summary>
        ITFPatternBrowserRx CreateTestFeatureBrowserRx(ITestFeature testFeature);

        /// <summary>
        /// Creates the auxiliary receive browser, which the feature exposes as BrowserRx2 for dual receive.
        /// </summary>
        ITFPatternBrowserRx CreateTestFeatureBrowserRx2(ITestFeature testFeature);
    }
}
