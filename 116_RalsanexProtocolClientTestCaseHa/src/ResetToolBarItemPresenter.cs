/*
 * Drives a toolbar button that resets the test statistics. When the models connect, the presenter
 * subscribes to the test activation model with one-tick-delayed delivery. Each delivery enables
 * the button only while RunningStatus is true. A click calls ResetStatistics on the provider's
 * test activation. The button's text and icon are set when the view connects and cleared when it
 * disconnects.
 */
using System;
using System.Drawing;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.TestCaseHandler.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    #region ResetToolBarItemPresenter

    public class ResetToolBarItemPresenter : ToolBarItemPresenter
    {
        #region Fields and constants
        /// <summary>
        /// Provides both the test activation model ID and the TestActivation object that a click
        /// resets.
        /// </summary>
        private readonly IStartStopModelProvider m_modelProvider;
        #endregion

        #region Constructors
        public ResetToolBarItemPresenter(IToolBarItemView toolBarItemView, 
                                         IStartStopModelProvider modelProvider,
                                         IViewActivationService viewActivationService,
                                         IModelDistributionManagerFactory modelDistributionManager,
                                         IViewItemPresenterFactory viewItemPresenterFactory)
            : base(toolBarItemView, viewActivationService, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            m_modelProvider = modelProvider;
        }
        #endregion
        #region Base Override Methods
      
        protected sealed override void OnApplicationConnectModels()
        {

            // Enabled is set only by the handler subscribed here, so from the first delivery on it
            // follows RunningStatus.
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.TestActivationID).
                                                                 To(TestActivationReceivedHandler).
                                                                 At(DeliveryRate.OneTickDelayed));
        }

        protected sealed override void OnApplicationPageFolderItemConnectView()
        {
            View.DisplayText = LanguageResources.ResetToolBarItemDisplayText;
            View.Icon = Resources.Reset24x24;
        }

        protected sealed override void OnApplicationPageFolderItemDisconnectView()
        {
            View.DisplayText = string.Empty;
            View.Icon = null;
        }

        #endregion
        #region Private methods
        private void TestActivationReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            ITestActivation tmp = dataModel as ITestActivation;
            
            // A delivery of any other type throws an ApplicationException here, before the
            // RunningStatus read.
            Guard.ThrowIfTrue(tmp == null, new ApplicationException("dataModel should be of type ITestActivation"));
            // Reset is offered only while RunningStatus is true; a false value disables the
            // button.
            View.Enabled = tmp.RunningStatus.Value;
        }
        #endregion

        protected override void OnToolBarItemClick(object sender, EventArgs args)
        {
            // The view is not changed here; the button's state changes only through later test
            // activation deliveries.
            m_modelProvider.TestActivation.ResetStatistics();
        }
    }
    #endregion
}
