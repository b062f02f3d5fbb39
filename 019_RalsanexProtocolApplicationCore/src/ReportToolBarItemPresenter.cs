/*
 * Toolbar button presenter that opens the report generation form. On click it activates the
 * report's unit presentation group, shows the form and then deactivates the group. The button's
 * text and icon come from the layout parameters when the view connects and are cleared on
 * disconnect. Its enabled state follows the test activation model delivered through model
 * distribution, so the button is disabled while a test is running.
 */
using System;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Application.Core
{
    public class ReportToolBarItemPresenter : ToolBarItemPresenter
    {        
        private readonly IGenerateReportFormGetterLayoutParam m_layoutParam;
        private readonly IReportToolBarItemModelProvider m_modelProvider;
                
        public ReportToolBarItemPresenter(IToolBarItemView toolBarItemView, 
            IReportToolBarItemModelProvider modelProvider,
            IGenerateReportFormGetterLayoutParam layoutParam,
            IViewActivationService viewActivationService,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory) :
            base(toolBarItemView,viewActivationService,modelDistributionManager,viewItemPresenterFactory)            
        {
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;                        
        }

        protected override void OnApplicationConnectModels()
        {
            // Instant delivery runs the handler as soon as the test activation model is
            // distributed.
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.TestActivationID)
                .To(TestActivationReceivedHandler)
                .At(DeliveryRate.Instant)
            );
        }

        protected sealed override void OnApplicationPageFolderItemConnectView()
        {           
            View.DisplayText = m_layoutParam.ReportToolBarItemText;
            View.Icon = m_layoutParam.ReportToolBarItemIcon;
        }

        protected sealed override void OnApplicationPageFolderItemDisconnectView()
        {            
            View.DisplayText = string.Empty;
            View.Icon = null;
        }

        protected override void OnToolBarItemClick(object sender, EventArgs args)
        {
            // Deactivate is reached only after ShowDialog returns, so the group stays active for
            // the whole time the form is open.
            m_modelProvider.UnitPresentationGroupActivatorProcessor.Activate(m_layoutParam.ReportUnitPresentationGroupID);
            m_layoutParam.GenerateReportForm.ShowDialog();
            m_modelProvider.UnitPresentationGroupActivatorProcessor.Deactivate(m_layoutParam.ReportUnitPresentationGroupID);    
        }

        private void TestActivationReceivedHandler(IModelID modelID, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObject dataModel)
        {
            ITestActivation testActivation = dataModel as ITestActivation;

            // A null model or one of another type throws ApplicationException instead of leaving
            // the button state unchanged.
            Guard.ThrowIfTrue(testActivation == null, new ApplicationException("dataModel should be of type ITestActivation"));

            // Inverts the running status: true disables the button and false enables it.
            View.Enabled = !testActivation.RunningStatus.Value;
        }
    }
}
