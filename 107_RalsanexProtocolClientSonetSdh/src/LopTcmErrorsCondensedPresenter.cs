/*
 * Feeds the lower-order TCM error view from two database models. Registration builds one data
 * presenter per view item, and connecting the models subscribes two handlers with instant
 * delivery. Statistic updates push each TCM error counter to its row presenter. Setup updates set
 * the view's LO type and its SONET/SDH mode. Disconnecting the view drops the row presenters.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class LopTcmErrorsCondensedPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// There is one presenter per error row. Each is created in OnRegisterViewItemPresenter and
        /// nulled in OnApplicationDisconnectView.
        /// </summary>
        protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_loTcmOeiErrorPresenter;
        protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_loTcmViolErrorPresenter;
        protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_loTcmReiErrorPresenter;
        protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_loTcmIecErrorPresenter;

        protected ILopTcmErrorsView View
        {
            get; set;
        }

        protected ILopTcmErrorsModelProvider ModelProvider
        {
            get; set;
        }

        public LopTcmErrorsCondensedPresenter(ILopTcmErrorsView view, ILopTcmErrorsModelProvider modelProvider,
        IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)

        : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Only view and modelProvider are checked here. The other two arguments go straight to
            // the base class.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        #region DbControlPresenter overrides

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // This reads the view items the control creates when it wraps its controls. They are
            // null before wrapping and after unwrapping.
            m_loTcmOeiErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.LoTcmOeiErrorViewItem);
            m_loTcmViolErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.LoTcmViolErrorViewItem);
            m_loTcmReiErrorPresenter  = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.LoTcmReiErrorViewItem);
            // The IEC presenter exists for every LO type, even when the view has removed the IEC
            // row from its list.
            m_loTcmIecErrorPresenter  = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.LoTcmIecErrorViewItem);     
             
            RegisterViewItemPresenter(m_loTcmOeiErrorPresenter);
            RegisterViewItemPresenter(m_loTcmViolErrorPresenter);
            RegisterViewItemPresenter(m_loTcmReiErrorPresenter);
            RegisterViewItemPresenter(m_loTcmIecErrorPresenter);
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            // The statistic handler dereferences these fields, so it relies on no statistic
            // arriving between this point and the next registration.
            m_loTcmOeiErrorPresenter = null;
            m_loTcmViolErrorPresenter = null;
            m_loTcmReiErrorPresenter = null;
            m_loTcmIecErrorPresenter = null;
        }
      
        protected sealed override void OnApplicationConnectModels() 
        {      
            // Both subscriptions use instant delivery, so each model change reaches its handler
            // without rate limiting. The model IDs come from the model provider.
            ModelDistributionOrder.Add(
                Distribution.Of(ModelProvider.LopTcmStatisticRxID).To(LoTcmpStatisticRxReceivedHandler).At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(
                Distribution.Of(ModelProvider.SonetSdhSetupRxID).To(SonetSdhSetupRxReceivedHandler).At(DeliveryRate.Instant));
        }

        #endregion

        #region Private methods

        private void LoTcmpStatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // The cast assumes the distribution delivers only the statistic model under
            // LopTcmStatisticRxID. Any other object type would throw InvalidCastException.
            IDbTcmStatisticRx dbLoTcmpStatisticRx = (IDbTcmStatisticRx)dataModel;
            m_loTcmOeiErrorPresenter.SetDbData(dbLoTcmpStatisticRx.Errors[TcmErrorType.Oei]);
            m_loTcmViolErrorPresenter.SetDbData(dbLoTcmpStatisticRx.Errors[TcmErrorType.Viol]);
            m_loTcmReiErrorPresenter.SetDbData(dbLoTcmpStatisticRx.Errors[TcmErrorType.Rei]);
            // IEC counts are forwarded regardless of LO type. Whether the row shows them depends
            // on the view's LopType setting.
            m_loTcmIecErrorPresenter.SetDbData(dbLoTcmpStatisticRx.Errors[TcmErrorType.Iec]);
        }

        private void SonetSdhSetupRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // The cast relies on the setup model ID delivering an IDbSonetSdhSetup.
            IDbSonetSdhSetup dbSonetSdhSetup = (IDbSonetSdhSetup)dataModel;
            RateType actualRate;

            actualRate = dbSonetSdhSetup.Rate.Value;
            // The LO type is applied on every setup update, before the mode check, so the IEC row
            // follows the setup even when the rate matches neither standard.
            View.LopType = dbSonetSdhSetup.Lo.Value;

            if (SonetSdhUtil.IsSonet(actualRate))
            {
                View.SonetSdhMode = SonetSdhMode.Sonet;
            }
            else if (SonetSdhUtil.IsSdh(actualRate))
            {
                // If the rate is neither SONET nor SDH, neither branch runs and the view keeps its
                // previous mode and labels.
                View.SonetSdhMode = SonetSdhMode.Sdh;
            }
        }

        #endregion
    }
}
