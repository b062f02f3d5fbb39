/*
 * Drives the condensed E3 errors view from database models. At registration, the FAS row's view
 * item is wrapped in a data presenter. When models connect, the E3 receive-statistics model is
 * subscribed. Each delivered model then has its FAS error entry pushed into that presenter, and
 * disconnecting the view drops the presenter.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;


namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class E3ErrorsCondensedPresenter : DbModelApplicationViewPresenter
    {
        #region " Properties "

        protected IE3ErrorsView View { get; set; }

        protected IE3ErrorsModelProvider ModelProvider { get; set; }

        protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_fasErrorPresenter;

        #endregion


        #region " Construction / Destruction / Clean-up "

        public E3ErrorsCondensedPresenter(IE3ErrorsView view, IE3ErrorsModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Both arguments are checked before they are stored, so a null view or provider fails
            // here rather than at registration or delivery.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        #endregion


        #region " View Items "

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // This reads the view item that the control sets in its wrap step, so the view must be
            // wrapped before this runs.
            m_fasErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.FasErrorViewItem);

            RegisterViewItemPresenter(m_fasErrorPresenter);
        }

        #endregion


        #region " SCPI Connection "

        protected sealed override void OnApplicationDisconnectView()
        {
            m_fasErrorPresenter = null;
        }


        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E3StatisticRxID).To(OnE3StatisticRxReceivedHandler).At(DeliveryRate.OneTickDelayed));
        }


        private void OnE3StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // The cast expects the distributed model to be an IDbE3StatisticRx, and any other
            // object throws InvalidCastException.
            var data = (IDbE3StatisticRx)dataModel;
            m_fasErrorPresenter.SetDbData(data.Errors[E3ErrorType.Fas]);
        }
        #endregion
    }
}
