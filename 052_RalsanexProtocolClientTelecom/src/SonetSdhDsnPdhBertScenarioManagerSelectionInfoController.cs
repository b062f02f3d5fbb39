/*
 * Supplies the selection-unit-info model for the BERT scenario manager. It sets defaults for name,
 * image, category and priority, then chooses a display name from the SONET, SDH, DSn and PDH
 * capabilities of the connected model provider.
 */
using System;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.ModelServices;

using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Telecom.Properties;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal sealed class SonetSdhDsnPdhBertScenarioManagerSelectionInfoController :
        DbModelScenarioManagerSelectionInfoController<ISonetSdhDsnPdhBertScenarioManagerSelectionInfoCtrlModelProvider>
    {
        #region Constructors

        public SonetSdhDsnPdhBertScenarioManagerSelectionInfoController(IModelDistributionManagerFactory modelDistributionManagerFactory, IDbObjectID modelID, IDbObjectBinaryFormatter<DbScenarioManagerSelectionUnitInfo> binaryFormatter, IDbObjectPersistencyDescription persistencyDescription, IClientDbManager clientDbManager, OrganizationID organizationID)
            : base(modelDistributionManagerFactory, modelID, binaryFormatter, persistencyDescription, clientDbManager, organizationID)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Marks all four fields editable, then sets the defaults; the name starts as the full
        /// four-layer variant until OnApplicationConnectModels picks one from the capabilities.
        /// </summary>
        protected override void OnInitializeModelToDefault()
        {
            Model.Name.State = Protocol.Instrument.DatabaseTypes.DataState.Editable;
            Model.Image.State = Protocol.Instrument.DatabaseTypes.DataState.Editable;
            Model.TestApplicationCategory.State = Protocol.Instrument.DatabaseTypes.DataState.Editable;
            Model.PriorityIndex.State = Protocol.Instrument.DatabaseTypes.DataState.Editable;
            
            Model.Name.Value = LanguageResources.TestAppSonetSdhDsnPdhBert;
            
            Model.Image.Value = Resources.SonetSdhDsnPdh48x48Icon;
            Model.TestApplicationCategory.Value = "TransportTestApplication";
            Model.PriorityIndex.Value = 2;
        }

        protected override void OnApplicationConnectModels(ISonetSdhDsnPdhBertScenarioManagerSelectionInfoCtrlModelProvider modelProvider)
        {
            // Both capability objects are read without checks, so a null SonetSdhCapabilities or
            // DsnPdhCapabilities makes these reads throw NullReferenceException.
            var isSonet = modelProvider.SonetSdhCapabilities.SonetEnabled;
            var isSdh = modelProvider.SonetSdhCapabilities.SdhEnabled;
            var isDsn = modelProvider.DsnPdhCapabilities.DsnEnabled;
            var isPdh = modelProvider.DsnPdhCapabilities.PdhEnabled;

            // Three-layer checks come before pairs, so the most specific match wins. Example: with
            // SONET, DSn and PDH on and SDH off, the first test fails and the second matches,
            // giving TestAppSonetDsnPdhBert before the SONET-and-DSn pair is reached. With only
            // SONET and PDH, the five earlier checks and the SONET-and-DSn check fail, and
            // TestAppSonetPdhBert is chosen.
            if (isSonet && isSdh && isDsn && isPdh)
                Model.Name.Value = LanguageResources.TestAppSonetSdhDsnPdhBert;
            else if (isSonet && isDsn && isPdh)
                Model.Name.Value = LanguageResources.TestAppSonetDsnPdhBert;
            else if (isSdh && isDsn && isPdh)
                Model.Name.Value = LanguageResources.TestAppSdhDsnPdhBert;
            else if (isSonet && isSdh && isDsn)
                Model.Name.Value = LanguageResources.TestAppSonetSdhDsnBert;
            else if (isSonet && isSdh && isPdh)
                Model.Name.Value = LanguageResources.TestAppSonetSdhPdhBert;
            else if (isSonet && isDsn)
                Model.Name.Value = LanguageResources.TestAppSonetDsnBert;
            else if (isSonet && isPdh)
                Model.Name.Value = LanguageResources.TestAppSonetPdhBert;
            else if (isSdh && isDsn)
                Model.Name.Value = LanguageResources.TestAppSdhDSnBert;
            else if (isSdh && isPdh)
                Model.Name.Value = LanguageResources.TestAppSdhPdhBert;
            else
            {
                // Reached when no listed combination holds: no layer, a single layer, or a pair
                // within one family, such as SONET with SDH but neither DSn nor PDH.
                Guard.Throw(new ApplicationException("The SonetSdhDsnPdhBert ScenarioManager should not be included in the application if none of SONET, SDH, DSn or PDH are enabled!"));
            }
        }
        #endregion
    }
}
