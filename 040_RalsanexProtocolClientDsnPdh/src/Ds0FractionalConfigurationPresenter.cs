/*
 * Presents the DS0 fractional configuration dialog and keeps its controls in step with the
 * instrument models. Data arrives through model distribution handlers, which push values into view
 * item presenters with SetDbData. User edits go back through PresenterOpHandler callbacks, which
 * write to operations on the model provider. The transmit controls (24 per-channel content
 * selectors, zero suppression, tone, idle code, sync) are only built and subscribed when the
 * transmit mapping is Ds1 or Ds3Ds1. The receive controls are always present. Per-channel
 * callbacks read the injection operation fields that OnApplicationConnectModels assigns and
 * OnApplicationDisconnectModels clears. Two idle code presenters share one view item, and
 * UpdateIdleCode connects only one of them at a time.
 */
using System;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh {

	/// <summary>
	/// Builds one presenter per control, routes model records into them, and turns control changes
	/// into model writes. The layout parameter fixes at construction whether the transmit side
	/// exists, and every later step branches on that.
	/// </summary>
	internal class Ds0FractionalConfigurationPresenter : DbModelApplicationViewPresenter {
		private IDs0FractionalConfigurationView View { get; set; }
		private IDs0FractionalConfigurationModelProvider ModelProvider { get; set; }
		/// <summary>
		/// Supplies the direction configuration and dual-Rx flag for the view. It also supplies the
		/// transmit mapping, which decides whether any transmit controls or subscriptions exist.
		/// </summary>
		private IFractionalConfigurationLayoutParam LayoutParam { 
			get; 
			set; 
		}

		/// <summary>
		/// Topic identifier passed to the help resolver when the view raises HelpClicked.
		/// </summary>
		private const Int32 Ds0E0PopupHelpID = 1000004;

		/// <summary>
		/// Used only by OnHelpButtonClicked, together with m_mainFormService, to show help against
		/// the main form.
		/// </summary>
		private readonly Kernos.UI.Framework.IHelpResolverProviderService m_helpResolver;
		private readonly Kernos.UI.Framework.IMainFormService m_mainFormService;

		/// <summary>
		/// Receive-side DS0 mode selector. It is always created, fed from the Rx configuration
		/// record, and written back through the Rx configuration operation.
		/// </summary>
		private IDbDataValidListViewItemPresenter<Ds0Mode> m_ds0Mode;
		/// <summary>
		/// Slot i holds the selector for Ds0Channel.Channel(i+1), so index 0 is Channel1 and index
		/// 23 is Channel24. The slots are filled only when m_isTxPresent is true and otherwise stay
		/// null. Only the Tx injection handler indexes them, and it is subscribed under the same
		/// condition.
		/// </summary>
		private readonly IDbDataValidListViewItemPresenter<Ds0Content>[] m_contentTx = new IDbDataValidListViewItemPresenter<Ds0Content>[24];
		/// <summary>
		/// Same index-to-channel layout as m_contentTx, but always filled and fed from the Rx
		/// injection record regardless of the transmit mapping.
		/// </summary>
		private readonly IDbDataValidListViewItemPresenter<Ds0Content>[] m_contentRx = new IDbDataValidListViewItemPresenter<Ds0Content>[24];
		/// <summary>
		/// Transmit-only, like m_ds0ToneFrequency below. Both stay null when m_isTxPresent is
		/// false, because only transmit-side handlers touch them.
		/// </summary>
		private IDbDataValidListViewItemPresenter<Ds0ZeroSuppressionMethod> m_ds0ZeroSuppressionMethod;
		private IDbDataValidListViewItemPresenter<Ds0ToneFrequency> m_ds0ToneFrequency;
		/// <summary>
		/// Shared by both directions. It shows the Tx injection payload content when transmit is
		/// present and the Rx injection payload content otherwise. OnDs0PayloadContentValueChanged
		/// writes back to the matching side.
		/// </summary>
		private IDbDataValidListViewItemPresenter<Ds0Content> m_ds0PayloadContent;
		/// <summary>
		/// Receives the same payload content value as m_ds0PayloadContent. Its click handler
		/// applies that content to every channel on the side chosen by m_isTxPresent.
		/// </summary>
		private IDbDataButtonViewItemPresenter m_setAllButton;
		private IDbDataBoolBooleanViewItemPresenter m_syncRxTxDs0Timeslot;

		/// <summary>
		/// This and m_idleCodeHex bind the same View.IdleViewItem and differ only in value
		/// translator and input manager. Neither is passed to RegisterViewItemPresenter.
		/// UpdateIdleCode connects whichever one matches m_showIdleInBinaryFormat, and
		/// OnApplicationDisconnectView detaches them.
		/// </summary>
		private IDbDataByteTextViewItemPresenter m_idleCodeBinary;
		private IDbDataByteTextViewItemPresenter m_idleCodeHex;
		/// <summary>
		/// Toggle that chooses the idle code display format. Its value is stored in the
		/// FractionalT1E1Settings model, and the resulting settings record drives the presenter
		/// swap.
		/// </summary>
		private IDbDataBoolBooleanViewItemPresenter m_idleBinaryFormat;

		/// <summary>
		/// Fixed for the life of the presenter. True only when the transmit mapping is Ds1 or
		/// Ds3Ds1.
		/// </summary>
		private readonly Boolean m_isTxPresent;

		/// <summary>
		/// Assigned in OnApplicationConnectModels only when transmit is present, and set to null in
		/// OnApplicationDisconnectModels. The 24 Tx channel callbacks read this field when they
		/// run, not when they are created.
		/// </summary>
		private IDbDs1InjectionCtrl m_ds1InjectionOperation;
        /// <summary>
        /// Always assigned in OnApplicationConnectModels and cleared on disconnect. The 24 Rx
        /// channel callbacks read it when they run.
        /// </summary>
        private IDbDs1InjectionRxCtrl m_ds1InjectionRxOperation;

        /// <summary>
        /// Cached copy of the settings record's binary-format flag. It stays false until that
        /// record arrives, so the hex presenter is the default.
        /// </summary>
        private Boolean m_showIdleInBinaryFormat = false;
        /// <summary>
        /// Last idle code from the Tx injection record. While it is null, UpdateIdleCode does
        /// nothing, so neither idle presenter is connected before the first record arrives.
        /// </summary>
        private IDbData<Byte> m_lastReceivedIdleCode = null;

		/// <summary>
		/// Stores the collaborators, applies the layout's direction to the view, and fixes
		/// m_isTxPresent. No view item presenters exist yet at this point; they are built in
		/// OnRegisterViewItemPresenter.
		/// </summary>
		public Ds0FractionalConfigurationPresenter(
			IDs0FractionalConfigurationView view, 
			IDs0FractionalConfigurationModelProvider modelProvider,
			IFractionalConfigurationLayoutParam layoutParam,
			IModelDistributionManagerFactory modelDistributionManager, 
			IViewItemPresenterFactory viewItemPresenterFactory,
			Kernos.UI.Framework.IHelpResolverProviderService helpResolver,
			Kernos.UI.Framework.IMainFormService mainFormService)
			: base(view, modelDistributionManager, viewItemPresenterFactory) {

			// Each null argument among these five throws at once, so every later method can use
			// View, ModelProvider, LayoutParam and the help services without null checks.
			Kernos.Framework.Core.Guard.ThrowIfParamNull(view, "view");
			Kernos.Framework.Core.Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			Kernos.Framework.Core.Guard.ThrowIfParamNull(layoutParam, "layoutParam");
			Kernos.Framework.Core.Guard.ThrowIfParamNull(helpResolver, "helpResolver");
			Kernos.Framework.Core.Guard.ThrowIfParamNull(mainFormService, "mainFormService");

			m_helpResolver = helpResolver;
			m_mainFormService = mainFormService;

			View = view;
			ModelProvider = modelProvider;
			LayoutParam = layoutParam;
			// Gives the view its direction and dual-Rx layout before any presenter is created
			// against the view's items.
			View.SetDirection(LayoutParam.DirectionConfiguration, LayoutParam.IsDualRx);

			// This is the same mapping test used in OnApplicationConnectModels. The two must
			// agree, or transmit handlers would index null presenters, or transmit presenters
			// would never receive data.
			if (LayoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds1 || LayoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds3Ds1) {
				m_isTxPresent = true;
			} else {
				m_isTxPresent = false;
			}
		}

		/// <summary>
		/// Creates and registers every presenter. The transmit block is skipped entirely when
		/// m_isTxPresent is false, so in that case the transmit fields stay null and only receive
		/// presenters and the shared controls are registered.
		/// </summary>
		protected override sealed void OnRegisterViewItemPresenter() {
			// One reference list instance supplies the allowed values for all content selectors,
			// both transmit and receive.
			ValidListReferenceDs0Content rlDs0Content = new ValidListReferenceDs0Content();

			#region Create Presenter, register & sync

			// Everything inside this block exists only for Ds1 or Ds3Ds1 transmit mappings.
			if (m_isTxPresent) {
				//======== Create ======================
				m_contentTx[0] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
					View.ContentButtonsTx[0], rlDs0Content.ReferenceList,
					new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
						// Array slot 0 drives Channel1, and each later block shifts both by one up
						// to slot 23 and Channel24. Each lambda captures the field
						// m_ds1InjectionOperation, not a copy, so it uses the operation assigned
						// by the latest connect.
						m_ds1InjectionOperation.SetChannelPayloadContent(Ds0Channel.Channel1, args);
					}));
				m_contentTx[1] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
					View.ContentButtonsTx[1], rlDs0Content.ReferenceList,
					new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
						m_ds1InjectionOperation.SetChannelPayloadContent(Ds0Channel.Channel2, args);
					}));
				m_contentTx[2] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
					View.ContentButtonsTx[2], rlDs0Content.ReferenceList,
					new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
						m_ds1InjectionOperation.SetChannelPayloadContent(Ds0Channel.Channel3, args);
					}));
				m_contentTx[3] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
					View.ContentButtonsTx[3], rlDs0Content.ReferenceList,
					new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
						m_ds1InjectionOperation.SetChannelPayloadContent(Ds0Channel.Channel4, args);
					}));
				m_contentTx[4] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
					View.ContentButtonsTx[4], rlDs0Content.ReferenceList,
					new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
						m_ds1InjectionOperation.SetChannelPayloadContent(Ds0Channel.Channel5, args);
					}));
				m_contentTx[5] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
					View.ContentButtonsTx[5], rlDs0Content.ReferenceList,
					new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
						m_ds1InjectionOperation.SetChannelPayloadContent(Ds0Channel.Channel6, args);
					}));
				m_contentTx[6] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
					View.ContentButtonsTx[6], rlDs0Content.ReferenceList,
					new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
						m_ds1InjectionOperation.SetChannelPayloadContent(Ds0Channel.Channel7, args);
					}));
				m_contentTx[7] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
					View.ContentButtonsTx[7], rlDs0Content.ReferenceList,
					new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
						m_ds1InjectionOperation.SetChannelPayloadContent(Ds0Channel.Channel8, args);
					}));
				m_contentTx[8] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
					View.ContentButtonsTx[8], rlDs0Content.ReferenceList,
					new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
						m_ds1InjectionOperation.SetChannelPayloadContent(Ds0Channel.Channel9, args);
					}));
				m_contentTx[9] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
					View.ContentButtonsTx[9], rlDs0Content.ReferenceList,
					new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
						m_ds1InjectionOperation.SetChannelPayloadContent(Ds0Channel.Channel10, args);
					}));
				m_contentTx[10] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
					View.ContentButtonsTx[10], rlDs0Content.ReferenceList,
					new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
						m_ds1InjectionOperation.SetChannelPayloadContent(Ds0Channel.Channel11, args);
					}));
				m_contentTx[11] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
					View.ContentButtonsTx[11], rlDs0Content.ReferenceList,
					new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
						m_ds1InjectionOperation.SetChannelPayloadContent(Ds0Channel.Channel12, args);
					}));
				m_contentTx[12] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
					View.ContentButtonsTx[12], rlDs0Content.ReferenceList,
					new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
						m_ds1InjectionOperation.SetChannelPayloadContent(Ds0Channel.Channel13, args);
					}));
				m_contentTx[13] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
					View.ContentButtonsTx[13], rlDs0Content.ReferenceList,
					new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
						m_ds1InjectionOperation.SetChannelPayloadContent(Ds0Channel.Channel14, args);
					}));
				m_contentTx[14] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
					View.ContentButtonsTx[14], rlDs0Content.ReferenceList,
					new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
						m_ds1InjectionOperation.SetChannelPayloadContent(Ds0Channel.Channel15, args);
					}));
				m_contentTx[15] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
					View.ContentButtonsTx[15], rlDs0Content.ReferenceList,
					new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
						m_ds1InjectionOperation.SetChannelPayloadContent(Ds0Channel.Channel16, args);
					}));
				m_contentTx[16] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
					View.ContentButtonsTx[16], rlDs0Content.ReferenceList,
					new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
						m_ds1InjectionOperation.SetChannelPayloadContent(Ds0Channel.Channel17, args);
					}));
				m_contentTx[17] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
					View.ContentButtonsTx[17], rlDs0Content.ReferenceList,
					new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
						m_ds1InjectionOperation.SetChannelPayloadContent(Ds0Channel.Channel18, args);
					}));
				m_contentTx[18] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
					View.ContentButtonsTx[18], rlDs0Content.ReferenceList,
					new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
						m_ds1InjectionOperation.SetChannelPayloadContent(Ds0Channel.Channel19, args);
					}));
				m_contentTx[19] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
					View.ContentButtonsTx[19], rlDs0Content.ReferenceList,
					new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
						m_ds1InjectionOperation.SetChannelPayloadContent(Ds0Channel.Channel20, args);
					}));
				m_contentTx[20] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
					View.ContentButtonsTx[20], rlDs0Content.ReferenceList,
					new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
						m_ds1InjectionOperation.SetChannelPayloadContent(Ds0Channel.Channel21, args);
					}));
				m_contentTx[21] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
					View.ContentButtonsTx[21], rlDs0Content.ReferenceList,
					new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
						m_ds1InjectionOperation.SetChannelPayloadContent(Ds0Channel.Channel22, args);
					}));
				m_contentTx[22] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
					View.ContentButtonsTx[22], rlDs0Content.ReferenceList,
					new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
						m_ds1InjectionOperation.SetChannelPayloadContent(Ds0Channel.Channel23, args);
					}));
				m_contentTx[23] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
					View.ContentButtonsTx[23], rlDs0Content.ReferenceList,
					new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
						m_ds1InjectionOperation.SetChannelPayloadContent(Ds0Channel.Channel24, args);
					}));

				// Feeds user changes to OnSyncTimeslotTxRxValueChanged. Its displayed state comes
				// from OnDs1InjectionReceivedHandler, which supplies either the model value or
				// Unavailable depending on the direction.
				m_syncRxTxDs0Timeslot = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
					View.SyncTimeslotRxTx, new PresenterOpHandler<Boolean>(OnSyncTimeslotTxRxValueChanged));
				m_ds0ZeroSuppressionMethod = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
					View.ZeroCodeSuppressionViewItem, new ValidListReferenceDs0ZeroSuppressionMethod().ReferenceList,
					new PresenterOpHandler<Ds0ZeroSuppressionMethod>(OnDs0ZeroSuppressionMethodValueChanged));
				// Ties the label view item to the selector, so the label is handled together with
				// the selector's state. The tone selector below gets the same treatment.
				m_ds0ZeroSuppressionMethod.LinkStateDependantViewItem(View.ZeroCodeSuppressionLabelViewItem);
				m_ds0ToneFrequency = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
					View.ToneViewItem, new ValidListReferenceDs0ToneFrequency().ReferenceList,
					new PresenterOpHandler<Ds0ToneFrequency>(OnDs0ToneFrequencyValueChanged));
				m_ds0ToneFrequency.LinkStateDependantViewItem(View.ToneLabelViewItem);
				// The hex presenter uses a two-digit hexadecimal mask. Edits from either idle
				// presenter reach the same OnIdleCodeValueChanged, so the model receives a byte
				// regardless of which format is shown.
				m_idleCodeHex = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(
					View.IdleViewItem, new PresenterOpHandler<Byte>(OnIdleCodeValueChanged), new ValueTranslatorHexadecimal(Kernos.UI.Framework.TextInput.MaskStrings.Hexadecimal2),
					Properties.LanguageResources.Idle, new CreateDecimalTextInputManagerDelegate(InputManagerCreatorHelper.CreateHexadecimalTextInputManager));

				// The binary presenter uses an eight-digit binary mask on the same view item.
				m_idleCodeBinary = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(
					View.IdleViewItem, new PresenterOpHandler<Byte>(OnIdleCodeValueChanged), new ValueTranslatorBinary(Kernos.UI.Framework.TextInput.MaskStrings.Binary8),
					Properties.LanguageResources.Idle, new CreateDecimalTextInputManagerDelegate(InputManagerCreatorHelper.CreateBinaryTextInputManager));

				// Both idle presenters link the same label and format toggle, so these dependent
				// items stay tied to whichever presenter is currently connected.
				m_idleCodeHex.LinkStateDependantViewItem(View.IdleLabelViewItem);
				m_idleCodeHex.LinkStateDependantViewItem(View.IdleBinaryViewItem);
				m_idleCodeBinary.LinkStateDependantViewItem(View.IdleLabelViewItem);
				m_idleCodeBinary.LinkStateDependantViewItem(View.IdleBinaryViewItem);
				m_idleBinaryFormat = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
					View.IdleBinaryViewItem, new PresenterOpHandler<Boolean>(OnDs0IdleBinaryFormatValueChanged));
                m_idleBinaryFormat.IgnoreStateManagement = true; //Can't wait for Settings to Watchdog

				// Only these four single controls and the 24 channel selectors are registered from
				// the transmit block. The two idle code presenters are deliberately left to
				// UpdateIdleCode.
				RegisterViewItemPresenter(m_ds0ToneFrequency);
				RegisterViewItemPresenter(m_ds0ZeroSuppressionMethod);
				RegisterViewItemPresenter(m_syncRxTxDs0Timeslot);
				RegisterViewItemPresenter(m_idleBinaryFormat);

				// Registers slots 0 to 23, all of which were just filled above.
				for (Int32 i = 0; i < m_contentTx.Length; i++) {
					RegisterViewItemPresenter(m_contentTx[i]);
				}
			}
			//======== Rx Content =========
			m_contentRx[0] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
				View.ContentButtonsRx[0], rlDs0Content.ReferenceList,
				new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
					// The receive selectors follow the same layout, slot i to Channel(i+1). They
					// write through m_ds1InjectionRxOperation, which is assigned on every connect.
					m_ds1InjectionRxOperation.SetChannelPayloadContent(Ds0Channel.Channel1, args);
				}));
			m_contentRx[1] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
				View.ContentButtonsRx[1], rlDs0Content.ReferenceList,
				new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
					m_ds1InjectionRxOperation.SetChannelPayloadContent(Ds0Channel.Channel2, args);
				}));
			m_contentRx[2] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
				View.ContentButtonsRx[2], rlDs0Content.ReferenceList,
				new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
					m_ds1InjectionRxOperation.SetChannelPayloadContent(Ds0Channel.Channel3, args);
				}));
			m_contentRx[3] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
				View.ContentButtonsRx[3], rlDs0Content.ReferenceList,
				new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
					m_ds1InjectionRxOperation.SetChannelPayloadContent(Ds0Channel.Channel4, args);
				}));
			m_contentRx[4] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
				View.ContentButtonsRx[4], rlDs0Content.ReferenceList,
				new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
					m_ds1InjectionRxOperation.SetChannelPayloadContent(Ds0Channel.Channel5, args);
				}));
			m_contentRx[5] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
				View.ContentButtonsRx[5], rlDs0Content.ReferenceList,
				new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
					m_ds1InjectionRxOperation.SetChannelPayloadContent(Ds0Channel.Channel6, args);
				}));
			m_contentRx[6] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
				View.ContentButtonsRx[6], rlDs0Content.ReferenceList,
				new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
					m_ds1InjectionRxOperation.SetChannelPayloadContent(Ds0Channel.Channel7, args);
				}));
			m_contentRx[7] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
				View.ContentButtonsRx[7], rlDs0Content.ReferenceList,
				new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
					m_ds1InjectionRxOperation.SetChannelPayloadContent(Ds0Channel.Channel8, args);
				}));
			m_contentRx[8] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
				View.ContentButtonsRx[8], rlDs0Content.ReferenceList,
				new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
					m_ds1InjectionRxOperation.SetChannelPayloadContent(Ds0Channel.Channel9, args);
				}));
			m_contentRx[9] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
				View.ContentButtonsRx[9], rlDs0Content.ReferenceList,
				new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
					m_ds1InjectionRxOperation.SetChannelPayloadContent(Ds0Channel.Channel10, args);
				}));
			m_contentRx[10] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
				View.ContentButtonsRx[10], rlDs0Content.ReferenceList,
				new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
					m_ds1InjectionRxOperation.SetChannelPayloadContent(Ds0Channel.Channel11, args);
				}));
			m_contentRx[11] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
				View.ContentButtonsRx[11], rlDs0Content.ReferenceList,
				new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
					m_ds1InjectionRxOperation.SetChannelPayloadContent(Ds0Channel.Channel12, args);
				}));
			m_contentRx[12] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
				View.ContentButtonsRx[12], rlDs0Content.ReferenceList,
				new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
					m_ds1InjectionRxOperation.SetChannelPayloadContent(Ds0Channel.Channel13, args);
				}));
			m_contentRx[13] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
				View.ContentButtonsRx[13], rlDs0Content.ReferenceList,
				new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
					m_ds1InjectionRxOperation.SetChannelPayloadContent(Ds0Channel.Channel14, args);
				}));
			m_contentRx[14] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
				View.ContentButtonsRx[14], rlDs0Content.ReferenceList,
				new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
					m_ds1InjectionRxOperation.SetChannelPayloadContent(Ds0Channel.Channel15, args);
				}));
			m_contentRx[15] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
				View.ContentButtonsRx[15], rlDs0Content.ReferenceList,
				new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
					m_ds1InjectionRxOperation.SetChannelPayloadContent(Ds0Channel.Channel16, args);
				}));
			m_contentRx[16] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
				View.ContentButtonsRx[16], rlDs0Content.ReferenceList,
				new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
					m_ds1InjectionRxOperation.SetChannelPayloadContent(Ds0Channel.Channel17, args);
				}));
			m_contentRx[17] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
				View.ContentButtonsRx[17], rlDs0Content.ReferenceList,
				new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
					m_ds1InjectionRxOperation.SetChannelPayloadContent(Ds0Channel.Channel18, args);
				}));
			m_contentRx[18] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
				View.ContentButtonsRx[18], rlDs0Content.ReferenceList,
				new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
					m_ds1InjectionRxOperation.SetChannelPayloadContent(Ds0Channel.Channel19, args);
				}));
			m_contentRx[19] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
				View.ContentButtonsRx[19], rlDs0Content.ReferenceList,
				new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
					m_ds1InjectionRxOperation.SetChannelPayloadContent(Ds0Channel.Channel20, args);
				}));
			m_contentRx[20] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
				View.ContentButtonsRx[20], rlDs0Content.ReferenceList,
				new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
					m_ds1InjectionRxOperation.SetChannelPayloadContent(Ds0Channel.Channel21, args);
				}));
			m_contentRx[21] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
				View.ContentButtonsRx[21], rlDs0Content.ReferenceList,
				new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
					m_ds1InjectionRxOperation.SetChannelPayloadContent(Ds0Channel.Channel22, args);
				}));
			m_contentRx[22] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
				View.ContentButtonsRx[22], rlDs0Content.ReferenceList,
				new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
					m_ds1InjectionRxOperation.SetChannelPayloadContent(Ds0Channel.Channel23, args);
				}));
			m_contentRx[23] = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds0Content>(
				View.ContentButtonsRx[23], rlDs0Content.ReferenceList,
				new PresenterOpHandler<Ds0Content>((Ds0Content args) => {
					m_ds1InjectionRxOperation.SetChannelPayloadContent(Ds0Channel.Channel24, args);
				}));
			// The DS0 mode selector is always present and writes to the Rx configuration operation
			// through OnDs0SizeValueChanged.
			m_ds0Mode = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
				View.Ds0SizeViewItem, new ValidListReferenceDs0Mode().ReferenceList,
				new PresenterOpHandler<Ds0Mode>(OnDs0SizeValueChanged));
			m_ds0Mode.LinkStateDependantViewItem(View.Ds0SizeLabelViewItem);
			// The payload content selector uses its own reference list, separate from the
			// per-channel list, and routes changes by m_isTxPresent.
			m_ds0PayloadContent = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
				View.PayloadContentViewItem, new ValidListReferenceDs0PayloadContent().ReferenceList,
				new PresenterOpHandler<Ds0Content>(OnDs0PayloadContentValueChanged));
			m_ds0PayloadContent.LinkStateDependantViewItem(View.PayloadContentLabelViewItem);
			// The set-all button takes no value. Its handler applies the content already held by
			// the model to all channels of the active side.
			m_setAllButton = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(View.SetAllButton,
				new PresenterOpHandler(OnSetAllButtonClicked));

			// These three shared controls and the 24 receive selectors are registered in every
			// layout.
			RegisterViewItemPresenter(m_ds0Mode);
			RegisterViewItemPresenter(m_ds0PayloadContent);
			RegisterViewItemPresenter(m_setAllButton);

			for (Int32 i = 0; i < m_contentRx.Length; i++) {
				RegisterViewItemPresenter(m_contentRx[i]);
			}
			#endregion
		}

		/// <summary>
		/// Subscribes handlers to model records. Transmit models are subscribed only for Ds1 or
		/// Ds3Ds1 mappings, and receive models always. The fractional statistic is delivered one
		/// tick delayed, and every other record is delivered instantly.
		/// </summary>
		protected override sealed void OnApplicationConnectModels() {
			//Only get Tx updates if we are transmitting (and therefore have a Tx model)
			if (LayoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds1 || LayoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds3Ds1) {
				// The operation is assigned before the subscriptions are added, so a Tx channel
				// edit triggered by incoming data already has an operation to write to.
				m_ds1InjectionOperation = ModelProvider.Ds1InjectionTxOperation;
				ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds1ConfigurationTxID).At(DeliveryRate.Instant).To(OnDs1ConfigurationTxReceivedHandler));
				ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds1InjectionTxID).At(DeliveryRate.Instant).To(OnDs1InjectionReceivedHandler));
				ModelDistributionOrder.Add(Distribution.Of(ModelProvider.FractionalT1StatisticID).At(DeliveryRate.OneTickDelayed).To(OnDs1IFractionalT1StatisticReceivedHandler));
				ModelDistributionOrder.Add(Distribution.Of(ModelProvider.FractionalT1E1SettingsID).At(DeliveryRate.Instant).To(OnFractionalT1E1SettingsReceivedHandler));
			}

			// Receive subscriptions happen in every layout. In Rx-only layouts they are the only
			// records this presenter gets, and they also drive the payload content and set-all
			// controls.
			m_ds1InjectionRxOperation = ModelProvider.Ds1InjectionRxOperation;
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds1ConfigurationRxID).At(DeliveryRate.Instant).To(OnDs1ConfigurationRxReceivedHandler));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds1InjectionRxID).At(DeliveryRate.Instant).To(OnDs1InjectionRxReceivedHandler));
		}

		/// <summary>
		/// Clears both cached operations. Channel callbacks have no operation again until the next
		/// OnApplicationConnectModels.
		/// </summary>
		protected override sealed void OnApplicationDisconnectModels() {
			m_ds1InjectionRxOperation = null;
			m_ds1InjectionOperation = null;
		}

		/// <summary>
		/// Hooks form closing and help. It resets the mismatch flag so that closing is allowed
		/// until a new fractional statistic reports unequal timeslot counts.
		/// </summary>
		protected override void OnApplicationConnectView() {
			View.FormClosing += new System.Windows.Forms.FormClosingEventHandler(View_FormClosing);
			View.HelpClicked += new EventHandler(OnHelpButtonClicked);
			m_numberOfTimeslotsAreEqual = true;
		}

		/// <summary>
		/// Unhooks the view events and drops the single-control presenters. The idle presenters are
		/// detached explicitly because they were never registered. The channel arrays are readonly
		/// and keep their entries.
		/// </summary>
		protected override void OnApplicationDisconnectView() {
			View.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(View_FormClosing);
			View.HelpClicked -= new EventHandler(OnHelpButtonClicked);

			m_syncRxTxDs0Timeslot = null;
			m_ds0Mode = null;
			m_ds0PayloadContent = null;
			m_setAllButton = null;
			m_ds0ZeroSuppressionMethod = null;
			m_ds0ToneFrequency = null;
			// UpdateIdleCode may have connected one idle presenter or neither. Each is
			// disconnected only when it reports a connected view, and then released.
			if (m_idleCodeHex != null && m_idleCodeHex.IsViewConnected)
				m_idleCodeHex.DisconnectView();
			if (m_idleCodeBinary != null && m_idleCodeBinary.IsViewConnected)
				m_idleCodeBinary.DisconnectView();
			m_idleCodeHex = null;
			m_idleCodeBinary = null;
			m_idleBinaryFormat = null;
		}

		/// <summary>
		/// Records of any other type are ignored. A matching Rx configuration record only updates
		/// the DS0 mode selector.
		/// </summary>
		private void OnDs1ConfigurationRxReceivedHandler(IModelID senderID, IDbObject data) {
			if (data is IDbDs1ConfigurationRx) {
				IDbDs1ConfigurationRx received = data as IDbDs1ConfigurationRx;
				m_ds0Mode.SetDbData(received.Mode);
			}
		}

		/// <summary>
		/// Stays true until a fractional statistic says the timeslot counts differ. It drives both
		/// the on-screen warning and the confirmation prompt when the form closes.
		/// </summary>
		private Boolean m_numberOfTimeslotsAreEqual = true;
		/// <summary>
		/// Subscribed only when transmit is present. It feeds only the zero code suppression
		/// selector.
		/// </summary>
		private void OnDs1ConfigurationTxReceivedHandler(IModelID senderID, IDbObject data) {
			if (data is IDbDs1ConfigurationTx) {
				IDbDs1ConfigurationTx received = data as IDbDs1ConfigurationTx;
				m_ds0ZeroSuppressionMethod.SetDbData(received.ZeroCodeSuppressionMethod);
			}
		}

		/// <summary>
		/// Always subscribed. It fills the 24 receive selectors, and when there is no transmit side
		/// it also feeds payload content and set-all. With transmit present, those two take their
		/// values only from the Tx injection record, so the two records never overwrite each other.
		/// </summary>
		private void OnDs1InjectionRxReceivedHandler(IModelID senderID, IDbObject data) {
			if (data is IDbDs1InjectionRx) {
				IDbDs1InjectionRx received = data as IDbDs1InjectionRx;
				if (!m_isTxPresent) {
					m_ds0PayloadContent.SetDbData(received.PayloadContent);
					m_setAllButton.SetDbData(received.PayloadContent);
				}
				// Slot i receives Channel(i+1), which matches the mapping the creation lambdas use
				// for writing back.
				m_contentRx[0].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel1]);
				m_contentRx[1].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel2]);
				m_contentRx[2].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel3]);
				m_contentRx[3].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel4]);
				m_contentRx[4].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel5]);
				m_contentRx[5].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel6]);
				m_contentRx[6].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel7]);
				m_contentRx[7].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel8]);
				m_contentRx[8].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel9]);
				m_contentRx[9].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel10]);
				m_contentRx[10].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel11]);
				m_contentRx[11].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel12]);
				m_contentRx[12].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel13]);
				m_contentRx[13].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel14]);
				m_contentRx[14].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel15]);
				m_contentRx[15].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel16]);
				m_contentRx[16].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel17]);
				m_contentRx[17].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel18]);
				m_contentRx[18].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel19]);
				m_contentRx[19].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel20]);
				m_contentRx[20].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel21]);
				m_contentRx[21].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel22]);
				m_contentRx[22].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel23]);
				m_contentRx[23].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel24]);
			}
		}

		/// <summary>
		/// Subscribed only when transmit is present. It refreshes payload content, set-all, tone,
		/// sync, idle code and all 24 transmit channel selectors from one Tx injection record.
		/// </summary>
		private void OnDs1InjectionReceivedHandler(IModelID senderID, IDbObject data) {
			if (data is IDbDs1Injection) {
				IDbDs1Injection received = data as IDbDs1Injection;
				m_ds0PayloadContent.SetDbData(received.PayloadContent);
				m_setAllButton.SetDbData(received.PayloadContent);
				m_ds0ToneFrequency.SetDbData(received.ToneFrequency);

				// The sync option is taken from the model only in WAN direction; in other
				// directions it is fed an Unavailable state, which hides and disables it.
				if (LayoutParam.DirectionConfiguration == DirectionConfiguration.BothCoupled) {
					//Only enable the SyncRxTxDs0Timeslot for FT1 E0 if we are WAN.  Not applicable for line.
					m_syncRxTxDs0Timeslot.SetDbData(received.SyncRxTxDs0Timeslot);
				} else {
					m_syncRxTxDs0Timeslot.SetDbData(new DbDataState() { State = DataState.Unavailable });
				}

				// The idle code is cached before UpdateIdleCode runs, so a later format change can
				// redisplay it without waiting for another injection record.
				m_lastReceivedIdleCode = received.IdleCode;
				UpdateIdleCode();


				// Same slot-to-channel layout as the receive side, from slot 0 with Channel1 to
				// slot 23 with Channel24.
				m_contentTx[0].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel1]);
				m_contentTx[1].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel2]);
				m_contentTx[2].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel3]);
				m_contentTx[3].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel4]);
				m_contentTx[4].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel5]);
				m_contentTx[5].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel6]);
				m_contentTx[6].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel7]);
				m_contentTx[7].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel8]);
				m_contentTx[8].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel9]);
				m_contentTx[9].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel10]);
				m_contentTx[10].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel11]);
				m_contentTx[11].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel12]);
				m_contentTx[12].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel13]);
				m_contentTx[13].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel14]);
				m_contentTx[14].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel15]);
				m_contentTx[15].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel16]);
				m_contentTx[16].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel17]);
				m_contentTx[17].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel18]);
				m_contentTx[18].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel19]);
				m_contentTx[19].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel20]);
				m_contentTx[20].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel21]);
				m_contentTx[21].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel22]);
				m_contentTx[22].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel23]);
				m_contentTx[23].SetDbData(received.ChannelPayloadContent[Ds0Channel.Channel24]);
			}
		}


		/// <summary>
		/// Delivered one tick delayed. It stores the timeslot equality flag and refreshes the
		/// warning at once, and View_FormClosing reads the same flag.
		/// </summary>
		private void OnDs1IFractionalT1StatisticReceivedHandler(IModelID senderID, IDbObject data) {
			if (data is IDbFractionalT1E1Statistic) {
				IDbFractionalT1E1Statistic received = data as IDbFractionalT1E1Statistic;
				m_numberOfTimeslotsAreEqual = received.NumberOfTimeslotsAreEqual.Value;
				UpdateChannelMismatchWarning();
			}
		}

		/// <summary>
		/// Pushes the stored format flag to the toggle, caches it, and reruns UpdateIdleCode. For
		/// example, a record with Ds0IdleBinaryFormat true disconnects the hex presenter and
		/// connects the binary one, showing the cached idle code.
		/// </summary>
		private void OnFractionalT1E1SettingsReceivedHandler(IModelID senderID, IDbObject data) {
			if (data is IDbFractionalT1E1Settings) {
				IDbFractionalT1E1Settings received = data as IDbFractionalT1E1Settings;
				m_idleBinaryFormat.SetDbData(received.Ds0IdleBinaryFormat);
				m_showIdleInBinaryFormat = received.Ds0IdleBinaryFormat.Value;
				UpdateIdleCode();
			}
		}

		/// <summary>
		/// Shows the help topic Ds0E0PopupHelpID against the main form obtained from the main form
		/// service.
		/// </summary>
		private void OnHelpButtonClicked(object sender, EventArgs e) {
			m_helpResolver.HelpResolver.ShowHelp(m_mainFormService.GetMainForm(), Ds0E0PopupHelpID);
		}

		/// <summary>
		/// Writes the new mode through the provider's Rx configuration operation, not through a
		/// cached field.
		/// </summary>
		private void OnDs0SizeValueChanged(Ds0Mode value) {
			ModelProvider.Ds1ConfigurationRxOperation.Mode = value;
		}

		/// <summary>
		/// This handler and the next four each write one property on a model provider operation.
		/// Each one is called only by a presenter created in the transmit block.
		/// </summary>
		private void OnDs0ToneFrequencyValueChanged(Ds0ToneFrequency value) {
			ModelProvider.Ds1InjectionTxOperation.ToneFrequency = value;
		}

		private void OnDs0ZeroSuppressionMethodValueChanged(Ds0ZeroSuppressionMethod value) {
			ModelProvider.Ds1ConfigurationTxOperation.ZeroCodeSuppressionMethod = value;
		}

		private void OnSyncTimeslotTxRxValueChanged(Boolean value) {
			ModelProvider.Ds1InjectionTxOperation.SyncRxTxDs0Timeslot = value;
		}

		/// <summary>
		/// Called by both idle presenters, so hex and binary edits end up as the same byte property
		/// on the Tx injection operation.
		/// </summary>
		private void OnIdleCodeValueChanged(Byte value) {
			ModelProvider.Ds1InjectionTxOperation.IdleCode = value;
		}

		/// <summary>
		/// Persists the format choice in the settings model. The display changes only when the
		/// resulting settings record comes back through OnFractionalT1E1SettingsReceivedHandler.
		/// </summary>
		private void OnDs0IdleBinaryFormatValueChanged(Boolean value) {
			ModelProvider.FractionalT1E1SettingsOperation.Ds0IdleBinaryFormat = value;
		}

		/// <summary>
		/// Writes to the side the selector is fed from: the Tx injection when transmit is present,
		/// otherwise the Rx injection.
		/// </summary>
		private void OnDs0PayloadContentValueChanged(Ds0Content value) {
			if (m_isTxPresent) {
				ModelProvider.Ds1InjectionTxOperation.PayloadContent = value;
			} else {
				ModelProvider.Ds1InjectionRxOperation.PayloadContent = value;
			}
		}

		/// <summary>
		/// Uses the same side selection as payload content, so set-all acts on the side whose
		/// content the button shows.
		/// </summary>
		private void OnSetAllButtonClicked() {
			if (m_isTxPresent) {
				ModelProvider.Ds1InjectionTxOperation.SetAllDs0ChannelPayloadContent();
			} else {
				ModelProvider.Ds1InjectionRxOperation.SetAllDs0ChannelPayloadContent();
			}
		}

		/// <summary>
		/// When timeslot counts differ, asks the user for Yes/No confirmation. Any answer other
		/// than Yes cancels the close and reasserts the warning. With equal counts the form closes
		/// without a prompt.
		/// </summary>
		private void View_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
			if (!m_numberOfTimeslotsAreEqual) {
				var result = Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(Properties.LanguageResources.ChannelMismatchWarningMessage, 
					Properties.LanguageResources.Ds0FractionalConfigCaption, 
					Properties.LanguageResources.ChannelMismatch, Kernos.UI.Framework.Controls.MessageBoxButtons.YesNo, Kernos.UI.Framework.Controls.MessageBoxIcon.Warning);
				if (result != System.Windows.Forms.DialogResult.Yes) {
					e.Cancel = true;
					UpdateChannelMismatchWarning();
				} 
			}
		}

		/// <summary>
		/// Keeps the view's warning flag equal to the negation of m_numberOfTimeslotsAreEqual.
		/// </summary>
		private void UpdateChannelMismatchWarning() {
			if (!m_numberOfTimeslotsAreEqual) {
				View.ShowChannelMismatchWarning = true;
			} else {
				View.ShowChannelMismatchWarning = false;
			}
		}

		/// <summary>
		/// Keeps exactly one idle presenter attached to the shared view item once an idle code is
		/// known. The current presenter is disconnected before the other is connected, because both
		/// bind View.IdleViewItem. The cached value is then pushed to the newly active presenter.
		/// </summary>
		private void UpdateIdleCode() {
			// Until the first Tx injection record arrives this stays null, and the method exits
			// without connecting anything. In Rx-only layouts it is never called, because only
			// transmit-side handlers call it.
			if (m_lastReceivedIdleCode != null) {
				if (m_showIdleInBinaryFormat) {
					if (m_idleCodeHex.IsViewConnected) {
						m_idleCodeHex.DisconnectView();
					}
					if (!m_idleCodeBinary.IsViewConnected) {
						m_idleCodeBinary.ConnectView();
					}
					m_idleCodeBinary.SetDbData(m_lastReceivedIdleCode);
				} else {
					if (m_idleCodeBinary.IsViewConnected) {
						m_idleCodeBinary.DisconnectView();
					}
					if (!m_idleCodeHex.IsViewConnected) {
						m_idleCodeHex.ConnectView();
					}
					m_idleCodeHex.SetDbData(m_lastReceivedIdleCode);
				}
			}
		}
	}
}
