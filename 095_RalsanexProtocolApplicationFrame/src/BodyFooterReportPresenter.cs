/*
 * Presenter for the report footer that shows a file name and a report date taken from two separate
 * models. The constructor keeps the view and the model provider. OnRegisterViewItemPresenter wraps
 * the view's ReportFileName and ReportDate items in data presenters, and
 * OnApplicationConnectModels subscribes one handler per model ID. Each handler pushes a single
 * model field into its presenter. The handlers depend on those presenters, so the models have to
 * be delivered only after the view item presenters are registered and before the view is
 * disconnected, which sets them to null.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.Report;

namespace Ralsanex.Protocol.Application.Framework
{
    public class BodyFooterReportPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Typed copy of the view passed to the base class; it gives access to the footer-specific
        /// view items.
        /// </summary>
        private IBodyFooterReportView View { get; set; }
        /// <summary>
        /// Supplies the model IDs that OnApplicationConnectModels subscribes to.
        /// </summary>
        private IBodyFooterReportModelProvider ModelProvider { get; set; }
        /// <summary>
        /// Created in OnRegisterViewItemPresenter and cleared in OnApplicationDisconnectView;
        /// receives the file name.
        /// </summary>
        private IDbDataStringTextViewItemPresenter FileNameViewItemPresenter { get; set; }
        /// <summary>
        /// Same lifetime as FileNameViewItemPresenter; receives the report date.
        /// </summary>
        private IDbDataDateTimeViewItemPresenter DateViewItemPresenter { get; set; }

        public BodyFooterReportPresenter(IBodyFooterReportView view,
            IBodyFooterReportModelProvider modelProvider,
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
            FileNameViewItemPresenter = ViewItemPresenterFactory.CreateDbDataStringTextViewItemPresenter(View.ReportFileName);
            RegisterViewItemPresenter(FileNameViewItemPresenter);

            // The date presenter gets a ValueTranslatorDateTime, while the file name presenter
            // gets no translator.
            DateViewItemPresenter = ViewItemPresenterFactory.CreateDbDataDateTimeViewItemPresenter(View.ReportDate, new ValueTranslatorDateTime());
            RegisterViewItemPresenter(DateViewItemPresenter);
        }

        protected override void OnApplicationConnectView()
        {
            LoadStrings();
        }

        /// <summary>
        /// Dropping the presenters ends their lifetime with the view; a model delivered after this
        /// point would find them null.
        /// </summary>
        protected sealed override void OnApplicationDisconnectView()
        {
            FileNameViewItemPresenter = null;
            DateViewItemPresenter = null;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // Two independent subscriptions, one for each model, both delivered at the Instant
            // rate, so the file name and the date update separately.
            ModelDistributionOrder.Add(
                 Distribution.Of(ModelProvider.ReportGenerationInfoModelID).At(DeliveryRate.Instant).To(OnReportGenerationInfoModelHandler)
             );
            ModelDistributionOrder.Add(
                 Distribution.Of(ModelProvider.ReportDetailsModelID).At(DeliveryRate.Instant).To(OnReportDetailsModelHandler)
             );
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        #region IModelDeliveryHandleManager Handlers
        /// <summary>
        /// The as-cast yields null when data is not an IDbReportGenerationInfoModel, and reading
        /// FileName then throws a NullReferenceException.
        /// </summary>
        private void OnReportGenerationInfoModelHandler(IModelID id, IDbObject data)
        {
            IDbReportGenerationInfoModel model = data as IDbReportGenerationInfoModel;

            FileNameViewItemPresenter.SetDbData(model.FileName);
        }

        /// <summary>
        /// Passes the raw UTC-seconds value to the date presenter, with the same null behaviour as
        /// the handler above if data is a different type.
        /// </summary>
        private void OnReportDetailsModelHandler(IModelID id, IDbObject data)
        {
            IDbReportDetailsModel model = data as IDbReportDetailsModel;

            DateViewItemPresenter.SetDbData(model.ReportDateTimeInUTCSeconds);
        }
        #endregion IModelDeliveryHandleManager Handlers

        private void LoadStrings()
        {
        }
    }
}
