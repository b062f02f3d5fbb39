/*
 * Shows and edits the transmit-side spare bits of the PDH levels in the configured mapping, with
 * one binary text item per field. The constructor turns LayoutParam.DsnPdhMappingTx into four
 * presence flags. OnApplicationConnectModels later subscribes only to the injection models of the
 * present levels, and their handlers push received values into the view item presenters. User
 * edits travel back through the value-changed callbacks, which write into the model provider's
 * injection operation objects. For E1, each received injection also resets the masks of the shared
 * translators before the values are shown.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
	public class SpareBitsTxPresenter : DbModelApplicationViewPresenter
	{		
		private ISpareBitsTxView View { get; set; }
		private ISpareBitsTxModelProvider ModelProvider { get; set; }
		private ISpareBitsTxViewLayoutParam LayoutParam { get; set; }

		/// <summary>
		/// These flags record which PDH levels take part. InterpretPdhContent sets them once from
		/// the constructor, and OnApplicationConnectModels reads them; only levels flagged true get
		/// a model subscription.
		/// </summary>
		private Boolean m_e1Present;
		private Boolean m_e2Present;
		private Boolean m_e3Present;
		private Boolean m_e4Present;

		private Ralsanex.Protocol.Application.ModelServices.IDbDataByteTextViewItemPresenter m_e4ViewItemPresenter;
		private Ralsanex.Protocol.Application.ModelServices.IDbDataByteTextViewItemPresenter m_e3ViewItemPresenter;
		private Ralsanex.Protocol.Application.ModelServices.IDbDataByteTextViewItemPresenter m_e2ViewItemPresenter;

		/// <summary>
		/// The E1 items cover the Si0, Si1, Sa4 to Sa8 and TS16 spare bit fields of one E1
		/// injection model, so a single handler feeds all eight.
		/// </summary>
		private Ralsanex.Protocol.Application.ModelServices.IDbDataByteTextViewItemPresenter m_e1Si0ViewItemPresenter;
		private Ralsanex.Protocol.Application.ModelServices.IDbDataByteTextViewItemPresenter m_e1Si1ViewItemPresenter;
		private Ralsanex.Protocol.Application.ModelServices.IDbDataByteTextViewItemPresenter m_e1Sa4ViewItemPresenter;
		private Ralsanex.Protocol.Application.ModelServices.IDbDataByteTextViewItemPresenter m_e1Sa5ViewItemPresenter;
		private Ralsanex.Protocol.Application.ModelServices.IDbDataByteTextViewItemPresenter m_e1Sa6ViewItemPresenter;
		private Ralsanex.Protocol.Application.ModelServices.IDbDataByteTextViewItemPresenter m_e1Sa7ViewItemPresenter;
		private Ralsanex.Protocol.Application.ModelServices.IDbDataByteTextViewItemPresenter m_e1Sa8ViewItemPresenter;
		private Ralsanex.Protocol.Application.ModelServices.IDbDataByteTextViewItemPresenter m_e1Ts16FrameViewItemPresenter;
		
		/// <summary>
		/// These translators are kept as fields because UpdateValueTranslatorMask swaps their
		/// MaskString at run time. Each starts as Binary1, and the same instance is handed to its
		/// view item presenter in OnRegisterViewItemPresenter.
		/// </summary>
		private ValueTranslatorBinary m_e1Si0ViewItemValueTranslator = new ValueTranslatorBinary(MaskStrings.Binary1, true);
		private ValueTranslatorBinary m_e1Si1ViewItemValueTranslator = new ValueTranslatorBinary(MaskStrings.Binary1, true);
		private ValueTranslatorBinary m_e1Sa4ViewItemValueTranslator = new ValueTranslatorBinary(MaskStrings.Binary1, true);
		private ValueTranslatorBinary m_e1Sa5ViewItemValueTranslator = new ValueTranslatorBinary(MaskStrings.Binary1, true);
		private ValueTranslatorBinary m_e1Sa6ViewItemValueTranslator = new ValueTranslatorBinary(MaskStrings.Binary1, true);
		private ValueTranslatorBinary m_e1Sa7ViewItemValueTranslator = new ValueTranslatorBinary(MaskStrings.Binary1, true);
		private ValueTranslatorBinary m_e1Sa8ViewItemValueTranslator = new ValueTranslatorBinary(MaskStrings.Binary1, true);

		public SpareBitsTxPresenter(ISpareBitsTxView view, ISpareBitsTxModelProvider modelProvider, ISpareBitsTxViewLayoutParam layoutParam, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
		: base(view, modelDistributionManager, viewItemPresenterFactory)
		{
			// The guards run before any assignment. LayoutParam must be stored before
			// InterpretPdhContent, which reads its DsnPdhMappingTx.
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			Guard.ThrowIfParamNull(layoutParam, "layoutParam");

			View = view;
			ModelProvider = modelProvider;
			LayoutParam = layoutParam;
			// A mapping not handled there throws, so construction stops before any model or view
			// is connected.
			InterpretPdhContent();
		}

		/// <summary>
		/// Builds one byte text item per spare bit field, each with its change callback, a binary
		/// translator, a localized label and a binary text input manager, then registers all
		/// eleven.
		/// </summary>
		protected sealed override void OnRegisterViewItemPresenter()
		{
			// E4 and TS16 get inline Binary3 translators and E3 and E2 inline Binary1 ones, and
			// these masks are never changed later. Only the E1 Si and Sa items use the field
			// translators.
			m_e4ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E4ValueViewItem, OnE4ValueChanged, new ValueTranslatorBinary(MaskStrings.Binary3, true), LanguageResources.G751Bit14_15_16, InputManagerCreatorHelper.CreateBinaryTextInputManager);
			m_e3ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E3ValueViewItem, OnE3ValueChanged, new ValueTranslatorBinary(MaskStrings.Binary1), LanguageResources.G751Bit12, InputManagerCreatorHelper.CreateBinaryTextInputManager);
			m_e2ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E2ValueViewItem, OnE2ValueChanged, new ValueTranslatorBinary(MaskStrings.Binary1), LanguageResources.G742Bit12, InputManagerCreatorHelper.CreateBinaryTextInputManager);
			m_e1Si0ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E1Si0ValueViewItem, OnE1Si0ValueChanged, m_e1Si0ViewItemValueTranslator, LanguageResources.E1SpareBitsSi0, InputManagerCreatorHelper.CreateBinaryTextInputManager);
			m_e1Si1ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E1Si1ValueViewItem, OnE1Si1ValueChanged, m_e1Si1ViewItemValueTranslator, LanguageResources.E1SpareBitsSi1, InputManagerCreatorHelper.CreateBinaryTextInputManager);
			m_e1Sa4ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E1Sa4ValueViewItem, OnE1Sa4ValueChanged, m_e1Sa4ViewItemValueTranslator, LanguageResources.E1SpareBitsSa4, InputManagerCreatorHelper.CreateBinaryTextInputManager);
			m_e1Sa5ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E1Sa5ValueViewItem, OnE1Sa5ValueChanged, m_e1Sa5ViewItemValueTranslator, LanguageResources.E1SpareBitsSa5, InputManagerCreatorHelper.CreateBinaryTextInputManager);
			m_e1Sa6ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E1Sa6ValueViewItem, OnE1Sa6ValueChanged, m_e1Sa6ViewItemValueTranslator, LanguageResources.E1SpareBitsSa6, InputManagerCreatorHelper.CreateBinaryTextInputManager);
			m_e1Sa7ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E1Sa7ValueViewItem, OnE1Sa7ValueChanged, m_e1Sa7ViewItemValueTranslator, LanguageResources.E1SpareBitsSa7, InputManagerCreatorHelper.CreateBinaryTextInputManager);
			m_e1Sa8ViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E1Sa8ValueViewItem, OnE1Sa8ValueChanged, m_e1Sa8ViewItemValueTranslator, LanguageResources.E1SpareBitsSa8, InputManagerCreatorHelper.CreateBinaryTextInputManager);
			m_e1Ts16FrameViewItemPresenter = ViewItemPresenterFactory.CreateDbDataByteTextViewItemPresenter(View.E1Ts16FrameValueViewItem, OnE1Ts16ValueChanged, new ValueTranslatorBinary(MaskStrings.Binary3, true), LanguageResources.E1SpareBitsTs16Frame0Bit578, InputManagerCreatorHelper.CreateBinaryTextInputManager);

			// Every item is registered whatever the presence flags say; the flags only decide
			// which models feed data to them.
			RegisterViewItemPresenter(m_e4ViewItemPresenter);
			RegisterViewItemPresenter(m_e3ViewItemPresenter);
			RegisterViewItemPresenter(m_e2ViewItemPresenter);
			RegisterViewItemPresenter(m_e1Si0ViewItemPresenter);
			RegisterViewItemPresenter(m_e1Si1ViewItemPresenter);
			RegisterViewItemPresenter(m_e1Sa4ViewItemPresenter);
			RegisterViewItemPresenter(m_e1Sa5ViewItemPresenter);
			RegisterViewItemPresenter(m_e1Sa6ViewItemPresenter);
			RegisterViewItemPresenter(m_e1Sa7ViewItemPresenter);
			RegisterViewItemPresenter(m_e1Sa8ViewItemPresenter);
			RegisterViewItemPresenter(m_e1Ts16FrameViewItemPresenter);
		}
		/// <summary>
		/// Adds an instant-delivery subscription for each present level. For example, mapping E3E2
		/// subscribes E2InjectionID and E3InjectionID only, so the E1 and E4 items never receive
		/// data.
		/// </summary>
		protected sealed override void OnApplicationConnectModels()
		{
			if (m_e1Present)
			{
				ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E1InjectionTxID).At(DeliveryRate.Instant).To(OnE1InjectionReceivedHandler));
			}
			if (m_e2Present)
			{
				ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E2InjectionID).At(DeliveryRate.Instant).To(OnE2InjectionReceivedHandler));
			}
			if (m_e3Present)
			{
				ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E3InjectionID).At(DeliveryRate.Instant).To(OnE3InjectionReceivedHandler));
			}
			if (m_e4Present)
			{
				ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E4InjectionID).At(DeliveryRate.Instant).To(OnE4InjectionReceivedHandler));
			}
			// All four group captions are set, even for levels that are absent.
			View.E4GroupLabel.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.E4Caption;
			View.E3GroupLabel.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.E3Caption;
			View.E2GroupLabel.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.E2Caption;
			View.E1GroupLabel.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.E1Caption;
		}

		protected sealed override void OnApplicationDisconnectModels()
		{
		}

		protected override void OnApplicationConnectView()
		{
			// The view receives the same mapping that decided the presence flags, so it can lay
			// itself out for the levels that were subscribed.
			View.SetMode(LayoutParam.DsnPdhMappingTx);
		}

		/// <summary>
		/// Data that is not an IDbE1Injection is ignored without error; the E2 to E4 handlers
		/// follow the same pattern.
		/// </summary>
		private void OnE1InjectionReceivedHandler(IModelID modelID, IDbObject data)
		{
			IDbE1Injection e1InjectionData = data as IDbE1Injection;
			if (e1InjectionData != null)
			{
				// Masks are updated before the values are pushed, so the translators already carry
				// this injection's masks when the new values reach their presenters.
				UpdateValueTranslatorMask(e1InjectionData.SpareBitSi0Mask, m_e1Si0ViewItemValueTranslator);
				UpdateValueTranslatorMask(e1InjectionData.SpareBitSi1Mask, m_e1Si1ViewItemValueTranslator);
				UpdateValueTranslatorMask(e1InjectionData.SpareBitSa4Mask, m_e1Sa4ViewItemValueTranslator);
				UpdateValueTranslatorMask(e1InjectionData.SpareBitSa5Mask, m_e1Sa5ViewItemValueTranslator);
				UpdateValueTranslatorMask(e1InjectionData.SpareBitSa6Mask, m_e1Sa6ViewItemValueTranslator);
				UpdateValueTranslatorMask(e1InjectionData.SpareBitSa7Mask, m_e1Sa7ViewItemValueTranslator);
				UpdateValueTranslatorMask(e1InjectionData.SpareBitSa8Mask, m_e1Sa8ViewItemValueTranslator);

				m_e1Si0ViewItemPresenter.SetDbData(e1InjectionData.SpareBitSi0);
				m_e1Si1ViewItemPresenter.SetDbData(e1InjectionData.SpareBitSi1);
				m_e1Sa4ViewItemPresenter.SetDbData(e1InjectionData.SpareBitSa4);
				m_e1Sa5ViewItemPresenter.SetDbData(e1InjectionData.SpareBitSa5);
				m_e1Sa6ViewItemPresenter.SetDbData(e1InjectionData.SpareBitSa6);
				m_e1Sa7ViewItemPresenter.SetDbData(e1InjectionData.SpareBitSa7);
				m_e1Sa8ViewItemPresenter.SetDbData(e1InjectionData.SpareBitSa8);
				// SpareBitTs16 gets no mask update, so its inline translator keeps Binary3.
				m_e1Ts16FrameViewItemPresenter.SetDbData(e1InjectionData.SpareBitTs16);
			}
		}

		/// <summary>
		/// A readable mask value of 1 selects Binary1, and any other readable value selects Binary4
		/// (for example, 0 gives Binary4). When the data is not readable, the translator keeps its
		/// previous mask.
		/// </summary>
		private void UpdateValueTranslatorMask(IDbData<Byte> data, ValueTranslatorBinary valueTranslator)
		{
			if (DataStateUtil.IsReadable(data))
			{
				if (data.Value == 1)
				{
					valueTranslator.MaskString = MaskStrings.Binary1;
				}
				else
				{
					valueTranslator.MaskString = MaskStrings.Binary4;
				}
			}
		}

		private void OnE2InjectionReceivedHandler(IModelID modelID, IDbObject data)
		{
			IDbE2Injection e2InjectionData = data as IDbE2Injection;
			if (e2InjectionData != null)
			{
				m_e2ViewItemPresenter.SetDbData(e2InjectionData.SpareBitG742);
			}
		}

		private void OnE3InjectionReceivedHandler(IModelID modelID, IDbObject data)
		{
			IDbE3Injection e3InjectionData = data as IDbE3Injection;
			if (e3InjectionData != null)
			{
				m_e3ViewItemPresenter.SetDbData(e3InjectionData.SpareBitG751);
			}
		}

		private void OnE4InjectionReceivedHandler(IModelID modelID, IDbObject data)
		{
			IDbE4Injection e4InjectionData = data as IDbE4Injection;
			if (e4InjectionData != null)
			{
				m_e4ViewItemPresenter.SetDbData(e4InjectionData.SpareBitG751);
			}
		}

		/// <summary>
		/// These callbacks run when the user edits an item. Each writes the byte into the matching
		/// property of the provider's injection operation, the reverse of the path that received
		/// data takes.
		/// </summary>
		private void OnE4ValueChanged(Byte value)
		{
			ModelProvider.E4InjectionOperation.SpareBitG751 = value;
		}

		private void OnE3ValueChanged(Byte value)
		{
			ModelProvider.E3InjectionOperation.SpareBitG751 = value;
		}

		private void OnE2ValueChanged(Byte value)
		{
			ModelProvider.E2InjectionOperation.SpareBitG742 = value;
		}

		/// <summary>
		/// The E1 callbacks target E1InjectionTxOperation, in line with the E1InjectionTxID
		/// subscription, while E2 to E4 use operation objects without the Tx suffix.
		/// </summary>
		private void OnE1Si0ValueChanged(Byte value)
		{
			ModelProvider.E1InjectionTxOperation.SpareBitSi0 = value;
		}

		private void OnE1Si1ValueChanged(Byte value)
		{
			ModelProvider.E1InjectionTxOperation.SpareBitSi1 = value;
		}

		private void OnE1Sa4ValueChanged(Byte value)
		{
			ModelProvider.E1InjectionTxOperation.SpareBitSa4 = value;
		}

		private void OnE1Sa5ValueChanged(Byte value)
		{
			ModelProvider.E1InjectionTxOperation.SpareBitSa5 = value;
		}

		private void OnE1Sa6ValueChanged(Byte value)
		{
			ModelProvider.E1InjectionTxOperation.SpareBitSa6 = value;
		}

		private void OnE1Sa7ValueChanged(Byte value)
		{
			ModelProvider.E1InjectionTxOperation.SpareBitSa7 = value;
		}

		private void OnE1Sa8ValueChanged(Byte value)
		{
			ModelProvider.E1InjectionTxOperation.SpareBitSa8 = value;
		}

		private void OnE1Ts16ValueChanged(Byte value)
		{
			ModelProvider.E1InjectionTxOperation.SpareBitTs16 = value;
		}

		/// <summary>
		/// Each case sets all four flags explicitly, so none keeps its default by accident. For
		/// example, E4E3E2 leaves only E1 false.
		/// </summary>
		private void InterpretPdhContent()
		{
			switch (LayoutParam.DsnPdhMappingTx)
			{
				case DsnPdhMapping.E4:
					m_e1Present = false;
					m_e2Present = false;
					m_e3Present = false;
					m_e4Present = true;
					break;
				case DsnPdhMapping.E4E3:
					m_e1Present = false;
					m_e2Present = false;
					m_e3Present = true;
					m_e4Present = true;
					break;
				case DsnPdhMapping.E4E3E2:
					m_e1Present = false;
					m_e2Present = true;
					m_e3Present = true;
					m_e4Present = true;
					break;
				case DsnPdhMapping.E4E3E2E1:
					m_e1Present = true;
					m_e2Present = true;
					m_e3Present = true;
					m_e4Present = true;
					break;
				case DsnPdhMapping.E3:
					m_e1Present = false;
					m_e2Present = false;
					m_e3Present = true;
					m_e4Present = false;
					break;
				case DsnPdhMapping.E3E2:
					m_e1Present = false;
					m_e2Present = true;
					m_e3Present = true;
					m_e4Present = false;
					break;
				case DsnPdhMapping.E3E2E1:
					m_e1Present = true;
					m_e2Present = true;
					m_e3Present = true;
					m_e4Present = false;
					break;
				case DsnPdhMapping.E2:
					m_e1Present = false;
					m_e2Present = true;
					m_e3Present = false;
					m_e4Present = false;
					break;
				case DsnPdhMapping.E2E1:
					m_e1Present = true;
					m_e2Present = true;
					m_e3Present = false;
					m_e4Present = false;
					break;
				case DsnPdhMapping.E1:
				// Ds3E1 is treated like E1, so only the E1 level is enabled.
				case DsnPdhMapping.Ds3E1:
					m_e1Present = true;
					m_e2Present = false;
					m_e3Present = false;
					m_e4Present = false;
					break;							
				default:
					// Any other mapping is passed to Guard.Throw as an exception. Since this runs
					// from the constructor, no presenter is produced for such a mapping.
					Guard.Throw(new Exception("Spare Bits page should not be available when PDH is not involved in the test"));
					break;
			}
		}
	}
}
