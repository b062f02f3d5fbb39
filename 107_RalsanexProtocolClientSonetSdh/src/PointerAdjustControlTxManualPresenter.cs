/*
 * Drives a manual pointer-adjustment panel for a SONET/SDH transmitter, working on either the
 * high-order or the low-order path as chosen at construction. The framework first calls
 * OnRegisterViewItemPresenter, which pairs each view item with a callback.
 * OnApplicationConnectModels then picks the model IDs and injection operation for the mode and
 * subscribes three handlers to the matching models. Incoming models fill the view, while user
 * edits and button clicks write to or invoke the chosen injection operation. Edit and click
 * callbacks depend on the operation field that the connect step sets, so connection has to happen
 * before user input is handled.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.SonetSdh.Properties;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
    using System;
    using Ralsanex.Protocol.Application.Core;

    /// <summary>
    /// Shows pointer injection settings and the transmitted pointer value, and forwards user
    /// changes to an IDbPtrInjectionCtrl.
    /// </summary>
    public class PointerAdjustControlTxManualPresenter : DbModelApplicationViewPresenter
    {
        #region Private Field

        /// <summary>
        /// Set only in OnApplicationConnectModels from the Ho or Lo members of ModelProvider; a
        /// mode matching neither case leaves all three null.
        /// </summary>
        private IModelID PointerAdjustInjectionModelId;
        private IModelID PointerAdjustStatisticModelId;
        /// <summary>
        /// Target of every edit and button callback below, so it is the single point where user
        /// actions reach the instrument.
        /// </summary>
        private IDbPtrInjectionCtrl PointerAdjustInjectionOperation;

        /// <summary>
        /// Created and registered in OnRegisterViewItemPresenter, and filled by the model handlers
        /// once models arrive.
        /// </summary>
        private IDbDataUShortTextViewItemPresenter m_ptrAdjStepValueIncrementPresenter;
        private IDbDataUShortTextViewItemPresenter m_ptrAdjStepValueDecrementPresenter;
        private IDbDataButtonViewItemPresenter m_ptrAdjStepValueIncrementButtonPresenter;
        private IDbDataButtonViewItemPresenter m_ptrAdjStepValueDecrementButtonPresenter;
        /// <summary>
        /// Receives the transmitted pointer value from the statistic model rather than from the
        /// injection model.
        /// </summary>
        private IDbDataUShortTextViewItemPresenter m_ptrAdjCurrentPointerValuePresenter;
        private IDbDataUShortTextViewItemPresenter m_ptrAdjJumpPointerValuePresenter;
        private IDbDataButtonViewItemPresenter m_ptrAdjJumpApplyButtonPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_ptrAdjJumpNewDataFlagPresenter;

        #endregion

        #region Private Properties

        private IPointerAdjustControlTxManualView View { get; set; }

        /// <summary>
        /// Selects between the Ho and Lo sets of model IDs, operation and title formatting, both
        /// when connecting and when building the title.
        /// </summary>
        private PointerAdjustControlOrderPathPresenterMode PointerAdjustControlOrderPathPresenterMode { get; set; }

        private IPointerAdjustControlTxManualModelProvider ModelProvider { get; set; }
       
        #endregion

        #region Constructor

        /// <summary>
        /// view and modelProvider are null-checked before being stored; the factories go straight
        /// to the base class and the mode is stored as given.
        /// </summary>
        public PointerAdjustControlTxManualPresenter(IPointerAdjustControlTxManualView view, IPointerAdjustControlTxManualModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory, PointerAdjustControlOrderPathPresenterMode pointerAdjustControlOrderPathPresenterMode)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            this.View = view;
            this.ModelProvider = modelProvider;
            this.PointerAdjustControlOrderPathPresenterMode = pointerAdjustControlOrderPathPresenterMode;
        }

        #endregion

        #region Overriden Methods

        /// <summary>
        /// The four ushort text items share a decimal translator and an int text-input manager,
        /// each with its own label; the current and jump pointer items both use the pointer value
        /// label. The three buttons and the flag item just bind a callback. Every presenter created
        /// here is also registered.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            m_ptrAdjStepValueIncrementPresenter = ViewItemPresenterFactory.CreateDbDataUShortTextViewItemPresenter(View.StepValueIncrementViewItem, this.OnStepValueIncrementChanged, translator: new ValueTranslatorDecimal(), textInputValueLabel: LanguageResources.PtrAdjVkPointerIncrementValue, createTextInputManagerDelegate: InputManagerCreatorHelper.CreateIntTextInputManager);
            m_ptrAdjStepValueDecrementPresenter = ViewItemPresenterFactory.CreateDbDataUShortTextViewItemPresenter(View.StepValueDecrementViewItem, this.OnStepValueDecrementChanged, translator: new ValueTranslatorDecimal(), textInputValueLabel: LanguageResources.PtrAdjVkPointerDecrementValue, createTextInputManagerDelegate: InputManagerCreatorHelper.CreateIntTextInputManager);

            m_ptrAdjStepValueIncrementButtonPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(View.StepIncrementViewItem, this.OnStepIncrementButtonClicked);
            m_ptrAdjStepValueDecrementButtonPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(View.StepDecrementViewItem, this.OnStepDecrementButtonClicked);
            m_ptrAdjJumpApplyButtonPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(View.JumpApplyViewItem, this.OnJumpApplyButtonClicked);

            m_ptrAdjJumpNewDataFlagPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.JumpNewDataFlagViewItem, this.OnJumpNewDataFlagValueChanged);
            m_ptrAdjCurrentPointerValuePresenter = ViewItemPresenterFactory.CreateDbDataUShortTextViewItemPresenter(View.CurrentPointerValueViewItem, this.OnCurrentPointerValueChanged, translator: new ValueTranslatorDecimal(), textInputValueLabel: LanguageResources.PtrAdjVkPointerValue, createTextInputManagerDelegate: InputManagerCreatorHelper.CreateIntTextInputManager);
            m_ptrAdjJumpPointerValuePresenter = ViewItemPresenterFactory.CreateDbDataUShortTextViewItemPresenter(View.JumpPointerValueViewItem, this.OnJumpPointerValueChanged, translator: new ValueTranslatorDecimal(), textInputValueLabel: LanguageResources.PtrAdjVkPointerValue, createTextInputManagerDelegate: InputManagerCreatorHelper.CreateIntTextInputManager);

            RegisterViewItemPresenter(m_ptrAdjStepValueIncrementPresenter);
            RegisterViewItemPresenter(m_ptrAdjStepValueDecrementPresenter);

            RegisterViewItemPresenter(m_ptrAdjStepValueIncrementButtonPresenter);
            RegisterViewItemPresenter(m_ptrAdjStepValueDecrementButtonPresenter);

            RegisterViewItemPresenter(m_ptrAdjCurrentPointerValuePresenter);
            RegisterViewItemPresenter(m_ptrAdjJumpPointerValuePresenter);
            RegisterViewItemPresenter(m_ptrAdjJumpApplyButtonPresenter);

            RegisterViewItemPresenter(m_ptrAdjJumpNewDataFlagPresenter);
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // Both the model IDs and the operation come from the same mode, so the subscriptions
            // below and the user callbacks act on the same path.
            switch (PointerAdjustControlOrderPathPresenterMode)
            {
                case Ralsanex.Protocol.Client.SonetSdh.PointerAdjustControlOrderPathPresenterMode.Ho:
                    this.PointerAdjustInjectionModelId = ModelProvider.PtrInjectionHoId;
                    this.PointerAdjustStatisticModelId = ModelProvider.PtrStatisticHoId;
                    this.PointerAdjustInjectionOperation = ModelProvider.PtrInjectionHoOperation;
                    break;
                case Ralsanex.Protocol.Client.SonetSdh.PointerAdjustControlOrderPathPresenterMode.Lo:
                    this.PointerAdjustInjectionModelId = ModelProvider.PtrInjectionLoId;
                    this.PointerAdjustStatisticModelId = ModelProvider.PtrStatisticLoId;
                    this.PointerAdjustInjectionOperation = ModelProvider.PtrInjectionLoOperation;
                    break;
            }

            // Injection settings are delivered instantly, while the statistic and setup models
            // below are delivered one tick delayed.
            ModelDistributionOrder.Add(Distribution.Of(this.PointerAdjustInjectionModelId).To(PointerAdjustInjectionHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(this.PointerAdjustStatisticModelId).To(PointerAdjustStatisticTxHandler).At(DeliveryRate.OneTickDelayed));
            // The setup model is subscribed in both modes, because the title needs the Ho or Lo
            // type and position from it.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.SonetSdhSetupTxID).To(SonetSdhTxSetupHandler).At(DeliveryRate.OneTickDelayed));
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Copies the increment and decrement amounts, the new-data flag and the jump pointer value
        /// into their presenters. The current pointer value is not set here. Any object that is not
        /// an IDbPtrInjection goes to Guard.Throw.
        /// </summary>
        private void PointerAdjustInjectionHandler(IModelID modelID, IDbObject dataModel)
        {
            var typedModel = dataModel as IDbPtrInjection;

            if (typedModel != null)
            {
                m_ptrAdjStepValueIncrementPresenter.SetDbData(typedModel.AmountOfPtrIncrement);
                m_ptrAdjStepValueDecrementPresenter.SetDbData(typedModel.AmountOfPtrDecrement);
                m_ptrAdjJumpNewDataFlagPresenter.SetDbData(typedModel.NewDataFlagStatus);
                m_ptrAdjJumpPointerValuePresenter.SetDbData(typedModel.NewPtrValue);
            }
            else
            {
                Guard.Throw(new Exception("Unknown object type received.  The received object should be of type IDbMsOhInjectionRx."));
            }
        }

        /// <summary>
        /// Shows the transmitted pointer value from the statistic model in the current pointer
        /// item. A model of the wrong type goes to Guard.Throw.
        /// </summary>
        private void PointerAdjustStatisticTxHandler(IModelID modelId, IDbObject dataModel)
        {
            var typedModel = dataModel as IDbPtrStatisticTx;

            if (typedModel != null)
            {
                m_ptrAdjCurrentPointerValuePresenter.SetDbData(typedModel.PtrValue);
            }
            else
            {
                Guard.Throw(new Exception("Unknown object type received.  The received object should be of type IDbMsOhInjectionRx."));
            }
        }

        /// <summary>
        /// Unlike the other two handlers, a model of the wrong type is ignored here and nothing is
        /// thrown.
        /// </summary>
        private void SonetSdhTxSetupHandler(IModelID modelId, IDbObject dataModel)
        {
            var typedModel = dataModel as IDbSonetSdhSetup;

            if (typedModel != null)
            {
                switch (this.PointerAdjustControlOrderPathPresenterMode)
                {
                    case Ralsanex.Protocol.Client.SonetSdh.PointerAdjustControlOrderPathPresenterMode.Ho:
                        // The title is the translated type followed by the position in brackets,
                        // for example a type text T and a position text P give "T [P]".
                        this.View.Title = HoLoValueTranslator.GetHoType(typedModel.Ho.Value) + " [" + HoLoValueTranslator.GetHoHierarchicalPositionTimeslot(typedModel.HoPosition.Value) + "]";
                        break;
                    case Ralsanex.Protocol.Client.SonetSdh.PointerAdjustControlOrderPathPresenterMode.Lo:
                        this.View.Title = HoLoValueTranslator.GetLoType(typedModel.Lo.Value) + " [" + HoLoValueTranslator.GetLoPositionTimeslot(typedModel.LoPosition.Value) + "]";
                        break;
                }
            }
        }

        /// <summary>
        /// Sends a step using whatever AmountOfPtrIncrement was last written by
        /// OnStepValueIncrementChanged.
        /// </summary>
        private void OnStepIncrementButtonClicked()
        {
            this.PointerAdjustInjectionOperation.SendPointerIncrement();
        }

        private void OnStepDecrementButtonClicked()
        {
            this.PointerAdjustInjectionOperation.SendPointerDecrement();
        }
        /// <summary>
        /// Applies the jump with the NewPtrValue last written by either the jump or the current
        /// pointer edit callback.
        /// </summary>
        private void OnJumpApplyButtonClicked()
        {
            this.PointerAdjustInjectionOperation.SendNewPointerValue();
        }

        /// <summary>
        /// Only stores the value; nothing is sent until the apply button is clicked.
        /// </summary>
        private void OnJumpPointerValueChanged(ushort args)
        {
            this.PointerAdjustInjectionOperation.NewPtrValue = args;
        }
        private void OnStepValueDecrementChanged(ushort args)
        {
            this.PointerAdjustInjectionOperation.AmountOfPtrDecrement = args;
        }
        private void OnStepValueIncrementChanged(ushort args)
        {
            this.PointerAdjustInjectionOperation.AmountOfPtrIncrement = args;
        }
        /// <summary>
        /// Writes the same NewPtrValue property as OnJumpPointerValueChanged, so the later of the
        /// two edits sets the value used by the next apply.
        /// </summary>
        private void OnCurrentPointerValueChanged(ushort args)
        {
            this.PointerAdjustInjectionOperation.NewPtrValue = args;
        }
        /// <summary>
        /// Stores the new-data flag on the operation; the apply click sends it together with the
        /// new pointer value.
        /// </summary>
        private void OnJumpNewDataFlagValueChanged(bool args)
        {
            this.PointerAdjustInjectionOperation.NewDataFlagStatus = args;
        }
        #endregion
    }
}
