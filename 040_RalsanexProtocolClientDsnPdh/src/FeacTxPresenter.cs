/*
 * Drives the transmit side of a DS3 FEAC injection screen. It binds nine view items to item
 * presenters, passes every user edit straight to the Ds3FeacInjectionOperation on the model
 * provider, and pushes model updates for the FEAC injection object back into those presenters. A
 * local InjectionMode decides three things: whether the alarm button toggles continuous generation
 * or sends manual alarms, which alarm type field a codeword choice writes to, and whether the
 * manual amount box is enabled. The user sets that mode with the selector, and the model can force
 * it to Continuous. OnApplicationConnectView and the model handler use the presenters created in
 * OnRegisterViewItemPresenter, so that registration has to run first.
 */
using System.Collections.Generic;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Client.DsnPdh.Properties;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class FeacTxPresenter : DbModelApplicationViewPresenter
    {
        #region Private Properties

        private IFeacViewTx View { get; set; }

        private IFeacTxModelProvider ModelProvider { get; set; }

        private IDbDataValidListViewItemPresenter<Ds3FeacAlarmType> m_codewordViewItemPresenter;

        private IDbDataValidListViewItemPresenter<Ds3FeacChannelLoopbackCmd> m_codewordChannelViewItemPresenter;

        private IDbDataValidListViewItemPresenter<Ds3FeacControlLoopbackCmd> m_codewordControlViewItemPresenter;

        private IDbDataValidListViewItemPresenter<Ds3InjectionMode> m_injectionModeViewItemPresenter;

        /// <summary>
        /// Edits the manual alarm amount and is bound to ManualAmountViewItem, the box whose
        /// enabled state follows InjectionMode.
        /// </summary>
        private IDbDataByteTextViewItemPresenter m_codewordAmountViewItemPresenter;

        private IDbDataByteTextViewItemPresenter m_channelAmountViewItemPresenter;

        private IDbDataByteTextViewItemPresenter m_controlAmountViewItemPresenter;

        /// <summary>
        /// Holds the alarm inject control, whose value comes from the model's continuous generation
        /// status.
        /// </summary>
        private IDbDataBoolBooleanViewItemPresenter m_alarmStatusCmdInjectViewItemPresenter;

        private IDbDataButtonViewItemPresenter m_loopbackCmdInjectViewItemPresenter;

        /// <summary>
        /// Current transmit mode, held only in this presenter. It starts at the enum's default
        /// value until the selector or a model update sets it, and every Continuous branch below
        /// reads it.
        /// </summary>
        private Ds3InjectionMode InjectionMode { get; set; }

        /// <summary>
        /// Kept in a field, unlike the injection mode and control loopback references, because
        /// OnApplicationConnectModels later gives the globalization processor to this same instance
        /// so it can format its layer-dependent captions.
        /// </summary>
        private ValidListReferenceDs3FeacAlarmType m_validListReferenceDs3FeacAlarmType;

        private ValidListReferenceDs3FeacChannelLoopback m_validListReferenceDs3FeacChannelLoopback;

        #endregion Private Properties

        #region Constructors

        public FeacTxPresenter(IFeacViewTx view, IFeacTxModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Only view and modelProvider are checked here; the two factories go to the base
            // constructor without a check in this class.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
            // Both references start without a globalization processor, so their Ds1 and Ds3
            // captions stay unformatted until OnApplicationConnectModels assigns one.
            m_validListReferenceDs3FeacAlarmType = new ValidListReferenceDs3FeacAlarmType();
            m_validListReferenceDs3FeacChannelLoopback = new ValidListReferenceDs3FeacChannelLoopback();
        }

        #endregion

        #region Renderer overrides

        protected sealed override void OnRegisterViewItemPresenter()
        {
            m_alarmStatusCmdInjectViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.InjectAlarmsStatusViewItem,
                                                                                                                         OnAlarmStatusCmdInjectButtonOperation);
            m_loopbackCmdInjectViewItemPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(View.InjectLoopbackViewItem,
                                                                                                                OnLoopbackCmdInjectButtonOperation);
            // The three amount fields share one setup: a decimal value translator, the Amount
            // label and an integer text input manager, with callbacks that receive the value as a
            // byte.
            m_codewordAmountViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.ManualAmountViewItem,
                OnManualAmountChanged, new ValueTranslatorDecimal(), LanguageResources.Amount,
                new CreateDecimalTextInputManagerDelegate(InputManagerCreatorHelper.CreateIntTextInputManager));
            m_channelAmountViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.ChannelLoopbackAmountViewItem,
                OnChannelAmountChanged, new ValueTranslatorDecimal(), LanguageResources.Amount,
                new CreateDecimalTextInputManagerDelegate(InputManagerCreatorHelper.CreateIntTextInputManager));
            m_controlAmountViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.ControlLoopbackAmountViewItem,
                OnControlAmountChanged, new ValueTranslatorDecimal(), LanguageResources.Amount,
                new CreateDecimalTextInputManagerDelegate(InputManagerCreatorHelper.CreateIntTextInputManager));
            // The injection mode and control loopback lists use new reference instances inline
            // because nothing here changes their captions later.
            m_injectionModeViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(View.InjectionModeViewItem,
                                                                                                               new ValidListReferenceDs3FeacInjectionMode().ReferenceList,
                                                                                                               OnInjectionModeChanged);
            m_codewordViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(View.Codeword, 
                                                                                                          m_validListReferenceDs3FeacAlarmType.ReferenceList,
                                                                                                          OnCodewordAlarmTypeChanged);
            m_codewordChannelViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(View.ChannelCodeword, 
                                                                                                                 m_validListReferenceDs3FeacChannelLoopback.ReferenceList,
                                                                                                                 OnChannelTypeChanged);
            m_codewordControlViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(View.ControlCodeword, 
                                                                                                                 new ValidListReferenceDs3FeacControlLoopback().ReferenceList,
                                                                                                                 OnControlTypeChanged);

            // All nine presenters created above are registered with the base class; a new item
            // presenter added above needs a matching call here.
            RegisterViewItemPresenter(m_alarmStatusCmdInjectViewItemPresenter);
            RegisterViewItemPresenter(m_loopbackCmdInjectViewItemPresenter);
            RegisterViewItemPresenter(m_codewordAmountViewItemPresenter);
            RegisterViewItemPresenter(m_channelAmountViewItemPresenter);
            RegisterViewItemPresenter(m_controlAmountViewItemPresenter);
            RegisterViewItemPresenter(m_injectionModeViewItemPresenter);
            RegisterViewItemPresenter(m_codewordViewItemPresenter);
            RegisterViewItemPresenter(m_codewordChannelViewItemPresenter);
            RegisterViewItemPresenter(m_codewordControlViewItemPresenter);
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // Subscribes OnDs3FeacInjectionHandler to the FEAC injection model ID with instant
            // delivery. This is the only path by which model values reach this screen.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds3FeacInjectionTxID).To(OnDs3FeacInjectionHandler).At(DeliveryRate.Instant));

            // Assigning the processor makes each reference reformat its Ds1 and Ds3 captions; the
            // setter throws if the provider returns null.
            m_validListReferenceDs3FeacAlarmType.LayerAndMappingGlobalizationProcessor = ModelProvider.LayerAndMappingGlobalizationProcessor;
            m_validListReferenceDs3FeacChannelLoopback.LayerAndMappingGlobalizationProcessor = ModelProvider.LayerAndMappingGlobalizationProcessor;
        }

        /// <summary>
        /// The injection mode is purely a view choice with no model field behind it, so its data is
        /// built locally from every reference entry and marked available to make the list selectable.
        /// </summary>
        protected override void OnApplicationConnectView()
        {
            var injectionModeValidList = new List<Ds3InjectionMode>();
            foreach (var injectionModeReference in new ValidListReferenceDs3FeacInjectionMode().ReferenceList)
                injectionModeValidList.Add(injectionModeReference.Key);
            var injectionModeDbData = new DbDataValidList<Ds3InjectionMode>(injectionModeValidList);
            injectionModeDbData.State = DataState.Editable;
            m_injectionModeViewItemPresenter.SetDbData(injectionModeDbData);
        }

        protected override void OnApplicationDisconnectView()
        {
            // Drops the item presenters. OnApplicationConnectView and OnDs3FeacInjectionHandler
            // dereference them, so neither may run again until they are assigned anew.
            m_injectionModeViewItemPresenter = null;
            m_codewordViewItemPresenter = null;
            m_codewordChannelViewItemPresenter = null;
            m_codewordControlViewItemPresenter = null;
            m_codewordAmountViewItemPresenter = null;
            m_channelAmountViewItemPresenter = null;
            m_controlAmountViewItemPresenter = null;
            m_alarmStatusCmdInjectViewItemPresenter = null;
            m_loopbackCmdInjectViewItemPresenter = null;
        }

        /// <summary>
        /// In Continuous mode, true starts generation and locks the mode selector, and false stops
        /// it and unlocks the selector; the manual amount box stays disabled either way. In any
        /// other mode the value is ignored, the amount box is enabled and SendManualAlarm is called
        /// once.
        /// </summary>
        private void OnAlarmStatusCmdInjectButtonOperation(bool value)
        {
            if (InjectionMode == Ds3InjectionMode.Continuous)
            {
                ModelProvider.Ds3FeacInjectionOperation.ContinuousAlarmGenerationStatus = value;
                View.InjectionModeViewItem.Enabled = !value;
                View.ManualAmountViewItem.Enabled = false;
            }
            else
            {
                View.ManualAmountViewItem.Enabled = true;
                ModelProvider.Ds3FeacInjectionOperation.SendManualAlarm();
            }
        }

        /// <summary>
        /// Takes no value: the button only triggers SendLoopbackCmd on the operation.
        /// </summary>
        private void OnLoopbackCmdInjectButtonOperation()
        {
            ModelProvider.Ds3FeacInjectionOperation.SendLoopbackCmd();
        }

        /// <summary>
        /// Amount callbacks pass the byte from the text item straight to the operation, with no
        /// further range check here.
        /// </summary>
        private void OnManualAmountChanged(byte value)
        {
            ModelProvider.Ds3FeacInjectionOperation.AmountOfManualAlarms = value;
        }

        private void OnChannelAmountChanged(byte value)
        {
            ModelProvider.Ds3FeacInjectionOperation.AmountOfChannelLoopbackCmd = value;
        }

        private void OnControlAmountChanged(byte value)
        {
            ModelProvider.Ds3FeacInjectionOperation.AmountOfControlLoopbackCmd = value;
        }

        /// <summary>
        /// Routes the choice by mode: with Continuous, picking Ds3Los sets ContinuousAlarmType; in
        /// any other mode it sets ManualAlarmType. OnDs3FeacInjectionHandler fills this list from
        /// ContinuousAlarmType.
        /// </summary>
        private void OnCodewordAlarmTypeChanged(Ds3FeacAlarmType value)
        {
            if (InjectionMode == Ds3InjectionMode.Continuous)
                ModelProvider.Ds3FeacInjectionOperation.ContinuousAlarmType = value;
            else
                ModelProvider.Ds3FeacInjectionOperation.ManualAlarmType = value;
        }

        /// <summary>
        /// Stores the mode before applying the enable rule, so later button presses and codeword
        /// choices follow it. Only a mode other than Continuous enables the manual amount box.
        /// </summary>
        private void OnInjectionModeChanged(Ds3InjectionMode value)
        {
            InjectionMode = value;
            if (InjectionMode == Ds3InjectionMode.Continuous)
                View.ManualAmountViewItem.Enabled = false;
            else
                View.ManualAmountViewItem.Enabled = true;
        }

        /// <summary>
        /// Channel and control loopback choices go to the operation whatever the injection mode is.
        /// </summary>
        private void OnChannelTypeChanged(Ds3FeacChannelLoopbackCmd value)
        {
            ModelProvider.Ds3FeacInjectionOperation.ChannelLoopbackCmd = value;
        }

        private void OnControlTypeChanged(Ds3FeacControlLoopbackCmd value)
        {
            ModelProvider.Ds3FeacInjectionOperation.ControlLoopbackCmd = value;
        }

        private void OnDs3FeacInjectionHandler(IModelID id, IDbObject data)
        {
            // Data of any other type fails the cast and is ignored, leaving the view unchanged.
            var feacInjection = data as IDbDs3FeacInjection;
            if (feacInjection != null)
            {
                // When generation is already running, the view is forced to continuous mode and
                // locked, so the screen reflects a generation started elsewhere. A false flag
                // leaves the current mode as it is and unlocks the selector.
                if (feacInjection.ContinuousAlarmGenerationStatus.Value)
                {
                    InjectionMode = Ds3InjectionMode.Continuous;
                    // The enum value is cast directly to the selector's entry index, so the
                    // selector shows the forced Continuous mode.
                    View.InjectionModeViewItem.SelectedEntryIndex = (int)InjectionMode;
                    View.InjectionModeViewItem.Enabled = false;
                }
                else
                {
                    View.InjectionModeViewItem.Enabled = true;
                }
                // Each item presenter is refreshed from its matching model field.
                m_codewordViewItemPresenter.SetDbData(feacInjection.ContinuousAlarmType);
                m_codewordChannelViewItemPresenter.SetDbData(feacInjection.ChannelLoopbackCmd);
                m_codewordControlViewItemPresenter.SetDbData(feacInjection.ControlLoopbackCmd);
                m_codewordAmountViewItemPresenter.SetDbData(feacInjection.AmountOfManualAlarms);
                m_channelAmountViewItemPresenter.SetDbData(feacInjection.AmountOfChannelLoopbackCmd);
                m_controlAmountViewItemPresenter.SetDbData(feacInjection.AmountOfControlLoopbackCmd);
                m_alarmStatusCmdInjectViewItemPresenter.SetDbData(feacInjection.ContinuousAlarmGenerationStatus);

                // Reapplies the amount-box rule after a possible forced switch to Continuous, the
                // same rule OnInjectionModeChanged uses.
                if (InjectionMode == Ds3InjectionMode.Continuous)
                    View.ManualAmountViewItem.Enabled = false;
                else
                    View.ManualAmountViewItem.Enabled = true;
            }
        }

        #endregion Renderer overrides
    }
}
