/*
 * Holds the model containers of the combined BERT scenario manager. On top of the shared telecom
 * children passed to the base, it registers the SONET/SDH and DSn/PDH containers as named children
 * and exposes them as model browsers. Of the two, only the SONET/SDH container is set to manage
 * the interface. It also exposes the selection-unit-info processor through a
 * dependencies-controller interface.
 */
using System;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Client.Topology.Controller;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.Telecom
{    
    internal sealed class SonetSdhDsnPdhBertScenarioManagerModelContainer : 
        TelecomScenarioManagerModelContainer, ISonetSdhDsnPdhBertScenarioManagerModelContainer
    {
        #region Fields
        /// <summary>
        /// Child key for the SONET/SDH container; RegisterChild and the browser getter must use the
        /// same string, which is why both go through this constant.
        /// </summary>
        private const String m_sonetDshModelContainerName = "SonetModelContainer";        
        private const String m_dsnPdhModelContainerName = "DsnModelContainer";        
        #endregion
        #region Constructors

        /// <summary>
        /// Parameterless constructor registers no children of its own.
        /// </summary>
        public SonetSdhDsnPdhBertScenarioManagerModelContainer()
        { 
        }

        public SonetSdhDsnPdhBertScenarioManagerModelContainer
            (OrganizationID organizationID,
            IDbObjectProcessorFactory factory,
            ICandidateModelAvailabilityModelContainer candidateModelAvailabilityModelContainer,
            IClockSyncModelContainer clockSyncModelContainer,
            IConnectorModelContainer connectorContainer,
            IPatternModelContainer patternModelContainer,
            ISonetSdhModelContainer sonetSdhModelContainer,
            IDsnPdhModelContainer dsnPdhModelContainer,
            ITestCaseHandlerModelContainer testCaseHandlerModelContainer)
            :
            base(organizationID,
            factory,
            candidateModelAvailabilityModelContainer,
            clockSyncModelContainer,
            connectorContainer,
            patternModelContainer,
            testCaseHandlerModelContainer)
        {
            // Both guards run before any RegisterChild call, so a null argument stops construction
            // before either child is registered.
            Guard.ThrowIfParamNull(sonetSdhModelContainer, "sonetSdhModelContainer");
            Guard.ThrowIfParamNull(dsnPdhModelContainer, "dsnPdhModelContainer");
            RegisterChild(m_sonetDshModelContainerName, sonetSdhModelContainer);
            RegisterChild(m_dsnPdhModelContainerName, dsnPdhModelContainer);
            // Exactly one child manages the interface: DSn/PDH is set to false and SONET/SDH to
            // true.
            dsnPdhModelContainer.ManageInterface = false;
            sonetSdhModelContainer.ManageInterface = true;
         }

        #endregion

        #region ISonetSdhDsnPdhBertScenarioManagerModelBrowser Members
        public ISonetSdhModelBrowser SonetSdhModelBrowser
        {
            get { return GetChildModelContainer<ISonetSdhModelContainer>(m_sonetDshModelContainerName); }
        }

        public IDsnPdhModelBrowser DsnPdhModelBrowser
        {
            get { return GetChildModelContainer<IDsnPdhModelContainer>(m_dsnPdhModelContainerName); }
        }

        public IDbModelProcessorDependenciesController<ISonetSdhDsnPdhBertScenarioManagerSelectionInfoCtrlModelProvider> SonetSdhDsnPdhBertScenarioManagerSelectionInfoDependenciesController
        {
            // Direct cast: if DbSelectionUnitInfoProcessor does not implement this generic
            // interface, the getter throws InvalidCastException; if it is null, the getter returns
            // null.
            get { return (IDbModelProcessorDependenciesController<ISonetSdhDsnPdhBertScenarioManagerSelectionInfoCtrlModelProvider>)DbSelectionUnitInfoProcessor; }
        }

        #endregion
    }
}
