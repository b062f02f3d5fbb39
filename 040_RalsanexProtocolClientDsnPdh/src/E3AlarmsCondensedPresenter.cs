/*
 * Binds the three alarm rows of an E3 alarms view to the LOF, AIS and RAI alarms of one E3
 * receive-statistic model. The base presenter drives the order: it registers one item presenter
 * per view row, subscribes the handler to the model ID from the provider, and clears the item
 * presenters when the view disconnects. Each delivered model is split by alarm type and pushed to
 * the matching row.
 */
using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class E3AlarmsCondensedPresenter : DbModelApplicationViewPresenter
    {
        #region "Constructors"
        public E3AlarmsCondensedPresenter(IE3AlarmsView view, IE3AlarmsModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Rejects a null view or provider before either is stored; the view has already been
            // passed to the base constructor.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View          = view;
            ModelProvider = modelProvider;
        }
        #endregion


        #region "Protected Variable(s)"
        protected IE3AlarmsModelProvider ModelProvider { get; set; }

        protected IE3AlarmsView View { get; set; }

          protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_lofAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_aisAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_raiAlarmPresenter;
        #endregion
        
        #region "Base Overridden Method"
        protected override sealed void OnRegisterViewItemPresenter()
        {
            // The view's alarm items are null until the view wraps its controls, so each presenter
            // receives whatever item the view currently exposes.
            m_lofAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LofAlarmViewItem);
            m_aisAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.AisAlarmViewItem);
            m_raiAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.RaiAlarmViewItem);

            RegisterViewItemPresenter(m_lofAlarmPresenter);
            RegisterViewItemPresenter(m_aisAlarmPresenter);
            RegisterViewItemPresenter(m_raiAlarmPresenter);
        }

        protected override sealed void OnApplicationDisconnectView()
        {
            m_lofAlarmPresenter = null;
            m_aisAlarmPresenter = null;
            m_raiAlarmPresenter = null;
        }

        protected override sealed void OnApplicationConnectModels()
        {
            // Sends each update of the model with this ID to the handler, delayed by one tick.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E3StatisticRxID).To(OnE3StatisticRxReceivedHandler).At(DeliveryRate.OneTickDelayed));
        }
        #endregion


        #region "Private Method(s)"
        private void OnE3StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            
            // Throws InvalidCastException if the delivered model does not implement
            // IDbE3StatisticRx.
            var e3StatisticRx = (IDbE3StatisticRx)dataModel;

              // Rows are matched by alarm type, not by their display order in the list.
              m_lofAlarmPresenter.SetDbData(e3StatisticRx.Alarms[E3AlarmType.Lof]);
            m_aisAlarmPresenter.SetDbData(e3StatisticRx.Alarms[E3AlarmType.Ais]);
            m_raiAlarmPresenter.SetDbData(e3StatisticRx.Alarms[E3AlarmType.Rai]);
        }
        #endregion
    }
}
