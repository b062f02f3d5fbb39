/*
 * Shows or clears an overhead-override icon on a status-strip view, based on several overhead
 * models. On connect it subscribes to a high-order injection model and two transmit-statistic
 * models. It also subscribes to low-order and TU3 injection models when the provider supplies
 * their IDs, and every subscription is delivered one tick delayed. Each handler stores the
 * negation of AreAllOverheadBytesAtTheirDefaultValue in its own flag. When a shipment ends, the
 * flags are combined with OR to set or clear the icon.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

using ModelReceivedHandler = Ralsanex.Protocol.Application.ModelServices.ModelReceivedHandler;


namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class OhOverrideStatusIndicatorPresenter :  DbModelApplicationViewPresenter
    {
        private readonly IToolStripStatusIndicatorView                  m_view;
        private readonly IOhOverrideGeneralStatusModelProvider          m_modelProvider;

        /// <summary>
        /// There is one flag per subscribed model, and each is true when that model last reported
        /// some overhead byte away from its default. A flag keeps its value until its model is
        /// delivered again.
        /// </summary>
        private bool                            m_hopOhGroupInjectionOverrideValue;
        private bool                            m_lopOhGroupInjectionOverrideValue;
        private bool                            m_rsMsMsOhGroupInjection;
        private bool                            m_rsMsRsOhGroupStatistic;
        private bool                            m_loOhGroupTu3InjectionOverrideValue;

        public OhOverrideStatusIndicatorPresenter(IToolStripStatusIndicatorView                  view
                                                 ,IOhOverrideGeneralStatusModelProvider          modelProvider
                                                 ,IModelDistributionManagerFactory               modelDistributionManager
                                                 ,IViewItemPresenterFactory                      viewItemPresenterFactory)
            :
            base(
                view
                ,modelDistributionManager
                ,viewItemPresenterFactory
                )
        {
            // The view and provider are checked for null here because every later method uses
            // them.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");


            m_view       = view;
            m_modelProvider = modelProvider;
        }  


        protected override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.HoOhGroupInjectionID).To(new ModelReceivedHandler(OnHoOhGroupInjectionIDReceivedHandler)).At(DeliveryRate.OneTickDelayed));
            // When the low-order or TU3 ID is null, no handler is registered for it. Its flag then
            // keeps its initial false and adds nothing to the result.
            if (m_modelProvider.LoOhGroupInjectionID != null)
            {
                ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.LoOhGroupInjectionID).To(new ModelReceivedHandler(OnLoOhGroupInjectionIDReceivedHandler)).At(DeliveryRate.OneTickDelayed));  
            }
            if (m_modelProvider.LoOhGroupTu3InjectionID != null)
            {
                ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.LoOhGroupTu3InjectionID).To(new ModelReceivedHandler(OnLoOhGroupTu3InjectionIDReceivedHandler)).At(DeliveryRate.OneTickDelayed));  
            }
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.RsMsMsOhGroupStatisticTxID).To(new ModelReceivedHandler(OnRsMsMsOhGroupStatisticTxIDReceivedHandler)).At(DeliveryRate.OneTickDelayed));  
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.RsMsRsOhGroupStatisticTxID).To(new ModelReceivedHandler(OnRsMsRsOhGroupStatisticTxIDReceivedHandler)).At(DeliveryRate.OneTickDelayed));    
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
            // Disconnecting clears the icon but leaves the flags as they are.
            m_view.IndicatorIcon = null;
        }

        protected override void OnEndShipmentDelivery()
        {
            // The decision uses all flags together, so one model out of default is enough to show
            // the icon.
            if (IsOhOverride())
            {
                m_view.IndicatorIcon = Properties.Resources.OHOverride16x16;
                return;
            }
            m_view.IndicatorIcon = null;
        }

        void OnHoOhGroupInjectionIDReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbHopOhGroupInjection modelData = dataModel as IDbHopOhGroupInjection;

            m_hopOhGroupInjectionOverrideValue = !modelData.AreAllOverheadBytesAtTheirDefaultValue.Value;
        }

        /// <summary>
        /// The low-order and TU3 handlers each clear the other's flag, so whichever was delivered
        /// last decides the low-order part. For example, TU3 reports an override, then low-order
        /// arrives at defaults: both flags end up false.
        /// </summary>
        private void OnLoOhGroupInjectionIDReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbLopOhGroupInjection modelData = dataModel as IDbLopOhGroupInjection;

            m_lopOhGroupInjectionOverrideValue = !modelData.AreAllOverheadBytesAtTheirDefaultValue.Value;
            m_loOhGroupTu3InjectionOverrideValue = false;
        }

        private void OnLoOhGroupTu3InjectionIDReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // The TU3 model is read through the same high-order injection interface as the
            // high-order model.
            IDbHopOhGroupInjection modelData = dataModel as IDbHopOhGroupInjection;

            m_loOhGroupTu3InjectionOverrideValue = !modelData.AreAllOverheadBytesAtTheirDefaultValue.Value;
            m_lopOhGroupInjectionOverrideValue = false;
        }

        void OnRsMsMsOhGroupStatisticTxIDReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbOhGroupStatisticTx modelData = dataModel as IDbOhGroupStatisticTx;

            m_rsMsMsOhGroupInjection = !modelData.AreAllOverheadBytesAtTheirDefaultValue.Value;
        }

        void OnRsMsRsOhGroupStatisticTxIDReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbOhGroupStatisticTx modelData = dataModel as IDbOhGroupStatisticTx;

            m_rsMsRsOhGroupStatistic = !modelData.AreAllOverheadBytesAtTheirDefaultValue.Value;
        }


        private bool IsOhOverride()
        {
            // The result is true if any of the five flags is set.
            return m_hopOhGroupInjectionOverrideValue || m_rsMsMsOhGroupInjection || m_rsMsRsOhGroupStatistic || m_lopOhGroupInjectionOverrideValue || m_loOhGroupTu3InjectionOverrideValue;
        }

    }
    
}
