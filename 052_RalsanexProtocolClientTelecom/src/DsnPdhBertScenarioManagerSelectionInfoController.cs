/*
 * Provides the scenario manager's selection entry. The defaults fill the name, image, category and
 * priority index. When models connect, the name is replaced by one that matches the enabled DSN
 * and PDH capabilities.
 */
using System;
using System.Drawing;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal sealed class DsnPdhBertScenarioManagerSelectionInfoController : DbModelScenarioManagerSelectionInfoController<IDsnPdhBertScenarioManagerSelectionInfoCtrlModelProvider>
    {
        #region Methods

        #region Explicit Constructors

        public DsnPdhBertScenarioManagerSelectionInfoController(IModelDistributionManagerFactory modelDistributionManagerFactory,
                                                              IDbObjectID modelID,
                                                              IDbObjectBinaryFormatter<DbScenarioManagerSelectionUnitInfo> binaryFormatter,
                                                              IDbObjectPersistencyDescription persistencyDescription,
                                                              IClientDbManager clientDbManager,
                                                              OrganizationID organizationID) :
            base(modelDistributionManagerFactory,
                 modelID,
                 binaryFormatter,
                 persistencyDescription,
                 clientDbManager,
                 organizationID)
        {
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Fields are marked Readonly before their values are set, so the defaults count as changed
        /// data.
        /// </summary>
        protected override void OnInitializeModelToDefault()
        {
            Model.Name.State = DataState.Readonly;
            Model.Image.State = DataState.Readonly;
            Model.TestApplicationCategory.State = DataState.Readonly;
            Model.PriorityIndex.State = DataState.Readonly;

            Model.Name.Value = LanguageResources.TestAppDsnPdhBert;
            Model.Image.Value = Resources.DsnPdh48x48Icon;
            // Category and priority are set only here; OnApplicationConnectModels changes only the
            // name.
            Model.TestApplicationCategory.Value = "TransportTestApplication";
            Model.PriorityIndex.Value = 1;
        }

        /// <summary>
        /// Chooses the name from two flags. Both enabled keeps the combined DsnPdh name, DSN alone
        /// gives TestAppDsnBert, and PDH alone gives TestAppPdhBert; for example, DsnEnabled true
        /// with PdhEnabled false takes the second branch. With neither flag enabled no name is set
        /// and Guard.Throw is called with an ApplicationException, so this scenario manager expects
        /// at least one of the two capabilities.
        /// </summary>
        protected override void OnApplicationConnectModels(IDsnPdhBertScenarioManagerSelectionInfoCtrlModelProvider modelProvider)
        {
            var dsnEnabled = modelProvider.DsnPdhCapabilities.DsnEnabled;
            var pdhEnabled = modelProvider.DsnPdhCapabilities.PdhEnabled;

            if (dsnEnabled && pdhEnabled)
            {
                // Writes the same value the defaults set, so a name changed since initialization
                // is restored here.
                Model.Name.Value = LanguageResources.TestAppDsnPdhBert;
            }
            else if (dsnEnabled)
            {
                Model.Name.Value = LanguageResources.TestAppDsnBert;
            }
            else if (pdhEnabled)
            {
                Model.Name.Value = LanguageResources.TestAppPdhBert;
            }
            else
            {
                Guard.Throw(new ApplicationException("The DsnPdhBert ScenarioManager should not be included in the application if neither DSn or PDH is enabled!"));
            }
        }

        #endregion

        #endregion
    }
}
