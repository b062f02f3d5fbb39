/*
 * Shows receive-side pointer adjustment statistics for either the high-order or the low-order
 * path, chosen once by the mode passed to the constructor. During view-item registration it
 * creates ten item presenters, each bound to one view item with decimal translation. On connect it
 * uses the mode to pick which statistic model to subscribe to, and routes that model and the setup
 * model to two handlers with one-tick delayed delivery. The statistic handler fills the item
 * presenters, and the setup handler sets the view title. The handlers use the item presenter
 * fields, so registration must run before any delivery, or those fields are still null.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class PointerAdjustControlRxPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Set only in OnApplicationConnectModels from the Ho or Lo statistic ID. It keeps its
        /// previous value, null at first, for any mode value other than Ho or Lo.
        /// </summary>
        private IModelID PointerAdjustStatisticRxModelId;

        private IDbDataUShortTextViewItemPresenter m_ptrAdjPtrValuePresenter;
        private IDbDataIntTextViewItemPresenter m_ptrAdjPtrCummulativeValuePresenter;

        /// <summary>
        /// Each seconds/count pair below is fed the same error entry from the statistic; the
        /// ErrorValueTypeToDisplay given at creation decides which part each one shows.
        /// </summary>
        private IDbDataErrorViewItemPresenter m_ptrAdjPtrDecrementSecondsPresenter;
        private IDbDataErrorViewItemPresenter m_ptrAdjPtrDecrementCountPresenter;
        private IDbDataErrorViewItemPresenter m_ptrAdjPtrIncrementSecondsPresenter;
        private IDbDataErrorViewItemPresenter m_ptrAdjPtrIncrementCountPresenter;
        private IDbDataErrorViewItemPresenter m_ptrAdjPtrNdfSecondsPresenter;
        private IDbDataErrorViewItemPresenter m_ptrAdjPtrNdfCountPresenter;
        private IDbDataErrorViewItemPresenter m_ptrAdjPtrNoNdfSecondsPresenter;
        private IDbDataErrorViewItemPresenter m_ptrAdjPtrNoNdfCountPresenter;

        #region Properties

        private IPointerAdjustControlRxView View { get; set; }

        private IPointerAdjustControlRxModelProvider ModelProvider { get; set; }

        /// <summary>
        /// Fixed at construction; it selects both the subscribed statistic model and which setup
        /// fields form the title.
        /// </summary>
        private PointerAdjustControlOrderPathPresenterMode PointerAdjustControlOrderPathPresenterMode { get; set; }

        #endregion Properties

        public PointerAdjustControlRxPresenter(
            IPointerAdjustControlRxView view,
            IPointerAdjustControlRxModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IViewItemPresenterFactory viewItemPresenterFactory,
            PointerAdjustControlOrderPathPresenterMode            pointerAdjustControlOrderPathPresenterMode)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            // Only the view and the model provider are checked here; the factories are passed to
            // the base constructor unchecked.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            View = view;
            ModelProvider = modelProvider;
            PointerAdjustControlOrderPathPresenterMode = pointerAdjustControlOrderPathPresenterMode;
        }


        #region IApplicationViewPresenter Members

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // The item presenter types match the data: ushort for the current pointer value and
            // int for the cumulative offset.
            m_ptrAdjPtrValuePresenter = ViewItemPresenterFactory.CreateDbDataUShortTextViewItemPresenter(View.CurrentValueViewItem, new ValueTranslatorDecimal());
            m_ptrAdjPtrCummulativeValuePresenter = ViewItemPresenterFactory.CreateDbDataIntTextViewItemPresenter(View.CummulativePtrOffsetViewItem, new ValueTranslatorDecimal());

            // Second and Count presenters alternate for each of the four pointer events:
            // decrement, increment, new pointer with NDF, and new pointer without NDF.
            m_ptrAdjPtrDecrementSecondsPresenter = ViewItemPresenterFactory.CreateDbDataErrorViewItemPresenter(View.PtrDecrementSecondsViewItem, new ValueTranslatorDecimal(), ErrorValueTypeToDisplay.Second);
            m_ptrAdjPtrDecrementCountPresenter = ViewItemPresenterFactory.CreateDbDataErrorViewItemPresenter(View.PtrDecrementCountViewItem, new ValueTranslatorDecimal(), ErrorValueTypeToDisplay.Count);
            m_ptrAdjPtrIncrementSecondsPresenter = ViewItemPresenterFactory.CreateDbDataErrorViewItemPresenter(View.PtrIncrementSecondsViewItem, new ValueTranslatorDecimal(), ErrorValueTypeToDisplay.Second);
            m_ptrAdjPtrIncrementCountPresenter = ViewItemPresenterFactory.CreateDbDataErrorViewItemPresenter(View.PtrIncrementCountViewItem, new ValueTranslatorDecimal(), ErrorValueTypeToDisplay.Count);
            m_ptrAdjPtrNdfSecondsPresenter = ViewItemPresenterFactory.CreateDbDataErrorViewItemPresenter(View.NewPtrNdfSecondsViewItem, new ValueTranslatorDecimal(), ErrorValueTypeToDisplay.Second);
            m_ptrAdjPtrNdfCountPresenter = ViewItemPresenterFactory.CreateDbDataErrorViewItemPresenter(View.NewPtrNdfCountViewItem, new ValueTranslatorDecimal(), ErrorValueTypeToDisplay.Count);
            m_ptrAdjPtrNoNdfSecondsPresenter = ViewItemPresenterFactory.CreateDbDataErrorViewItemPresenter(View.NewPtrNoNdfSecondsViewItem, new ValueTranslatorDecimal(), ErrorValueTypeToDisplay.Second);
            m_ptrAdjPtrNoNdfCountPresenter = ViewItemPresenterFactory.CreateDbDataErrorViewItemPresenter(View.NewPtrNoNdfCountViewItem, new ValueTranslatorDecimal(), ErrorValueTypeToDisplay.Count);

            // Each of the ten presenters created above is handed to the base class here; SetDbData
            // calls in the handler reach only these instances.
            RegisterViewItemPresenter(m_ptrAdjPtrValuePresenter);
            RegisterViewItemPresenter(m_ptrAdjPtrCummulativeValuePresenter);
            RegisterViewItemPresenter(m_ptrAdjPtrDecrementSecondsPresenter);
            RegisterViewItemPresenter(m_ptrAdjPtrDecrementCountPresenter);
            RegisterViewItemPresenter(m_ptrAdjPtrIncrementSecondsPresenter);
            RegisterViewItemPresenter(m_ptrAdjPtrIncrementCountPresenter);
            RegisterViewItemPresenter(m_ptrAdjPtrNdfSecondsPresenter);
            RegisterViewItemPresenter(m_ptrAdjPtrNdfCountPresenter);
            RegisterViewItemPresenter(m_ptrAdjPtrNoNdfSecondsPresenter);
            RegisterViewItemPresenter(m_ptrAdjPtrNoNdfCountPresenter);
        }


        protected sealed override void OnApplicationConnectModels()
        {
            // Ho subscribes to the high-order statistic and Lo to the low-order one; the rest of
            // this method does not depend on the mode.
            switch (PointerAdjustControlOrderPathPresenterMode)
            {
                case PointerAdjustControlOrderPathPresenterMode.Ho:
                    PointerAdjustStatisticRxModelId = ModelProvider.PointerAdjustStatisticHoRxId;
                    break;
                case PointerAdjustControlOrderPathPresenterMode.Lo:
                    PointerAdjustStatisticRxModelId = ModelProvider.PointerAdjustStatisticLoRxId;
                    break;
            }

            // The statistic and setup models are both delivered one tick delayed, so the view lags
            // the model by that tick.
            ModelDistributionOrder.Add(
                Distribution.Of(PointerAdjustStatisticRxModelId)
                .To(PointerAdjustStatisticRxHandler).At(DeliveryRate.OneTickDelayed)
                );

            ModelDistributionOrder.Add(
                Distribution.Of(ModelProvider.SonetSdhSetupRxID)
                .To(SonetSdhRxSetupHandler).At(DeliveryRate.OneTickDelayed)
                );

        }

        /// <summary>
        /// Nothing is undone here; the distributions added on connect are not removed in this
        /// class.
        /// </summary>
        protected sealed override void OnApplicationDisconnectModels()
        {

        }

        #endregion

        #region Handlers

        /// <summary>
        /// Receives the statistic chosen by the mode. Any object that is not an IDbPtrStatisticRx
        /// is reported through Guard.Throw rather than ignored.
        /// </summary>
        private void PointerAdjustStatisticRxHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbPtrStatisticRx myDbPtrStatisticRx = dataModel as IDbPtrStatisticRx;

            if (myDbPtrStatisticRx != null)
            {
                // The pointer value and the cumulative offset go straight to their text
                // presenters; the four Errors lookups that follow are keyed by PointerId.
                m_ptrAdjPtrValuePresenter.SetDbData(myDbPtrStatisticRx.PtrValue);
                m_ptrAdjPtrCummulativeValuePresenter.SetDbData(myDbPtrStatisticRx.CumulativePtrOffset);

                //Decrement:
                m_ptrAdjPtrDecrementCountPresenter.SetDbData(myDbPtrStatisticRx.Errors[PointerId.Decrement]);
                // The same Errors entry as the count line above; this presenter was created with
                // ErrorValueTypeToDisplay.Second, so it shows seconds instead.
                m_ptrAdjPtrDecrementSecondsPresenter.SetDbData(myDbPtrStatisticRx.Errors[PointerId.Decrement]);

                //Increment:
                m_ptrAdjPtrIncrementCountPresenter.SetDbData(myDbPtrStatisticRx.Errors[PointerId.Increment]);
                m_ptrAdjPtrIncrementSecondsPresenter.SetDbData(myDbPtrStatisticRx.Errors[PointerId.Increment]);

                //NDF:
                m_ptrAdjPtrNdfCountPresenter.SetDbData(myDbPtrStatisticRx.Errors[PointerId.NewPtrNdf]);
                m_ptrAdjPtrNdfSecondsPresenter.SetDbData(myDbPtrStatisticRx.Errors[PointerId.NewPtrNdf]);

                //NoNDF:
                m_ptrAdjPtrNoNdfCountPresenter.SetDbData(myDbPtrStatisticRx.Errors[PointerId.NewPtrNoNdf]);
                m_ptrAdjPtrNoNdfSecondsPresenter.SetDbData(myDbPtrStatisticRx.Errors[PointerId.NewPtrNoNdf]);
            }
            else Guard.Throw(new Exception("Unknown object type received.  The received object should be of type IDbPtrStatisticRx."));
        }

        /// <summary>
        /// Builds the view title from the setup model. Unlike the statistic handler, an object of
        /// the wrong type is silently ignored here, and so is a mode other than Ho or Lo.
        /// </summary>
        private void SonetSdhRxSetupHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbSonetSdhSetup myDbOdObject = dataModel as IDbSonetSdhSetup;
            if (myDbOdObject != null)
            {
                switch (PointerAdjustControlOrderPathPresenterMode)
                {
                    case PointerAdjustControlOrderPathPresenterMode.Ho:
                        // The title is the type text followed by the timeslot in brackets. For
                        // example, if the type text is "A" and the timeslot text is "3", the title
                        // becomes "A [3]".
                        View.Title = HoLoValueTranslator.GetHoType(myDbOdObject.Ho.Value) + " [" + HoLoValueTranslator.GetHoHierarchicalPositionTimeslot(myDbOdObject.HoPosition.Value) + "]";
                        return;
                    case PointerAdjustControlOrderPathPresenterMode.Lo:
                        // Low-order mode uses the Lo and LoPosition fields in place of Ho and
                        // HoPosition.
                        View.Title = HoLoValueTranslator.GetLoType(myDbOdObject.Lo.Value) + " [" + HoLoValueTranslator.GetLoPositionTimeslot(myDbOdObject.LoPosition.Value) + "]";
                        return;
                    default:
                        return;
                }
            }
        }

        #endregion Handlers
    }
}
