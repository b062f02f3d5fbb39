using System;

#region UnavailableNamespaces

using System.Collections.Generic;

#endregion
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// Provides the interface for a Dsn/PDH Factory, which is a TestSetup object
    /// </summary>
    public interface IDsnPdhFactory : ITestFeatureFactory
    {
        /// <summary>
        /// Constructs a TestFeature Instance
        /// </summary>
        /// <param name="workContext"></param>
        /// <param name="muxingDisabled"></param>
        /// <param name="enableDs1Only"></param>
        /// <param name="direction"></param>
        /// <returns></returns>
        ITestFeature CreateTestFeatureInstance(IWorkContext workContext, Boolean muxingDisabled, Boolean enableDs1Only, Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.TransmissionDirection direction);

        /// <summary>
        /// Returns the canvas node id for the given mapping.
        /// </summary>
        ITestCanvasNodeId NodeId(DsnPdhMapping dsnPdhMapping);

        /// <summary>
        /// The mappings this factory can configure.
        /// </summary>
        DsnPdhMapping[] ConfigList { get; }

        /// <summary>
        /// The mappings that have their own canvas node, which NodeId is asked about.
        /// </summary>
        DsnPdhMapping[] NodeConfigList { get; }

        /// <summary>
        /// Creates a position controller for the given mapping.
        /// </summary>
        ITFDsnPdhPositionUtil CreateDbDsnPdhPositionController(DsnPdhMapping mapping);
        
        /// <summary>
        /// Equality for positions compares channel numbers only, so both positions must use the
        /// same mapping.
        /// </summary>
        IEqualityComparer<TFDsnPdhPositionContainer> CreateDbDsnPdhPositionComparer();

        /// <summary>
        /// Creates the transmit browser for a feature made by this factory.
        /// </summary>
        ITFDsnPdhBrowserTx CreateTestFeatureBrowserTx(ITestFeature testFeature);

        /// <summary>
        /// Creates the first receive browser.
        /// </summary>
        ITFDsnPdhBrowserRx CreateTestFeatureBrowserRx(ITestFeature testFeature);

        /// <summary>
        /// Creates the second receive browser, which the feature exposes as BrowserRx2 for dual
        /// receive.
        /// </summary>
        ITFDsnPdhBrowserRx CreateTestFeatureBrowserRx2(ITestFeature testFeature);
    }
}
