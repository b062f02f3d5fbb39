/*
 * Builds the receive-side lane-controller test application in one constructor. It derives three
 * database object IDs from fixed strings, pairs each ID with a binary and a text formatter, and
 * gives each a category. It then wraps controls for the pre-emphasis configuration and frequency
 * injection objects in proxies. The steps run in a fixed order because the formatters, categories
 * and controls all take the IDs made first. After construction the instance holds only readonly
 * state, and its properties just hand back the stored IDs and proxies.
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
    public class TAAuiLaneControllerRx : TestApplication, ITAAuiLaneControllerRx
    {
        #region general
        /// <summary>
        /// The string is used only as input to CreateObjectIDFor. The resulting ID, not the string,
        /// is the key that the formatters, categories and controls use afterwards.
        /// </summary>
        private const string PreEmphasisConfigurationIDString = "AuiLaneControllerPreEmphasisConfigurationRx";
        private readonly IDbObjectID m_preEmphasisConfigurationID;

        private const string FrequencyInjectionIDString = "AuiLaneControllerFrequencyInjectionRx";
        private readonly IDbObjectID m_frequencyInjectionID;

        private const string FrequencyStatisticIDString = "AuiLaneControllerFrequencyStatisticRx";
        private readonly IDbObjectID m_frequencyStatisticID;

        /// <summary>
        /// Controls exist only for configuration and injection. This class offers no control for
        /// the statistic object and exposes it solely through FrequencyStatisticID.
        /// </summary>
        private readonly IDbAuiLaneControllerPreEmphasisConfigurationRxCtrl m_ctrlPreEmphasisConfiguration;
        private readonly IDbAuiLaneControllerFrequencyInjectionRxCtrl m_ctrlFrequencyInjection;

        /// <summary>
        /// Direction is fixed to Rx here, and Name is the static field below. The steps must stay
        /// in order: IDs first, then formatters, categories and controls, because each later step
        /// takes an ID. The readonly fields can be assigned only in this constructor.
        /// </summary>
        public TAAuiLaneControllerRx(IWorkContext workContext, IDbObjectID testAppContext)
            : base(workContext, testAppContext, Name, TransmissionDirection.Rx)
        {
            // One commander is fetched from the work context's services and shared by both
            // controls built at the end.
            IDbCommander dbCommander = WorkContext.Services.GetService<IDbCommander>();

            // Create the object IDs
            m_preEmphasisConfigurationID = CreateObjectIDFor(PreEmphasisConfigurationIDString);
            m_frequencyInjectionID = CreateObjectIDFor(FrequencyInjectionIDString); 
            m_frequencyStatisticID = CreateObjectIDFor(FrequencyStatisticIDString); 

            // Create the formatter factories
            IPrimitiveBinaryFormatterFactory primitiveBinaryFormatterFactory =
                new PrimitiveBinaryFormatterFactory();
            // The two factories are created once per application and shared by all three formatter
            // pairs. Binary formatters also receive their object ID, while text formatters receive
            // only the factory.
            IPrimitiveTextFormatterFactory primitiveTextFormatterFactory =
                new PrimitiveTextFormatterFactory();

            // Register the object formatters
            RegisterObjectAttributes(new DbObjectAttributes(
                m_preEmphasisConfigurationID,
                new DbObjectFormatterPair(
                    new DbAuiLaneControllerPreEmphasisConfigurationRxBinaryFormatter(
                        primitiveBinaryFormatterFactory,
                        m_preEmphasisConfigurationID),
                    new DbAuiLaneControllerPreEmphasisConfigurationRxTextFormatter(
                        primitiveTextFormatterFactory))));

            RegisterObjectAttributes(new DbObjectAttributes(
                m_frequencyInjectionID,
                new DbObjectFormatterPair(
                    new DbAuiLaneControllerFrequencyInjectionRxBinaryFormatter(
                        primitiveBinaryFormatterFactory,
                        m_frequencyInjectionID),
                    new DbAuiLaneControllerFrequencyInjectionRxTextFormatter(
                        primitiveTextFormatterFactory))));

            RegisterObjectAttributes(new DbObjectAttributes(
                m_frequencyStatisticID,
                new DbObjectFormatterPair(
                    new DbAuiLaneControllerFrequencyStatisticRxBinaryFormatter(
                        primitiveBinaryFormatterFactory,
                        m_frequencyStatisticID),
                    new DbAuiLaneControllerFrequencyStatisticRxTextFormatter(
                        primitiveTextFormatterFactory))));

            // Set the object categories
            SetObjectCategory(
                m_preEmphasisConfigurationID,
                new ObjectCategoryContainer(
                    DbObjectType.Config,
                    SaveAndLoadCapability.Exclude,
                    ReportingCapability.Exclude));
            SetObjectCategory(
                m_frequencyInjectionID,
                new ObjectCategoryContainer(
                    DbObjectType.Inject,
                    SaveAndLoadCapability.Exclude,
                    ReportingCapability.Exclude));
            // Statistics are the only object in this class marked SaveAndLoadCapability.Include.
            // Configuration and injection use Exclude, and all three use
            // ReportingCapability.Exclude.
            SetObjectCategory(
                m_frequencyStatisticID,
                new ObjectCategoryContainer(
                    DbObjectType.Stats,
                    SaveAndLoadCapability.Include,
                    ReportingCapability.Exclude));

            // Create the database controls
            DbAuiLaneControllerPreEmphasisConfigurationRxCtrl ctrlPreEmphasisConfiguration =
                new DbAuiLaneControllerPreEmphasisConfigurationRxCtrl(
                    dbCommander,
                    m_preEmphasisConfigurationID);
            // The concrete control is handed to CreateProxy and only the returned interface is
            // kept. PreEmphasisConfigurationOperation therefore returns that proxy rather than the
            // concrete object.
            m_ctrlPreEmphasisConfiguration =
                CreateProxy<IDbAuiLaneControllerPreEmphasisConfigurationRxCtrl>(ctrlPreEmphasisConfiguration);

            DbAuiLaneControllerFrequencyInjectionRxCtrl ctrlFrequencyInjection =
                new DbAuiLaneControllerFrequencyInjectionRxCtrl(
                    dbCommander,
                    m_frequencyInjectionID);
            m_ctrlFrequencyInjection =
                CreateProxy<IDbAuiLaneControllerFrequencyInjectionRxCtrl>(ctrlFrequencyInjection);
        }
        #endregion

        #region ITAAuiLane Members

        /// <summary>
        /// SuppressMessage only silences analyzer rule CA1720 for this member and has no effect at
        /// run time.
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
        public IDbObjectID FrequencyInjectionID
        {
            get { return m_frequencyInjectionID; }
        }

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames",
            MessageId = "uint",
            Justification = "It is agreed that the use of 'uint' is appropriate here")]
        public IDbObjectID FrequencyStatisticID
        {
            get { return m_frequencyStatisticID; }
        }

        public IDbAuiLaneControllerPreEmphasisConfigurationRxCtrl PreEmphasisConfigurationOperation
        {
            get { return m_ctrlPreEmphasisConfiguration; }
        }

        public IDbAuiLaneControllerFrequencyInjectionRxCtrl FrequencyInjectionOperation
        {
            get { return m_ctrlFrequencyInjection; }
        }

        #endregion

        /// <summary>
        /// Being static, Name is initialized before any constructor runs, so it can be passed to
        /// the base constructor. Every instance shares this one value.
        /// </summary>
        public static string Name = "TA_AuiLaneControllerRx";
    }
}
