/*
 * Builds a page of test application buttons, grouped into up to three categories, from scenario
 * manager selection units delivered through model distribution. Connecting models starts a
 * scenario manager unit selection and subscribes to the shell selection model. Each newly listed
 * organization ID then gets a one-shot subscription to its selection unit info model. Received
 * unit infos are queued in priority order. At the end of each shipment delivery, every queued info
 * takes the next free button of its category and gets its own connected button presenter.
 * Categories come from the layout parameter at construction and map, by display index 0, 1 and 2,
 * to the view's three category slots.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
	public class TestApplicationSelectionPagePresenter : DbModelApplicationViewPresenter
	{
		#region Members

        /// <summary>
        /// Assigned once in the constructor and used for category captions, category visibility and
        /// the pools of buttons.
        /// </summary>
        private ITestApplicationSelectionView m_testApplicationSelectionView;
        private ITestApplicationSelectionPageModelProvider m_modelProvider;
        /// <summary>
        /// Set when models connect and cleared when they disconnect; handed to every button model
        /// provider created in OnEndShipmentDelivery.
        /// </summary>
        private IDbUnitSelectionModelProcessor m_dbUnitSelectionModelProcessor;
        private ITestApplicationSelectionWaitFormProcessor m_testApplicationSelectionWaitFormProcessor;
        private ITestApplicationButtonPresenterFactory Factory { get; set; }

        private ITestApplicationPageLayoutParam LayoutParam { get; set; }

        /// <summary>
        /// Keyed by category key, which is the value a unit's TestApplicationCategory is looked up
        /// by; the descriptor's DisplayIndex picks the view slot.
        /// </summary>
        private Dictionary<string, TestApplicationCategoryDescriptor> m_supportedCategories = new Dictionary<string, TestApplicationCategoryDescriptor>();

        /// <summary>
        /// Organization IDs whose unit info model is subscribed but not yet received, mapped to
        /// that model ID. An ID moves to the initialized map on first receipt, and an ID in either
        /// map is not subscribed again.
        /// </summary>
        private Dictionary<OrganizationID, IModelID> m_testApplicationsToInitialize = new Dictionary<OrganizationID, IModelID>();
        private Dictionary<OrganizationID, IModelID> m_testApplicationsInitialized = new Dictionary<OrganizationID, IModelID>();
        /// <summary>
        /// Key is the zero-padded priority index text, a separator and the organization ID, so
        /// buttons are created in priority order. Two units with the same key make Add throw.
        /// </summary>
        private SortedList<string, IDbScenarioManagerSelectionUnitInfo> m_unitInfoToAdd = new SortedList<string, IDbScenarioManagerSelectionUnitInfo>();

        /// <summary>
        /// List of test application button presenter
        /// </summary>
        private List<IApplicationViewPresenter> m_buttonPresenters = new List<IApplicationViewPresenter>();

        /// <summary>
        /// Next unused position in each category's button pool; each created button presenter
        /// advances one of them, and nothing here resets them.
        /// </summary>
        private int m_nextCategory1Index = 0;
        private int m_nextCategory2Index = 0;
        private int m_nextCategory3Index = 0;
		#endregion

		#region Construction
        /// <summary>
        /// Constructor
        /// </summary>
        public TestApplicationSelectionPagePresenter(ITestApplicationSelectionView testApplicationSelectionView, 
                                                     ITestApplicationSelectionPageModelProvider modelProvider, 
                                                     ITestApplicationPageLayoutParam layoutParam, 
                                                    ITestApplicationButtonPresenterFactory factory,
                                                     IModelDistributionManagerFactory modelDistributionManager,
                                                    IViewItemPresenterFactory viewItemPresenterFactory)
            : base(testApplicationSelectionView, modelDistributionManager, viewItemPresenterFactory)
        {
            // The base constructor has already run with the view and the two factories by the time
            // these checks execute.
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(testApplicationSelectionView, "testApplicationSelectionView");
            Guard.ThrowIfParamNull(factory, "factory");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            m_modelProvider = modelProvider;
            m_testApplicationSelectionView = testApplicationSelectionView;
            this.Factory = factory;
            this.LayoutParam = layoutParam;
            // A layout with two descriptors sharing a CategoryKey makes Add throw here.
            foreach (TestApplicationCategoryDescriptor descriptor in this.LayoutParam.GetSupportedTestApplicationPageCategory())
            {
                m_supportedCategories.Add(descriptor.CategoryKey, descriptor);
            }
        }
       
		#endregion

        protected override void OnRegisterViewItemPresenter()
        {
        }
        #region Overrides

        protected override void OnApplicationConnectModels()
        {
            m_dbUnitSelectionModelProcessor = m_modelProvider.ShellDbUnitSelectionModelProcessor;
            m_testApplicationSelectionWaitFormProcessor = m_modelProvider.TestApplicationSelectionWaitFormProcessor;
            // Begins selection of scenario manager units; OnApplicationDisconnectModels closes it
            // with EndSelection(false).
            m_modelProvider.ShellDbUnitSelectionModelProcessor.BeginSelection(UnitType.ScenarioManager);
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ShellDbUnitSelectionModelID).To(OnShellDbUnitSelectionModelReceivedHandler).At(default(DeliveryRate)));
        }

        protected override void OnApplicationDisconnectModels()
        {
            // Ends the selection begun in OnApplicationConnectModels before the processor
            // references are dropped.
            m_modelProvider.ShellDbUnitSelectionModelProcessor.EndSelection(false);
            m_dbUnitSelectionModelProcessor = null;
            m_testApplicationSelectionWaitFormProcessor = null;

            // Button presenters hold their own model connections, so each is disconnected here;
            // they stay in the list until the view is connected again.
            foreach (IApplicationViewPresenter presenter in m_buttonPresenters)
            {
                presenter.DisconnectModels();
            }
        }

        protected override void OnApplicationConnectView()
        {
            foreach (KeyValuePair<string,TestApplicationCategoryDescriptor> keyValuePair in m_supportedCategories)
            {
                // Each category's DisplayIndex chooses which of the three caption slots gets its
                // text; any index other than 0, 1 or 2 throws, so at most three categories can be
                // shown.
                switch (keyValuePair.Value.DisplayIndex)
                {
                    case 0:
                        m_testApplicationSelectionView.Category1String = keyValuePair.Value.DisplayText;
                        break;
                    case 1:
                        m_testApplicationSelectionView.Category2String = keyValuePair.Value.DisplayText;
                        break;
                    case 2:
                        m_testApplicationSelectionView.Category3String = keyValuePair.Value.DisplayText;
                        break;
                    default:
                        Guard.Throw(new Exception("Unsupported test application category."));
                        break;
                }
            }

            // Button presenters left from an earlier connection have their views disconnected and
            // are dropped; new ones are created only in OnEndShipmentDelivery.
            foreach (IApplicationViewPresenter presenter in m_buttonPresenters)
            {
                presenter.DisconnectView();
            }

            m_buttonPresenters.Clear();
        }

		#endregion


        /// <summary>
        /// Request from model processor to initialize shell selection unit info models
        /// </summary>
        private void OnShellDbUnitSelectionModelReceivedHandler(IModelID modelID, IDbObject dbObject)
        {
            IDbUnitSelectionModel dbUnitSelectionModel = dbObject as IDbUnitSelectionModel;
            if (dbUnitSelectionModel != null)
            {
                bool modelsToInitialize = false;
                // The shell model may arrive repeatedly with the same IDs; checking both maps
                // keeps each organization ID to a single subscription.
                foreach(OrganizationID organizationID in dbUnitSelectionModel.InfoList.Value){
                    if (!m_testApplicationsInitialized.ContainsKey(organizationID) && !m_testApplicationsToInitialize.ContainsKey(organizationID))
                    {
                        IModelID dbSelectionUnitInfoModelID = m_modelProvider.SelectionUnitInfoProviderProcessor.GetSelectionUnitInfoModelID(organizationID);
                        ModelDistributionOrder.Add(Distribution.Of(dbSelectionUnitInfoModelID).To(OnDbSelectionUnitInfoModelReceivedHandler).At(default(DeliveryRate)));
                        m_testApplicationsToInitialize.Add(organizationID, dbSelectionUnitInfoModelID);
                        modelsToInitialize = true;
                    }
                }
                // Order changes are applied once after the loop, and only when at least one
                // subscription was added.
                if (modelsToInitialize)
                {
                    ModelDistributionOrder.ApplyOrderModifications();
                }
            }
            else
            {
                Guard.Throw(new Exception("Object is not a IDbUnitSelectionModel."));
            }
        }

        /// <summary>
        /// Request from model processor to initialize a selection unit info models
        /// </summary>
        private void OnDbSelectionUnitInfoModelReceivedHandler(IModelID modelID, IDbObject dbObject)
        {
            IDbScenarioManagerSelectionUnitInfo dbScenarioManagerSelectionUnitInfo = dbObject as IDbScenarioManagerSelectionUnitInfo;
            // Only IDs still pending are queued, so a repeated delivery of an already initialized
            // unit info is ignored.
            if (m_testApplicationsToInitialize.ContainsKey(dbScenarioManagerSelectionUnitInfo.OrganizationID.Value))
            {
                // Example: PriorityIndex 7 becomes 0000000000000000007, padded to the 19 digits of
                // long.MaxValue, and 42 becomes 0000000000000000042. Text order then matches
                // numeric order, so 7 is created before 42. The organization ID after the
                // separator keeps keys of equal priority apart.
                m_unitInfoToAdd.Add(dbScenarioManagerSelectionUnitInfo.PriorityIndex.Value.ToString().PadLeft(long.MaxValue.ToString().Length, '0') + "|" + dbScenarioManagerSelectionUnitInfo.OrganizationID.Value, dbScenarioManagerSelectionUnitInfo);
                IModelID removedModelID = m_testApplicationsToInitialize[dbScenarioManagerSelectionUnitInfo.OrganizationID.Value];
                m_testApplicationsInitialized.Add(dbScenarioManagerSelectionUnitInfo.OrganizationID.Value, m_testApplicationsToInitialize[dbScenarioManagerSelectionUnitInfo.OrganizationID.Value]);
                m_testApplicationsToInitialize.Remove(dbScenarioManagerSelectionUnitInfo.OrganizationID.Value);
                // The subscription is dropped after the first receipt, so each unit info model is
                // read once.
                ModelDistributionOrder.Remove(removedModelID);
                ModelDistributionOrder.ApplyOrderModifications();
            }
        }

        protected override void OnBeginShipmentDelivery()
        {
        }

        protected override void OnEndShipmentDelivery()
        {
            // Buttons are built only here, after the shipment has delivered, so all unit infos
            // queued during it are created together in key order.
            if (m_unitInfoToAdd.Count > 0)
            {
                foreach (KeyValuePair<string, IDbScenarioManagerSelectionUnitInfo> keyValuePair in m_unitInfoToAdd)
                {
                    IDbScenarioManagerSelectionUnitInfo dbScenarioManagerSelectionUnitInfo = keyValuePair.Value;
                    IModelID dbSelectionUnitInfoModelID = m_testApplicationsInitialized[dbScenarioManagerSelectionUnitInfo.OrganizationID.Value];
                    ITestApplicationPushDownButtonViewControl buttonView = null;
                    // The returned display index picks the category. The matching pool supplies
                    // its next free button, and the category is made visible once it holds a
                    // button.
                    switch (this.GetCategoryForTestApplication(dbScenarioManagerSelectionUnitInfo))
                    {
                        case 0:
                            buttonView = m_testApplicationSelectionView.AvailableCategory1Buttons[m_nextCategory1Index];
                            m_nextCategory1Index++;
                            m_testApplicationSelectionView.Category1Visible = true;
                            break;
                        case 1:
                            buttonView = m_testApplicationSelectionView.AvailableCategory2Buttons[m_nextCategory2Index];
                            m_nextCategory2Index++;
                            m_testApplicationSelectionView.Category2Visible = true;
                            break;
                        case 2:
                            buttonView = m_testApplicationSelectionView.AvailableCategory3Buttons[m_nextCategory3Index];
                            m_nextCategory3Index++;
                            m_testApplicationSelectionView.Category3Visible = true;
                            break;
                    }
                    
                    // The button's model provider shares this page's selection and wait form
                    // processors and points at that unit's info model ID.
                    IApplicationViewPresenter presenter = this.Factory.CreateTestApplicationButtonPresenter(buttonView, new TestApplicationButtonModelProvider(m_dbUnitSelectionModelProcessor, dbSelectionUnitInfoModelID, m_testApplicationSelectionWaitFormProcessor));
                    // The view is connected before the models, and the presenter is kept so it can
                    // be disconnected later.
                    presenter.ConnectView();
                    presenter.ConnectModels();
                    m_buttonPresenters.Add(presenter);
                }
                // Clearing the queue keeps a later shipment from creating the same buttons again.
                m_unitInfoToAdd.Clear();
            }
        }

        /// <summary>
        /// Maps a unit info to a display index through its TestApplicationCategory key; a key
        /// missing from the supported categories makes the dictionary lookup throw. Being virtual,
        /// it can be overridden to choose categories differently.
        /// </summary>
        protected virtual int GetCategoryForTestApplication(IDbSelectionUnitInfo dbSelectionUnitInfo)
        {
            IDbScenarioManagerSelectionUnitInfo dbScenarioManagerSelectionUnitInfo = dbSelectionUnitInfo as IDbScenarioManagerSelectionUnitInfo;
        return m_supportedCategories[dbScenarioManagerSelectionUnitInfo.TestApplicationCategory.Value].DisplayIndex;
        }
	}
}
