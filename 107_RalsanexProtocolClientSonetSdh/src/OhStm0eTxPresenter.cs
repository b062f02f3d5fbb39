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
	/// <summary>
	/// Presenter for the transmit overhead bytes of an STM-0 signal. It binds one byte button per
	/// section, line, high-order path and low-order path byte, pushes instrument data into those
	/// buttons, and writes edits back through the injection controls.
	/// </summary>
	public class OhStm0eTxPresenter : OhBaseTxPresenter
	{
		#region "Private data members"

		private IOhStm0eTxView View { get; set; }

		private IOhStm0eTxModelProvider ModelProvider { get; set; }

		private IOhSonetSdhControlTxLayoutParam LayoutParam { get; set; }
		
		/// <summary>
		/// These ID lists and the injection-control lists below are set in
		/// OnApplicationConnectModels. Only element 0 of each list is ever used.
		/// </summary>
		private IList<IModelID> m_sectionOhInjectionList;
		private IList<IModelID> m_lineOhInjectionList;
		private IDbDataButtonViewItemPresenter m_resetButtonPresenter;

		private IVirtualKeyboardFactory VirtualKeyboardFactory { get; set; }

		private IList<IDbRsOhInjectionCtrl> RsSectionOhInjectionCtrl { get; set; }

		private IList<IDbMsOhInjectionCtrl> MsLineOhInjectionCtrl { get; set; }

		/// <summary>
		/// Stays null unless LoTypeTx is defined when models connect. Low-order edits and low-order
		/// resets run only in that case.
		/// </summary>
		private IDbLpOhInjectionCtrl LpOhInjectionCtrl { get; set; }

		private IDbBasePathOhInjectionCtrl BasePathOhInjectionCtrl { get; set; }
		
		/// <summary>
		/// The four dictionaries map a byte ID to its button presenter. They are filled in
		/// OnRegisterViewItemPresenter and read by the Configure* methods, so every ID configured
		/// there must be registered first.
		/// </summary>
		private readonly Dictionary<PathOverheadByteId, IOhByteButtonViewItemPresenter<PathOverheadByteId>> m_hopBytePresenters = new Dictionary<PathOverheadByteId, IOhByteButtonViewItemPresenter<PathOverheadByteId>>();
		private readonly Dictionary<LowPathOverheadByteId, IOhByteButtonViewItemPresenter<LowPathOverheadByteId>> m_lopBytePresenters = new Dictionary<LowPathOverheadByteId, IOhByteButtonViewItemPresenter<LowPathOverheadByteId>>();
		private readonly Dictionary<RsOverheadByteId, IOhByteButtonViewItemPresenter<RsOverheadByteId>> m_rsBytePresenters = new Dictionary<RsOverheadByteId, IOhByteButtonViewItemPresenter<RsOverheadByteId>>();
		private readonly Dictionary<MsOverheadByteId, IOhByteButtonViewItemPresenter<MsOverheadByteId>> m_msBytePresenters = new Dictionary<MsOverheadByteId, IOhByteButtonViewItemPresenter<MsOverheadByteId>>();

		#endregion

		#region "Constructors"

		/// <summary>
		/// The view, model provider and layout parameter are required, and the guards throw on
		/// null. The base class also receives the view and model provider.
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
			// A fresh keyboard factory per presenter is shared by every byte button registered
			// below.
			VirtualKeyboardFactory = new VirtualKeyboardFactory();
		}

		#endregion
		
		#region "Protected methods"

		/// <summary>
		/// Registers the reset button and one button presenter per overhead byte. This must run
		/// before any model handler fires, because the handlers index the dictionaries directly.
		/// Registering the same ID twice makes Dictionary.Add throw.
		/// </summary>
		protected override void OnRegisterViewItemPresenter()
		{
			m_resetButtonPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(View.ResetButton, OnResetOhBytes);
			RegisterViewItemPresenter(m_resetButtonPresenter);

			//Hop bytes
			RegisterHopBytePresenter(PathOverheadByteId.B3Bip8, View.HopB3);
			RegisterHopBytePresenter(PathOverheadByteId.C2SignalLabel, View.HopC2);
			RegisterHopBytePresenter(PathOverheadByteId.F2PathUserChannel, View.HopF2);
			RegisterHopBytePresenter(PathOverheadByteId.G1PathStatus, View.HopG1);
			RegisterHopBytePresenter(PathOverheadByteId.H4MultiFrameIndicator, View.HopH4);
			RegisterHopBytePresenter(PathOverheadByteId.J1PathTrace64ByteId, View.HopJ1);
			RegisterHopBytePresenter(PathOverheadByteId.N1TcmByte, View.HopN1);
			RegisterHopBytePresenter(PathOverheadByteId.F3NationalUse, View.HopF3);
			RegisterHopBytePresenter(PathOverheadByteId.K3UnequippedSpareLinkRdi, View.HopK3);

			//Low bytes
			RegisterLopBytePresenter(LowPathOverheadByteId.V5EbdErrorMonitor, View.LopV5);
			RegisterLopBytePresenter(LowPathOverheadByteId.J2PathTrace, View.LopJ2);
			RegisterLopBytePresenter(LowPathOverheadByteId.N2TcmByte, View.LopN2);
			RegisterLopBytePresenter(LowPathOverheadByteId.K4ApsRdiIndicator, View.LopK4);

			//Section bytes
			RegisterRsBytePresenter(RsOverheadByteId.A1Stm0FrameAlignmentWord, View.RsA1);
			RegisterRsBytePresenter(RsOverheadByteId.A2Stm0FrameAlignmentWord, View.RsA2);
			RegisterRsBytePresenter(RsOverheadByteId.J0Z0SectionTrace, View.RsJ0Z0);
			RegisterRsBytePresenter(RsOverheadByteId.B1BipSectionTrace, View.RsB1);
			RegisterRsBytePresenter(RsOverheadByteId.E1SectionOrderWire, View.RsE1);
			RegisterRsBytePresenter(RsOverheadByteId.F1LocalSectionUserChannel, View.RsF1);
			RegisterRsBytePresenter(RsOverheadByteId.D1CommsChannel, View.RsD1);
			RegisterRsBytePresenter(RsOverheadByteId.D2CommsChannel, View.RsD2);
			RegisterRsBytePresenter(RsOverheadByteId.D3CommsChannel, View.RsD3);

			//Line bytes
			RegisterMsBytePresenter(MsOverheadByteId.H1Aps, View.MsH1);
			RegisterMsBytePresenter(MsOverheadByteId.H2Aps, View.MsH2);
			RegisterMsBytePresenter(MsOverheadByteId.H3Aps, View.MsH3);
			RegisterMsBytePresenter(MsOverheadByteId.B2BipLineTrace, View.MsB2);
			RegisterMsBytePresenter(MsOverheadByteId.K1ApsLineProtSwitching, View.MsK1);
			RegisterMsBytePresenter(MsOverheadByteId.K2ApsLineProtSwitching, View.MsK2);
			RegisterMsBytePresenter(MsOverheadByteId.D4LinkComms, View.MsD4);
			RegisterMsBytePresenter(MsOverheadByteId.D5LinkComms, View.MsD5);
			RegisterMsBytePresenter(MsOverheadByteId.D6LinkComms, View.MsD6);
			RegisterMsBytePresenter(MsOverheadByteId.D7LinkComms, View.MsD7);
			RegisterMsBytePresenter(MsOverheadByteId.D8LinkComms, View.MsD8);
			RegisterMsBytePresenter(MsOverheadByteId.D9LinkComms, View.MsD9);
			RegisterMsBytePresenter(MsOverheadByteId.D10LinkComms, View.MsD10);
			RegisterMsBytePresenter(MsOverheadByteId.D11LinkComms, View.MsD11);
			RegisterMsBytePresenter(MsOverheadByteId.D12LinkComms, View.MsD12);
			RegisterMsBytePresenter(MsOverheadByteId.S1Z1, View.MsS1Z1);
			RegisterMsBytePresenter(MsOverheadByteId.M0M1Z2LineFer, View.MsM0M1Z2);
			RegisterMsBytePresenter(MsOverheadByteId.E2CommsChannel, View.MsE2);
		}

		/// <summary>
		/// Byte names are loaded here and again once the models connect, so the labels are set
		/// whichever connect step runs last.
		/// </summary>
		[CoverageExclude]
		protected override void OnApplicationConnectView()
		{
			LoadDynamicByteNameStrings();
		}

		[CoverageExclude]
		protected override void OnApplicationConnectModels()
		{
			// Only element 0 of each ID list is subscribed, so both lists must be non-empty or the
			// indexing below throws.
			m_sectionOhInjectionList = ModelProvider.RsOhInjectionID;
			m_lineOhInjectionList = ModelProvider.MsOhInjectionID;

			RsSectionOhInjectionCtrl = ModelProvider.RsOhInjectionOperation;
			MsLineOhInjectionCtrl = ModelProvider.MsOhInjectionOperation;
			BasePathOhInjectionCtrl = ModelProvider.HopOhInjectionOperation;

			// All four subscriptions use the low delivery rate. Each handler ignores data that is
			// not of its expected model type.
			ModelDistributionOrder.Add(Distribution
										.Of(ModelProvider.HopOhInjectionID)
										.To(HopOhInjectionHandler)
										.At(DeliveryRate.Low));

			ModelDistributionOrder.Add(Distribution
										.Of(m_sectionOhInjectionList[0])
										.To(SectionOhInjectionTxHandler)
										.At(DeliveryRate.Low));

			ModelDistributionOrder.Add(Distribution
										.Of(m_lineOhInjectionList[0])
										.To(LineOhInjectionTxHandler)
										.At(DeliveryRate.Low));

			// The low-order path is subscribed, bound and shown only when a low-order type is set
			// for transmit. Otherwise its controls are hidden and LpOhInjectionCtrl is left
			// unassigned.
			if (LayoutParam.LoTypeTx != LoType.Undefined)
			{
				ModelDistributionOrder.Add(Distribution
											.Of(ModelProvider.LopOhInjectionID)
											.To(LopOhInjectionHandler)
											.At(DeliveryRate.Low));

				LpOhInjectionCtrl = ModelProvider.LopOhInjectionOperation;
				View.LopVisible = true;
			}
			else
			{
				View.LopVisible = false;
			}

			LoadDynamicByteNameStrings();
		}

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
		/// Restores defaults in every group. The low-order group is skipped under the same
		/// condition that left it unsubscribed, so its operation is never touched when no low-order
		/// type is set.
		/// </summary>
		private void OnResetOhBytes()
		{
			ModelProvider.HopOhGroupInjectionOperation.ResetAllOhByteValuesToDefault();
			if (LayoutParam.LoTypeTx != LoType.Undefined)
			{
				ModelProvider.LopOhGroupInjectionOperation.ResetAllOhByteValuesToDefault();
			}

			ModelProvider.MsOhGroupInjectionOperation.ResetAllOhByteValuesToDefault();
			ModelProvider.RsOhGroupInjectionOperation.ResetAllOhByteValuesToDefault();
		}

		/// <summary>
		/// Parses the edited text as hex and maps it to an SS-bits setting. Only 0x00, 0x04, 0x08
		/// and 0x0C map to Ssb1 to Ssb4, and any other byte leaves SsBits unchanged. Text that is
		/// not hex makes Convert.ToByte throw a FormatException, and a value above FF makes it
		/// throw an OverflowException.
		/// </summary>
		private void OnExecuteH1Operation(MsOverheadByteId id, string value)
		{
			byte localValue = Convert.ToByte(value, 16);
			switch (localValue)
			{
				case 0x00:
					MsLineOhInjectionCtrl[0].SsBits = SsBits.Ssb1;
					break;

				case 0x04:
					MsLineOhInjectionCtrl[0].SsBits = SsBits.Ssb2;
					break;

				case 0x08:
					MsLineOhInjectionCtrl[0].SsBits = SsBits.Ssb3;
					break;

				case 0x0C:
					MsLineOhInjectionCtrl[0].SsBits = SsBits.Ssb4;
					break;
			}
		}

		/// <summary>
		/// Splits the edit into two hex digits. The first digit becomes S1Bits, and the second is
		/// an index into the SONET sync-status message list. For example, "2F" sets S1Bits to 0x2
		/// and looks up index 15. The text must be at least two characters long, or Substring
		/// throws.
		/// </summary>
		private void OnExecuteS1Operation(MsOverheadByteId id, string value)
		{
			var syncStMsg = new ValidListReferenceSyncStatusMessage(SonetSdhMode.Sonet);

			MsLineOhInjectionCtrl[0].S1Bits = Convert.ToByte(value.Substring(0, 1), 16);
			MsLineOhInjectionCtrl[0].SyncStatusMessage = syncStMsg.GetEnumFromIndex(Convert.ToByte(value.Substring(1, 1), 16));
		}

		/// <summary>
		/// The generic handlers below parse the edit as a hex byte, so "1A" sends 26 and non-hex
		/// text throws. Each handler writes to its own group's control. The section and line groups
		/// use element 0 of their control lists.
		/// </summary>
		private void OnExecuteHopByteGenericOperation(PathOverheadByteId id, string value)
		{
			BasePathOhInjectionCtrl.SetOverheadByteValue(id, Convert.ToByte(value, 16));
		}

		private void OnExecuteLopByteGenericOperation(LowPathOverheadByteId id, string value)
		{
			// This handler relies on LpOhInjectionCtrl having been assigned, which only happens
			// when a low-order type is set.
			LpOhInjectionCtrl.SetOverheadByteValue(id, Convert.ToByte(value, 16));
		}

		private void OnExecuteRsByteGenericOperation(RsOverheadByteId id, string value)
		{
			RsSectionOhInjectionCtrl[0].SetOverheadByteValue(id, Convert.ToByte(value, 16));
		}

		private void OnExecuteMsByteGenericOperation(MsOverheadByteId id, string value)
		{
			MsLineOhInjectionCtrl[0].SetOverheadByteValue(id, Convert.ToByte(value, 16));
		}

		/// <summary>
		/// The four model handlers only act when the data casts to the expected injection type.
		/// Other data is silently ignored.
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
		/// All four Register* helpers create the button in SDH mode, add it to their dictionary,
		/// and register it with the base class so it takes part in the view's data-state handling.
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
		/// Sets the labels for the section and line bytes whose names come from the language
		/// resources. Other bytes keep the names set by the view.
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
		/// Binds each high-order byte's current and default value to its button. G1 gets its own
		/// byte type, and the others use the generic editor. Every ID read here must exist in both
		/// value dictionaries and in m_hopBytePresenters.
		/// </summary>
		private void ConfigureHopByte(IDbBasePathOhInjection hopOhInjection)
		{
			m_hopBytePresenters[PathOverheadByteId.B3Bip8].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.B3Bip8],
															hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.B3Bip8],
															OhByteType.Generic, OnExecuteHopByteGenericOperation);

			m_hopBytePresenters[PathOverheadByteId.C2SignalLabel].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.C2SignalLabel],
															hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.C2SignalLabel],
															OhByteType.Generic, OnExecuteHopByteGenericOperation);

			m_hopBytePresenters[PathOverheadByteId.F2PathUserChannel].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.F2PathUserChannel],
															hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.F2PathUserChannel],
															OhByteType.Generic, OnExecuteHopByteGenericOperation);
			
			m_hopBytePresenters[PathOverheadByteId.G1PathStatus].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.G1PathStatus],
															hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.G1PathStatus],
															OhByteType.G1, OnExecuteHopByteGenericOperation);
			
			m_hopBytePresenters[PathOverheadByteId.H4MultiFrameIndicator].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.H4MultiFrameIndicator],
															hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.H4MultiFrameIndicator],
															OhByteType.Generic, OnExecuteHopByteGenericOperation);
			
			m_hopBytePresenters[PathOverheadByteId.J1PathTrace64ByteId].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.J1PathTrace64ByteId],
															hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.J1PathTrace64ByteId],
															OhByteType.Generic, OnExecuteHopByteGenericOperation);
			
			m_hopBytePresenters[PathOverheadByteId.N1TcmByte].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.N1TcmByte],
															hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.N1TcmByte],
															OhByteType.Generic, OnExecuteHopByteGenericOperation);
			
			m_hopBytePresenters[PathOverheadByteId.F3NationalUse].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.F3NationalUse],
															hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.F3NationalUse],
															OhByteType.Generic, OnExecuteHopByteGenericOperation);
			
			m_hopBytePresenters[PathOverheadByteId.K3UnequippedSpareLinkRdi].SetDbDataInfo(hopOhInjection.OverheadByteValues[PathOverheadByteId.K3UnequippedSpareLinkRdi],
															hopOhInjection.OverheadByteDefaultValues[PathOverheadByteId.K3UnequippedSpareLinkRdi],
															OhByteType.Generic, OnExecuteHopByteGenericOperation);
		}

		private void ConfigureLopByte(IDbLpOhInjection lopInjection)
		{
			// V5 uses its own byte type, and the remaining low-order bytes use the generic editor.
			m_lopBytePresenters[LowPathOverheadByteId.V5EbdErrorMonitor].SetDbDataInfo(lopInjection.OverheadByteValues[LowPathOverheadByteId.V5EbdErrorMonitor],
																	lopInjection.OverheadByteDefaultValues[LowPathOverheadByteId.V5EbdErrorMonitor],
																	OhByteType.V5, OnExecuteLopByteGenericOperation);
			
			m_lopBytePresenters[LowPathOverheadByteId.J2PathTrace].SetDbDataInfo(lopInjection.OverheadByteValues[LowPathOverheadByteId.J2PathTrace],
																	lopInjection.OverheadByteDefaultValues[LowPathOverheadByteId.J2PathTrace],
																	OhByteType.Generic, OnExecuteLopByteGenericOperation);
			
			m_lopBytePresenters[LowPathOverheadByteId.N2TcmByte].SetDbDataInfo(lopInjection.OverheadByteValues[LowPathOverheadByteId.N2TcmByte],
																	lopInjection.OverheadByteDefaultValues[LowPathOverheadByteId.N2TcmByte],
																	OhByteType.Generic, OnExecuteLopByteGenericOperation);
			
			m_lopBytePresenters[LowPathOverheadByteId.K4ApsRdiIndicator].SetDbDataInfo(lopInjection.OverheadByteValues[LowPathOverheadByteId.K4ApsRdiIndicator],
																	lopInjection.OverheadByteDefaultValues[LowPathOverheadByteId.K4ApsRdiIndicator],
																	OhByteType.Generic, OnExecuteLopByteGenericOperation);
		}

		/// <summary>
		/// Every section byte uses the generic editor and writes through element 0 of the section
		/// control list.
		/// </summary>
		private void ConfigureSectionByte(IDbRsOhInjection rsOhInjection)
		{
			m_rsBytePresenters[RsOverheadByteId.A1Stm0FrameAlignmentWord].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.A1Stm0FrameAlignmentWord],
															 rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.A1Stm0FrameAlignmentWord],
															 OhByteType.Generic, OnExecuteRsByteGenericOperation);
			
			m_rsBytePresenters[RsOverheadByteId.A2Stm0FrameAlignmentWord].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.A2Stm0FrameAlignmentWord],
															 rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.A2Stm0FrameAlignmentWord],
															 OhByteType.Generic, OnExecuteRsByteGenericOperation);
			
			m_rsBytePresenters[RsOverheadByteId.J0Z0SectionTrace].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.J0Z0SectionTrace],
															 rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.J0Z0SectionTrace],
															 OhByteType.Generic, OnExecuteRsByteGenericOperation);
			
			m_rsBytePresenters[RsOverheadByteId.B1BipSectionTrace].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.B1BipSectionTrace],
															 rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.B1BipSectionTrace],
															 OhByteType.Generic, OnExecuteRsByteGenericOperation);
			
			m_rsBytePresenters[RsOverheadByteId.E1SectionOrderWire].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.E1SectionOrderWire],
															 rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.E1SectionOrderWire],
															 OhByteType.Generic, OnExecuteRsByteGenericOperation);
			
			m_rsBytePresenters[RsOverheadByteId.F1LocalSectionUserChannel].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.F1LocalSectionUserChannel],
															 rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.F1LocalSectionUserChannel],
															 OhByteType.Generic, OnExecuteRsByteGenericOperation);
			
			m_rsBytePresenters[RsOverheadByteId.D1CommsChannel].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.D1CommsChannel],
															 rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.D1CommsChannel],
															 OhByteType.Generic, OnExecuteRsByteGenericOperation);
			
			m_rsBytePresenters[RsOverheadByteId.D2CommsChannel].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.D2CommsChannel],
															 rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.D2CommsChannel],
															 OhByteType.Generic, OnExecuteRsByteGenericOperation);
			
			m_rsBytePresenters[RsOverheadByteId.D3CommsChannel].SetDbDataInfo(rsOhInjection.OverheadByteValues[RsOverheadByteId.D3CommsChannel],
															 rsOhInjection.OverheadByteDefaultValues[RsOverheadByteId.D3CommsChannel],
															 OhByteType.Generic, OnExecuteRsByteGenericOperation);
		}

		private void ConfigureLineByte(IDbMsOhInjection msOhInjection)
		{
			// H1 is shown through a copy of its value that carries the SS-bits state rather than
			// the byte's own state. This way the button reflects whether the SS-bits setting is in
			// effect, and edits go to OnExecuteH1Operation.
			var h1Value = msOhInjection.OverheadByteValues[MsOverheadByteId.H1Aps];
			var dynamicValueH1 = new DbData<byte>(h1Value.Value)
									{
										State = msOhInjection.SsBits.State
									};
			m_msBytePresenters[MsOverheadByteId.H1Aps].SetDbDataInfo(dynamicValueH1,
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.H1Aps],
													OhByteType.H1, OnExecuteH1Operation);

			// This runs after SetDbDataInfo, so the H1 button's text is blank even if that call
			// wrote a value to it.
			View.MsH1.ByteValue = "";

			m_msBytePresenters[MsOverheadByteId.H2Aps].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.H2Aps],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.H2Aps],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			m_msBytePresenters[MsOverheadByteId.H3Aps].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.H3Aps],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.H3Aps],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			m_msBytePresenters[MsOverheadByteId.B2BipLineTrace].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.B2BipLineTrace],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.B2BipLineTrace],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			m_msBytePresenters[MsOverheadByteId.K1ApsLineProtSwitching].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.K1ApsLineProtSwitching],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.K1ApsLineProtSwitching],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			m_msBytePresenters[MsOverheadByteId.K2ApsLineProtSwitching].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.K2ApsLineProtSwitching],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.K2ApsLineProtSwitching],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			m_msBytePresenters[MsOverheadByteId.D4LinkComms].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D4LinkComms],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D4LinkComms],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			m_msBytePresenters[MsOverheadByteId.D5LinkComms].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D5LinkComms],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D5LinkComms],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			m_msBytePresenters[MsOverheadByteId.D6LinkComms].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D6LinkComms],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D6LinkComms],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			m_msBytePresenters[MsOverheadByteId.D7LinkComms].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D7LinkComms],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D7LinkComms],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			m_msBytePresenters[MsOverheadByteId.D8LinkComms].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D8LinkComms],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D8LinkComms],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			m_msBytePresenters[MsOverheadByteId.D9LinkComms].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D9LinkComms],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D9LinkComms],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			m_msBytePresenters[MsOverheadByteId.D10LinkComms].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D10LinkComms],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D10LinkComms],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			m_msBytePresenters[MsOverheadByteId.D11LinkComms].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D11LinkComms],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D11LinkComms],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			m_msBytePresenters[MsOverheadByteId.D12LinkComms].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.D12LinkComms],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.D12LinkComms],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			// S1 uses the S1 byte type and its own handler, which splits the edit into S1 bits and
			// a sync-status index instead of writing a plain byte.
			m_msBytePresenters[MsOverheadByteId.S1Z1].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.S1Z1],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.S1Z1],
													OhByteType.S1, OnExecuteS1Operation);
			
			m_msBytePresenters[MsOverheadByteId.M0M1Z2LineFer].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.M0M1Z2LineFer],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.M0M1Z2LineFer],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
			
			m_msBytePresenters[MsOverheadByteId.E2CommsChannel].SetDbDataInfo(msOhInjection.OverheadByteValues[MsOverheadByteId.E2CommsChannel],
													msOhInjection.OverheadByteDefaultValues[MsOverheadByteId.E2CommsChannel],
													OhByteType.Generic, OnExecuteMsByteGenericOperation);
		}

		#endregion
	}
}
