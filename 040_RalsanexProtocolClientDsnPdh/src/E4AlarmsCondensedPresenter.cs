/*
 * Connects the three alarm view items of an IE4AlarmsView to the E4 receive statistics model. The
 * base class drives the calls. Registration creates and registers one item presenter for each view
 * item, and connecting models subscribes the handler to the provider's statistics ID. The handler
 * then passes each alarm type's data to its own presenter. Disconnecting the view nulls the
 * presenters, so the handler depends on deliveries arriving only while they exist.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class E4AlarmsCondensedPresenter : DbModelApplicationViewPresenter
    {
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_lofAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_aisAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_raiAlarmPresenter;

        protected IE4AlarmsView View { get; set; }
        protected IE4AlarmsModelProvider ModelProvider { get; set; }

        #region Construction

        public E4AlarmsCondensedPresenter(IE4AlarmsView               view, 
                                          IE4AlarmsModelProvider      modelProvider,
                                          IModelDistributionManagerFactory modelDistributionManager,
                                          IViewItemPresenterFactory   viewItemPresenterFactory) 
            : base(view,
                   modelDistributionManager, 
                   viewItemPresenterFactory)
        {
            // These checks run after the base constructor has already received view.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }
        #endregion

        #region Base Class Extensions
        /// <summary>
        /// This reads the view's wrapped items. The control assigns them only between wrap and
        /// unwrap, so the view's controls must already be wrapped here.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            m_lofAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LofAlarmViewItem);
            m_aisAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.AisAlarmViewItem);
            m_raiAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.RaiAlarmViewItem);

            RegisterViewItemPresenter(m_lofAlarmPresenter);
            RegisterViewItemPresenter(m_aisAlarmPresenter);
            RegisterViewItemPresenter(m_raiAlarmPresenter);
        }

        /// <summary>
        /// The registered presenters remain with the base class. Only this class's references are
        /// cleared.
        /// </summary>
        protected sealed override void OnApplicationDisconnectView()
        {
            m_lofAlarmPresenter = null;
            m_aisAlarmPresenter = null;
            m_raiAlarmPresenter = null;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // The only subscription: each model delivered under E4StatisticRxID goes to the
            // handler at the OneTickDelayed rate.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E4StatisticRxID).To(OnE4StatisticRxReceivedHandler).At(DeliveryRate.OneTickDelayed));
        }

        private void OnE4StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // The cast requires the model under this ID to implement IDbE4StatisticRx. Any other
            // type throws InvalidCastException.
            IDbE4StatisticRx e4Stats = (IDbE4StatisticRx)dataModel;
            
            // Each presenter gets the Alarms entry for its own E4AlarmType key.
            m_lofAlarmPresenter.SetDbData(e4Stats.Alarms[E4AlarmType.Lof]);
            m_aisAlarmPresenter.SetDbData(e4Stats.Alarms[E4AlarmType.Ais]);
            m_raiAlarmPresenter.SetDbData(e4Stats.Alarms[E4AlarmType.Rai]);
        }
        #endregion
    }
}
