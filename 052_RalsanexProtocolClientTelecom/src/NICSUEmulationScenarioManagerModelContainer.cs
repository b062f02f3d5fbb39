/*
 * Model container for this scenario manager. On top of the telecom base, it owns a DsnPdh model
 * container as a named child and a DS1 loopback database object controller. The full constructor
 * registers the child and sets it to manage the interface. The initialize override creates the
 * loopback controller, and DbNICSUDs1LoopbackProcessor stays null until that runs.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal sealed class NICSUEmulationScenarioManagerModelContainer : TelecomScenarioManagerModelContainer,
        INICSUEmulationScenarioManagerModelContainer
    {
        /// <summary>
        /// Name shared by the controller creation and the ID lookup; both must use this same
        /// string.
        /// </summary>
        const string m_dbNICSUDs1LoopbackName = "DbNICSUDs1Loopback";

        /// <summary>
        /// Key of the DsnPdh child, used both to register it and to fetch it back.
        /// </summary>
        const string m_dsnPdhModelContainerName = "DsnPdhModelContainer";

        /// <summary>
        /// Registers no DsnPdh child and passes nothing to the telecom base beyond its own
        /// parameterless construction.
        /// </summary>
        public NICSUEmulationScenarioManagerModelContainer()
        {
        }

        public NICSUEmulationScenarioManagerModelContainer(OrganizationID organizationID,
            IDbObjectProcessorFactory factory, ICandidateModelAvailabilityModelContainer candidateModelAvailabilityModelContainer,
            IClockSyncModelContainer clockSyncModelContainer, IConnectorModelContainer connectorContainer,
            IPatternModelContainer patternModelContainer, IDsnPdhModelContainer dsnPdhModelContainer, ITestCaseHandlerModelContainer testCaseHandlerModelContainer)
            : base(organizationID, factory, candidateModelAvailabilityModelContainer, clockSyncModelContainer, connectorContainer, patternModelContainer, testCaseHandlerModelContainer)
        {
            Guard.ThrowIfParamNull(dsnPdhModelContainer, "dsnPdhModelContainer");

            // The shared containers go to the base class, and only the DsnPdh one is kept here, as
            // a named child.
            RegisterChild(m_dsnPdhModelContainerName, dsnPdhModelContainer);
            dsnPdhModelContainer.ManageInterface = true;
        }

        /// <summary>
        /// Gets the reference to the DsnPdh model containers.
        /// </summary>
        /// <value>The reference to the DsnPdh model containers.</value>
        public IDsnPdhModelBrowser DsnPdhModelBrowser
        {
            // Looked up by name on each access rather than cached, and returned through its
            // IDsnPdhModelBrowser view.
            get { return GetChildModelContainer<IDsnPdhModelContainer>(m_dsnPdhModelContainerName); }
        }

        protected sealed override void OnTelecomAppModelContainerInitialize()
        {
            // Created with DbObjectPersistencyDescription.None; the installer binds
            // IDbNICSUDs1LoopbackCtrl to DbNICSUDs1LoopbackCtrl.
            DbNICSUDs1LoopbackProcessor = CreateDbObjectController<IDbNICSUDs1LoopbackCtrl, IDbNICSUDs1Loopback, DbNICSUDs1Loopback>(
                                m_dbNICSUDs1LoopbackName, DbObjectPersistencyDescription.None);
        }

        public IDbObjectID DbNICSUDs1LoopbackID
        {
            // Resolves the ID by the same name under which the loopback controller was created.
            get { return GetObjectID(m_dbNICSUDs1LoopbackName); }
        }

        public IDbNICSUDs1LoopbackCtrl DbNICSUDs1LoopbackProcessor
        {
            get;
            private set;
        }
    }
}
