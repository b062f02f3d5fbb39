/*
 * Drives a transmit overhead-injection screen with one button presenter for each high-path,
 * low-path, section and line overhead byte, plus a reset button. Byte presenters are created
 * during registration and stored in four dictionaries keyed by byte id. When models connect,
 * handlers subscribe to the injection models with one-tick-delayed delivery, and each delivered
 * model is pushed into the matching presenters with its default values and an edit callback. Edits
 * come back through the OnExecute callbacks, which parse the entered text as hex and write it to
 * injection control objects taken from the model provider. The low-path group is subscribed and
 * shown only when the layout's transmit LoType is not None.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
	public class OhStm0eTxPresenter : OhBaseTxPresenter
	{
		#region "Private data members"

		private IOhStm0eTxView View { get; set; }

		private IOhStm0eTxModelProvider ModelProvider { get; set; }

		private IOhSonetSdhControlTxLayoutParam LayoutParam { get; set; }
		
		/// <summary>
		/// Section injection model ids; only element 0 is subscribed, so an empty list makes
		/// OnApplicationConnectModels fail.
		/// </summary>
		private IList<IModelID> m_sectionOhInjectionList;
		/// <summary>
		/// Line injection model ids; as with the section list, only element 0 is used.
		/// </summary>
		private IList<IModelID> m_lineOhInjectionList;
		/// <summary>
		/// Created and registered in OnRegisterViewItemPresenter with OnResetOhBytes as its action.
		/// </summary>
		private IDbDataButtonViewItemPresenter m_resetButtonPresenter;

		/// <summary>
		/// Created once in the constructor and passed to every byte presenter, so all bytes share
		/// one keyboard factory.
		/// </summary>
		private IVirtualKeyboardFactory VirtualKeyboardFactory { get; set; }

		/// <summary>
		/// Section injection controls; the section edit callback writes only to element 0.
		/// </summary>
		private IList<IDbRsOhInjectionCtrl> RsSectionOhInjectionCtrl { get; set; }

		/// <summary>
		/// Line injection controls; H1, S1 and generic line edits all go to element 0.
		/// </summary>
		private IList<IDbMsOhInjectionCtrl> MsLineOhInjectionCtrl { get; set; }

		/// <summary>
		/// Assigned only when LoTypeTx is not None. The low-path edit callback is wired only
		/// through ConfigureLopByte, which only runs in that same case.
		/// </summary>
		private IDbLpOhInjectionCtrl LpOhInjectionCtrl { get; set; }

		private IDbBasePathOhInjectionCtrl BasePathOhInjectionCtrl { get; set; }
		
		/// <summary>
		/// These four dictionaries are filled in OnRegisterViewItemPresenter and read by the
		/// Configure methods. Dictionary.Add rejects a second registration of the same id. A
		/// Configure lookup for an id that was never registered throws KeyNotFoundException, so the
		/// registration and configure lists must stay in step.
		/// </summary>
		private readonly Dictionary<PathOverheadByteId, IOhByteButtonViewItemPresenter<PathOverheadByteId>> m_hopBytePresenters = new Dictionary<PathOverheadByteId, IOhByteButtonViewItemPresenter<PathOverheadByteId>>();
		private readonly Dictionary<LowPathOverheadByteId, IOhByteButtonViewItemPresenter<LowPathOverheadByteId>> m_lopBytePresenters = new Dictionary<LowPathOverheadByteId, IOhByteButtonViewItemPresenter<LowPathOverheadByteId>>();
		private readonly Dictionary<RsOverheadByteId, IOhByteButtonViewItemPresenter<RsOverheadByteId>> m_rsBytePresenters = new Dictionary<RsOverheadByteId, IOhByteButtonViewItemPresenter<RsOverheadByteId>>();
		private readonly Dictionary<MsOverheadByteId, IOhByteButtonViewItemPresenter<MsOverheadByteId>> m_msBytePresenters = new Dictionary<MsOverheadByteId, IOhByteButtonViewItemPresenter<MsOverheadByteId>>();

		#endregion

		#region "Constructors"

		/// <summary>
		/// Only view, modelProvider and layoutParam are checked here; the other two arguments go
		/// straight to the base class. The view and provider are also kept under their specific
		/// interfaces so the byte members can be reached.
		/// </summary>
		public OhStm0eTxPresenter(IOhStm0eTxView view, IOhStm0eTxModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, 
			IViewItemPresenterFactory viewItemPresenterFactory, IOhSonetSdhControlTxLayoutParam layoutParam)
			: base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
		{
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			Guard.ThrowIfParamNull(layoutParam, "layoutParam");

			View = view;
			ModelProvider = modelProvider;
			LayoutParam = layoutParam;
			VirtualKeyboardFactory = new VirtualKeyboardFactory();
		}

		#endregion
		
		#region "Protected methods"

		/// <summary>
		/// Registers the reset button first, then 9 high-path, 4 low-path, 9 section and 18 line
		/// byte presenters. The low-path presenters are registered even when LoTypeTx is None; in
		/// that case they are only hidden later through LopVisible.
		/// </summary>
		protected override void OnRegisterViewItemPresenter()
		{
			m_resetButtonPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(View.ResetButton, OnResetOhBytes);
			RegisterViewItemPresenter(m_resetButtonPresenter);

			//Hop bytes
			RegisterHopBytePresenter(PathOverheadByteId.B3, View.HopB3);
			RegisterHopBytePresenter(PathOverheadByteId.C2, View.HopC2);
			RegisterHopBytePresenter(PathOverheadByteId.F2, View.HopF2);
			RegisterHopBytePresenter(PathOverheadByteId.G1, View.HopG1);
			RegisterHopBytePresenter(PathOverheadByteId.H4, View.HopH4);
			RegisterHopBytePresenter(PathOverheadByteId.J1, View.HopJ1);
			RegisterHopBytePresenter(PathOverheadByteId.N1, View.HopN1);
			RegisterHopBytePresenter(PathOverheadByteId.F3, View.HopF3);
			RegisterHopBytePresenter(PathOverheadByteId.K3, View.HopK3);

			//Low bytes
			RegisterLopBytePresenter(LowPathOverheadByteId.V5, View.LopV5);
			RegisterLopBytePresenter(LowPathOverheadByteId.J2, View.LopJ2);
			RegisterLopBytePresenter(LowPathOverheadByteId.N2, View.LopN2);
			RegisterLopBytePresenter(LowPathOverheadByteId.K4, View.LopK4);

			//Section bytes
			RegisterRsBytePresenter(RsOverheadByteId.A1, View.RsA1);
			RegisterRsBytePresenter(RsOverheadByteId.A2, View.RsA2);
			RegisterRsBytePresenter(RsOverheadByteId.J0Z0, View.RsJ0Z0);
			RegisterRsBytePresenter(RsOverheadByteId.B1, View.RsB1);
			RegisterRsBytePresenter(RsOverheadByteId.E1, View.RsE1);
			RegisterRsBytePresenter(RsOverheadByteId.F1, View.RsF1);
			RegisterRsBytePresenter(RsOverheadByteId.D1, View.RsD1);
			RegisterRsBytePresenter(RsOverheadByteId.D2, View.RsD2);
			RegisterRsBytePresenter(RsOverheadByteId.D3, View.RsD3);

			//Line bytes
			RegisterMsBytePresenter(MsOverheadByteId.H1, View.MsH1);
			RegisterMsBytePresenter(MsOverheadByteId.H2, View.MsH2);
			RegisterMsBytePresenter(MsOverheadByteId.H3, View.MsH3);
			RegisterMsBytePresenter(MsOverheadByteId.B2, View.MsB2);
			RegisterMsBytePresenter(MsOverheadByteId.K1, View.MsK1);
			RegisterMsBytePresenter(MsOverheadByteId.K2, View.MsK2);
			RegisterMsBytePresenter(MsOverheadByteId.D4, View.MsD4);
			RegisterMsBytePresenter(MsOverheadByteId.D5, View.MsD5);
			RegisterMsBytePresenter(MsOverheadByteId.D6, View.MsD6);
			RegisterMsBytePresenter(MsOverheadByteId.D7, View.MsD7);
			RegisterMsBytePresenter(MsOverheadByteId.D8, View.MsD8);
			RegisterMsBytePresenter(MsOverheadByteId.D9, View.MsD9);
			RegisterMsBytePresenter(MsOverheadByteId.D10, View.MsD10);
			RegisterMsBytePresenter(MsOverheadByteId.D11, View.MsD11);
			RegisterMsBytePresenter(MsOverheadByteId.D12, View.MsD12);
			RegisterMsBytePresenter(MsOverheadByteId.S1Z1, View.MsS1Z1);
			RegisterMsBytePresenter(MsOverheadByteId.M0M1Z2, View.MsM0M1Z2);
			RegisterMsBytePresenter(MsOverheadByteId.E2, View.MsE2);
		}

		[CoverageExclude]
		protected override void OnApplicationConnectView()
		{
			// Sets localized names for selected section and line bytes; OnApplicationConnectModels
			// calls it again at its end.
			LoadDynamicByteNameStrings();
		}

		[CoverageExclude]
		protected override void OnApplicationConnectModels()
		{
			// Only index 0 of each id list is used below.
			m_sectionOhInjectionList = ModelProvider.RsOhInjectionID;
			m_lineOhInjectionList = ModelProvider.MsOhInjectionID;

			RsSectionOhInjectionCtrl = ModelProvider.RsOhInjectionOperation;
			MsLineOhInjectionCtrl = ModelProvider.MsOhInjectionOperation;
			BasePathOhInjectionCtrl = ModelProvider.HopOhInjectionOperation;

			// Each subscription delivers one tick late to a handler that casts the model and
			// refreshes that group's presenters.
			ModelDistributionOrder.Add(Distribution
										.Of(ModelProvider.HopOhInjectionID)
										.To(HopOhInjectionHandler)
										.At(DeliveryRate.OneTickDelayed));

			// Fails here if the provider returned an empty section id list.
			ModelDistributionOrder.Add(Distribution
										.Of(m_sectionOhInjectionList[0])
										.To(SectionOhInjectionTxHandler)
										.At(DeliveryRate.OneTickDelayed));

			ModelDistributionOrder.Add(Distribution
										.Of(m_lineOhInjectionList[0])
										.To(LineOhInjectionTxHandler)
										.At(DeliveryRate.OneTickDelayed));

			// Low-path injection exists only for a LoType other than None. In that case the model
			// is subscribed, its control is stored and the group is shown. Otherwise the group is
			// hidden, and neither the subscription nor the control is set up.
			if (LayoutParam.LoTypeTx != LoType.None)
			{
				ModelDistributionOrder.Add(Distribution
											.Of(ModelProvider.LopOhInjectionID)
											.To(LopOhInjectionHandler)
											.At(DeliveryRate.OneTickDelayed));

				LpOhInjectionCtrl = ModelProvider.LopOhInjectionOperation;
				View.LopVisible = true;
			}
			else
			{
				View.LopVisible = false;
			}

			// Reapplies the byte names after the models are connected, the same call made on view
			// connect.
			LoadDynamicByteNameStrings();
		}

		/// <summary>
		/// Empty: nothing subscribed above is released here on disconnect.
		/// </summary>
		[CoverageExclude]
		protected override void OnApplicationDisconnectView()
		{
		}

		[CoverageExclude]
		protected override void OnApplicationDisconnectModels()
		{
		}

		#endregion

		#region "Private methods"

		/// <summary>
		/// Action of the reset button. It uses the group injection operations, not the per-byte
		/// controls stored earlier. The low-path group is reset only when low-path injection is
		/// active, the same condition used in OnApplicationConnectModels.
		/// </summary>
		private void OnResetOhBytes()
		{
			ModelProvider.HopOhGroupInjectionOperation.ResetAllOhByteValuesToDefault();
			if (LayoutParam.LoTypeTx != LoType.None)
			{
				ModelProvider.LopOhGroupInjectionOperation.ResetAllOhByteValuesToDefault();
			}

			ModelProvider.MsOhGroupInjectionOperation.ResetAllOhByteValuesToDefault();
			ModelProvider.RsOhGroupInjectionOperation.ResetAllOhByteValuesToDefault();
		}

		/// <summary>
		/// Edit callback for H1. The text is parsed as one hex byte, and only four values change
		/// anything: 0x00, 0x04, 0x08 and 0x0C set SsBits to _00, _01, _10 and _11. For example,
		/// "08" parses to 0x08 and sets _10, while "05" matches no case and is ignored. Non-hex
		/// text throws FormatException, and a value above FF throws OverflowException. The id
		/// argument is not used.
		/// </summary>
		private void OnExecuteH1Operation(MsOverheadByteId id, string value)
		{
			byte localValue = Convert.ToByte(value, 16);
			switch (localValue)
			{
				case 0x00:
					MsLineOhInjectionCtrl[0].SsBits = SsBits._00;
					break;

				case 0x04:
					MsLineOhInjectionCtrl[0].SsBits = SsBits._01;
					break;

				case 0x08:
					MsLineOhInjectionCtrl[0].SsBits = SsBits._10;
					break;

				case 0x0C:
					MsLineOhInjectionCtrl[0].SsBits = SsBits._11;
					break;
			}
		}

		/// <summary>
		/// Splits the edit into two hex digits. The first digit becomes S1Bits, and the second is
		/// an index into the SDH sync-status message list. For example, "2F" sets S1Bits to 0x2
		/// and looks up index 15. The text must be at least two characters long, or Substring
		/// throws.
		/// </summary>
		private void OnExecuteS1Operation(MsOverheadByteId id, string value)
		{
			// The sync-status list is built for SDH mode on every call.
			var syncStMsg = new ValidListReferenceSyncStatusMessage(SonetSdhMode.Sdh);

			// Only the first two characters are read, so "2F7" behaves like "2F".
			MsLineOhInjectionCtrl[0].S1Bits = Convert.ToByte(value.Substring(0, 1), 16);
			MsLineOhInjectionCtrl[0].SyncStatusMessage = syncStMsg.GetEnumFromIndex(Convert.ToByte(value.Substring(1, 1), 16));
		}

		/// <summary>
		/// Generic edit callbacks parse the text as a base-16 byte, so "1A" gives 26, and write it
		/// under the given id. Non-hex text or a value over FF throws before anything is written.
		/// </summary>
		private void OnExecuteHopByteGenericOperation(PathOverheadByteId id, string value)
		{
			BasePathOhInjectionCtrl.SetOverheadByteValue(id, Convert.ToByte(value, 16));
		}

		/// <summary>
		/// Reached only through ConfigureLopByte, which runs only after LpOhInjectionCtrl has been
		/// assigned.
		/// </summary>
		private void OnExecuteLopByteGenericOperation(LowPathOverheadByteId id, string value)
		{
			LpOhInjectionCtrl.SetOverheadByteValue(id, Convert.ToByte(value, 16));
		}

		/// <summary>
		/// Section and line generic edits go to the first control of each list.
		/// </summary>
		private void OnExecuteRsByteGenericOperation(RsOverheadByteId id, string value)
		{
			RsSectionOhInjectionCtrl[0].SetOverheadByteValue(id, Convert.ToByte(value, 16));
		}

		private void OnExecuteMsByteGenericOperation(MsOverheadByteId id, string value)
		{
			MsLineOhInjectionCtrl[0].SetOverheadByteValue(id, Convert.ToByte(value, 16));
		}

		/// <summary>
		/// Model handlers: a null model or one of another type fails the as-cast and is ignored;
		/// otherwise every presenter of that group is refreshed.
		/// </summary>
		private void HopOhInjectionHandler(IModelID modelID, IDbObject dataModel)
		{
			var hopInjection = dataModel as IDbBasePathOhInjection;
			if (hopInjection != null)
			{
				ConfigureHopByte(hopInjection);
			}
		}

		private void LopOhInjectionHandler(IModelID modelID, IDbObject dataModel)
		{
			var lopInjection = dataModel as IDbLpOhInjection;
			if (lopInjection != null)
			{
				ConfigureLopByte(lopInjection);
			}
		}

		private void SectionOhInjectionTxHandler(IModelID modelId, IDbObject dataModel)
		{
			var rsOhTxInjection = dataModel as IDbRsOhInjection;
			if (rsOhTxInjection != null)
			{
				ConfigureSectionByte(rsOhTxInjection);
			}
		}

		private void LineOhInjectionTxHandler(IModelID modelId, IDbObject dataModel)
		{
			var msOhTxInjection = dataModel as IDbMsOhInjection;
			if (msOhTxInjection != null)
			{
				ConfigureLineByte(msOhTxInjection);
			}
		}

		/// <summary>
		/// Each helper creates an SDH-mode presenter that uses the factory's data-state helper and
		/// the shared keyboard factory. It stores the presenter under its id, then registers it
		/// with the base class. A duplicate id throws in Dictionary.Add before anything is
		/// registered.
		/// </summary>
		private void RegisterHopBytePresenter(PathOverheadByteId id, IOhByteButtonViewItem viewItem)
		{
			m_hopBytePresenters.Add(id, ViewItemPresenterFactory.CreateOhByteButtonViewItemPresenter(id, viewItem, ViewItemPresenterFactory.DataStateManagementHelper,
				VirtualKeyboardFactory, SonetSdhMode.Sdh));
			RegisterViewItemPresenter(m_hopBytePresenters[id]);
		}

		private void RegisterLopBytePresenter(LowPathOverheadByteId id, IOhByteButtonViewItem viewItem)
		{
			m_lopBytePresenters.Add(id, ViewItemPresenterFactory.CreateOhByteButtonViewItemPresenter(id, viewItem, ViewItemPresenterFactory.DataStateManagementHelper,
				VirtualKeyboardFactory, SonetSdhMode.Sdh));
			RegisterViewItemPresenter(m_lopBytePresenters[id]);
		}

		private void RegisterRsBytePresenter(RsOverheadByteId id, IOhByteButtonViewItem viewItem)
		{
			m_rsBytePresenters.Add(id, ViewItemPresenterFactory.CreateOhByteButtonViewItemPresenter(id, viewItem, ViewItemPresenterFactory.DataStateManagementHelper,
				VirtualKeyboardFactory, SonetSdhMode.Sdh));
			RegisterViewItemPresenter(m_rsBytePresenters[id]);
		}

		private void RegisterMsBytePresenter(MsOverheadByteId id, IOhByteButtonViewItem viewItem)
		{
			m_msBytePresenters.Add(id, ViewItemPresenterFactory.CreateOhByteButtonViewItemPresenter(id, viewItem, ViewItemPresenterFactory.DataStateManagementHelper,
				VirtualKeyboardFactory, SonetSdhMode.Sdh));
			RegisterViewItemPresenter(m_msBytePresenters[id]);
		}

		/// <summary>
		/// Only these section and line bytes are named here; A1, A2, H1 to H3, B2 and all path
		/// bytes keep whatever name the view gives them. S1Z1 and M0M1Z2 take the S1 and M0
		/// resources.
		/// </summary>
		private void LoadDynamicByteNameStrings()
		{
			View.RsJ0Z0.ByteName = Properties.LanguageResources.J0;
			View.RsD3.ByteName = Properties.LanguageResources.D3;
			View.RsD2.ByteName = Properties.LanguageResources.D2;
			View.RsD1.ByteName = Properties.LanguageResources.D1;
			View.RsF1.ByteName = Properties.LanguageResources.F1;
			View.RsE1.ByteName = Properties.LanguageResources.E1;
			View.RsB1.ByteName = Properties.LanguageResources.B1;

			View.MsK1.ByteName = Properties.LanguageResources.K1;
			View.MsK2.ByteName = Properties.LanguageResources.K2;
			View.MsD4.ByteName = Properties.LanguageResources.D4;
			View.MsD5.ByteName = Properties.LanguageResources.D5;
			View.MsD6.ByteName = Properties.LanguageResources.D6;
			View.MsD7.ByteName = Properties.LanguageResources.D7;
			View.MsD8.ByteName = Properties.LanguageResources.D8;
			View.MsD9.ByteName = Properties.LanguageResources.D9;
			View.MsD10.ByteName = Properties.LanguageResources.D10;
			View.MsD11.ByteName = Properties.LanguageResources.D11;
			View.MsD12.ByteName = Properties.LanguageResources.D12;
			View.MsE2.ByteName = Properties.LanguageResources.E2;
			View.MsS1Z1.ByteName = Properties.LanguageResources.S1;
			View.MsM0M1Z2.ByteName = Properties.LanguageResources.M0;
		}

		/// <summary>
		/// Gives each high-path presenter the delivered value, its default, a display type and the
		/// generic callback. Only G1 uses its own type, OhByteType.G1; the other eight are Generic.
		/// </summary>
		private void ConfigureHopByte(IDbBasePathOhInjection hopOhInjection)
		{
			m_hopBytePresenters[PathOverheadByteId.B3].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.B3],
															hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.B3],
															OhByteType.Generic, OnExecuteHopByteGenericOperation);

			m_hopBytePresenters[PathOverheadByteId.C2].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.C2],
															hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.C2],
															OhByteType.Generic, OnExecuteHopByteGenericOperation);

			m_hopBytePresenters[PathOverheadByteId.F2].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.F2],
															hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.F2],
															OhByteType.Generic, OnExecuteHopByteGenericOperation);
			
			m_hopBytePresenters[PathOverheadByteId.G1].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.G1],
															hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.G1],
															OhByteType.G1, OnExecuteHopByteGenericOperation);
			
			m_hopBytePresenters[PathOverheadByteId.H4].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.H4],
															hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.H4],
															OhByteType.Generic, OnExecuteHopByteGenericOperation);
			
			m_hopBytePresenters[PathOverheadByteId.J1].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.J1],
															hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.J1],
															OhByteType.Generic, OnExecuteHopByteGenericOperation);
			
			m_hopBytePresenters[PathOverheadByteId.N1].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.N1],
															hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.N1],
															OhByteType.Generic, OnExecuteHopByteGenericOperation);
			
			m_hopBytePresenters[PathOverheadByteId.F3].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.F3],
															hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.F3],
															OhByteType.Generic, OnExecuteHopByteGenericOperation);
			
			m_hopBytePresenters[PathOverheadByteId.K3].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.K3],
															hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.K3],
															OhByteType.Generic, OnExecuteHopByteGenericOperation);
		}

		/// <summary>
		/// V5 gets OhByteType.V5 and the other three are Generic. All four send edits through
		/// OnExecuteLopByteGenericOperation.
		/// </summary>
		private void ConfigureLopByte(IDbLpOhInjection lopInjection)
		{
			m_lopBytePresenters[LowPathOverheadByteId.V5].SetDbDataInfo(lopInjection.OverheadByteValues[LowPathOverheadByteId.V5],
																	lopInjection.OverheadByteDefaultValues[LowPathOverheadByteId.V5],
																	OhByteType.V5, OnExecuteLopByteGenericOperation);
			
			m_lopBytePresenters[LowPathOverheadByteId.J2].SetDbDataInfo(lopInjection.OverheadByteValues[LowPathOverheadByteId.J2],
																	lopInjection.OverheadByteDefaultValues[LowPathOverheadByteId.J2],
																	OhByteType.Generic, OnExecuteLopByteGenericOperation);
			
			m_lopBytePresenters[LowPathOverheadByteId.N2].SetDbDataInfo(lopInjection.OverheadByteValues[LowPathOverheadByteId.N2],
																	lopInjection.OverheadByteDefaultValues[LowPathOverheadByteId.N2],
																	OhByteType.Generic, OnExecuteLopByteGenericOperation);
			
			m_lopBytePresenters[LowPathOverheadByteId.K4].SetDbDataInfo(lopInjection.OverheadByteValues[LowPathOverheadByteId.K4],
																	lopInjection.OverheadByteDefaultValues[LowPathOverheadByteId.K4],
																	OhByteType.Generic, OnExecuteLopByteGenericOperation);
		}

		/// <summary>
		/// All nine section bytes are Generic and share one callback, which writes to the first
		/// section control.
		/// </summary>
		private void ConfigureSectionByte(IDbRsOhInjection rsOhInjection)
		{
			m_rsBytePresenters[RsOverheadByteId.A1].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.A1],
															 rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.A1],
															 OhByteType.Generic, OnExecuteRsByteGenericOperation);
			
			m_rsBytePresenters[RsOverheadByteId.A2].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.A2],
															 rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.A2],
															 OhByteType.Generic, OnExecuteRsByteGenericOperation);
			
			m_rsBytePresenters[RsOverheadByteId.J0Z0].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.J0Z0],
															 rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.J0Z0],
															 OhByteType.Generic, OnExecuteRsByteGenericOperation);
			
			m_rsBytePresenters[RsOverheadByteId.B1].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.B1],
															 rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.B1],
															 OhByteType.Generic, OnExecuteRsByteGenericOperation);
			
			m_rsBytePresenters[RsOverheadByteId.E1].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.E1],
															 rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.E1],
															 OhByteType.Generic, OnExecuteRsByteGenericOperation);
			
			m_rsBytePresenters[RsOverheadByteId.F1].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.F1],
															 rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.F1],
															 OhByteType.Generic, OnExecuteRsByteGenericOperation);
			
			m_rsBytePresenters[RsOverheadByteId.D1].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.D1],
															 rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.D1],
															 OhByteType.Generic, OnExecuteRsByteGenericOperation);
			
			m_rsBytePresenters[RsOverheadByteId.D2].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.D2],
															 rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.D2],
															 OhByteType.Generic, OnExecuteRsByteGenericOperation);
			
			m_rsBytePresenters[RsOverheadByteId.D3].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.D3],
															 rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.D3],
															 OhByteType.Generic, OnExecuteRsByteGenericOperation);
		}

		/// <summary>
		/// H1 is handled apart from the other line bytes. Its presenter gets a new DbData built
		/// from the H1 value, but its State is taken from the SsBits field, not from the H1 value.
		/// Its edits go to OnExecuteH1Operation instead of the generic writer.
		/// </summary>
		private void ConfigureLineByte(IDbMsOhInjection msOhInjection)
		{
			var h1Value = msOhInjection.OverheadByteValues[MsOverheadByteId.H1];
			var dynamicValueH1 = new DbData<byte>(h1Value.Value)
									{
										State = msOhInjection.SsBits.State
									};
			m_msBytePresenters[MsOverheadByteId.H1].SetDbDataInfo(dynamicValueH1,
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.H1],
													OhByteType.H1, OnExecuteH1Operation);

			// Runs after the H1 presenter is configured, so the H1 view item's ByteValue is left
			// empty on every line-model delivery.
			View.MsH1.ByteValue = "";

			m_msBytePresenters[MsOverheadByteId.H2].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.H2],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.H2],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			m_msBytePresenters[MsOverheadByteId.H3].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.H3],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.H3],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			m_msBytePresenters[MsOverheadByteId.B2].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.B2],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.B2],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			m_msBytePresenters[MsOverheadByteId.K1].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.K1],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.K1],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			m_msBytePresenters[MsOverheadByteId.K2].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.K2],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.K2],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			m_msBytePresenters[MsOverheadByteId.D4].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D4],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D4],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			m_msBytePresenters[MsOverheadByteId.D5].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D5],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D5],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			m_msBytePresenters[MsOverheadByteId.D6].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D6],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D6],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			m_msBytePresenters[MsOverheadByteId.D7].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D7],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D7],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			m_msBytePresenters[MsOverheadByteId.D8].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D8],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D8],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			m_msBytePresenters[MsOverheadByteId.D9].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D9],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D9],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			m_msBytePresenters[MsOverheadByteId.D10].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D10],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D10],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			m_msBytePresenters[MsOverheadByteId.D11].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D11],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D11],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			m_msBytePresenters[MsOverheadByteId.D12].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D12],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D12],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			// S1Z1 is typed S1 and routed to OnExecuteS1Operation, which splits the text into
			// S1Bits and a sync-status index. The remaining line bytes use the generic writer.
			m_msBytePresenters[MsOverheadByteId.S1Z1].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.S1Z1],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.S1Z1],
													OhByteType.S1, OnExecuteS1Operation);
			
			m_msBytePresenters[MsOverheadByteId.M0M1Z2].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.M0M1Z2],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.M0M1Z2],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			m_msBytePresenters[MsOverheadByteId.E2].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.E2],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.E2],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
		}

		#endregion
	}
}
