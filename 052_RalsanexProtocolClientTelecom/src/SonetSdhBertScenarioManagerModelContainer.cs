/*
 * Aggregates the model containers that the SONET/SDH BERT scenario manager needs. The shared
 * telecom children go to the base constructor, and the SONET/SDH container is registered here as a
 * named child. The two interface properties read back that child and the base class's selection
 * unit info processor.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Clock;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.TestCaseHandler;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal sealed class SonetSdhBertScenarioManagerModelContainer : TelecomScenarioManagerModelContainer, ISonetSdhBertScenarioManagerModelContainer
    {
        private const string m_sonetSdhModelContainerName = "SonetSdhModelContainer";

        /// <summary>
        /// This constructor registers no SONET/SDH child; only the parameterized constructor does.
        /// </summary>
        public SonetSdhBertScenarioManagerModelContainer()
        {
        }

        public SonetSdhBertScenarioManagerModelContainer(
            OrganizationID organizationID,
            IDbObjectProcessorFactory factory,
            ICandidateModelAvailabilityModelContainer candidateModelAvailabilityModelContainer,
            IClockSyncModelContainer clockSyncModelContainer,
            IConnectorModelContainer connectorContainer,
            IPatternModelContainer patternModelContainer,
            ISonetSdhModelContainer sonetSdhModelContainer,
            ITestCaseHandlerModelContainer testCaseHandlerModelContainer) :
            base(
            organizationID,
            factory,
            candidateModelAvailabilityModelContainer,
            clockSyncModelContainer,
            connectorContainer,
            patternModelContainer,
            testCaseHandlerModelContainer)
        {
            // A null SONET/SDH container fails here rather than at a later lookup by name.
            Guard.ThrowIfParamNull(sonetSdhModelContainer, "sonetSdhModelContainer");
            // The constant name ties this registration to the lookup in SonetSdhModelBrowser; both
            // must use the same key.
            RegisterChild(m_sonetSdhModelContainerName, sonetSdhModelContainer);
            sonetSdhModelContainer.ManageInterface = true;
        }
        #region ISonetSdhBertScenarioManagerModelContainer Members


        public ISonetSdhModelBrowser SonetSdhModelBrowser
        {
            get
            {
                // The child is fetched as ISonetSdhModelContainer and returned as
                // ISonetSdhModelBrowser through an implicit reference conversion.
                return GetChildModelContainer<ISonetSdhModelContainer>(m_sonetSdhModelContainerName);
            }
        }

        public IDbModelProcessorDependenciesController<ISonetSdhBertScenarioManagerSelectionInfoCtrlModelProvider>
            SonetSdhBertScenarioManagerSelectionInfoDependenciesController
        {
            get
            {
                // The explicit cast succeeds when the registered processor is
                // SonetSdhBertScenarioManagerSelectionInfoController, as
                // SonetSdhBertScenarioManagerInstaller registers it. Any other processor type
                // makes the cast throw InvalidCastException.
                return
                     (IDbModelProcessorDependenciesController<
                         ISonetSdhBertScenarioManagerSelectionInfoCtrlModelProvider>)DbSelectionUnitInfoProcessor;
            }
        }
        #endregion
    }
}
