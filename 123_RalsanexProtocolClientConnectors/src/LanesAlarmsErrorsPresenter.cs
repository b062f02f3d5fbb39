/*
 * Shows three alarm/error appendage items on a lanes alarms view and feeds them from two statistic
 * models sent by the distribution framework. OnRegisterViewItemPresenter creates and registers the
 * three item presenters. OnApplicationConnectModels subscribes one handler per statistic model,
 * and each handler pushes alarm entries from the delivered model into item presenters. The item
 * presenter fields are shared by registration, both handlers and view disconnect. Because the
 * handlers dereference them, OnRegisterViewItemPresenter must have run and
 * OnApplicationDisconnectView must not have cleared them.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
	public class LanesAlarmsErrorsPresenter : DbModelApplicationViewPresenter
	{
        #region Member variables

        /// <summary>
        /// Created in OnRegisterViewItemPresenter, set to null in OnApplicationDisconnectView, and
        /// fed through SetDbData by the two model handlers.
        /// </summary>
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_losPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_frequencyPresenter;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_locPresenter;

        #endregion

        #region Properties

        /// <summary>
        /// Supplies the two model IDs subscribed in OnApplicationConnectModels; kept here because
        /// the base constructor receives only the view.
        /// </summary>
        private ILanesAlarmsErrorsModelProvider ModelProvider { get; set; }
        private ILanesAlarmsErrorsView View { get; set; }

        #endregion

        #region Constructors

        public LanesAlarmsErrorsPresenter(
			ILanesAlarmsErrorsView view,
			ILanesAlarmsErrorsModelProvider modelProvider,
			IModelDistributionManagerFactory modelDistributionManager,
			IViewItemPresenterFactory viewItemPresenterFactory)
			: base(view, modelDistributionManager, viewItemPresenterFactory)
		{
			// A null view or provider throws here, after the base constructor has already been
			// handed the view.
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			
            View = view;
            ModelProvider = modelProvider;
		}

        #endregion

        #region Private methods

        /// <summary>
        /// Empty hook overrides, sealed so that subclasses cannot attach behaviour at these
        /// lifecycle points.
        /// </summary>
        protected sealed override void OnBeginShipmentDelivery()
        {
        }

        protected sealed override void OnAllObjectsDeliveredOnce()
        {
        }

        protected sealed override void OnSomeObjectsPendingFirstDelivery()
        {
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // Each item presenter wraps one alarm control taken from the view; creating,
            // registering and enabling seconds handling are done as three separate passes over the
            // three presenters.
            m_losPresenter = base.ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LosAlm);
            m_frequencyPresenter = base.ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.FrequencyAlm);
            m_locPresenter = base.ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.LocAlm);

            base.RegisterViewItemPresenter(m_losPresenter);
            base.RegisterViewItemPresenter(m_frequencyPresenter);
            base.RegisterViewItemPresenter(m_locPresenter);

            // Each presenter gets its own ValueTranslatorDecimal instance for its seconds
            // handling.
            m_losPresenter.EnableSecondsManagement(new ValueTranslatorDecimal());
            m_locPresenter.EnableSecondsManagement(new ValueTranslatorDecimal());
            m_frequencyPresenter.EnableSecondsManagement(new ValueTranslatorDecimal());            
        }

        protected sealed override void OnApplicationConnectView()
        {
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            // After this, a model delivery to either handler would throw NullReferenceException
            // until registration runs again.
            m_losPresenter = null;
            m_frequencyPresenter = null;
            m_locPresenter = null;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // Both subscriptions use OneTickDelayed delivery; the laser statistic feeds the LOS
            // item and the frequency statistic feeds the other two items.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.OpticLaneControllerLaserStatisticRXID).
                To(OnOpticLaneControllerLaserStatisticRXReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.AuiLaneControllerFrequencyStatisticRxID).
                To(OnAuiLaneControllerFrequencyStatisticRXReceivedHandler).At(DeliveryRate.OneTickDelayed));
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        private void OnOpticLaneControllerLaserStatisticRXReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            // A model of another type makes the cast yield null, and the guard then throws
            // ApplicationException rather than failing later on the Alarms lookup.
            IDbOpticLaneControllerLaserStatisticRx operation = dataModel as IDbOpticLaneControllerLaserStatisticRx;
            Guard.ThrowIfTrue(operation == null, new ApplicationException("Interface setup is null"));

            m_losPresenter.SetDbData(operation.Alarms[OpticLaneControllerLaserAlarmType.Los]);
        }

        private void OnAuiLaneControllerFrequencyStatisticRXReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbAuiLaneControllerFrequencyStatisticRx operation = dataModel as IDbAuiLaneControllerFrequencyStatisticRx;
            Guard.ThrowIfTrue(operation == null, new ApplicationException("Interface setup is null"));

            // Both presenters are given the same Loc entry from the frequency statistic's alarm
            // table.
            m_frequencyPresenter.SetDbData(operation.Alarms[AuiLaneControllerFrequencyAlarmType.Loc]);
            m_locPresenter.SetDbData(operation.Alarms[AuiLaneControllerFrequencyAlarmType.Loc]);
        }
        
        #endregion
	}
}
