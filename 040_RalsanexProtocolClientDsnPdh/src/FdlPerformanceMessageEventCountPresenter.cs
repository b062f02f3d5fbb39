/*
 * Shows one received FDL statistics record as a set of counters, a circuit value and link activity
 * statuses on a view. The hook overrides build the pieces. OnRegisterViewItemPresenter creates one
 * item presenter per view item and registers each with the base class. OnApplicationConnectModels
 * subscribes a handler to the statistics model, and that handler copies each field of the record
 * into its matching item presenter. The handler reads fields that only OnRegisterViewItemPresenter
 * assigns, so registration has to run before any record is delivered.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
	public class FdlPerformanceMessageEventCountPresenter : DbModelApplicationViewPresenter
	{
		#region Constructors

		/// <summary>
		/// Only view, modelProvider and layoutParam are null-checked here; the distribution manager
		/// factory and item presenter factory go to the base constructor unchecked.
		/// </summary>
		public FdlPerformanceMessageEventCountPresenter (
			IFdlPerformanceMessageEventCountView view,
			IFdlPerformanceMessageEventCountModelProvider modelProvider,
			IFdlLayoutParam layoutParam,
			IModelDistributionManagerFactory modelDistributionManager,
			IViewItemPresenterFactory viewItemPresenterFactory) : base (view, modelDistributionManager, viewItemPresenterFactory)
		{
			Guard.ThrowIfParamNull (view, "view");
			Guard.ThrowIfParamNull (modelProvider, "modelProvider");
			Guard.ThrowIfParamNull (layoutParam, "layoutParam");

			// The three dependencies are kept in private auto-properties that the hook methods
			// read later.
			View = view;
			ModelProvider = modelProvider;
			LayoutParam = layoutParam;
		}
		#endregion

		#region Implmentation

		/// <summary>
		/// Sealed, so derived classes cannot change which view items this presenter drives.
		/// </summary>
		protected sealed override void OnRegisterViewItemPresenter ()
		{
			// Each of the eleven counter items gets a decimal translator and the Count mode, so it
			// shows a count rather than a rate.
			m_g1ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataCounterViewItemPresenter (View.G1ViewItem, new ValueTranslatorDecimal (), FramesRateOrCount.Count);
			m_g2ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataCounterViewItemPresenter (View.G2ViewItem, new ValueTranslatorDecimal (), FramesRateOrCount.Count);
			m_g3ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataCounterViewItemPresenter (View.G3ViewItem, new ValueTranslatorDecimal (), FramesRateOrCount.Count);
			m_g4ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataCounterViewItemPresenter (View.G4ViewItem, new ValueTranslatorDecimal (), FramesRateOrCount.Count);
			m_g5ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataCounterViewItemPresenter (View.G5ViewItem, new ValueTranslatorDecimal (), FramesRateOrCount.Count);
			m_g6ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataCounterViewItemPresenter (View.G6ViewItem, new ValueTranslatorDecimal (), FramesRateOrCount.Count);
			m_seViewItemPresenter = ViewItemPresenterFactory.CreateDbDataCounterViewItemPresenter (View.SEViewItem, new ValueTranslatorDecimal (), FramesRateOrCount.Count);
			m_feViewItemPresenter = ViewItemPresenterFactory.CreateDbDataCounterViewItemPresenter (View.FEViewItem, new ValueTranslatorDecimal (), FramesRateOrCount.Count);
			m_lvViewItemPresenter = ViewItemPresenterFactory.CreateDbDataCounterViewItemPresenter (View.LVViewItem, new ValueTranslatorDecimal (), FramesRateOrCount.Count);
			m_lbViewItemPresenter = ViewItemPresenterFactory.CreateDbDataCounterViewItemPresenter (View.LBViewItem, new ValueTranslatorDecimal (), FramesRateOrCount.Count);
			m_slViewItemPresenter = ViewItemPresenterFactory.CreateDbDataCounterViewItemPresenter (View.SLViewItem, new ValueTranslatorDecimal (), FramesRateOrCount.Count);
			// The circuit item shows a Ds1PrmCircuit value as text through an enum translator
			// built on ValidListReferenceDs1PrmCircuit.
			m_circuitViewItemPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter <Ds1PrmCircuit> (View.CircuitViewItem, new ValueTranslatorEnum <Ds1PrmCircuit> (new ValidListReferenceDs1PrmCircuit()));
			(m_circuitViewItemPresenter as IDbDataStateViewItemPresenter).LinkStateDependantViewItem (View.CircuitLabelViewItem);
			// The event count item uses the same counter setup as the others, and its label is
			// linked the same way as the circuit label.
			m_eventCountViewItemPresenter = ViewItemPresenterFactory.CreateDbDataCounterViewItemPresenter (View.ViewEventCountViewItem, new ValueTranslatorDecimal (), FramesRateOrCount.Count);
			(m_eventCountViewItemPresenter as IDbDataStateViewItemPresenter).LinkStateDependantViewItem (View.ViewnEventCountLabelViewItem);
			// The five link activity items each get a boolean status presenter with an alarm/error
			// appendage.
			m_idleActivityStatusViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolStatusAlarmErrorAppendageViewItemPresenter (View.IdleLinkActivityViewItem);
			m_priorityStatusViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolStatusAlarmErrorAppendageViewItemPresenter (View.PriorityLinkActivityViewItem);
			m_unassignedStatusViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolStatusAlarmErrorAppendageViewItemPresenter (View.UnassignedLinkActivityViewItem);
			m_commandResponseStatusViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolStatusAlarmErrorAppendageViewItemPresenter (View.CRLinkActivityViewItem);
			m_prmStatusViewItemPresenter = ViewItemPresenterFactory.CreateDbDataBoolStatusAlarmErrorAppendageViewItemPresenter (View.PrmLinkActivityViewItem);

			// Registers all 18 presenters created above with the base class. A presenter created
			// but left off this list would still be fed by the handler without being registered.
			RegisterViewItemPresenter (m_g1ViewItemPresenter);
			RegisterViewItemPresenter (m_g2ViewItemPresenter);
			RegisterViewItemPresenter (m_g3ViewItemPresenter);
			RegisterViewItemPresenter (m_g4ViewItemPresenter);
			RegisterViewItemPresenter (m_g5ViewItemPresenter);
			RegisterViewItemPresenter (m_g6ViewItemPresenter);
			RegisterViewItemPresenter (m_seViewItemPresenter);
			RegisterViewItemPresenter (m_feViewItemPresenter);
			RegisterViewItemPresenter (m_lvViewItemPresenter);
			RegisterViewItemPresenter (m_lbViewItemPresenter);
			RegisterViewItemPresenter (m_slViewItemPresenter);
			RegisterViewItemPresenter (m_circuitViewItemPresenter);
			RegisterViewItemPresenter (m_eventCountViewItemPresenter);
			RegisterViewItemPresenter (m_idleActivityStatusViewItemPresenter);
			RegisterViewItemPresenter (m_priorityStatusViewItemPresenter);
			RegisterViewItemPresenter (m_unassignedStatusViewItemPresenter);
			RegisterViewItemPresenter (m_commandResponseStatusViewItemPresenter);
			RegisterViewItemPresenter (m_prmStatusViewItemPresenter);
		}

		protected sealed override void OnApplicationConnectModels ()
		{
			// The only model connected: records for the Ds1FdlStatisticRx model ID are routed to
			// the handler at instant delivery rate.
			ModelDistributionOrder.Add (Distribution.Of (ModelProvider.Ds1FdlStatisticRxID).At (DeliveryRate.Instant).To (OnDs1FdlStatisticRxReceivedHandler));
		}

		/// <summary>
		/// No subscriptions are removed here; this override is empty.
		/// </summary>
		protected sealed override void OnApplicationDisconnectModels ()
		{
		}

		protected override void OnApplicationConnectView ()
		{
			// Through mode is set only when the Tx mapping in the layout parameters is
			// DsnPdhMapping.None. Any other mapping sets it false.
			View.IsThroughMode = (LayoutParam.DsnPdhMappingTx == DsnPdhMapping.None);
		}

		/// <summary>
		/// Called for each record delivered on the subscription set up in
		/// OnApplicationConnectModels.
		/// </summary>
		private void OnDs1FdlStatisticRxReceivedHandler (IModelID id, IDbObject data)
		{
			// The as cast turns a null record, or one that is not IDbDs1FdlStatisticRx, into null.
			// Such input is then skipped and the view keeps its previous values.
			var d = data as IDbDs1FdlStatisticRx;
			if (d != null)
			{
				// Each counter is looked up by its Ds1FdlCounterType key in d.Counters and passed
				// to the presenter created for that item.
				m_g1ViewItemPresenter.SetDbData (d.Counters [Ds1FdlCounterType.G1]);
				m_g2ViewItemPresenter.SetDbData (d.Counters [Ds1FdlCounterType.G2]);
				m_g3ViewItemPresenter.SetDbData (d.Counters [Ds1FdlCounterType.G3]);
				m_g4ViewItemPresenter.SetDbData (d.Counters [Ds1FdlCounterType.G4]);
				m_g5ViewItemPresenter.SetDbData (d.Counters [Ds1FdlCounterType.G5]);
				m_g6ViewItemPresenter.SetDbData (d.Counters [Ds1FdlCounterType.G6]);
				m_seViewItemPresenter.SetDbData (d.Counters [Ds1FdlCounterType.Se]);
				m_feViewItemPresenter.SetDbData (d.Counters [Ds1FdlCounterType.Fe]);
				m_lvViewItemPresenter.SetDbData (d.Counters [Ds1FdlCounterType.Lv]);
				m_lbViewItemPresenter.SetDbData (d.Counters [Ds1FdlCounterType.Lb]);
				m_slViewItemPresenter.SetDbData (d.Counters [Ds1FdlCounterType.Sl]);
				// The Prm counter has no presenter named after it; it feeds the event count item.
				m_eventCountViewItemPresenter.SetDbData (d.Counters [Ds1FdlCounterType.Prm]);
				// The circuit and the five activity statuses come from their own properties on the
				// record rather than from Counters.
				m_circuitViewItemPresenter.SetDbData (d.PrmCircuit);
				m_idleActivityStatusViewItemPresenter.SetDbData (d.IdleActivityStatus);
				m_priorityStatusViewItemPresenter.SetDbData (d.PriorityBomActivityStatus);
				m_unassignedStatusViewItemPresenter.SetDbData (d.UnassignedBomActivityStatus);
				m_commandResponseStatusViewItemPresenter.SetDbData (d.CommandResponseBomActivityStatus);
				m_prmStatusViewItemPresenter.SetDbData (d.PrmActivityStatus);
			}
		}
		#endregion

		#region Property

		/// <summary>
		/// Assigned once in the constructor and read by every hook.
		/// </summary>
		IFdlPerformanceMessageEventCountView View
		{
			get;
			set;
		}

		/// <summary>
		/// Supplies the model ID subscribed to in OnApplicationConnectModels.
		/// </summary>
		IFdlPerformanceMessageEventCountModelProvider ModelProvider
		{
			get;
			set;
		}

		/// <summary>
		/// Read in OnApplicationConnectView to decide through mode.
		/// </summary>
		IFdlLayoutParam LayoutParam
		{
			get;
			set;
		}
		#endregion

		#region Member

		/// <summary>
		/// Item presenter fields are assigned in OnRegisterViewItemPresenter and written to in the
		/// record handler; they stay null until registration runs.
		/// </summary>
		IDbDataCounterViewItemPresenter m_g1ViewItemPresenter;
		IDbDataCounterViewItemPresenter m_g2ViewItemPresenter;
		IDbDataCounterViewItemPresenter m_g3ViewItemPresenter;
		IDbDataCounterViewItemPresenter m_g4ViewItemPresenter;
		IDbDataCounterViewItemPresenter m_g5ViewItemPresenter;
		IDbDataCounterViewItemPresenter m_g6ViewItemPresenter;
		IDbDataCounterViewItemPresenter m_seViewItemPresenter;
		IDbDataCounterViewItemPresenter m_feViewItemPresenter;
		IDbDataCounterViewItemPresenter m_lvViewItemPresenter;
		IDbDataCounterViewItemPresenter m_lbViewItemPresenter;
		IDbDataCounterViewItemPresenter m_slViewItemPresenter;
		/// <summary>
		/// Holds the presenter fed from the Prm counter.
		/// </summary>
		IDbDataCounterViewItemPresenter m_eventCountViewItemPresenter;
		IDbDataValueTextViewItemPresenter m_circuitViewItemPresenter;
		/// <summary>
		/// These five fields receive the idle, priority, unassigned, command/response and PRM
		/// activity statuses, in that order.
		/// </summary>
		IDbDataBoolStatusAlarmErrorAppendageViewItemPresenter m_idleActivityStatusViewItemPresenter;
		IDbDataBoolStatusAlarmErrorAppendageViewItemPresenter m_priorityStatusViewItemPresenter;
		IDbDataBoolStatusAlarmErrorAppendageViewItemPresenter m_unassignedStatusViewItemPresenter;
		IDbDataBoolStatusAlarmErrorAppendageViewItemPresenter m_commandResponseStatusViewItemPresenter;
		IDbDataBoolStatusAlarmErrorAppendageViewItemPresenter m_prmStatusViewItemPresenter;

		#endregion
	}
}
