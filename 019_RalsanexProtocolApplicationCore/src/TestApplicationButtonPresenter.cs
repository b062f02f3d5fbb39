/*
 * Presenter for a push-down button that stands for one test application. On model connection it
 * caches the unit selection and wait-form processors and subscribes to the scenario manager's
 * selection unit info. Each delivery of that info sets the button's selected state, text, image,
 * availability and the application's organization ID. When the user changes the button's
 * selection, the presenter asks the unit selection model to select that ID. Only if the selection
 * is accepted does it show a wait message naming the application and apply the selection.
 */
using System;
using System.Linq;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core.Properties;

namespace Ralsanex.Protocol.Application.Core
{
    public class TestApplicationButtonPresenter : DbModelApplicationViewPresenter
    {
        readonly ITestApplicationPushDownButtonViewControl m_view;
        readonly ITestApplicationButtonModelProvider m_modelProvider;

        /// <summary>
        /// Set in OnApplicationConnectModels and cleared in OnApplicationDisconnectModels; while it
        /// is null, OnButtonSelectionChanged does nothing.
        /// </summary>
        IDbUnitSelectionModelProcessor m_dbUnitSelectionModelProcessor = null;
        ITestApplicationSelectionWaitFormProcessor m_testApplicationSelectionWaitFormProcessor = null;

        /// <summary>
        /// Filled by the first selection unit info delivery; until then a selection change has no
        /// effect.
        /// </summary>
        OrganizationID m_testApplicationID = null;
        string m_testAppName = null;

        public TestApplicationButtonPresenter(ITestApplicationPushDownButtonViewControl view, 
                                            ITestApplicationButtonModelProvider modelProvider,
                                            IModelDistributionManagerFactory modelDistributionManager,
                                            IViewItemPresenterFactory viewItemPresenterFactory) :
                                            base (view,modelDistributionManager,viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            m_view = view;
            m_modelProvider = modelProvider;
        }

        protected override void OnApplicationConnectModels()
        {            
            m_dbUnitSelectionModelProcessor = m_modelProvider.UnitSelectionModelProcessor;
            m_testApplicationSelectionWaitFormProcessor = m_modelProvider.TestApplicationSelectionWaitFormProcessor;

            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DbScenarioManagerSelectionUnitInfo)
                .At(DeliveryRate.Instant)
                .To(OnDbScenarioManagerSelectionUnitInfoReceiveHandler)
            );            
        }

        protected override void OnApplicationDisconnectModels()
        {            
            m_dbUnitSelectionModelProcessor = null;
            m_testApplicationSelectionWaitFormProcessor = null;
            m_testApplicationID = null;            
        }
                
        protected override void OnApplicationConnectView()
        {
            m_view.SelectedChanged += OnButtonSelectionChanged;
        }
        
        protected override void OnApplicationDisconnectView()
        {
            m_view.SelectedChanged -= OnButtonSelectionChanged;
        }
        
        private void OnDbScenarioManagerSelectionUnitInfoReceiveHandler(IModelID modelID, IDbObject dbObject)
        {
            IDbScenarioManagerSelectionUnitInfo dataModel = dbObject as IDbScenarioManagerSelectionUnitInfo;

            // A null object throws, while a non-null object of another type passes this guard and
            // is ignored by the check below.
            Guard.ThrowIfParamNull(dbObject, "dbObject");

            if (dataModel != null)
            {
                m_view.Selected = dataModel.IsSelected.Value;
                m_view.Text = dataModel.Name.Value;
                m_view.Image = dataModel.Image.Value;
                m_testApplicationID = dataModel.OrganizationID.Value;
                // The button is made visible only once data for it has arrived.
                m_view.Visible = true;
                m_view.Enabled = dataModel.IsAvailable.Value;
                m_testAppName = dataModel.Name.Value;
                // Newlines become spaces, so a caption such as "Test\nApp" reads "Test App" in the
                // wait message.
                m_testAppName = m_testAppName.Replace('\n', ' ');
            }
        }
        
        private void OnButtonSelectionChanged(object sender, EventArgs args)
        {
            if (m_testApplicationID != null && m_dbUnitSelectionModelProcessor != null)
            {
               // Select reports whether the selection was taken; the wait form and
               // ApplyCurrentSelection run only when it returns true.
               if( m_modelProvider.UnitSelectionModelProcessor.Select(m_testApplicationID))
               {
                   // The application's name is formatted into the localized Accessing text, so the
                   // wait form names the application being opened.
                   m_testApplicationSelectionWaitFormProcessor.ShowWait(string.Format(LanguageResources.Accessing, m_testAppName));

                   m_modelProvider.UnitSelectionModelProcessor.ApplyCurrentSelection();
               }
            }
        }
        
    }

    /// <summary>
    /// Event arguments carrying a test application's organization ID. The setter is internal, so
    /// code outside this assembly can read the ID but not change it.
    /// </summary>
    internal class TestApplicationButtonSelectionArgs : EventArgs
    {
        public OrganizationID TestApplicationID { get; internal set; }

        internal TestApplicationButtonSelectionArgs(OrganizationID testApplicationID)
        {
            TestApplicationID = testApplicationID;
        } 
    }
}
