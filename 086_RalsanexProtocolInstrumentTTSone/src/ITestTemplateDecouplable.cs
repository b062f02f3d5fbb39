using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;
using Ralsanex.Protocol.Instrument.TFFaultMonitoringTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TTSonetSdhDsnPdhBert
{
    /// <summary>
    /// Declares the <see cref="ITestTemplateDecouplable"/> interface.
    /// </summary>
    public interface ITestTemplateDecouplable : ITestTemplateFwk, IDbTopologyCtrl, IClockSync, IFaultMonitoring, IDsnPdhPersistentSettings, ISonetSdhPersistentSettings
    {
        /// <summary>
        /// Provides access to the test template for bi-directional tests.
        /// </summary>
        new TTSonetSdhDsnPdhBertSuperCtrl TestTemplateBoth { get; }

        /// <summary>
        /// Provides access to the test template for unidirectional (only Tx) tests when the <see cref="TestTopology"/> is set to <see cref="Topology.Tx"/>.
        /// </summary>
        TTSonetSdhDsnPdhBertSuperCtrl TestTemplateTx { get; }

        /// <summary>
        /// Provides access to the test template for unidirectional (only Rx) tests when the <see cref="TestTopology"/> is set to <see cref="Topology.Rx"/>.
        /// </summary>
        TTSonetSdhDsnPdhBertSuperCtrl TestTemplateRx { get; }

        /// <summary>
        /// Defines the choices for the Tx or Rx topology selection.
        /// </summary>
        new DbDataValidList<Topology> TestTopology { get; }

        /// <summary>
        /// Returns the direction to keep if the topology is changed from TxRx to Tx or Rx
        /// </summary>
        DbData<CopyDirection> DirectionToKeep { get; }
		
		#region ASD
        /// <summary>
        /// Provides access to AutoDetect feature
        /// </summary>
        ITASignalAutoDetect SignalAutoDetect { get; }
        #endregion
    }
}
