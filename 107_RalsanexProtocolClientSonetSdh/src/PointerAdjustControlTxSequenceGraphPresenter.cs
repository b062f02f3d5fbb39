/*
 * Presents the transmit pointer-adjustment sequence settings of a SONET/SDH port. It binds
 * thirteen view items to fields of an injection model and a transmit statistic model, and it sends
 * user edits back through an injection operation. OnRegisterViewItemPresenter creates the item
 * presenters, whose edit callbacks write straight to PointerAdjustInjectionOperation.
 * OnApplicationConnectModels picks the high- or low-order model IDs and operation from the model
 * provider and subscribes the two handlers. Model updates enter through the handlers and reach the
 * item presenters and view properties, while edits leave through the operation chosen at connect
 * time.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using System;
using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class PointerAdjustControlTxSequenceGraphPresenter :
        DbModelApplicationViewPresenter
    {
        #region Private Member Variables

        // MODEL ID REFERENCEVARIABLES

        private IModelID PointerAdjustInjectionModelId;
        private IModelID PointerAdjustStatisticModelId;

        // MODEL OPERATION REFERENCE VARIABLE

        private IDbPtrInjectionCtrl PointerAdjustInjectionOperation;

        // VIEW ITEM PRESENTER REFERENCE VARIABLES

        private IDbDataValidListViewItemPresenter<PointerSequenceId> m_sequenceListViewItemPresenter;

        private IDbDataBoolBooleanViewItemPresenter m_initCoolViewItemPresenter;

        private IDbDataBoolBooleanViewItemPresenter m_periodicViewItemPresenter;

        private IDbDataUintToDoubleTextViewItemPresenter m_t1ViewItemPresenter;

        private IDbDataUintToDoubleTextViewItemPresenter m_t2ViewItemPresenter;

        private IDbDataUintToDoubleTextViewItemPresenter m_t3ViewItemPresenter;

        private IDbDataUintToDoubleTextViewItemPresenter m_t4ViewItemPresenter;

        private IDbDataUintToDoubleTextViewItemPresenter m_t5ViewItemPresenter;

        private IDbDataUintToDoubleTextViewItemPresenter m_t6ViewItemPresenter;

        private IDbDataBoolBooleanViewItemPresenter m_sequenceOnOffViewItemPresenter;

        /// <summary>
        /// Shows the PtrValue of the transmit statistic model, but an edit is written to the
        /// operation's NewPtrValue. The displayed value and the entered value therefore travel
        /// through different models.
        /// </summary>
        private IDbDataUShortTextViewItemPresenter m_pointerValueViewItemPresenter;

        /// <summary>
        /// Display only: it is created without an operation callback, so the status can't be edited
        /// from the view.
        /// </summary>
        private IDbDataValueTextViewItemPresenter m_sequenceStatusViewItemPresenter;

        private IDbDataValidListViewItemPresenter<PointerAction> m_incrementDecrementViewItemPresenter;

        #endregion

        #region Private Properties

        private IPointerAdjustControlTxSequenceGraphView
            View { get; set; }
        private IPointerAdjustControlTxSequenceGraphModelProvider ModelProvider { get; set; }

        #endregion

        #region Public Properties

        /// <summary>
        /// Read only in OnApplicationConnectModels, where Ho or Lo selects which pair of models and
        /// which operation the presenter uses.
        /// </summary>
        public PointerAdjustControlOrderPathPresenterMode
            PointerAdjustControlOrderPathPresenterMode { get; set; }

        /// <summary>
        /// Read once, by SetSequenceTitle during construction. Assigning a new value later does not
        /// change the title already shown.
        /// </summary>
        public IPointerAdjustLayoutParam PointerAdjustLayoutParam { get; set; }

        #endregion

        #region Constructors

        public PointerAdjustControlTxSequenceGraphPresenter(
            IPointerAdjustControlTxSequenceGraphView view,
            IPointerAdjustControlTxSequenceGraphModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IViewItemPresenterFactory viewItemPresenterFactory,
            PointerAdjustControlOrderPathPresenterMode pointerAdjustControlOrderPathPresenterMode,
            IPointerAdjustLayoutParam pointerAdjustLayoutParam)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            // Only view and modelProvider are checked here. The other constructor arguments are
            // passed on or stored as given.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            // View must be assigned before SetSequenceTitle runs, because that method writes the
            // title into the view.
            View = view;
            ModelProvider = modelProvider;
            PointerAdjustControlOrderPathPresenterMode = pointerAdjustControlOrderPathPresenterMode;
            PointerAdjustLayoutParam = pointerAdjustLayoutParam;
            SetSequenceTitle();
        }

        #endregion

        #region ApplicationPresenter Overrides

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // The list offers the entries of the sequence-type reference list. A selection is
            // written to the operation's PointerSequence through the lambda.
            m_sequenceListViewItemPresenter =
                ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<PointerSequenceId>(
                    View.PointerSequenceTypeListViewItem,
                    new ValidListReferencePointerAdjustSequenceType().ReferenceList,
                    args => PointerAdjustInjectionOperation.PointerSequence = args);
            RegisterViewItemPresenter(m_sequenceListViewItemPresenter);

            // A toggle changes the operation's InitCoolDownGenerationStatus through
            // OnInitCoolStatusOperation. The model value comes back through
            // PointerAdjustInjectionHandler.
            m_initCoolViewItemPresenter =
                ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
                    View.InitCoolOnOffViewItem,
                    OnInitCoolStatusOperation);
            RegisterViewItemPresenter(m_initCoolViewItemPresenter);

            m_periodicViewItemPresenter =
                ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
                    View.PeriodicOnOffViewItem,
                    OnPeriodicStatusOperation);
            RegisterViewItemPresenter(m_periodicViewItemPresenter);

            // The uint model value is shown as double text through a six-decimal mask with
            // rounding. T2, T5 and T6 use the same translator arguments, while T3 and T4 use a
            // three-decimal mask with 0.001 as the last argument. The title resource labels the
            // float text input manager used for entry.
            m_t1ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintToDoubleTextViewItemPresenter(
                View.T1ViewItem,
                OnT1ValueOperation,
                new ValueTranslatorDouble(MaskStrings.FloatMask6Decimal, MaskValueTranslator<double>.RoundingMethod.Round, false, 0.000001),
                LanguageResources.PtrAdjVkT1Title,
                InputManagerCreatorHelper.CreateFloatTextInputManager);
            // Links the label to this text item so the label follows the item's state.
            m_t1ViewItemPresenter.LinkStateDependantViewItem(View.T1LabelViewItem);
            RegisterViewItemPresenter(m_t1ViewItemPresenter);

            // Same setup as T1. An edit reaches the operation's T2 through OnT2ValueOperation.
            m_t2ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintToDoubleTextViewItemPresenter(
                View.T2ViewItem,
                OnT2ValueOperation,
                new ValueTranslatorDouble(MaskStrings.FloatMask6Decimal, MaskValueTranslator<double>.RoundingMethod.Round, false, 0.000001),
                LanguageResources.PtrAdjVkT2Title,
                InputManagerCreatorHelper.CreateFloatTextInputManager);
            m_t2ViewItemPresenter.LinkStateDependantViewItem(View.T2LabelViewItem);
            RegisterViewItemPresenter(m_t2ViewItemPresenter);

            // Differs from T1, T2, T5 and T6 only in using a three-decimal mask and 0.001 as the
            // translator's last argument.
            m_t3ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintToDoubleTextViewItemPresenter(
                View.T3ViewItem,
                OnT3ValueOperation,
                new ValueTranslatorDouble(MaskStrings.FloatMask3Decimal, MaskValueTranslator<double>.RoundingMethod.Round, false, 0.001),
                LanguageResources.PtrAdjVkT3Title,
                InputManagerCreatorHelper.CreateFloatTextInputManager);
            m_t3ViewItemPresenter.LinkStateDependantViewItem(View.T3LabelViewItem);
            RegisterViewItemPresenter(m_t3ViewItemPresenter);

            // Same three-decimal setup as T3, writing to T4.
            m_t4ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintToDoubleTextViewItemPresenter(
                View.T4ViewItem,
                OnT4ValueOperation,
                new ValueTranslatorDouble(MaskStrings.FloatMask3Decimal, MaskValueTranslator<double>.RoundingMethod.Round, false, 0.001),
                LanguageResources.PtrAdjVkT4Title,
                InputManagerCreatorHelper.CreateFloatTextInputManager);
            m_t4ViewItemPresenter.LinkStateDependantViewItem(View.T4LabelViewItem);
            RegisterViewItemPresenter(m_t4ViewItemPresenter);

            m_t5ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintToDoubleTextViewItemPresenter(
                View.T5ViewItem,
                OnT5ValueOperation,
                new ValueTranslatorDouble(MaskStrings.FloatMask6Decimal, MaskValueTranslator<double>.RoundingMethod.Round, false, 0.000001),
                LanguageResources.PtrAdjVkT5Title,
                InputManagerCreatorHelper.CreateFloatTextInputManager);
            m_t5ViewItemPresenter.LinkStateDependantViewItem(View.T5LabelViewItem);
            RegisterViewItemPresenter(m_t5ViewItemPresenter);

            // T6 is bound to the model's T6Period field both when shown and when edited.
            m_t6ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataUintToDoubleTextViewItemPresenter(
                View.T6ViewItem,
                OnT6ValueOperation,
                new ValueTranslatorDouble(MaskStrings.FloatMask6Decimal, MaskValueTranslator<double>.RoundingMethod.Round, false, 0.000001),
                LanguageResources.PtrAdjVkT6Title,
                InputManagerCreatorHelper.CreateFloatTextInputManager);
            m_t6ViewItemPresenter.LinkStateDependantViewItem(View.T6LabelViewItem);
            RegisterViewItemPresenter(m_t6ViewItemPresenter);

            // This on/off item feeds PtrSequenceGenerationStatus. The data state of that field
            // also drives IsPortFrequencyOffsetActive in the injection handler.
            m_sequenceOnOffViewItemPresenter =
                ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
                    View.PointerSequenceOnOffViewItem,
                    OnSequenceOnOffValueOperation);
            RegisterViewItemPresenter(m_sequenceOnOffViewItemPresenter);

            // Uses a decimal translator with an integer input manager, and the callback takes a
            // UInt16.
            m_pointerValueViewItemPresenter =
                ViewItemPresenterFactory.CreateDbDataUShortTextViewItemPresenter(
                    View.PointerValueViewItem,
                    OnPointerValueOperation,
                    new ValueTranslatorDecimal(),
                    LanguageResources.PtrAdjVkPointerValue,
                    InputManagerCreatorHelper.CreateIntTextInputManager);
            RegisterViewItemPresenter(m_pointerValueViewItemPresenter);

            // The enum translator turns each PointerSequenceStatus into the text from the
            // sequence-status reference list.
            m_sequenceStatusViewItemPresenter =
                ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<PointerSequenceStatus>(
                    View.StatusViewItem,
                    new ValueTranslatorEnum<PointerSequenceStatus>(
                        new ValidListReferencePointerAdjustSequenceStatus()));
            RegisterViewItemPresenter(m_sequenceStatusViewItemPresenter);

            // The selected action is written to the operation's PointerSequenceAction through the
            // lambda.
            m_incrementDecrementViewItemPresenter =
                ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<PointerAction>(
                    View.IncrementDecrementListViewItem,
                    new ValidListReferencePointerAdjustSequenceAction().ReferenceList,
                    args => PointerAdjustInjectionOperation.PointerSequenceAction = args);
            RegisterViewItemPresenter(m_incrementDecrementViewItemPresenter);
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // Chooses high-order or low-order models. The three fields are set together so that
            // the IDs and the operation always belong to the same order path.
            switch (PointerAdjustControlOrderPathPresenterMode)
            {
                case PointerAdjustControlOrderPathPresenterMode.Ho:
                    PointerAdjustInjectionModelId = ModelProvider.PtrInjectionHoId;
                    PointerAdjustStatisticModelId = ModelProvider.PtrStatisticHoId;
                    PointerAdjustInjectionOperation = ModelProvider.PtrInjectionHoOperation;
                    break;
                case PointerAdjustControlOrderPathPresenterMode.Lo:
                    PointerAdjustInjectionModelId = ModelProvider.PtrInjectionLoId;
                    PointerAdjustStatisticModelId = ModelProvider.PtrStatisticLoId;
                    PointerAdjustInjectionOperation = ModelProvider.PtrInjectionLoOperation;
                    break;
            }

            // Injection data is delivered instantly, so settings changes appear at once in the
            // view.
            ModelDistributionOrder.Add(
                Distribution.Of(PointerAdjustInjectionModelId)
                    .To(PointerAdjustInjectionHandler)
                    .At(DeliveryRate.Instant));

            // Statistic updates arrive one tick delayed, unlike the instant injection deliveries.
            ModelDistributionOrder.Add(
                Distribution.Of(PointerAdjustStatisticModelId)
                    .To(PointerAdjustStatisticTxHandler)
                    .At(DeliveryRate.OneTickDelayed));
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        #endregion

        #region Private Methods

        #region Handlers

        private void PointerAdjustInjectionHandler(IModelID modelID, IDbObject dataModel)
        {
            // The as-cast yields null for any other object type, and the else branch then throws
            // through Guard.
            var injectionData = dataModel as IDbPtrInjection;
            if (injectionData != null)
            {
                // Pushes every injection field into its item presenter. The presenters carry both
                // the value and its data state to the view.
                m_sequenceListViewItemPresenter.SetDbData(injectionData.PointerSequence);
                m_initCoolViewItemPresenter.SetDbData(injectionData.InitCoolDownGenerationStatus);
                m_periodicViewItemPresenter.SetDbData(injectionData.PeriodicGenerationStatus);
                m_t1ViewItemPresenter.SetDbData(injectionData.T1);
                m_t2ViewItemPresenter.SetDbData(injectionData.T2);
                m_t3ViewItemPresenter.SetDbData(injectionData.T3);
                m_t4ViewItemPresenter.SetDbData(injectionData.T4);
                m_t5ViewItemPresenter.SetDbData(injectionData.T5);
                // The sixth timing field in this model is named T6Period.
                m_t6ViewItemPresenter.SetDbData(injectionData.T6Period);
                m_sequenceOnOffViewItemPresenter.SetDbData(injectionData.PtrSequenceGenerationStatus);
                m_incrementDecrementViewItemPresenter.SetDbData(injectionData.PointerSequenceAction);

                // These view properties take the bare values, whatever their data state, to
                // describe the shape of the sequence for the graph.
                View.PointerSequenceId = injectionData.PointerSequence.Value;
                View.SequenceIsPeriodic = injectionData.PeriodicGenerationStatus.Value;
                View.SequenceUsesInitCool = injectionData.InitCoolDownGenerationStatus.Value;
                // This flag takes the data state, not the on/off value: the instrument holds the
                // sequence generation unavailable while the port's frequency offset keeps it from
                // running.
                View.IsPortFrequencyOffsetActive
                    = (injectionData.PtrSequenceGenerationStatus.State == DataState.Unavailable);
            }
            else
            {
                Guard.Throw(
                    new Exception(
                        "Unknown object type received." +
                        "  The received object should be of type IDbMsOhInjectionRx."));
            }
        }

        private void PointerAdjustStatisticTxHandler(IModelID modelId, IDbObject dataModel)
        {
            // Only an IDbPtrStatisticTx is accepted; any other object takes the throwing branch.
            var txStatisticData = dataModel as IDbPtrStatisticTx;
            if (txStatisticData != null)
            {
                // The status and the current pointer value are both read from transmit statistics
                // rather than from the injection model.
                m_sequenceStatusViewItemPresenter.SetDbData(txStatisticData.PtrSequenceStatus);
                m_pointerValueViewItemPresenter.SetDbData(txStatisticData.PtrValue);
            }
            else
            {
                Guard.Throw(
                    new Exception(
                        "Unknown object type received." +
                        "  The received object should be of type IDbMsOhInjectionRx."));
            }
        }

        #endregion

        #region OperationHandler

        /// <summary>
        /// Each operation handler copies the value entered in the view onto one property of the
        /// operation picked at connect time.
        /// </summary>
        private void OnInitCoolStatusOperation(bool args)
        {
            PointerAdjustInjectionOperation.InitCoolDownGenerationStatus = args;
        }

        private void OnPeriodicStatusOperation(bool args)
        {
            PointerAdjustInjectionOperation.PeriodicGenerationStatus = args;
        }

        private void OnSequenceOnOffValueOperation(bool args)
        {
            PointerAdjustInjectionOperation.PtrSequenceGenerationStatus = args;
        }

        private void OnT1ValueOperation(uint args)
        {
            // T1 to T6 arrive here as uint model values, after the item presenter's translator has
            // turned the entered text back from its double form.
            PointerAdjustInjectionOperation.T1 = args;
        }

        private void OnT2ValueOperation(uint args)
        {
            PointerAdjustInjectionOperation.T2 = args;
        }

        private void OnT3ValueOperation(uint args)
        {
            PointerAdjustInjectionOperation.T3 = args;
        }

        private void OnT4ValueOperation(uint args)
        {
            PointerAdjustInjectionOperation.T4 = args;
        }

        private void OnT5ValueOperation(uint args)
        {
            PointerAdjustInjectionOperation.T5 = args;
        }

        private void OnT6ValueOperation(uint args)
        {
            // The T6 item writes to T6Period, not to a property named T6.
            PointerAdjustInjectionOperation.T6Period = args;
        }

        private void OnPointerValueOperation(UInt16 args)
        {
            // An entered pointer value goes to NewPtrValue, while the value on display comes from
            // the statistic model's PtrValue.
            PointerAdjustInjectionOperation.NewPtrValue = args;
        }

        #endregion

        private void SetSequenceTitle()
        {
            // Chooses the SONET or SDH title from the transmit mode. Any other mode value leaves
            // the view's title as it was.
            switch (PointerAdjustLayoutParam.SonetSdhModeTx)
            {
                case SonetSdhMode.Sonet:
                    View.SequenceTitleText = LanguageResources.PtrAdjSequenceSonetTitle;
                    break;
                case SonetSdhMode.Sdh:
                    View.SequenceTitleText = LanguageResources.PtrAdjSequenceSdhTitle;
                    break;
            }
        }

        #endregion
    }
}
