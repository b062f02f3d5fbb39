/*
 * Chooses which FDL performance message sub-views to drive from the layout parameter's Rx and Tx
 * DSn/PDH mappings, and registers a child presenter for each chosen sub-view. The chosen Direction
 * stays fixed after construction, and it decides the view's Mode. It also decides whether the Rx
 * selector buttons are wired. Button clicks store the selected Rx sub-view in the layout
 * parameter, so the same choice is applied again the next time models connect.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using System;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Presenter of fdl performance message view.
    /// </summary>
    public sealed class FdlPerformanceMessagePresenter : DbModelApplicationViewPresenter
    {
        #region -- Constructors --

        public FdlPerformanceMessagePresenter(IFdlPerformanceMessageView view, IFdlPerformanceMessageModelProvider modelProvider,
            IFdlLayoutParam layoutParam, IFdlPresenterFactory presenterFactory,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // layoutParam is not checked here, yet it is read a few lines below.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(presenterFactory, "presenterFactory");

            this.View = view;
            this.LayoutParam = layoutParam;
            this.PresenterFactory = presenterFactory;

            // Default if neither mapping below matches; in that case Direction stays Both although
            // no child presenter is registered.
            this.Direction = TransmissionDirection.Both;

            // An Rx mapping of Ds1 or Ds3Ds1 takes both Rx sub-views, event count and report
            // content.
            if (LayoutParam.DsnPdhMappingRx == Instrument.TFDsnTypes.DsnPdhMapping.Ds1 || LayoutParam.DsnPdhMappingRx == Instrument.TFDsnTypes.DsnPdhMapping.Ds3Ds1)
            {
                RegisterChildPresenter(PresenterFactory.CreateFdlPerformanceMessageEventCountPresenter(View.EventCountView));
                RegisterChildPresenter(PresenterFactory.CreateFdlPerformanceMessageReportCountPresenter(View.ReportCountView));
                this.Direction = TransmissionDirection.Rx;
            }

            if (LayoutParam.DsnPdhMappingTx == Instrument.TFDsnTypes.DsnPdhMapping.Ds1 || LayoutParam.DsnPdhMappingTx == Instrument.TFDsnTypes.DsnPdhMapping.Ds3Ds1)
            {
                RegisterChildPresenter(PresenterFactory.CreateFdlPerformanceMessageTxPresenter(View.TxView));
                // Combines with the Rx check: Rx Ds1 plus Tx Ds3Ds1 gives Both; Rx unmatched plus
                // Tx Ds1 gives Tx.
                this.Direction = this.Direction == TransmissionDirection.Rx ? TransmissionDirection.Both : TransmissionDirection.Tx;
            }
        }

        #endregion

        #region -- Override --

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // No view item presenter implemented
        }

        protected override void OnApplicationConnectView()
        {
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            // Uses the same Both test as the subscription, which holds because Direction is fixed
            // after construction.
            if (Direction == TransmissionDirection.Both)
            {
                View.EventCountButton.StatusChanged -= EventCountButton_StatusChanged;
                View.ReportCountButton.StatusChanged -= ReportCountButton_StatusChanged;
            }
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // Only Both shows the selector buttons, so only then are their clicks listened to.
            if (Direction == TransmissionDirection.Both)
            {
                View.EventCountButton.StatusChanged += EventCountButton_StatusChanged;
                View.ReportCountButton.StatusChanged += ReportCountButton_StatusChanged;
            }

            // Mode must come before SelectedRxView: in Both it hides the report panel, and
            // SelectedRxView then decides whether it shows again.
            View.Mode = Direction;
            // Rx mode already shows both Rx panels, so the stored selection is not applied.
            if (Direction != TransmissionDirection.Rx)
            {
                View.SelectedRxView = LayoutParam.FdlSelectedRxView;
            }
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        #endregion

        #region -- Event Handling --

        private void ReportCountButton_StatusChanged(object sender, EventArgs e)
        {
            // Storing the choice in LayoutParam keeps it across disconnect and reconnect; the view
            // is then updated from that stored value.
            LayoutParam.FdlSelectedRxView = FdlRxViews.ReportCount;
            View.SelectedRxView = LayoutParam.FdlSelectedRxView;
        }

        private void EventCountButton_StatusChanged(object sender, EventArgs e)
        {
            LayoutParam.FdlSelectedRxView = FdlRxViews.EventCount;
            View.SelectedRxView = LayoutParam.FdlSelectedRxView;
        }

        #endregion

        #region -- Properities --

        private IFdlPerformanceMessageView View { get; set; }
        private IFdlLayoutParam LayoutParam { get; set; }
        private IFdlPresenterFactory PresenterFactory { get; set; }
        private TransmissionDirection Direction { get; set; }

        #endregion
    }
}
