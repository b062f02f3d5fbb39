/*
 * Builds the transmit-side lane-controller test application, mirroring the receive-side class with
 * Tx types and TransmissionDirection.Tx. The constructor turns three fixed strings into object IDs
 * and registers a binary and text formatter pair for each. It categorizes the IDs as
 * configuration, injection and statistics, then builds proxied controls for configuration and
 * injection. The order is fixed because every later step consumes the IDs. The properties expose
 * the IDs and the two proxies unchanged. Unlike the receive side, the injection ID and control
 * members carry a Tx suffix, so callers must use those distinct names.
 */
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class TAAuiLaneControllerTx : TestApplication, ITAAuiLaneControllerTx
    {
        #region general
        private const string PreEmphasisConfigurationIDString = "AuiLaneControllerPreEmphasisConfigurationTx";
        private readonly IDbObjectID m_preEmphasisConfigurationID;

        /// <summary>
        /// The Tx suffix here feeds the field, property and control names for injection. The
        /// configuration and statistic members do not carry it.
        /// </summary>
        private const string FrequencyInjectionTxIDString = "AuiLaneControllerFrequencyInjectionTx";
        private readonly IDbObjectID m_frequencyInjectionTxID;

        private const string FrequencyStatisticIDString = "AuiLaneControllerFrequencyStatisticTx";
        private readonly IDbObjectID m_frequencyStatisticID;

        /// <summary>
        /// Only configuration and injection have controls. The statistic object is reachable only
        /// through its ID.
        /// </summary>
        private readonly IDbAuiLaneControllerPreEmphasisConfigurationTxCtrl m_ctrlPreEmphasisConfiguration;
        private readonly IDbAuiLaneControllerFrequencyInjectionTxCtrl m_ctrlFrequencyInjectionTx;

        /// <summary>
        /// The IDs must be created first, since the formatters, categories and controls below all
        /// take them. Readonly fields can only be assigned here.
        /// </summary>
        public TAAuiLaneControllerTx(IWorkContext workContext, IDbObjectID testAppContext)
            : base(workContext, testAppContext, Name, TransmissionDirection.Tx)
        {
            // A single commander from the work context's services is shared by both controls.
            IDbCommander dbCommander = WorkContext.Services.GetService<IDbCommander>();

            // Create the object IDs
            m_preEmphasisConfigurationID = CreateObjectIDFor(PreEmphasisConfigurationIDString);
            m_frequencyInjectionTxID = CreateObjectIDFor(FrequencyInjectionTxIDString); 
            m_frequencyStatisticID = CreateObjectIDFor(FrequencyStatisticIDString); 

            // Create the formatter factories
            IPrimitiveBinaryFormatterFactory primitiveBinaryFormatterFactory =
                new PrimitiveBinaryFormatterFactory();
            // Both factories are built once and reused by every formatter below. Only the binary
            // formatters also take the object ID.
            IPrimitiveTextFormatterFactory primitiveTextFormatterFactory =
                new PrimitiveTextFormatterFactory();

            // Register the object formatters
            RegisterObjectAttributes(new DbObjectAttributes(
                m_preEmphasisConfigurationID,
                new DbObjectFormatterPair(
                    new DbAuiLaneControllerPreEmphasisConfigurationTxBinaryFormatter(
                        primitiveBinaryFormatterFactory,
                        m_preEmphasisConfigurationID),
                    new DbAuiLaneControllerPreEmphasisConfigurationTxTextFormatter(
                        primitiveTextFormatterFactory))));

            // Each registration ties one ID to its own formatter pair. Passing a different ID to
            // the binary formatter than to DbObjectAttributes would split the two apart.
            RegisterObjectAttributes(new DbObjectAttributes(
                m_frequencyInjectionTxID,
                new DbObjectFormatterPair(
                    new DbAuiLaneControllerFrequencyInjectionTxBinaryFormatter(
                        primitiveBinaryFormatterFactory,
                        m_frequencyInjectionTxID),
                    new DbAuiLaneControllerFrequencyInjectionTxTextFormatter(
                        primitiveTextFormatterFactory))));

            RegisterObjectAttributes(new DbObjectAttributes(
                m_frequencyStatisticID,
                new DbObjectFormatterPair(
                    new DbAuiLaneControllerFrequencyStatisticTxBinaryFormatter(
                        primitiveBinaryFormatterFactory,
                        m_frequencyStatisticID),
                    new DbAuiLaneControllerFrequencyStatisticTxTextFormatter(
                        primitiveTextFormatterFactory))));

            // Set the object categories
            SetObjectCategory(
                m_preEmphasisConfigurationID,
                new ObjectCategoryContainer(
                    DbObjectType.Config,
                    SaveAndLoadCapability.Exclude,
                    ReportingCapability.Exclude));
            SetObjectCategory(
                m_frequencyInjectionTxID,
                new ObjectCategoryContainer(
                    DbObjectType.Inject,
                    SaveAndLoadCapability.Exclude,
                    ReportingCapability.Exclude));
            // The statistic object is the only one here with SaveAndLoadCapability.Include. Every
            // object in this class uses ReportingCapability.Exclude.
            SetObjectCategory(
                m_frequencyStatisticID,
                new ObjectCategoryContainer(
                    DbObjectType.Stats,
                    SaveAndLoadCapability.Include,
                    ReportingCapability.Exclude));

            // Create the database controls
            DbAuiLaneControllerPreEmphasisConfigurationTxCtrl ctrlPreEmphasisConfiguration =
                new DbAuiLaneControllerPreEmphasisConfigurationTxCtrl(
                    dbCommander,
                    m_preEmphasisConfigurationID);
            // Only the interface returned by CreateProxy is stored, so
            // PreEmphasisConfigurationOperation hands out the proxy rather than the concrete
            // control.
            m_ctrlPreEmphasisConfiguration =
                CreateProxy<IDbAuiLaneControllerPreEmphasisConfigurationTxCtrl>(ctrlPreEmphasisConfiguration);

            DbAuiLaneControllerFrequencyInjectionTxCtrl ctrlFrequencyInjectionTx =
                new DbAuiLaneControllerFrequencyInjectionTxCtrl(
                    dbCommander,
                    m_frequencyInjectionTxID);
            // The injection control is wrapped the same way and exposed through
            // FrequencyInjectionTxOperation.
            m_ctrlFrequencyInjectionTx =
                CreateProxy<IDbAuiLaneControllerFrequencyInjectionTxCtrl>(ctrlFrequencyInjectionTx);
        }
        #endregion

        #region ITAAuiLane Members

        /// <summary>
        /// The attribute only suppresses analyzer rule CA1720 for this property and has no run-time
        /// effect.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames",
            MessageId = "uint",
            Justification = "It is agreed that the use of 'uint' is appropriate here")]
        public IDbObjectID PreEmphasisConfigurationID
        {
            get { return m_preEmphasisConfigurationID; }
        }

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames",
            MessageId = "uint",
            Justification = "It is agreed that the use of 'uint' is appropriate here")]
        public IDbObjectID FrequencyInjectionTxID
        {
            get { return m_frequencyInjectionTxID; }
        }

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames",
            MessageId = "uint",
            Justification = "It is agreed that the use of 'uint' is appropriate here")]
        public IDbObjectID FrequencyStatisticID
        {
            get { return m_frequencyStatisticID; }
        }

        public IDbAuiLaneControllerPreEmphasisConfigurationTxCtrl PreEmphasisConfigurationOperation
        {
            get { return m_ctrlPreEmphasisConfiguration; }
        }

        public IDbAuiLaneControllerFrequencyInjectionTxCtrl FrequencyInjectionTxOperation
        {
            get { return m_ctrlFrequencyInjectionTx; }
        }

        #endregion

        /// <summary>
        /// Static, so it exists before the constructor runs and can be passed to the base call. It
        /// is shared by every instance.
        /// </summary>
        public static string Name = "TA_AuiLaneControllerTx";
    }
}
