/*
 * Builds a pointer-adjustment screen by picking which child presenters to create from the layout
 * param's transmission direction and its Tx and Rx Lo types. The constructor stores its
 * dependencies, registers those children, copies the Lo-present flags, direction and
 * Manual/Sequential mode onto the view, and then hooks the view's two mode buttons. Once models
 * are connected, a Tx setup subscription keeps the view's sequence mapping label current. The
 * button handlers write the selected mode back into the layout param object, so that object is the
 * state shared with the view.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;


namespace Ralsanex.Protocol.Client.SonetSdh
{
	public class PointerAdjustPresenter : DbModelApplicationViewPresenter
	{
		private IPointerAdjustView View { get; set; }

		private IPointerAdjustModelProvider ModelProvider { get; set; }

		private IPointerAdjustmentPresenterFactory PresenterFactory { get; set; }

		/// <summary>
		/// Read for the direction and Lo types when choosing children and model subscriptions, and
		/// written to by the Manual and Sequence button handlers.
		/// </summary>
		private IPointerAdjustLayoutParam PointerAdjustLayoutParam { get; set; }

		public PointerAdjustPresenter(IPointerAdjustView view, IPointerAdjustModelProvider modelProvider,
			IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory,
			IPointerAdjustmentPresenterFactory pointerAdjustmentPresenterFactory, IPointerAdjustLayoutParam pointerAdjustLayoutParam)
			: base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
		{
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(pointerAdjustmentPresenterFactory, "presenterFactory");
            Guard.ThrowIfParamNull(pointerAdjustLayoutParam, "pointerAdjustLayoutParam");

			this.View = view;
			this.ModelProvider = modelProvider;
            PresenterFactory = pointerAdjustmentPresenterFactory;
            PointerAdjustLayoutParam = pointerAdjustLayoutParam;
            // Must run after the factory and layout param are assigned, because it reads both as
            // well as the view's sub-views; view flags and button events are set up only after it.
            RegisterChildPresenters();

            // A Lo side counts as present whenever its Lo type is anything other than None.
            View.IsLoTxPresent = !(PointerAdjustLayoutParam.LoTypeTx == LoType.None);
            View.IsLoRxPresent = !(PointerAdjustLayoutParam.LoTypeRx == LoType.None);
            View.TransmissionDirection = pointerAdjustLayoutParam.PointerAdjustTransmissionDirection;
            View.PointerAdjustManualSequencialMode = pointerAdjustLayoutParam.PointerAdjustManualSequencialMode;

		    View.SequenceButtonPushedDown += View_SequenceButtonPushedDown;
            View.ManualButtonPushedDown += View_ManualButtonPushedDown;
		}

		protected sealed override void OnRegisterViewItemPresenter()
		{
			// Registers no view item presenters of its own, because every control is driven by the
			// child presenters registered in the constructor.
			return;
		}

		protected sealed override void OnApplicationConnectModels()
		{
            // Subscribes for Tx and Both (any direction but Rx), since the setup only feeds the Tx
            // sequence mapping label.
            if (PointerAdjustLayoutParam.PointerAdjustTransmissionDirection != TransmissionDirection.Rx)
            {
                ModelDistributionOrder.Add(Distribution.Of(ModelProvider.SonetSdhSetupTxID).To((modelId, dataModel) => SonetSdhSetupTxHandler((IModelID)modelId, (IDbObject)dataModel)).At(DeliveryRate.OneTickDelayed));
            }
        }

		protected sealed override void OnApplicationDisconnectModels()
		{
			return;
		}

		private void SonetSdhSetupTxHandler(IModelID modelId, IDbObject dataModel)
		{
            // Null or non-setup models are ignored, which leaves the previous mapping text
            // unchanged.
            var setup = dataModel as IDbSonetSdhSetup;

            if (setup != null)
            {
                // The label has the form "type [timeslot]", using the Lo type and Lo position when
                // a Tx Lo type is set, otherwise the Ho type and hierarchical position.
                if (PointerAdjustLayoutParam.LoTypeTx != LoType.None)
                {
                    View.SequenceMapping = HoLoValueTranslator.GetLoType(setup.Lo.Value) + " [" + HoLoValueTranslator.GetLoPositionTimeslot(setup.LoPosition.Value)+ "]";
                }
                else
                {
                    View.SequenceMapping = HoLoValueTranslator.GetHoType(setup.Ho.Value) + " [" + HoLoValueTranslator.GetHoHierarchicalPositionTimeslot(setup.HoPosition.Value) + "]";
                }
            }
		}

        private void View_ManualButtonPushedDown(object sender, EventArgs e)
        {
            // Stores the mode on the layout param rather than on the view, which is the field the
            // view's mode was initialised from.
            PointerAdjustLayoutParam.PointerAdjustManualSequencialMode = PointerAdjustManualSequencialMode.Manual;
        }

        private void View_SequenceButtonPushedDown(object sender, EventArgs e)
        {
            PointerAdjustLayoutParam.PointerAdjustManualSequencialMode = PointerAdjustManualSequencialMode.SequencialMode;
        }

        private void RegisterChildPresenters()
        {
            // For Tx or Both, exactly one sequence presenter binds View.TxSequence, in Ho mode
            // when LoTypeTx is None and in Lo mode otherwise. For example, Both with no Lo Tx but
            // an Lo Rx type registers HoRx, HoTxManual, TxSequence (Ho) and LoRx, in that order.
            // Rx alone with no Lo Rx registers only HoRx.
            if (PointerAdjustLayoutParam.PointerAdjustTransmissionDirection == TransmissionDirection.Both
                || PointerAdjustLayoutParam.PointerAdjustTransmissionDirection == TransmissionDirection.Rx)
            {
                RegisterChildPresenter(PresenterFactory.CreatePointerAdjustControlRxPresenter(View.HoRx, PointerAdjustControlOrderPathPresenterMode.Ho));
            }

            if (PointerAdjustLayoutParam.PointerAdjustTransmissionDirection == TransmissionDirection.Both
                || PointerAdjustLayoutParam.PointerAdjustTransmissionDirection == TransmissionDirection.Tx)
            {
                RegisterChildPresenter(PresenterFactory.CreatePointerAdjustControlTxManualPresenter(View.HoTxManual, PointerAdjustControlOrderPathPresenterMode.Ho));

                if (PointerAdjustLayoutParam.LoTypeTx == LoType.None)
                {
                    RegisterChildPresenter(PresenterFactory.CreatePointerAdjustControlTxSequencePresenter(View.TxSequence, PointerAdjustControlOrderPathPresenterMode.Ho));
                }
            }

            if (PointerAdjustLayoutParam.PointerAdjustTransmissionDirection == TransmissionDirection.Both
                || PointerAdjustLayoutParam.PointerAdjustTransmissionDirection == TransmissionDirection.Rx)
            {
                if (PointerAdjustLayoutParam.LoTypeRx != LoType.None)
                {
                    RegisterChildPresenter(PresenterFactory.CreatePointerAdjustControlRxPresenter(View.LoRx, PointerAdjustControlOrderPathPresenterMode.Lo));
                }
            }

            if (PointerAdjustLayoutParam.PointerAdjustTransmissionDirection == TransmissionDirection.Both
                || PointerAdjustLayoutParam.PointerAdjustTransmissionDirection == TransmissionDirection.Tx)
            {
                if (PointerAdjustLayoutParam.LoTypeTx != LoType.None)
                {
                    RegisterChildPresenter(PresenterFactory.CreatePointerAdjustControlTxManualPresenter(View.LoTxManual, PointerAdjustControlOrderPathPresenterMode.Lo));
                    RegisterChildPresenter(PresenterFactory.CreatePointerAdjustControlTxSequencePresenter(View.TxSequence, PointerAdjustControlOrderPathPresenterMode.Lo));
                }
            }
        }
	}
}
