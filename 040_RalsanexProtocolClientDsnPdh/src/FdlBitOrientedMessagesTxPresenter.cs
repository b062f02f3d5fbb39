/*
 * Ties a view's inject controls to the Ds1 FDL injection model in both directions.
 * OnRegisterViewItemPresenter builds five view item presenters, links three of them to their
 * labels and registers all five. OnApplicationConnectModels then subscribes
 * OnDs1FdlInjectionHandler to the injection model, so incoming data refreshes four of those
 * presenters. User edits flow the other way: the change and button callbacks write straight to
 * ModelProvider.Ds1FdlInjectionOperation. The handler dereferences fields that only registration
 * assigns, so registration has to run before any model data is delivered.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class FdlBitOrientedMessagesTxPresenter : DbModelApplicationViewPresenter
    {
        #region Private variables
        /// <summary>
        /// Holds the continuous priority generation flag. Its callback writes the bool, and each
        /// model update pushes the current status back into it.
        /// </summary>
        private IDbDataBoolBooleanViewItemPresenter m_codewordInjectViewItemPresenter;
        /// <summary>
        /// Only this presenter gets no SetDbData in the model handler. Its callback carries no
        /// value and just asks for a manual command response send.
        /// </summary>
        private IDbDataButtonViewItemPresenter m_commandResponseInjectViewItemPresenter;
        /// <summary>
        /// Carries the command response amount as a Byte, so the value it hands to its callback
        /// lies in 0 to 255.
        /// </summary>
        private IDbDataByteTextViewItemPresenter m_commandResponseAmountViewItemPresenter;
        private IDbDataValidListViewItemPresenter<Ds1Bom> m_codewordViewItemPresenter;
        private IDbDataValidListViewItemPresenter<Ds1Bom> m_commandResponseViewItemPresenter;
        #endregion

        #region Private Properties
        private IFdlBitOrientedMessagesTxView View { get; set; }
        private IFdlBitOrientedMessagesTxModelProvider ModelProvider { get; set; }
        #endregion

        #region Constructors

        public FdlBitOrientedMessagesTxPresenter(IFdlBitOrientedMessagesTxView view,
                                                IFdlBitOrientedMessagesTxModelProvider modelProvider,
                                                IModelDistributionManagerFactory modelDistributionManager,
                                                IViewItemPresenterFactory viewItemPresenterFactory)
           : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // The base constructor has already received view by the time these checks run, because
            // a base call completes before the constructor body starts.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }
        #endregion

        #region Presenter Overrides
        /* build control behaviour */
        /*---------------------------*/
        protected sealed override void OnRegisterViewItemPresenter()
        {
            // The ViewItemPresenter for the priority inject button
            m_codewordInjectViewItemPresenter = base.ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
               View.InjectPriorityViewItem,
               OnPriorityInjectButtonOperation);

            // The ViewItemPresenter for the command response inject button
            m_commandResponseInjectViewItemPresenter = base.ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(
               View.InjectCommandResponseViewItem, OnCommandResponseInjectButtonOperation);

            // Each drop-down gets the ReferenceList of its own newly built
            // ValidListReferenceDs1Bom. Its callback receives the selected Ds1Bom key.
            m_codewordViewItemPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds1Bom>(
               View.CodewordPriorityViewItem,
               new ValidListReferenceDs1Bom().ReferenceList,
               OnPriorityCodewordChanged);

            //The ViewItemPresenter for the response codeword selction drop-down list
            m_commandResponseViewItemPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds1Bom>(
               View.CodewordCommandResponseViewItem,
               new ValidListReferenceDs1Bom().ReferenceList,
               OnCommandResponseCodewordChanged);

            // The ViewItemPresenter for the Amount input
            m_commandResponseAmountViewItemPresenter = base.ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(
               View.AmountCommandResponseViewItem,
               OnCommandResponseAmountChanged,
               new ValueTranslatorDecimal(),
               LanguageResources.Amount,
               InputManagerCreatorHelper.CreateIntTextInputManager);

            // We need to link the label with the ValidList
            m_codewordViewItemPresenter.LinkStateDependantViewItem(View.CodewordPriorityLabelViewItem);

            // We need to link the label with the ValidList
            m_commandResponseViewItemPresenter.LinkStateDependantViewItem(View.CodewordCommandResponseLabelViewItem);

            // We need to link the label with the ByteText
            m_commandResponseAmountViewItemPresenter.LinkStateDependantViewItem(View.AmountCommandResponseLabelViewItem);

            // Register our presenter
            RegisterViewItemPresenter(m_codewordInjectViewItemPresenter);
            // All five presenters created above are registered, including the three whose labels
            // were just linked.
            RegisterViewItemPresenter(m_commandResponseInjectViewItemPresenter);
            RegisterViewItemPresenter(m_codewordViewItemPresenter);
            RegisterViewItemPresenter(m_commandResponseViewItemPresenter);
            RegisterViewItemPresenter(m_commandResponseAmountViewItemPresenter);
        }

        /* Relationship of control behaviour */
        /*-------------------------------------*/
        protected sealed override void OnApplicationConnectModels()
        {
            // This is the only model connected: the Ds1FdlInjectionID model is delivered at
            // DeliveryRate.Instant to OnDs1FdlInjectionHandler.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds1FdlInjectionID)
                                                   .At(DeliveryRate.Instant)
                                                   .To(OnDs1FdlInjectionHandler));
        }

        /* destroying control behaviour */
        /*--------------------------------*/
        protected sealed override void OnApplicationDisconnectModels()
        {
        }
        #endregion

        #region Models Received Methods
        private void OnDs1FdlInjectionHandler(IModelID c_modelID, IDbObject c_modelData)
        {
            // The as-cast yields null for data of any other type, and the check below then drops
            // that update without touching the controls.
            IDbDs1FdlInjection ds1FdlInjection = c_modelData as IDbDs1FdlInjection;

            if (ds1FdlInjection != null)
            {
                    // Each value set here comes from the same model property that the matching
                    // callback below writes, so a user change round-trips through the model back
                    // into the control.
                    m_codewordInjectViewItemPresenter.SetDbData(ds1FdlInjection.ContinuousPriorityBomGenerationStatus);
                    m_codewordViewItemPresenter.SetDbData(ds1FdlInjection.PriorityBom);
                    m_commandResponseViewItemPresenter.SetDbData(ds1FdlInjection.CommandResponseBom);
                    // The amount arrives as the model's Byte value; the decimal translator given
                    // at registration turns it into text for the view.
                    m_commandResponseAmountViewItemPresenter.SetDbData(ds1FdlInjection.AmountOfCommandResponseBom);
            }
        }
        #endregion

        #region On Changed Methods
        private void OnPriorityInjectButtonOperation(bool c_value)
        {
            // None of the callbacks keeps a local copy of what it writes. The controls get their
            // next values from OnDs1FdlInjectionHandler.
            ModelProvider.Ds1FdlInjectionOperation.ContinuousPriorityBomGenerationStatus = c_value;
        }

        private void OnCommandResponseInjectButtonOperation()
        {
            // Unlike the other callbacks, this sets no property; each press calls
            // SendManualCommandResponseBom once.
            ModelProvider.Ds1FdlInjectionOperation.SendManualCommandResponseBom();
        }

        //codeword from injection
        private void OnPriorityCodewordChanged(Ds1Bom c_value)
        {
            ModelProvider.Ds1FdlInjectionOperation.PriorityBom = c_value;
        }

        //codeword from injection
        private void OnCommandResponseCodewordChanged(Ds1Bom c_value)
        {
            ModelProvider.Ds1FdlInjectionOperation.CommandResponseBom = c_value;
        }


        //amount from injection
        private void OnCommandResponseAmountChanged(Byte c_value)
        {
            // The value arrives already converted to Byte by the amount presenter, so this line
            // does no range check of its own.
            ModelProvider.Ds1FdlInjectionOperation.AmountOfCommandResponseBom = c_value;
        }
        #endregion
    }
}
