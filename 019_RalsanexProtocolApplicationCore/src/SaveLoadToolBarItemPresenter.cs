/*
 * Presents a toolbar item that opens a save-and-load dialog. Its text and icon come from the
 * layout parameter when the view connects and are cleared when it disconnects. The presenter
 * subscribes to the test activation model, and each delivery enables the item only while the test
 * is not running, which blocks save and load during a run. A click shows the dialog modally.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Application.Core
{
    public class SaveLoadToolBarItemPresenter : ToolBarItemPresenter
    {
        public SaveLoadToolBarItemPresenter(IToolBarItemView toolBarItemView,
                                          ITestActivationModelProvider modelProvider,
                                          ISaveAndLoadFormGetterLayoutParam layoutParam,
                                          IViewActivationService viewActivationService,
                                          IModelDistributionManagerFactory modelDistributionManager,
                                          IViewItemPresenterFactory viewItemPresenterFactory)
            : base(toolBarItemView, viewActivationService, modelDistributionManager, viewItemPresenterFactory)
        {
            // Only these two are checked here; the remaining dependencies go to the base
            // constructor.
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;
        }

        #region Overrides of ToolBarItemPresenter

        protected override void OnApplicationConnectModels()
        {
            // Subscribes TestActivationReceivedHandler to the model identified by the provider's
            // TestActivationID, requested at DeliveryRate.Instant.
            ModelDistributionOrder.Add(
                Distribution.Of(m_modelProvider.TestActivationID).To(TestActivationReceivedHandler).At
                    (DeliveryRate.Instant));
        }

        protected sealed override void OnApplicationPageFolderItemConnectView()
        {
            View.DisplayText = m_layoutParam.SaveAndLoadToolBarItemText;
            View.Icon = m_layoutParam.SaveAndLoadToolBarItemIcon;
        }

        /// <summary>
        /// Reverses the connect step so a disconnected view keeps no stale text or icon.
        /// </summary>
        protected sealed override void OnApplicationPageFolderItemDisconnectView()
        {
            View.DisplayText = string.Empty;
            View.Icon = null;
        }

        protected override void OnToolBarItemClick(object sender, EventArgs args)
        {
            // ShowDialog blocks until the dialog closes; each click shows the same form instance
            // held by the layout parameter.
            m_layoutParam.SaveAndLoadForm.ShowDialog();
        }

        #endregion Overrides of ToolBarItemPresenter

        private void TestActivationReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var testActivation = dataModel as ITestActivation;
            // A delivery of any other model type is treated as a wiring error and throws.
            Guard.ThrowIfTrue(testActivation == null,
                              new ApplicationException("dataModel should be of type ITestActivation"));

            // For example, RunningStatus true disables the item and false enables it again.
            View.Enabled = !testActivation.RunningStatus.Value;
        }

        #region Fields

        private readonly ISaveAndLoadFormGetterLayoutParam m_layoutParam;
        private readonly ITestActivationModelProvider m_modelProvider;

        #endregion Fields
    }
}
