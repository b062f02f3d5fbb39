/*
 * Feeds the LOS and frequency alarm view items of a port 2 view from a connector Rx statistic
 * model. OnRegisterViewItemPresenter creates and registers one item presenter per alarm.
 * OnApplicationConnectModels subscribes to the electrical statistic, or failing that the optical
 * one. Each delivery casts the model and hands its LOS and frequency alarm entries to those
 * presenters. OnApplicationDisconnectView drops the presenters, and every sealed hook ends by
 * calling an empty virtual hook for subclasses.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.Framework.Core;


namespace Ralsanex.Protocol.Client.Connectors
{
    public class InterfaceDualRxPort2AlarmsCondensedPresenter : DbModelApplicationViewPresenter
    {
        #region Protected Properties

        protected IInterfaceDualRxPort2AlarmsView View
        {
            get;
            set;
        }


        /// <summary>
        /// The model IDs this provider exposes decide which statistic, if any, gets subscribed.
        /// </summary>
        protected IInterfaceDualRxPort2AlarmsModelProvider ModelProvider
        {
            get;
            set;
        }

        #endregion


        #region Protected Fields

        /// <summary>
        /// Null before registration and after the view disconnects; both change handlers call
        /// SetDbData on these two fields without a null check.
        /// </summary>
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_losAlarmPresenter;


        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_frequencyAlarmPresenter;


        /// <summary>
        /// Only the electrical handler stores its model here; the optical handler keeps its cast in
        /// a local.
        /// </summary>
        protected IDbElecConnStatisticRx m_elecConnStatisticRx;

        #endregion


        /// <summary>
        /// Initializes a new instance of the <see cref="InterfaceDualRxPort2AlarmsCondensedPresenter"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="modelProvider">The model provider.</param>
        /// <param name="modelDistributionManager">The model distribution manager.</param>
        public InterfaceDualRxPort2AlarmsCondensedPresenter(
            IInterfaceDualRxPort2AlarmsView              view,
            IInterfaceDualRxPort2AlarmsModelProvider     modelProvider,
            IModelDistributionManagerFactory             modelDistributionManager,
            IViewItemPresenterFactory                    viewItemPresenterFactory) :

            base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Both arguments must be non-null, because the hooks dereference View and
            // ModelProvider without checks.
            Guard.ThrowIfParamNull(view,       "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            
            View          = view;
            ModelProvider = modelProvider;
        }


        /// <summary>
        /// Called when [register view item presenter].
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            m_losAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LosAlarmViewItem);
            m_frequencyAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.FrequencyAlarmViewItem);
            
            RegisterViewItemPresenter(m_losAlarmPresenter);
            RegisterViewItemPresenter(m_frequencyAlarmPresenter);

            // Runs after the built-in presenters are registered, so an override already sees them
            // set.
            OnInterfaceDualRxAlarmsRegisterViewItemPresenter();
        }


        protected virtual void OnInterfaceDualRxAlarmsRegisterViewItemPresenter()
        {
        }


        /// <summary>
        /// Called when [application connect models].
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            // Electrical wins when both IDs are set. When neither is set, nothing is subscribed
            // and the alarm items get no data from this presenter.
            if (ModelProvider.ElectricalConnectorStatisticRxID != null)
            {
                ModelDistributionOrder.Add(
                    Distribution.Of(ModelProvider.ElectricalConnectorStatisticRxID)
                        .To(OnInterfaceElectRxAlamErrorChanged)
                        .At(DeliveryRate.Instant));
            }
            else if (ModelProvider.OpticalConnectorStatisticRxID != null)
            {
                ModelDistributionOrder.Add(
                    Distribution.Of(ModelProvider.OpticalConnectorStatisticRxID)
                        .To(OnInterfaceOptRxAlamErrorChanged)
                        .At(DeliveryRate.Instant));
            }

            // Called whether or not a subscription was added above.
            OnInterfaceDualRxAlarmsApplicationConnectModels();
        }


        protected virtual void OnInterfaceDualRxAlarmsApplicationConnectModels()
        {
        }


        /// <summary>
        /// Called when [application disconnect view].
        /// </summary>
        protected sealed override void OnApplicationDisconnectView()
        {
            // m_elecConnStatisticRx is left holding the last electrical model.
            m_losAlarmPresenter = null;
            m_frequencyAlarmPresenter = null;

            OnInterfaceDualRxAlarmsApplicationDisconnectView();
        }


        protected virtual void OnInterfaceDualRxAlarmsApplicationDisconnectView()
        {
        }


        private void OnInterfaceOptRxAlamErrorChanged(IModelID modelID, IDbObject dataModel)
        {
            // The cast matches the optical ID this handler is bound to; a model of another type
            // would throw InvalidCastException.
            IDbOpConnStatisticRx optConnStatisticRx = (IDbOpConnStatisticRx)dataModel;
            m_losAlarmPresenter.SetDbData(optConnStatisticRx.Alarms[OpticalAlarmTypeRx.Los]);
            m_frequencyAlarmPresenter.SetDbData(optConnStatisticRx.Alarms[OpticalAlarmTypeRx.Frequency]);
        }


        private void OnInterfaceElectRxAlamErrorChanged(IModelID modelID, IDbObject dataModel)
        {
            // Alarms is indexed by the electrical enum here, but by the optical enum in the other
            // handler.
            m_elecConnStatisticRx = (IDbElecConnStatisticRx)dataModel;
            m_losAlarmPresenter.SetDbData(m_elecConnStatisticRx.Alarms[ElectricalAlarmTypeRx.Los]);
            m_frequencyAlarmPresenter.SetDbData(m_elecConnStatisticRx.Alarms[ElectricalAlarmTypeRx.Frequency]);
        }
    }
}
