/*
 * Sets up the E1 transmitter test application under the single fixed name TA_E1OhTx. The
 * constructor derives two object IDs, configuration and injection, and registers a binary and text
 * formatter pair for each. It marks both as saved, loaded and reported, builds their controllers
 * on the IDbCommander service, and wraps the controllers with CreateProxy. Unlike the receiver
 * there are no statistic objects, and injection uses the non-Rx DbE1Injection types. Getter-only
 * properties expose the two IDs and the proxied controllers.
 */
#region Using Directives

using System;

using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.TestSetup.Interop;

#endregion

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// Implements the behaviors of E1 Transmitter (Output) Test Application.
    /// </summary>
    public class TAE1Tx :
        TestApplication, ITAE1Tx
    {
        /// <summary>
        /// Passed to the base constructor together with TransmissionDirection.Tx; unlike TAE1Rx,
        /// there is no main or auxiliary choice.
        /// </summary>
        public static string Name = "TA_E1OhTx";
        #region Member Definitions

        /// <summary>
        /// These are the same strings TAE1Rx uses; each is turned into an ID by CreateObjectIDFor
        /// in the constructor.
        /// </summary>
        private const string ConfigurationIDString = "Configuration";
        private const string InjectionIDString = "Injection";

        // Object IDs
        private readonly IDbObjectID m_configurationID;
        private readonly IDbObjectID m_injectionID;

        // Control objects
        private readonly IDbE1ConfigurationTxCtrl m_ctrlConfiguration;
        /// <summary>
        /// Holds the proxy returned by CreateProxy; its type is IDbE1InjectionCtrl, not an Rx- or
        /// Tx-specific interface.
        /// </summary>
        private readonly IDbE1InjectionCtrl m_ctrlInjection;

        #endregion

        /// <summary>
        /// Constructor with instrument selection.
        /// </summary>
        /// <param name="workContext">The (Kernos) work context. Work context is used for invoking the services.</param>
        /// <param name="testAppContext">The ID of the test application context.</param>
        public TAE1Tx(IWorkContext workContext, IDbObjectID testAppContext)
            : base(workContext, testAppContext, Name, TransmissionDirection.Tx)
        {
            // Query databaseManager service
            IDbCommander dbCommander =
                workContext.Services.GetService<IDbCommander>();

            // Create the object IDs
            m_configurationID = CreateObjectIDFor(ConfigurationIDString);
            // Both IDs are assigned before the registrations and categories below, since each of
            // those steps takes the ID.
            m_injectionID = CreateObjectIDFor(InjectionIDString);

            // Create the factories
            IPrimitiveBinaryFormatterFactory tmpBinaryFormattingFactory =
                new PrimitiveBinaryFormatterFactory();

            // One factory of each kind is shared by both formatter pairs below.
            IPrimitiveTextFormatterFactory tmpTextFormattingFactory =
                new PrimitiveTextFormatterFactory();

            RegisterObjectAttributes(
                new DbObjectAttributes(
                    m_configurationID,
                    new DbObjectFormatterPair(
                        new DbE1ConfigurationTxBinaryFormatter(
                            tmpBinaryFormattingFactory, m_configurationID),
                        new DbE1ConfigurationTxTextFormatter(tmpTextFormattingFactory))));

            // Injection uses the DbE1Injection formatter types, while configuration uses the
            // Tx-specific ones.
            RegisterObjectAttributes(
                new DbObjectAttributes(
                    m_injectionID,
                    new DbObjectFormatterPair(
                        new DbE1InjectionBinaryFormatter(
                            tmpBinaryFormattingFactory, m_injectionID),
                        new DbE1InjectionTextFormatter(tmpTextFormattingFactory))));

            // Both transmitter objects are saved/loaded and reported.
            SetObjectCategory(
                m_configurationID,
                new ObjectCategoryContainer(
                    DbObjectType.Config,
                    SaveAndLoadCapability.Include,
                    ReportingCapability.Include));

            SetObjectCategory(
                m_injectionID,
                new ObjectCategoryContainer(
                    DbObjectType.Inject,
                    SaveAndLoadCapability.Include,
                    ReportingCapability.Include));

            // Create the operations
            DbE1ConfigurationTxCtrl tmpCtrlConfiguration =
                new DbE1ConfigurationTxCtrl(dbCommander, m_configurationID);

            // The concrete controller is handed to CreateProxy and only the returned interface is
            // stored; this class keeps no other reference to the concrete instance.
            m_ctrlConfiguration =
                CreateProxy<IDbE1ConfigurationTxCtrl>(tmpCtrlConfiguration);

            DbE1InjectionCtrl tmpCtrlInjection =
                new DbE1InjectionCtrl(dbCommander, m_injectionID);

            m_ctrlInjection =
                CreateProxy<IDbE1InjectionCtrl>(tmpCtrlInjection);
        }

        #region Public Properties

        /// <summary>
        /// Returns the ID assigned in the constructor, the same reference on every read.
        /// </summary>
        public IDbObjectID ConfigurationID
        {
            get
            {
                return m_configurationID;
            }
        }

        public IDbObjectID InjectionID
        {
            get
            {
                return m_injectionID;
            }
        }

        /// <summary>
        /// Returns the proxied controller, so callers work through the object CreateProxy produced.
        /// </summary>
        public IDbE1ConfigurationTxCtrl ConfigurationOperation
        {
            get
            {
                return m_ctrlConfiguration;
            }
        }

        /// <summary>
        /// Returns the proxied injection controller, which is set once in the constructor.
        /// </summary>
        public IDbE1InjectionCtrl InjectionOperation
        {
            get
            {
                return m_ctrlInjection;
            }
        }

        #endregion
    }
}
