/*
 * Presents three alarm rows of a view from one DS1 statistics model. It builds a view item
 * presenter for each of the view's AIS, RAI and OOF items, subscribes to the model provider's
 * Ds1StatisticRxID model, and on each delivery hands each presenter the matching entry of that
 * model's Alarms collection. The presenter fields are set when view item presenters are registered
 * and cleared when the view disconnects. They are protected so a derived presenter can configure
 * the same instances further.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class DS1AlarmsCondensedPresenter : DbModelApplicationViewPresenter
    {
        #region Constructors

        /// <summary>
        /// The view is cast to IApplicationViewContent for the base constructor, which runs before
        /// these guards, so a view lacking that interface fails with InvalidCastException before
        /// any null check here.
        /// </summary>
        public DS1AlarmsCondensedPresenter(IDS1AlarmsView view, 
                                           IDS1AlarmsModelProvider modelProvider, 
                                           IModelDistributionManagerFactory modelDistributionManager, 
                                           IViewItemPresenterFactory viewItemPresenterFactory)
            : base((IApplicationViewContent)view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        #endregion

        #region DbModelApplicationViewPresenter

        protected sealed override void OnRegisterViewItemPresenter()
        {
            m_aisAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.AisAlarmViewItem);
            m_raiAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.RaiAlarmViewItem);
            m_oofAlarmPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.OofAlarmViewItem);
            
            RegisterViewItemPresenter(m_aisAlarmPresenter);
            RegisterViewItemPresenter(m_raiAlarmPresenter);
            RegisterViewItemPresenter(m_oofAlarmPresenter);
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            m_aisAlarmPresenter = null;
            m_raiAlarmPresenter = null;
            m_oofAlarmPresenter = null;
        }
        
        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds1StatisticRxID).To(OnDs1StatisticRxReceivedHandler).At(DeliveryRate.OneTickDelayed));
        }

        /// <summary>
        /// Casts the delivered object to IDbDs1StatisticRx, so a model of any other type throws; it
        /// also needs the three presenter fields, which hold values only between registration and
        /// view disconnect.
        /// </summary>
        private void OnDs1StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var ds1StatisticRx = (IDbDs1StatisticRx)dataModel;

            m_aisAlarmPresenter.SetDbData(ds1StatisticRx.Alarms[Ds1AlarmType.Ais]);
            m_raiAlarmPresenter.SetDbData(ds1StatisticRx.Alarms[Ds1AlarmType.Rai]);
            m_oofAlarmPresenter.SetDbData(ds1StatisticRx.Alarms[Ds1AlarmType.Oof]);
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Protected so the detailed presenter can enable seconds handling on these same instances.
        /// </summary>
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_aisAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_raiAlarmPresenter;
        protected IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_oofAlarmPresenter;

        protected IDS1AlarmsView View { get; set; }
        protected IDS1AlarmsModelProvider ModelProvider { get; set; }
        
        #endregion
    }
}
