/*
 * Fills the selection tile model of the SONET/SDH BERT test application. The default step writes
 * read-only name, image, category and priority values. When the models connect, the name is
 * replaced with a variant chosen from the SONET and SDH capabilities, and the connect step throws
 * when neither capability is enabled.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.SonetSdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal sealed class SonetSdhBertScenarioManagerSelectionInfoController : DbModelScenarioManagerSelectionInfoController<ISonetSdhBertScenarioManagerSelectionInfoCtrlModelProvider>
    {
        public SonetSdhBertScenarioManagerSelectionInfoController(
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IDbObjectID modelID,
            IDbObjectBinaryFormatter<DbScenarioManagerSelectionUnitInfo> binaryFormatter,
            IDbObjectPersistencyDescription persistencyDescription,
            IClientDbManager clientDbManager,
            OrganizationID organizationID)
            : base(modelDistributionManagerFactory, modelID, binaryFormatter, persistencyDescription, clientDbManager, organizationID)
        {
        }

        protected override void OnInitializeModelToDefault()
        {

            // The four tile fields are set to DataState.Readonly before they get their default
            // values.
            Model.Name.State = DataState.Readonly;
            Model.Image.State = DataState.Readonly;
            Model.TestApplicationCategory.State = DataState.Readonly;
            Model.PriorityIndex.State = DataState.Readonly;

            // The combined SONET/SDH name is only a default. OnApplicationConnectModels overwrites
            // it once the capabilities are known.
            Model.Name.Value = Properties.LanguageResources.TestAppSonetSdhBert;
            Model.Image.Value = Properties.Resources.SonetSdh48x48Icon;
            Model.TestApplicationCategory.Value = "TransportTestApplication";
            // The category is a fixed string and the priority index is 0.
            Model.PriorityIndex.Value = 0;
        }

        protected override void OnApplicationConnectModels(ISonetSdhBertScenarioManagerSelectionInfoCtrlModelProvider modelProvider)
        {
            // The capabilities choose the name. For example, SONET enabled with SDH disabled gives
            // TestAppSonetBert, and both enabled gives TestAppSonetSdhBert. With neither enabled,
            // Guard.Throw raises ApplicationException and the default name stays in place.
            bool sonetEnabled = modelProvider.SonetSdhCapabilities.SonetEnabled;
            bool sdhEnabled = modelProvider.SonetSdhCapabilities.SdhEnabled;
            if (sonetEnabled && sdhEnabled)
            {
                Model.Name.Value = Telecom.Properties.LanguageResources.TestAppSonetSdhBert;
            }
            else if (sonetEnabled)
            {
                Model.Name.Value = Telecom.Properties.LanguageResources.TestAppSonetBert;
            }
            else if (sdhEnabled)
            {
                Model.Name.Value = Telecom.Properties.LanguageResources.TestAppSdhBert;
            }
            else
            {
                Guard.Throw(new System.ApplicationException("The SonetSdhBert ScenarioManager should not be included in the application if neither SONET or SDH is enabled!"));
            }
        }
    }
}
