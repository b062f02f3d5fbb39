/*
 * Builds the receive-side per-lane test application. Unlike the lane controller, it is constructed
 * with an instance number that goes to the base constructor. It makes IDs for a frequency
 * statistic and a pre-emphasis configuration, registers a formatter pair and a category for each,
 * and builds a proxied control only for the configuration. The properties return the two IDs and
 * that one proxy.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class TAAuiLaneRx : TestApplication, ITAAuiLaneRx
    {
        #region general
        /// <summary>
        /// Both ID strings are constants with no instance part. Any per-instance difference between
        /// the IDs of two lanes can only come from the base class and CreateObjectIDFor.
        /// </summary>
        private const string FrequencyStatisticIDString = "AuiLaneFrequencyStatisticRx";
        private readonly IDbObjectID m_frequencyStatisticID;

        private const string PreEmphasisConfigurationIDString = "AuiLanePreEmphasisConfigurationRx";
        private readonly IDbObjectID m_preEmphasisConfigurationID;

        /// <summary>
        /// This is the only control in this class. The statistic object has an ID but no control.
        /// </summary>
        private readonly IDbAuiLanePreEmphasisConfigurationRxCtrl m_ctrlPreEmphasisConfiguration;

        /// <summary>
        /// The instance number is used only in the base call. This constructor does nothing else
        /// with it.
        /// </summary>
        public TAAuiLaneRx(IWorkContext workContext, IDbObjectID testAppContext, Int32 instance)
            : base(workContext, testAppContext, Name, instance, TransmissionDirection.Rx)
        {
            // The commander is fetched once and used only for the configuration control.
            IDbCommander dbCommander = WorkContext.Services.GetService<IDbCommander>();

            // Create the object IDs
            m_frequencyStatisticID = CreateObjectIDFor(FrequencyStatisticIDString);
            m_preEmphasisConfigurationID = CreateObjectIDFor(PreEmphasisConfigurationIDString); 

            // Create the formatter factories
            IPrimitiveBinaryFormatterFactory primitiveBinaryFormatterFactory =
                new PrimitiveBinaryFormatterFactory();
            // Both factories serve the two formatter pairs below. Only the binary formatters also
            // take the ID.
            IPrimitiveTextFormatterFactory primitiveTextFormatterFactory =
                new PrimitiveTextFormatterFactory();

            // Register the object formatters
            RegisterObjectAttributes(new DbObjectAttributes(
                m_frequencyStatisticID,
                new DbObjectFormatterPair(
                    new DbAuiLaneFrequencyStatisticRxBinaryFormatter(
                        primitiveBinaryFormatterFactory,
                        m_frequencyStatisticID),
                    new DbAuiLaneFrequencyStatisticRxTextFormatter(
                        primitiveTextFormatterFactory))));

            RegisterObjectAttributes(new DbObjectAttributes(
                m_preEmphasisConfigurationID,
                new DbObjectFormatterPair(
                    new DbAuiLanePreEmphasisConfigurationRxBinaryFormatter(
                        primitiveBinaryFormatterFactory,
                        m_preEmphasisConfigurationID),
                    new DbAuiLanePreEmphasisConfigurationRxTextFormatter(
                        primitiveTextFormatterFactory))));

            // Set the object categories
            SetObjectCategory(
                m_frequencyStatisticID,
                new ObjectCategoryContainer(
                    DbObjectType.Stats,
                    SaveAndLoadCapability.Include,
                    ReportingCapability.Exclude));
            // Configuration uses SaveAndLoadCapability.Exclude, while the statistic above uses
            // Include. Both use ReportingCapability.Exclude.
            SetObjectCategory(
                m_preEmphasisConfigurationID,
                new ObjectCategoryContainer(
                    DbObjectType.Config,
                    SaveAndLoadCapability.Exclude,
                    ReportingCapability.Exclude));

            // Create the database controls
            DbAuiLanePreEmphasisConfigurationRxCtrl ctrlPreEmphasisConfiguration =
                new DbAuiLanePreEmphasisConfigurationRxCtrl(
                    dbCommander,
                    m_preEmphasisConfigurationID);
            // The proxy returned by CreateProxy, not the concrete control, is what
            // PreEmphasisConfigurationOperation returns.
            m_ctrlPreEmphasisConfiguration =
                CreateProxy<IDbAuiLanePreEmphasisConfigurationRxCtrl>(ctrlPreEmphasisConfiguration);
        }
        #endregion

        #region ITAAuiLane Members
        /// <summary>
        /// The attribute only suppresses analyzer rule CA1720 and has no run-time effect.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames",
            MessageId = "uint",
            Justification = "It is agreed that the use of 'uint' is appropriate here")]
        public IDbObjectID FrequencyStatisticID
        {
            get { return m_frequencyStatisticID; }
        }

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames",
            MessageId = "uint",
            Justification = "It is agreed that the use of 'uint' is appropriate here")]
        public IDbObjectID PreEmphasisConfigurationID
        {
            get { return m_preEmphasisConfigurationID; }
        }

        public IDbAuiLanePreEmphasisConfigurationRxCtrl PreEmphasisConfigurationOperation
        {
            get { return m_ctrlPreEmphasisConfiguration; }
        }
        #endregion

        /// <summary>
        /// Static, so it is ready for the base constructor call. Every lane instance shares this
        /// one Name and differs only by the instance number.
        /// </summary>
        public static string Name = "TA_AuiLaneRx";
    }
}
