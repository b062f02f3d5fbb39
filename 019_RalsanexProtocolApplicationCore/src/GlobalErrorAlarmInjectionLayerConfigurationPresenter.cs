/*
 * Abstract presenter for a view that configures global error or alarm injection. It registers four
 * view-item presenters for mode, type, amount and rate. Mode and type edits go to the global
 * injection processor; amount and rate edits go to a base injection processor that the subclass
 * supplies. After connect, global injection deliveries update mode and type and switch between the
 * alarm and error defect items. Subclasses push base injection content through
 * UpdateBaseInjectionContent. The error or alarm type list is refreshed through
 * OnUpdateAlarmErrorTypeList at the end of a shipment delivery, and only when the mode changed or
 * new base content arrived.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core.Properties;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Application.Core
{
    public abstract class GlobalErrorAlarmInjectionLayerConfigurationPresenter : DbModelApplicationViewPresenter
    {
        #region Contructors

        protected GlobalErrorAlarmInjectionLayerConfigurationPresenter(
            IGlobalErrorAlarmInjectionLayerConfigurationView view, 
            IGlobalErrorAlarmInjectionLayerConfigurationModelProvider modelProvider,            
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory
            )
            : base(
            view, 
            modelDistributionManager,
            viewItemPresenterFactory
            )
        {
            // The base constructor has already received the view by the time these checks run.
            // Both arguments are still checked before being stored.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        #endregion

        #region Protected attributes

        /// <summary>
        /// Starts at Manual, so a first delivery whose mode is also Manual does not flag the type
        /// list for refresh.
        /// </summary>
        protected GlobalInjectionMode m_globalInjectionMode = GlobalInjectionMode.Manual;

        #endregion

        #region Private Attributes

        private IDbDataValidListViewItemPresenter<GlobalInjectionMode> m_modeViewItemPresenter;

        private IDbDataValidListViewItemPresenter<GlobalInjectionType> m_typeViewItemPresenter;

        private IDbDataByteTextViewItemPresenter m_amountViewItemPresenter;

        private IDbDataDoubleTextViewItemPresenter m_rateViewItemPresenter;

        /// <summary>
        /// Set by a mode change or by UpdateBaseInjectionContent. It is consumed and cleared when a
        /// shipment delivery ends.
        /// </summary>
        private bool m_updateErrorAlarmTypeList = false;

        /// <summary>
        /// Handed to OnUpdateAlarmErrorTypeList and cleared on disconnect. It can be null when only
        /// a mode change flagged the refresh before any base content arrived.
        /// </summary>
        private IDbBaseInjection m_lastRecievedInjection;

        #endregion

        #region Private Properties

        private IGlobalErrorAlarmInjectionLayerConfigurationView View { get; set; }

        private IGlobalErrorAlarmInjectionLayerConfigurationModelProvider ModelProvider { get; set; }

        private IDbGlobalInjectionProcessor GlobalInjectionProcessor { get; set; }

        private IDbBaseInjectionCtrl BaseInjectionProcessor { get; set; }

        protected GlobalInjectionType GlobalInjectionType { get; private set; }

        #endregion

        #region OnRegisterViewItemPresenter

        /// <summary>
        /// Sealed. The subclass hook runs first, so its own presenters are set up before the four
        /// shared ones.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            OnBaseRegisterViewItemPresenter();

            m_modeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<GlobalInjectionMode>(View.ModeViewItem, new ValidListReferenceGlobalInjectionMode().ReferenceList, OnModeChanged);
            m_modeViewItemPresenter.LinkStateDependantViewItem(View.ModeLabelViewItem);

            m_typeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<GlobalInjectionType>(View.TypeViewItem, new ValidListReferenceGlobalInjectionType().ReferenceList, OnTypeChanged);
            m_typeViewItemPresenter.LinkStateDependantViewItem(View.TypeLabelViewItem);

            // Amount is a byte field entered through an integer input manager. Rate is a double
            // entered through a float input manager and shown with the injection rate mask. Both
            // link to the shared amount/rate label.
            m_amountViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.AmountViewItem, OnAmountChanged, new ValueTranslatorDecimal(), LanguageResources.Amount, InputManagerCreatorHelper.CreateIntTextInputManager);
            m_amountViewItemPresenter.LinkStateDependantViewItem(View.AmountRateLabelViewItem);

            m_rateViewItemPresenter = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(View.RateViewItem, OnRateChanged, new ValueTranslatorExponential(MaskStrings.InjectionRateMask), LanguageResources.Rate, InputManagerCreatorHelper.CreateFloatTextInputManager);
            m_rateViewItemPresenter.LinkStateDependantViewItem(View.AmountRateLabelViewItem);

            // Registration happens only after all four presenters and their label links exist.
            RegisterViewItemPresenter(m_modeViewItemPresenter);
            RegisterViewItemPresenter(m_typeViewItemPresenter);
            RegisterViewItemPresenter(m_amountViewItemPresenter);
            RegisterViewItemPresenter(m_rateViewItemPresenter);
        }
        #endregion

        #region OnConnectModels   

        protected sealed override void OnApplicationConnectModels()
        {
            // The subclass connect hook runs before GetBaseInjectionProcessor is asked for the
            // processor, and before the global injection subscription is added.
            OnBaseConnectModels();
            BaseInjectionProcessor = GetBaseInjectionProcessor();
            GlobalInjectionProcessor = ModelProvider.GlobalInjectionOperation;
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.GlobalInjectionID)
                .At(DeliveryRate.Instant)
                .To(OnGlobalInjectionReceivedHandler)
                );           
        }

        #endregion

        #region OnDisconnectModels

        protected sealed override void OnApplicationDisconnectModels()
        {
            OnBaseDisconnectModels();
            // Dropping the last injection means a later delivery end cannot pass a stale object to
            // the list hook.
            m_lastRecievedInjection = null;
        }

        #endregion

        #region End Injection Update

        /// <summary>
        /// Example: the mode changes from Manual to Automated during a shipment, which sets the
        /// flag. When the shipment ends, the hook gets the last base injection and the flag resets.
        /// A shipment with no such change calls nothing.
        /// </summary>
        protected override void OnEndShipmentDelivery()
        {
            if (m_updateErrorAlarmTypeList)
            {
                OnUpdateAlarmErrorTypeList(m_lastRecievedInjection);
            }

            m_updateErrorAlarmTypeList = false;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Subclasses supply the processor that receives amount and rate edits. It is fetched once
        /// per connect.
        /// </summary>
        protected abstract IDbBaseInjectionCtrl GetBaseInjectionProcessor();

        #region OnRegisterViewItemPresenter

        protected virtual void OnBaseRegisterViewItemPresenter()
        {

        }
        #endregion

        #region OnConnectModels

        protected virtual void OnBaseConnectModels()
        {

        }        

        #endregion

        #region OnDisconnectModels

        protected virtual void OnBaseDisconnectModels()
        {

        }
        #endregion        

        /// <summary>
        /// Called by subclasses. It always flags a list refresh, even when the content has not
        /// changed, and keeps the injection for that refresh.
        /// </summary>
        protected void UpdateBaseInjectionContent(IDbBaseInjection baseInjection)
        {
            m_amountViewItemPresenter.SetDbData(baseInjection.AmountOfManualErrors);
            m_rateViewItemPresenter.SetDbData(baseInjection.AutomatedErrorRate);
            View.InjectionMode = m_globalInjectionMode;
            m_updateErrorAlarmTypeList = true;
            m_lastRecievedInjection = baseInjection;
        }

        #endregion

        #region Private Methods

        #region Data Handlers

        #region GlobalInjection

        private void OnGlobalInjectionReceivedHandler(IModelID id, IDbObject data)
        {
            IDbGlobalInjection globalInjection = data as IDbGlobalInjection;

            if (globalInjection != null)
            {
                // Mode and type presenters are updated on every delivery, whether or not the
                // values changed.
                m_modeViewItemPresenter.SetDbData(globalInjection.Mode);
                m_typeViewItemPresenter.SetDbData(globalInjection.Type);

                // Update error / alarm list
                if (m_globalInjectionMode != globalInjection.Mode.Value)
                {
                    // The refresh is flagged only when the received mode differs from the tracked
                    // one, and then runs at the end of the shipment.
                    m_globalInjectionMode = globalInjection.Mode.Value;
                    m_updateErrorAlarmTypeList = true;
                }

                GlobalInjectionType = globalInjection.Type.Value;

                // Alarm shows only the alarm defect item. Every other type shows only the error
                // defect item.
                if (GlobalInjectionType == GlobalInjectionType.Alarm)
                {
                    View.AlarmDefectViewItem.Visible = true;
                    View.ErrorDefectViewItem.Visible = false;
                }
                else
                {
                    View.AlarmDefectViewItem.Visible = false;
                    View.ErrorDefectViewItem.Visible = true;
                }

                // The view's mode is reassigned on every delivery, including when the mode is
                // unchanged.
                View.InjectionMode = m_globalInjectionMode;
            }
        }

        /// <summary>
        /// The default does nothing. Subclasses override it to rebuild their list from the given
        /// injection, which may be null.
        /// </summary>
        protected virtual void OnUpdateAlarmErrorTypeList(IDbBaseInjection lastReceivedBaseInjection)
        {
        }        

        #endregion

        #endregion

        #region Lower View Events

        private void OnAmountChanged(byte value)
        {
            // View edits go straight to the processors. BaseInjectionProcessor and
            // GlobalInjectionProcessor are assigned only on connect.
            BaseInjectionProcessor.AmountOfManualErrors = value;
        }

        private void OnRateChanged(double value)
        {
            BaseInjectionProcessor.AutomatedErrorRate = value;
        }

        private void OnModeChanged(GlobalInjectionMode value)
        {
            // Mode and type edits target the global processor, not the base injection processor.
            GlobalInjectionProcessor.InjectionMode = value;
        }

        private void OnTypeChanged(GlobalInjectionType value)
        {
            GlobalInjectionProcessor.InjectionType = value;
        }

        #endregion

        #endregion        
    }
}
