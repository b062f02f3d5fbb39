/*
 * Extends the telecom scenario manager container with one more child, the DsnPdh model container,
 * which is registered under a fixed name and read back by that name as a browser. It also exposes
 * the base's selection unit info processor under a typed dependencies controller interface. The
 * base constructor registers the clock sync, connector and pattern children before this
 * constructor adds the DsnPdh one.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.TestCaseHandler;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal sealed class DsnPdhBertScenarioManagerModelContainer : TelecomScenarioManagerModelContainer,
                                                                          IDsnPdhBertScenarioManagerModelContainer
    {
        #region Fields & Constants

        /// <summary>
        /// Key used by both RegisterChild and GetChildModelContainer; the two calls must use the
        /// same string for the browser to reach the registered child.
        /// </summary>
        private const string m_dsnPdhModelContainerName = "DsnPdhModelContainer";

        #endregion

        #region Methods

        #region Explicit Constructors

        /// <summary>
        /// Registers no DsnPdh child, so nothing is registered under the DsnPdh name when this
        /// constructor is used.
        /// </summary>
        public DsnPdhBertScenarioManagerModelContainer()
        {
        }

        public DsnPdhBertScenarioManagerModelContainer(OrganizationID organizationID,
                                                IDbObjectProcessorFactory factory,
                                                ICandidateModelAvailabilityModelContainer candidateModelAvailabilityModelContainer,
                                                IClockSyncModelContainer clockSyncModelContainer,
                                                IConnectorModelContainer connectorContainer,
                                                IPatternModelContainer patternModelContainer,
                                                Client.DsnPdh.IDsnPdhModelContainer dsnPdhModelContainer,
                                                ITestCaseHandlerModelContainer testCaseHandlerModelContainer) :
            base(organizationID,
                 factory,
                 candidateModelAvailabilityModelContainer,
                 clockSyncModelContainer,
                 connectorContainer,
                 patternModelContainer,
                 testCaseHandlerModelContainer)
        {
            // The null check runs after the base constructor, so the clock sync, connector and
            // pattern children are already registered when a null DsnPdh container throws.
            Guard.ThrowIfParamNull(dsnPdhModelContainer, "dsnPdhModelContainer");

            RegisterChild(m_dsnPdhModelContainerName, dsnPdhModelContainer);

            // Set after registration, on the same container object that was registered as the
            // child.
            dsnPdhModelContainer.ManageInterface = true;
        }

        #endregion

        #endregion

        #region Properties

        #region DsnPdhBert Members

        public Client.DsnPdh.IDsnPdhModelBrowser DsnPdhModelBrowser
        {
            get
            {
                return GetChildModelContainer<Client.DsnPdh.IDsnPdhModelContainer>(m_dsnPdhModelContainerName);
            }
        }

        public IDbModelProcessorDependenciesController<IDsnPdhBertScenarioManagerSelectionInfoCtrlModelProvider> DsnPdhBertScenarioManagerSelectionInfoDependenciesController
        {
            get
            {
                // Explicit cast of the base processor: an object that does not implement this
                // interface throws InvalidCastException on each read, while null passes through as
                // null.
                return (IDbModelProcessorDependenciesController<IDsnPdhBertScenarioManagerSelectionInfoCtrlModelProvider>)DbSelectionUnitInfoProcessor;
            }
        }

        #endregion

        #endregion
    }
}
