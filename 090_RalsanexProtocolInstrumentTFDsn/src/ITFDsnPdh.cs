using System;

#region UnavailableNamespaces


#endregion
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.Framework.TestSetup.Basic;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.Framework.Database.Basic;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// Provides the interface for a Dsn PDH Test Feature
    /// </summary>
    public interface ITFDsnPdh : ITestFeature
    {
        /// <summary>
        /// Gets the BrowserTx for the feature
        /// </summary>
        ITFDsnPdhBrowserTx BrowserTx { get; }

        /// <summary>
        /// Gets the BrowserRx for the feature
        /// </summary>
        ITFDsnPdhBrowserRx BrowserRx { get; }

        /// <summary>
        /// Gets the BrowserRx2 for the feature
        /// </summary>
        ITFDsnPdhBrowserRx BrowserRx2 { get; }

        /// <summary>
        /// Disables or enables dual RX
        /// </summary>
        /// <param name="dualRxEnable"></param>
        void DualRxTestAppEnable(Boolean dualRxEnable);
    }
}
