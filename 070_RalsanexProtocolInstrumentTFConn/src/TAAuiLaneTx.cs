/*
 * Builds the transmit-side per-lane test application with a single database object, the
 * pre-emphasis configuration. The constructor forwards Name, the instance number and
 * TransmissionDirection.Tx to the base. It then derives one ID, registers its formatter pair,
 * marks it as configuration, and wraps its control in a proxy. Unlike the receive side, no
 * statistic ID is created here.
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
    public class TAAuiLaneTx : TestApplication, ITAAuiLaneTx
    {
        #region general
        private const string PreEmphasisConfigurationIDString = "AuiLanePreEmphasisConfigurationTx";
        /// <summary>
        /// Set only in the constructor. The formatter, the category and the control are all keyed
        /// on this one ID.
        /// </summary>
        private readonly IDbObjectID m_preEmphasisConfigurationID;

        private readonly IDbAuiLanePreEmphasisConfigurationTxCtrl m_ctrlPreEmphasisConfiguration;

        /// <summary>
        /// The instance number goes only to the base constructor. The ID string below has no
        /// instance part.
        /// </summary>
        public TAAuiLaneTx(IWorkContext workContext, IDbObjectID testAppContext, Int32 instance)
            : base(workContext, testAppContext, Name, instance, TransmissionDirection.Tx)
        {
            // The commander is used only by the configuration control.
            IDbCommander dbCommander = WorkContext.Services.GetService<IDbCommander>();

            // Create the object IDs
            m_preEmphasisConfigurationID = CreateObjectIDFor(PreEmphasisConfigurationIDString); 

            // Create the formatter factories
            IPrimitiveBinaryFormatterFactory primitiveBinaryFormatterFactory =
                new PrimitiveBinaryFormatterFactory();
            // Each factory is used by just one formatter in this class. The binary formatter also
            // receives the ID.
            IPrimitiveTextFormatterFactory primitiveTextFormatterFactory =
                new PrimitiveTextFormatterFactory();

            // Register the object formatters
            RegisterObjectAttributes(new DbObjectAttributes(
                m_preEmphasisConfigurationID,
                new DbObjectFormatterPair(
                    new DbAuiLanePreEmphasisConfigurationTxBinaryFormatter(
                        primitiveBinaryFormatterFactory,
                        m_preEmphasisConfigurationID),
                    new DbAuiLanePreEmphasisConfigurationTxTextFormatter(
                        primitiveTextFormatterFactory))));

            // Set the object categories
            SetObjectCategory(
                m_preEmphasisConfigurationID,
                new ObjectCategoryContainer(
                    DbObjectType.Config,
                    SaveAndLoadCapability.Exclude,
                    ReportingCapability.Exclude));

            // Create the database controls
            DbAuiLanePreEmphasisConfigurationTxCtrl ctrlPreEmphasisConfiguration =
                new DbAuiLanePreEmphasisConfigurationTxCtrl(
                    dbCommander,
                    m_preEmphasisConfigurationID);
            // Only the interface returned by CreateProxy is stored and exposed through
            // PreEmphasisConfigurationOperation.
            m_ctrlPreEmphasisConfiguration =
                CreateProxy<IDbAuiLanePreEmphasisConfigurationTxCtrl>(ctrlPreEmphasisConfiguration);
        }
        #endregion

        #region ITAAuiLane Members
        /// <summary>
        /// The attribute only suppresses analyzer rule CA1720 and has no run-time effect.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames",
            MessageId = "uint",
            Justification = "It is agreed that the use of 'uint' is appropriate here")]
        public IDbObjectID PreEmphasisConfigurationID
        {
            get { return m_preEmphasisConfigurationID; }
        }

        public IDbAuiLanePreEmphasisConfigurationTxCtrl PreEmphasisConfigurationOperation
        {
            get { return m_ctrlPreEmphasisConfiguration; }
        }
        #endregion

        /// <summary>
        /// Static, so it is set before the constructor passes it to the base. It is shared by all
        /// instances.
        /// </summary>
        public static string Name = "TA_AuiLaneTx";
    }
}
