/*
 * Presenter for the report header that fills a single header-name text item from the report
 * details model. The constructor stores the view and the model provider.
 * OnRegisterViewItemPresenter wraps the view's ReportHeaderName in a string presenter, and
 * OnApplicationConnectModels subscribes a handler that copies the model's ReportHeader into that
 * presenter. The page numbering in this section is produced by the report itself, so nothing here
 * supplies it.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.DetectionTypes;

using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Framework
{
    /// <summary>
    /// Works like the footer presenter, but uses one model and one view item.
    /// </summary>
    public class BodyHeaderReportPresenter : DbModelApplicationViewPresenter
    {
        private IBodyHeaderReportView View { get; set; }
        private IBodyHeaderReportModelProvider ModelProvider { get; set; }
        /// <summary>
        /// Created when the view item presenters are registered; the handler writes to it.
        /// </summary>
        private IDbDataStringTextViewItemPresenter HeaderViewItemPresenter { get; set; }

        public BodyHeaderReportPresenter(IBodyHeaderReportView view,
            IBodyHeaderReportModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            // These checks run after the base constructor has already received the view.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {
            HeaderViewItemPresenter = ViewItemPresenterFactory.CreateDbDataStringTextViewItemPresenter(View.ReportHeaderName);
            RegisterViewItemPresenter(HeaderViewItemPresenter);
        }

        protected override void OnApplicationConnectView()
        {
            LoadStrings();
        }

        /// <summary>
        /// Unlike the footer presenter, this one keeps HeaderViewItemPresenter set after the view
        /// disconnects.
        /// </summary>
        protected sealed override void OnApplicationDisconnectView()
        {
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // Subscribes to the same report details model ID type that the footer presenter uses
            // for its date, but reads a different field from it.
            ModelDistributionOrder.Add(
                 Distribution.Of(ModelProvider.ReportDetailsModelID).At(DeliveryRate.Instant).To(OnReportDetailsModelHandler)
             );
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        #region IModelDeliveryHandleManager Handlers
        /// <summary>
        /// The as-cast yields null when data is not an IDbReportDetailsModel, and the next line
        /// then throws a NullReferenceException.
        /// </summary>
        private void OnReportDetailsModelHandler(IModelID id, IDbObject data)
        {
            IDbReportDetailsModel model = data as IDbReportDetailsModel;

            HeaderViewItemPresenter.SetDbData(model.ReportHeader);
        }
        #endregion IModelDeliveryHandleManager Handlers

        private void LoadStrings()
        {
        }
    }
}
