/*
 * Drives the receive side of a SONET/SDH trace and label results view for the RS, HOP and LOP
 * layers and for HOP and LOP TCM APIDs. Model subscriptions deliver statistic, injection, padding,
 * setup and TCM configuration objects to handlers. Those handlers cache each layer's expected
 * value, format, state and padding, retune that layer's translators and push data into view item
 * presenters. User edits travel back through the provider's control objects, and each received
 * trace is compared with the cached expected one to pick its text color. The LOP and TCM feeds are
 * added or removed at run time by EvaluateModelConnections as setup and TCM configuration change.
 */
using System;

using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
	#region Internal Types

	/// <summary>
	/// Fills the DbModelApplicationViewPresenter hooks: it creates presenters, sets label texts,
	/// subscribes to models and releases presenters. The RS, HOP and LOP layers each get a TIM
	/// check, a format list, an expected text, a padding list and a copy button. HOP TCM and LOP
	/// TCM each get a TIM check, an expected APID text, a padding list and a copy button. The model
	/// handlers dereference these presenters, so they must exist before the first model is
	/// delivered.
	/// </summary>
	internal sealed class TraceLabelResultPresenter : DbModelApplicationViewPresenter
	{
		#region Members

		/// <summary>
		/// Set once in the constructor and used by every handler: the view supplies the view items
		/// and color setters, and the provider supplies model IDs and the control objects that user
		/// edits are written to.
		/// </summary>
		private readonly ITraceLabelResultView m_resultView;
		private readonly ITraceLabelResultModelProvider m_resultModelProvider;

		/// <summary>
		/// Display-only presenters for the received traces. They are created without a change
		/// callback, so the user cannot edit them; each statistic handler fills them.
		/// </summary>
		private IDbDataT50ValueTextViewItemPresenter m_rsTraceReceivedPresenter;
		private IDbDataT50ValueTextViewItemPresenter m_hopTraceReceivedPresenter;
		private IDbDataT50ValueTextViewItemPresenter m_lopTraceReceivedPresenter;

		/// <summary>
		/// RS expected-trace controls. The HOP and LOP groups below follow the same pattern, and
		/// every change callback writes to that layer's injection control object.
		/// </summary>
		private IDbDataBoolBooleanViewItemPresenter m_rxRsTimPresenter;
		private IDbDataValidListViewItemPresenter<TraceFormat> m_rxRsFormatPresenter;
		private IDbDataT50ValueTextViewItemPresenter m_rxRsExpectedPresenter;
		private IDbDataValidListViewItemPresenter<T50Padding> m_rxRsPaddingPresenter;

		private IDbDataBoolBooleanViewItemPresenter m_rxHopTimPresenter;
		private IDbDataValidListViewItemPresenter<TraceFormat> m_rxHopFormatPresenter;
		private IDbDataT50ValueTextViewItemPresenter m_rxHopExpectedPresenter;
		private IDbDataValidListViewItemPresenter<T50Padding> m_rxHopPaddingPresenter;

		private IDbDataBoolBooleanViewItemPresenter m_rxLopTimPresenter;
		private IDbDataValidListViewItemPresenter<TraceFormat> m_rxLopFormatPresenter;
		private IDbDataT50ValueTextViewItemPresenter m_rxLopExpectedPresenter;
		private IDbDataValidListViewItemPresenter<T50Padding> m_rxLopPaddingPresenter;

		private IDbDataValueTextViewItemPresenter m_hopLabelReceivedPresenter;
		private IDbDataValueTextViewItemPresenter m_lopLabelReceivedPresenter;

		private IDbDataBoolBooleanViewItemPresenter m_rxHopPlmLabelPresenter;
		/// <summary>
		/// Expected HOP label, chosen from the PathSignalLabel reference list for the receive mode.
		/// </summary>
		private IDbDataValidListViewItemPresenter<PathSignalLabel> m_rxHopOhPresenter;


		/// <summary>
		/// Only one of the two LOP expected-label presenters below is created, depending on
		/// LoTypeRx. The other stays null, and every handler that uses one first makes the same
		/// LoTypeRx test.
		/// </summary>
		private IDbDataBoolBooleanViewItemPresenter m_rxLopPlmLabelPresenter;
		private IDbDataValidListViewItemPresenter<VtSignalLabel> m_rxLopOhPresenter;
		private IDbDataValidListViewItemPresenter<PathSignalLabel> m_rxTu3LopOhPresenter;

		/// <summary>
		/// Expected trace format last read from each layer's injection model. It is the key into
		/// ExpectedTraceMessages, it chooses the 16-byte or 64-byte padding, and it is passed with
		/// every expected-trace write.
		/// </summary>
		private TraceFormat m_rxRsCurrentTraceFormatValue;
		private TraceFormat m_rxHopCurrentTraceFormatValue;
		private TraceFormat m_rxLopCurrentTraceFormatValue;

		private IDbDataT50ValueTextViewItemPresenter m_hopTcmReceivedPresenter;
		private IDbDataT50ValueTextViewItemPresenter m_lopTcmReceivedPresenter;

		private IDbDataT50ValueTextViewItemPresenter m_rxTcmHopPresenter;
		private IDbDataBoolBooleanViewItemPresenter m_rxTcmHopAlarmTimPresenter;

		private IDbDataT50ValueTextViewItemPresenter m_rxTcmLopPresenter;
		private IDbDataBoolBooleanViewItemPresenter m_rxTcmLopAlarmTimPresenter;
		private IDbDataValidListViewItemPresenter<T50Padding> m_rxTcmHopPaddingPresenter;
		private IDbDataValidListViewItemPresenter<T50Padding> m_rxTcmLopPaddingPresenter;

		/// <summary>
		/// Conditions read from the setup and TCM configuration models. EvaluateModelConnections
		/// compares them with the connected flags below.
		/// </summary>
		private bool m_lopPresent;
		private bool m_hopTcmEnable;
		private bool m_lopTcmEnable;

		/// <summary>
		/// Tell whether each group of three subscriptions is currently in the distribution order. A
		/// group is therefore added or removed only once per change of its condition, and a
		/// repeated model delivery with the same value changes nothing.
		/// </summary>
		private bool m_lopModelsConnected;
		private bool m_tcmModelsConnected;
		private bool m_lopTcmModelsConnected;

		private ITraceLabelTxRxLayoutParam m_traceLabelLayoutParam;

		/// <summary>
		/// Translators for the received traces. Each statistic delivery sets their TraceFormat
		/// before the new trace is shown.
		/// </summary>
		private SonetSdhT50ReceivedTraceLabelValueTranslator m_rsTraceReceivedT50ValueTranslator;
		private SonetSdhT50ReceivedTraceLabelValueTranslator m_hopTraceReceivedT50ValueTranslator;
		private SonetSdhT50ReceivedTraceLabelValueTranslator m_lopTraceReceivedT50ValueTranslator;

		/// <summary>
		/// Translators for the editable expected traces. The injection handler sets their
		/// TraceFormat and the padding handler sets their Padding. GetStringContainerT50 reads
		/// their padding character when it builds a value to write.
		/// </summary>
		private SonetSdhT50ValueTranslator m_rxRsT50ValueTranslator;
		private SonetSdhT50ValueTranslator m_rxHopT50ValueTranslator;
		private SonetSdhT50ValueTranslator m_rxLopT50ValueTranslator;

		/// <summary>
		/// APID translators. The received ones are only created and passed to presenters, while the
		/// expected ones also get their Padding from the 16-byte TCM padding setting.
		/// </summary>
		private SonetSdhApidReceivedTraceLabelValueTranslator m_hopTcmReceivedSonetSdhApidValueTranslator;
		private SonetSdhApidReceivedTraceLabelValueTranslator m_lopTcmReceivedSonetSdhApidValueTranslator;

		private SonetSdhApidValueTranslator m_rxTcmHopSonetSdhApidValueTranslator;
		private SonetSdhApidValueTranslator m_rxTcmLopSonetSdhApidValueTranslator;

		/// <summary>
		/// Last expected value read from each injection model. It is the baseline for the equality
		/// check that suppresses redundant writes, the text re-sent after a padding change, and the
		/// reference for the mismatch color.
		/// </summary>
		private IStringContainerT50 m_rxRsCurrentTrace;
		private IStringContainerT50 m_rxHopCurrentTrace;
		private IStringContainerT50 m_rxLopCurrentTrace;

		private IStringContainerT50 m_rxTcmHopCurrentApid;
		private IStringContainerT50 m_rxTcmLopCurrentApid;

		/// <summary>
		/// Written only by the TIM selection handlers and read when received traces are colored. A
		/// mismatch turns the text to the mismatch color only while the matching flag is true.
		/// </summary>
		private bool m_rxRsCurrentEnableTim;
		private bool m_rxHopCurrentEnableTim;
		private bool m_rxLopCurrentEnableTim;

		private bool m_rxTcmHopCurrentEnableTim;
		private bool m_rxTcmLopCurrentEnableTim;

		/// <summary>
		/// Whether the stored expected value is Editable. Only then is it re-sent after a padding
		/// change. The padding settings are cached so that an injection update can re-apply them.
		/// </summary>
		private DataState m_rxRsTraceState;
		private IDbTracesLabelsPaddingSettings m_rxRsPaddingSettings;
		private DataState m_rxHopTraceState;
		private IDbTracesLabelsPaddingSettings m_rxHopPaddingSettings;
		private DataState m_rxLopTraceState;
		private IDbTracesLabelsPaddingSettings m_rxLopPaddingSettings;
		private DataState m_rxTcmHopTraceState;
		private IDbTracesLabelsPaddingSettings m_rxTcmHopPaddingSettings;
		private DataState m_rxTcmLopTraceState;
		private IDbTracesLabelsPaddingSettings m_rxTcmLopPaddingSettings;

		/// <summary>
		/// Copy-from-received buttons. Each one triggers CopyTraceFromReceived on its layer's
		/// control object, and the injection handlers bind them to the models' copy operation.
		/// </summary>
		private IDbDataButtonViewItemPresenter m_rxRsCopyRxPresenter;
		private IDbDataButtonViewItemPresenter m_rxHopCopyRxPresenter;
		private IDbDataButtonViewItemPresenter m_rxLopCopyRxPresenter;

		private IDbDataButtonViewItemPresenter m_rxTcmHopCopyRxPresenter;
		private IDbDataButtonViewItemPresenter m_rxTcmLopCopyRxPresenter;

		#endregion Members

		/// <summary>
		/// Signature of the view's SetForeColor… methods, so that CompareReveivedToExpected can
		/// color any of the five received-value items.
		/// </summary>
		public delegate void SetTraceForeColorDelegate(TraceForeColor traceForeColor);

		/// <summary>
		/// Checks the view, the model provider and the layout parameter for null. The distribution
		/// manager factory and the item presenter factory go to the base class unchecked here.
		/// </summary>
		public TraceLabelResultPresenter(ITraceLabelResultView setupView
									   , ITraceLabelResultModelProvider setupModelProvider
									   , IModelDistributionManagerFactory modelDistributionManager
									   , IViewItemPresenterFactory viewItemPresenterFactory
									   , ITraceLabelTxRxLayoutParam traceLabelLayoutParam)
			: base(setupView
				 , modelDistributionManager
				 , viewItemPresenterFactory)
		{
			Guard.ThrowIfParamNull(setupView, "setupView");
			Guard.ThrowIfParamNull(setupModelProvider, "setupModelProvider");
			Guard.ThrowIfParamNull(traceLabelLayoutParam, "traceLabelLayoutParam");

			m_resultView = setupView;
			m_resultModelProvider = setupModelProvider;
			m_traceLabelLayoutParam = traceLabelLayoutParam;
		}

		#region DbModelApplicationViewPresenter Members

		/// <summary>
		/// Builds every view item presenter and its translator, then registers them with the base
		/// class. The translators are kept in fields because the model handlers change their format
		/// and padding later, and the display follows from those changes.
		/// </summary>
		protected override void OnRegisterViewItemPresenter()
		{
			m_rsTraceReceivedT50ValueTranslator = new SonetSdhT50ReceivedTraceLabelValueTranslator();
			m_rsTraceReceivedPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter(m_resultView.RsTraceReceived
																										  , m_rsTraceReceivedT50ValueTranslator);

			m_hopTraceReceivedT50ValueTranslator = new SonetSdhT50ReceivedTraceLabelValueTranslator();
			m_hopTraceReceivedPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter(m_resultView.HopTraceReceived
																										   , m_hopTraceReceivedT50ValueTranslator);

			m_lopTraceReceivedT50ValueTranslator = new SonetSdhT50ReceivedTraceLabelValueTranslator();
			m_lopTraceReceivedPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter(m_resultView.LopTraceReceived
																											, m_lopTraceReceivedT50ValueTranslator);

			m_rxRsTimPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_resultView.RxRsTim
																								 , OnRxRsTimSelectionChanged);

			m_rxRsFormatPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<TraceFormat>(m_resultView.RxRsFormat
																											   , new ValidListReferenceTraceFormatRx().ReferenceList
																											   , OnRxRsFormatSelectionChanged);

			m_rxRsT50ValueTranslator = new SonetSdhT50ValueTranslator();

			m_rxRsExpectedPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter(m_resultView.RxRsExpected
																										 , m_rxRsT50ValueTranslator
																										 , OnRxRsExpectedTraceChanged
																										 , LanguageResources.EnterTraceMsg);

			//Link the state of the view items to the presenter (so that it can be displayed in a red color when it is not applied)
			m_rxRsExpectedPresenter.LinkStateDependantViewItem(m_resultView.RxRsPadding);

			m_rxRsPaddingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<T50Padding>(m_resultView.RxRsPadding
																										 , new ValidListReferencePadding().ReferenceList
																										 , OnRxRsPaddingSelectionChanged
																										 , true);

			m_rxRsCopyRxPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(m_resultView.RxRsCopyRx, OnRxRsCopyRxApplied);

			m_rxHopTimPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_resultView.RxHopTim
																								  , OnRxHopTimSelectionChanged);

			m_rxHopFormatPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<TraceFormat>(m_resultView.RxHopFormat
																											   , new ValidListReferenceTraceFormatRx().ReferenceList
																											   , OnRxHopFormatSelectionChanged);
			m_rxHopT50ValueTranslator = new SonetSdhT50ValueTranslator();

			m_rxHopExpectedPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter(m_resultView.RxHopExpectedTrace
																										 , m_rxHopT50ValueTranslator
																										 , OnRxHopExpectedTraceChanged
																										 , LanguageResources.EnterTraceMsg);

			//Link the state of the view items to the presenter (so that it can be displayed in a red color when it is not applied)
			m_rxHopExpectedPresenter.LinkStateDependantViewItem(m_resultView.RxHopPadding);

			m_rxHopPaddingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<T50Padding>(m_resultView.RxHopPadding
																										 , new ValidListReferencePadding().ReferenceList
																										 , OnRxHopPaddingSelectionChanged
																										 , true);

			m_rxHopCopyRxPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(m_resultView.RxHopCopyRx, OnRxHopCopyRxApplied);

			m_rxLopTimPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_resultView.RxLopTim
																								  , OnRxLopTimSelectionChanged);

			m_rxLopFormatPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<TraceFormat>(m_resultView.RxLopFormat
																											   , new ValidListReferenceTraceFormatRx().ReferenceList
																											   , OnRxLopFormatSelectionChanged);
			m_rxLopT50ValueTranslator = new SonetSdhT50ValueTranslator();

			m_rxLopExpectedPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter(m_resultView.RxLopExpectedTrace
																									     , m_rxLopT50ValueTranslator
																									     , OnRxLopExpectedTraceChanged
																									     , LanguageResources.EnterTraceMsg);

			//Link the state of the view items to the presenter (so that it can be displayed in a red color when it is not applied)
			m_rxLopExpectedPresenter.LinkStateDependantViewItem(m_resultView.RxLopPadding);

			m_rxLopPaddingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<T50Padding>(m_resultView.RxLopPadding
																										 , new ValidListReferencePadding().ReferenceList
																										 , OnRxLopPaddingSelectionChanged
																										 , true);

			m_rxLopCopyRxPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(m_resultView.RxLopCopyRx, OnRxLopCopyRxApplied);

			// The receive mode is read once and decides the label translators and reference lists
			// built below. Changing the mode later does not rebuild them.
			SonetSdhMode sonetSdhModeRx = m_traceLabelLayoutParam.SonetSdhModeRx;
			m_hopLabelReceivedPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(m_resultView.HopLabelReceived
																										 , new PathSignalLabelValueTranslator(sonetSdhModeRx));
			// The received LOP label translator is picked from LoTypeTx, while the expected LOP
			// label list below is picked from LoTypeRx.
			if (m_traceLabelLayoutParam.LoTypeTx != LoType.Tu3)
			{
				m_lopLabelReceivedPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(m_resultView.LopLabelReceived
																											, new VtSignalLabelValueTranslator(sonetSdhModeRx));
			}
			else
			{
				// Received lop label for TU3 is reported using the path signal label value translator.
				m_lopLabelReceivedPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter(m_resultView.LopLabelReceived
																											, new PathSignalLabelValueTranslator(sonetSdhModeRx));
			}
			m_rxHopPlmLabelPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_resultView.RxHopExpectedPlm
																										, OnRxHopPlmLabelSelectionChanged);

			m_rxHopOhPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<PathSignalLabel>(m_resultView.RxHopExpectedLabel
																								  , new ValidListReferencePathSignalLabelExpected(sonetSdhModeRx).ReferenceList
																								  , OnRxHopLabelExpectedSelectionChanged);

			m_rxLopPlmLabelPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_resultView.RxLopExpectedPlm
																										, OnRxLopPlmLabelSelectionChanged);

			// For any LoTypeRx other than Tu3, the expected LOP label is a VtSignalLabel. For Tu3
			// it is a PathSignalLabel, matching the IDbBasePathInjectionRx model that
			// RxLopReceivedHandler casts to in that case.
			if (m_traceLabelLayoutParam.LoTypeRx != LoType.Tu3)
			{
				m_rxLopOhPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<VtSignalLabel>(m_resultView.RxLopExpectedLabel
																												, new ValidListReferenceVtSignalLabelExpected(sonetSdhModeRx).ReferenceList
																												, OnRxLopLabelExpectedSelectionChanged);

				// Only register the Lop VT signal label optionally for setting the expected value
				RegisterViewItemPresenter(m_rxLopOhPresenter);
			}
			else
			{
				// Lop label for TU3 is tracked with the PSL value translator.
				m_rxTu3LopOhPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<PathSignalLabel>(m_resultView.RxLopExpectedLabel
																												, new ValidListReferencePathSignalLabelExpected(sonetSdhModeRx).ReferenceList
																												, OnRxTu3LopLabelExpectedSelectionChanged);

				// Only register the Lop PSL label optionally for setting the expected value
				RegisterViewItemPresenter(m_rxTu3LopOhPresenter);
			}

			m_hopTcmReceivedSonetSdhApidValueTranslator = new SonetSdhApidReceivedTraceLabelValueTranslator();
			m_hopTcmReceivedPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter(m_resultView.HopTcmReceived
																										 , m_hopTcmReceivedSonetSdhApidValueTranslator);

			m_lopTcmReceivedSonetSdhApidValueTranslator = new SonetSdhApidReceivedTraceLabelValueTranslator();
			m_lopTcmReceivedPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter(m_resultView.LopTcmReceived
																										  , m_lopTcmReceivedSonetSdhApidValueTranslator);

			m_rxTcmHopAlarmTimPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_resultView.RxTcmEnableHop
																										  , OnRxTcmEnableHopSelectionChanged);

			m_rxTcmHopSonetSdhApidValueTranslator = new SonetSdhApidValueTranslator();

			m_rxTcmHopPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter(m_resultView.RxTcmHop
																									 , m_rxTcmHopSonetSdhApidValueTranslator
																									 , OnRxTcmHopChanged
																									 , LanguageResources.EnterApidMsg);

			//Link the state of the view items to the presenter (so that it can be displayed in a red color when it is not applied)
			m_rxTcmHopPresenter.LinkStateDependantViewItem(m_resultView.RxTcmHopPadding);

			m_rxTcmHopPaddingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<T50Padding>(m_resultView.RxTcmHopPadding
																			  , new ValidListReferencePadding().ReferenceList
																			  , OnRxTcmHopPaddingSelectionChanged
																			  , true);

			// APID text entry is capped at the APID translator's MaxChar. Trace entry is instead
			// resized by format in each injection handler.
			m_rxTcmHopPresenter.MaxChar = SonetSdhApidValueTranslator.MaxChar;

			m_rxTcmHopCopyRxPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(m_resultView.HopTcmCopyRx
																								  , OnRxHopTcmCopyRxApplied);

			m_rxTcmLopAlarmTimPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_resultView.RxTcmEnableLop
																											, OnRxTcmEnableLopSelectionChanged);

			m_rxTcmLopSonetSdhApidValueTranslator = new SonetSdhApidValueTranslator();

			m_rxTcmLopPresenter = ViewItemPresenterFactory.CreateDbDataT50ValueTextViewItemPresenter(m_resultView.RxTcmLop
																									   , m_rxTcmLopSonetSdhApidValueTranslator
																									   , OnRxTcmLopChanged
																									   , LanguageResources.EnterApidMsg);

			//Link the state of the view items to the presenter (so that it can be displayed in a red color when it is not applied)
			m_rxTcmLopPresenter.LinkStateDependantViewItem(m_resultView.RxTcmLopPadding);

			m_rxTcmLopPaddingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<T50Padding>(m_resultView.RxTcmLopPadding
																			  , new ValidListReferencePadding().ReferenceList
																			  , OnRxTcmLopPaddingSelectionChanged
																			  , true);


			m_rxTcmLopPresenter.MaxChar = SonetSdhApidValueTranslator.MaxChar;

			m_rxTcmLopCopyRxPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(m_resultView.LopTcmCopyRx
																								   , OnRxLopTcmCopyRxApplied);

			// Registers the presenters created above. The LOP expected-label presenter was already
			// registered inside the LoTypeRx branch, because only one of its two variants exists.
			RegisterViewItemPresenter(m_rsTraceReceivedPresenter);
			RegisterViewItemPresenter(m_hopTraceReceivedPresenter);
			RegisterViewItemPresenter(m_lopTraceReceivedPresenter);

			RegisterViewItemPresenter(m_rxRsTimPresenter);
			RegisterViewItemPresenter(m_rxRsFormatPresenter);
			RegisterViewItemPresenter(m_rxRsExpectedPresenter);
			RegisterViewItemPresenter(m_rxRsPaddingPresenter);
			RegisterViewItemPresenter(m_rxRsCopyRxPresenter);

			RegisterViewItemPresenter(m_rxHopTimPresenter);
			RegisterViewItemPresenter(m_rxHopFormatPresenter);
			RegisterViewItemPresenter(m_rxHopExpectedPresenter);
			RegisterViewItemPresenter(m_rxHopPaddingPresenter);
			RegisterViewItemPresenter(m_rxHopCopyRxPresenter);

			RegisterViewItemPresenter(m_rxLopTimPresenter);
			RegisterViewItemPresenter(m_rxLopFormatPresenter);
			RegisterViewItemPresenter(m_rxLopExpectedPresenter);
			RegisterViewItemPresenter(m_rxLopPaddingPresenter);
			RegisterViewItemPresenter(m_rxLopCopyRxPresenter);

			RegisterViewItemPresenter(m_hopLabelReceivedPresenter);
			RegisterViewItemPresenter(m_lopLabelReceivedPresenter);
			RegisterViewItemPresenter(m_rxHopPlmLabelPresenter);
			RegisterViewItemPresenter(m_rxHopOhPresenter);
			RegisterViewItemPresenter(m_rxLopPlmLabelPresenter);

			RegisterViewItemPresenter(m_hopTcmReceivedPresenter);
			RegisterViewItemPresenter(m_lopTcmReceivedPresenter);

			RegisterViewItemPresenter(m_rxTcmHopAlarmTimPresenter);
			RegisterViewItemPresenter(m_rxTcmHopPresenter);
			RegisterViewItemPresenter(m_rxTcmHopPaddingPresenter);
			RegisterViewItemPresenter(m_rxTcmHopCopyRxPresenter);

			RegisterViewItemPresenter(m_rxTcmLopAlarmTimPresenter);
			RegisterViewItemPresenter(m_rxTcmLopPresenter);
			RegisterViewItemPresenter(m_rxTcmLopPaddingPresenter);
			RegisterViewItemPresenter(m_rxTcmLopCopyRxPresenter);
		}

		/// <summary>
		/// Only sets the static label texts. SetupStringLabels throws for a receive mode other than
		/// Sonet or Sdh, so such a mode fails when the view connects.
		/// </summary>
		protected override void OnApplicationConnectView()
		{
			SetupStringLabels();
		}

		/// <summary>
		/// Subscribes to the feeds that always apply. The LOP and TCM statistic, injection and
		/// padding feeds are left to EvaluateModelConnections, which the setup and TCM
		/// configuration handlers below trigger. If the provider has no LOP TCM configuration ID,
		/// m_lopTcmEnable stays false and the LOP TCM feeds are never connected.
		/// </summary>
		protected override void OnApplicationConnectModels()
		{
			// HopTcmConfigurationRcCoupled model
			ModelDistributionOrder.Add(Distribution.Of(m_resultModelProvider.HopTcmConfigurationRxID).To(HopTcmConfigurationRxReceivedHandler));

			// LopTcmConfigurationRcCoupled model
			if (m_resultModelProvider.LopTcmConfigurationRxID != null)
			{
				ModelDistributionOrder.Add(Distribution.Of(m_resultModelProvider.LopTcmConfigurationRxID).To(LopTcmConfigurationRxReceivedHandler));
			}

			// SONET/SDH Setup Rx Model (DbSonetSdhSetup)
			ModelDistributionOrder.Add(Distribution.Of(m_resultModelProvider.SonetSdhSetupRxID).To(SonetSdhSetupRxReceivedHandler));

			// Rs Statistic Rx Model 
			ModelDistributionOrder.Add(Distribution.Of(m_resultModelProvider.RsStatisticRxID).To(RxRsStatisticReceivedHandler).At(DeliveryRate.Instant));

			// Hop Statistic Rx Model 
			ModelDistributionOrder.Add(Distribution.Of(m_resultModelProvider.HopStatisticRxID).To(RxHopStatisticReceivedHandler).At(DeliveryRate.Instant));

			// Rs Injection Rx Model (DbRsInjection)
			ModelDistributionOrder.Add(Distribution.Of(m_resultModelProvider.RsInjectionRxID).To(RxRsReceivedHandler));

			// Hop Injection Rx Model (DbInjection)
			ModelDistributionOrder.Add(Distribution.Of(m_resultModelProvider.HopInjectionRxID).To(RxHopReceivedHandler));

			// Rs Trace Label Padding Settings Rx Model
			ModelDistributionOrder.Add(Distribution.Of(m_resultModelProvider.RsTraceLabelPaddingSettingsRxID).To(RsTraceLabelPaddingSettingsRxReceivedHandler));

			// Hop Trace Label Padding Settings Rx Model
			ModelDistributionOrder.Add(Distribution.Of(m_resultModelProvider.HopTraceLabelPaddingSettingsRxID).To(HopTraceLabelPaddingSettingsRxReceivedHandler));
		}

		/// <summary>
		/// Drops the references to the view item presenters. The translators, the cached expected
		/// values, the padding settings and the connection flags are kept.
		/// </summary>
		protected override void OnApplicationDisconnectView()
		{
			m_rsTraceReceivedPresenter = null;
			m_hopTraceReceivedPresenter = null;
			m_lopTraceReceivedPresenter = null;

			m_rxRsTimPresenter = null;
			m_rxRsFormatPresenter = null;
			m_rxRsExpectedPresenter = null;
			m_rxRsPaddingPresenter = null;
			m_rxRsCopyRxPresenter = null;

			m_rxHopTimPresenter = null;
			m_rxHopFormatPresenter = null;
			m_rxHopExpectedPresenter = null;
			m_rxHopPaddingPresenter = null;
			m_rxHopCopyRxPresenter = null;

			m_rxLopTimPresenter = null;
			m_rxLopFormatPresenter = null;
			m_rxLopExpectedPresenter = null;
			m_rxLopPaddingPresenter = null;
			m_rxLopCopyRxPresenter = null;

			m_hopLabelReceivedPresenter = null;
			m_lopLabelReceivedPresenter = null;

			m_rxHopPlmLabelPresenter = null;
			m_rxHopOhPresenter = null;
			m_rxLopPlmLabelPresenter = null;
			m_rxLopOhPresenter = null;
			m_rxTu3LopOhPresenter = null;

			m_hopTcmReceivedPresenter = null;
			m_lopTcmReceivedPresenter = null;

			m_rxTcmHopPresenter = null;
			m_rxTcmHopAlarmTimPresenter = null;

			m_rxTcmLopPresenter = null;

			m_rxTcmHopCopyRxPresenter = null;
			m_rxTcmLopAlarmTimPresenter = null;

			m_rxTcmHopPaddingPresenter = null;
			m_rxTcmLopPaddingPresenter = null;
			m_rxTcmLopCopyRxPresenter = null;
		}
		#endregion DbModelApplicationViewPresenter Members

		#region Rx Models Handler

		/// <summary>
		/// Shows the received RS trace. The translator format and MaxChar are set before SetDbData,
		/// so the new text is decoded and sized for the format that arrived with it. The text is
		/// then colored against the cached expected trace.
		/// </summary>
		private void RxRsStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			// set translator entry
			var rxRsStatistic = (IDbRsStatisticRx)dataModel;
			m_rsTraceReceivedT50ValueTranslator.TraceFormat = rxRsStatistic.TraceFormat.Value;

			m_rsTraceReceivedPresenter.MaxChar = T50ValueTranslator<IStringContainerT50>.GetMaxChar(rxRsStatistic.TraceFormat.Value);
			m_rsTraceReceivedPresenter.SetDbData(rxRsStatistic.TraceMessage);
			CompareReveivedToExpected(rxRsStatistic.TraceMessage.Value, m_rxRsCurrentTrace, m_rxRsCurrentEnableTim, m_resultView.SetForeColorRsTraceReceived);
		}

		/// <summary>
		/// Same as the RS handler, and it also shows the received HOP path signal label.
		/// </summary>
		private void RxHopStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			// set translator entry
			var rxHopStatistic = (IDbBasePathStatisticRx)dataModel;
			m_hopTraceReceivedT50ValueTranslator.TraceFormat = rxHopStatistic.TraceFormat.Value;

			m_hopTraceReceivedPresenter.MaxChar = T50ValueTranslator<IStringContainerT50>.GetMaxChar(rxHopStatistic.TraceFormat.Value);
			m_hopTraceReceivedPresenter.SetDbData(rxHopStatistic.Trace);
			m_hopLabelReceivedPresenter.SetDbData(rxHopStatistic.PathSignalLabel);
			CompareReveivedToExpected(rxHopStatistic.Trace.Value, m_rxHopCurrentTrace, m_rxHopCurrentEnableTim, m_resultView.SetForeColorHopTraceReceived);

		}

		/// <summary>
		/// The statistic type depends on LoTypeRx: Tu3 delivers IDbBasePathStatisticRx with a Trace
		/// field, and other types deliver IDbLpStatisticRx with TraceMessage. Both are reduced to
		/// common locals, so the display steps below are shared.
		/// </summary>
		private void RxLopStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			// set translator entry
			IDbDataState lopTrace;
			IStringContainerT50 lopTraceValue;
			TraceFormat lopTraceFormat;
			IDbDataState pathSignalLabel;

			if (m_traceLabelLayoutParam.LoTypeRx == LoType.Tu3)
			{
				var rxLopStatistic = (IDbBasePathStatisticRx)dataModel;
				lopTrace = rxLopStatistic.Trace;
				lopTraceValue = rxLopStatistic.Trace.Value;
				lopTraceFormat = rxLopStatistic.TraceFormat.Value;
				pathSignalLabel = rxLopStatistic.PathSignalLabel;
			}
			else
			{
				var rxLopStatistic = (IDbLpStatisticRx)dataModel;
				lopTrace = rxLopStatistic.TraceMessage;
				lopTraceValue = rxLopStatistic.TraceMessage.Value;
				lopTraceFormat = rxLopStatistic.TraceFormat.Value;
				pathSignalLabel = rxLopStatistic.PathSignalLabel;
			}

			m_lopTraceReceivedT50ValueTranslator.TraceFormat = lopTraceFormat;

			m_lopTraceReceivedPresenter.MaxChar = T50ValueTranslator<IStringContainerT50>.GetMaxChar(lopTraceFormat);
			m_lopTraceReceivedPresenter.SetDbData(lopTrace);
			m_lopLabelReceivedPresenter.SetDbData(pathSignalLabel);
			CompareReveivedToExpected(lopTraceValue, m_rxLopCurrentTrace, m_rxLopCurrentEnableTim, m_resultView.SetForeColorLopTraceReceived);

		}

		// Rs Handlers
		private void OnRxRsTimSelectionChanged(bool args)
		{
			IDbRsInjectionRxCtrl rsInjectionRx = m_resultModelProvider.RsInjectionRxOperation;
			rsInjectionRx.EnableTim = args;
			m_rxRsCurrentEnableTim = args;
		}

		private void OnRxRsFormatSelectionChanged(TraceFormat args)
		{
			// set format for specified injection
			IDbRsInjectionRxCtrl rsInjectionRx = m_resultModelProvider.RsInjectionRxOperation;
			rsInjectionRx.ExpectedTraceFormat = args;
		}

		/// <summary>
		/// Pads the user's text with the translator's current padding character and writes it only
		/// if its encoding differs from the cached expected trace. The padding handlers call this
		/// method with the cached trace as well, and the same check stops a write when re-padding
		/// changes nothing. The value is always written under the cached format.
		/// </summary>
		private void OnRxRsExpectedTraceChanged(IStringContainerT50 args)
		{
			string currentTrace = m_rxRsCurrentTrace.StringEncoded;
			StringContainerT50 receivedStringContainerT50 = GetStringContainerT50(args, m_rxRsT50ValueTranslator);
			if (!receivedStringContainerT50.StringEncoded.Equals(currentTrace))
			{
				IDbRsInjectionRxCtrl rsInjectionRx = m_resultModelProvider.RsInjectionRxOperation;
				rsInjectionRx.SetExpectedTraceMessage(m_rxRsCurrentTraceFormatValue, receivedStringContainerT50);
			}
		}

		/// <summary>
		/// Writes the padding only for the 16-byte or the 64-byte format. For any other cached
		/// format the selection is not stored.
		/// </summary>
		private void OnRxRsPaddingSelectionChanged(T50Padding args)
		{
			IDbTracesLabelsPaddingSettingsCtrl rsSettings = m_resultModelProvider.RsTraceLabelPaddingSettingsRxOperation;
			if (m_rxRsCurrentTraceFormatValue == TraceFormat._16Bytes)
				rsSettings.SetCurrentPaddingFor16Bytes(args);
			else if (m_rxRsCurrentTraceFormatValue == TraceFormat._64Bytes)
				rsSettings.SetCurrentPaddingFor64Bytes(args);
		}

		private void OnRxRsCopyRxApplied()
		{
			IDbRsInjectionRxCtrl rsInjectionCtrl = m_resultModelProvider.RsInjectionRxOperation;
			rsInjectionCtrl.CopyTraceFromReceived();
		}

		/// <summary>
		/// Also called by RxRsReceivedHandler with the cached settings. Before the first padding
		/// model arrives that cache is null, so the call does nothing and the translator keeps its
		/// previous padding.
		/// </summary>
		private void RsTraceLabelPaddingSettingsRxReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			if (dataModel != null)
			{
				m_rxRsPaddingSettings = (IDbTracesLabelsPaddingSettings)dataModel;
				// Any format other than _16Bytes takes the 64-byte padding here, although the
				// selection handler writes padding only for _16Bytes and _64Bytes.
				if (m_rxRsCurrentTraceFormatValue == TraceFormat._16Bytes)
				{
					m_rxRsPaddingPresenter.SetDbData(m_rxRsPaddingSettings.PaddingFor16Bytes);
					m_rxRsT50ValueTranslator.Padding = m_rxRsPaddingSettings.PaddingFor16Bytes.Value;
				}
				else
				{
					m_rxRsPaddingPresenter.SetDbData(m_rxRsPaddingSettings.PaddingFor64Bytes);
					m_rxRsT50ValueTranslator.Padding = m_rxRsPaddingSettings.PaddingFor64Bytes.Value;
				}

				// When the stored expected trace is Editable, it is sent again so that it is
				// re-encoded with the new padding character. The equality check in
				// OnRxRsExpectedTraceChanged prevents a write when the re-encoded text is
				// unchanged, which stops a feedback loop between the model and this handler.
				if (m_rxRsTraceState == DataState.Editable)
				{
					OnRxRsExpectedTraceChanged(m_rxRsCurrentTrace);
				}
			}
		}

		/// <summary>
		/// The cached format, trace and state are stored before the padding handler is called,
		/// because that handler picks the 16-byte or 64-byte padding from the format and re-sends
		/// the cached trace when its state is Editable. The expected message shown is the one held
		/// under the current format in ExpectedTraceMessages.
		/// </summary>
		private void RxRsReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			IDbRsInjectionRx rsInjectionRx = (IDbRsInjectionRx)dataModel;
			m_rxRsCurrentTraceFormatValue = rsInjectionRx.ExpectedTraceFormat.Value;
			m_rxRsCurrentTrace = rsInjectionRx.ExpectedTraceMessages[m_rxRsCurrentTraceFormatValue].Value;
			m_rxRsTraceState = rsInjectionRx.ExpectedTraceMessages[m_rxRsCurrentTraceFormatValue].State;

			m_rxRsExpectedPresenter.MaxChar = T50ValueTranslator<IStringContainerT50>.GetMaxChar(m_rxRsCurrentTraceFormatValue);
			m_rxRsT50ValueTranslator.TraceFormat = m_rxRsCurrentTraceFormatValue;
			RsTraceLabelPaddingSettingsRxReceivedHandler(null, m_rxRsPaddingSettings);
			m_rxRsTimPresenter.SetDbData(rsInjectionRx.EnableTim);
			m_rxRsFormatPresenter.SetDbData(rsInjectionRx.ExpectedTraceFormat);
			m_rxRsExpectedPresenter.SetDbData(rsInjectionRx.ExpectedTraceMessages[m_rxRsCurrentTraceFormatValue]);
			m_rxRsCopyRxPresenter.SetDbData(rsInjectionRx.CopyTraceFromReceivedOperation);
		}

		// Hop Handlers
		private void OnRxHopTimSelectionChanged(bool args)
		{
			IDbBasePathInjectionRxCtrl hopInjectionRx = m_resultModelProvider.HopInjectionRxOperation;
			hopInjectionRx.TimMonitoringStatus = args;
			m_rxHopCurrentEnableTim = args;
		}

		private void OnRxHopFormatSelectionChanged(TraceFormat args)
		{
			// set format for specified injection
			IDbBasePathInjectionRxCtrl hopInjectionRx = m_resultModelProvider.HopInjectionRxOperation;
			hopInjectionRx.ExpectedTraceFormat = args;
		}

		private void OnRxHopExpectedTraceChanged(IStringContainerT50 args)
		{
			string currentTrace = m_rxHopCurrentTrace.StringEncoded;
			StringContainerT50 receivedStringContainerT50 = GetStringContainerT50(args, m_rxHopT50ValueTranslator);
			if (!receivedStringContainerT50.StringEncoded.Equals(currentTrace))
			{
				IDbBasePathInjectionRxCtrl hopInjectionRx = m_resultModelProvider.HopInjectionRxOperation;
				hopInjectionRx.SetExpectedTraceMessage(m_rxHopCurrentTraceFormatValue, receivedStringContainerT50);
			}
		}

		private void OnRxHopPaddingSelectionChanged(T50Padding args)
		{
			IDbTracesLabelsPaddingSettingsCtrl hopSettings = m_resultModelProvider.HopTraceLabelPaddingSettingsRxOperation;
			if (m_rxHopCurrentTraceFormatValue == TraceFormat._16Bytes)
				hopSettings.SetCurrentPaddingFor16Bytes(args);
			else if (m_rxHopCurrentTraceFormatValue == TraceFormat._64Bytes)
				hopSettings.SetCurrentPaddingFor64Bytes(args);
		}

		private void OnRxHopCopyRxApplied()
		{
			IDbBasePathInjectionRxCtrl hopInjectionCtrl = m_resultModelProvider.HopInjectionRxOperation;
			hopInjectionCtrl.CopyTraceFromReceived();
		}

		/// <summary>
		/// The else branch applies the 64-byte padding to every format that is not _16Bytes.
		/// </summary>
		private void HopTraceLabelPaddingSettingsRxReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			if (dataModel != null)
			{
				m_rxHopPaddingSettings = (IDbTracesLabelsPaddingSettings)dataModel;
				if (m_rxHopCurrentTraceFormatValue == TraceFormat._16Bytes)
				{
					m_rxHopPaddingPresenter.SetDbData(m_rxHopPaddingSettings.PaddingFor16Bytes);
					m_rxHopT50ValueTranslator.Padding = m_rxHopPaddingSettings.PaddingFor16Bytes.Value;
				}
				else
				{
					m_rxHopPaddingPresenter.SetDbData(m_rxHopPaddingSettings.PaddingFor64Bytes);
					m_rxHopT50ValueTranslator.Padding = m_rxHopPaddingSettings.PaddingFor64Bytes.Value;
				}

				// When the stored HOP expected trace is Editable, it is re-sent so that it is
				// re-encoded with the new padding. The equality check avoids a write if nothing
				// changed.
				if (m_rxHopTraceState == DataState.Editable)
				{
					OnRxHopExpectedTraceChanged(m_rxHopCurrentTrace);
				}
			}
		}

		/// <summary>
		/// Same order as the RS handler, since format and trace must be cached before padding is
		/// applied. It also loads the PLM monitoring status and the expected path signal label,
		/// which the RS model does not have.
		/// </summary>
		private void RxHopReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			IDbBasePathInjectionRx hopInjectionRx = (IDbBasePathInjectionRx)dataModel;
			m_rxHopCurrentTraceFormatValue = hopInjectionRx.ExpectedTraceFormat.Value;
			m_rxHopCurrentTrace = hopInjectionRx.ExpectedTraceMessages[m_rxHopCurrentTraceFormatValue].Value;
			m_rxHopTraceState = hopInjectionRx.ExpectedTraceMessages[m_rxHopCurrentTraceFormatValue].State;

			m_rxHopExpectedPresenter.MaxChar = T50ValueTranslator<IStringContainerT50>.GetMaxChar(m_rxHopCurrentTraceFormatValue);
			m_rxHopT50ValueTranslator.TraceFormat = m_rxHopCurrentTraceFormatValue;
			HopTraceLabelPaddingSettingsRxReceivedHandler(null, m_rxHopPaddingSettings);
			m_rxHopTimPresenter.SetDbData(hopInjectionRx.TimMonitoringStatus);
			m_rxHopFormatPresenter.SetDbData(hopInjectionRx.ExpectedTraceFormat);
			m_rxHopExpectedPresenter.SetDbData(hopInjectionRx.ExpectedTraceMessages[m_rxHopCurrentTraceFormatValue]);
			m_rxHopCopyRxPresenter.SetDbData(hopInjectionRx.CopyTraceFromReceivedOperation);
			m_rxHopPlmLabelPresenter.SetDbData(hopInjectionRx.PlmMonitoringStatus);
			m_rxHopOhPresenter.SetDbData(hopInjectionRx.ExpectedPathSignalLabel);
		}

		// Lop Handlers
		private void OnRxLopTimSelectionChanged(bool args)
		{
			// Chooses the control object by LoTypeRx: Tu3 writes to the base path injection, and
			// every other type writes to the LP injection.
			if (m_traceLabelLayoutParam.LoTypeRx != LoType.Tu3)
			{
				IDbLpInjectionRxCtrl lopInjectionRx = m_resultModelProvider.LopInjectionRxOperation;
				lopInjectionRx.TimMonitoringStatus = args;
			}
			else
			{
				IDbBasePathInjectionRxCtrl tu3LopInjectionRx = m_resultModelProvider.Tu3LopInjectionRxOperation;
				tu3LopInjectionRx.TimMonitoringStatus = args;
			}
			m_rxLopCurrentEnableTim = args;
		}

		private void OnRxLopFormatSelectionChanged(TraceFormat args)
		{
			if (m_traceLabelLayoutParam.LoTypeRx != LoType.Tu3)
			{
				// set format for specified injection
				IDbLpInjectionRxCtrl lopInjectionRx = m_resultModelProvider.LopInjectionRxOperation;
				lopInjectionRx.ExpectedTraceFormat = args;
			}
			else
			{
				IDbBasePathInjectionRxCtrl hopInjectionRx = m_resultModelProvider.Tu3LopInjectionRxOperation;
				hopInjectionRx.ExpectedTraceFormat = args;
			}

		}

		/// <summary>
		/// Same padding and equality logic as the RS version. The write goes to the LP or the Tu3
		/// injection depending on LoTypeRx.
		/// </summary>
		private void OnRxLopExpectedTraceChanged(IStringContainerT50 args)
		{
			string currentTrace = m_rxLopCurrentTrace.StringEncoded;
			StringContainerT50 receivedStringContainerT50 = GetStringContainerT50(args, m_rxLopT50ValueTranslator);
			if (!receivedStringContainerT50.StringEncoded.Equals(currentTrace))
			{
				if (m_traceLabelLayoutParam.LoTypeRx != LoType.Tu3)
				{
					IDbLpInjectionRxCtrl lopInjectionRx = m_resultModelProvider.LopInjectionRxOperation;
					lopInjectionRx.SetExpectedTraceMessage(m_rxLopCurrentTraceFormatValue, receivedStringContainerT50);
				}
				else
				{
					IDbBasePathInjectionRxCtrl tu3LopInjectionRx = m_resultModelProvider.Tu3LopInjectionRxOperation;
					tu3LopInjectionRx.SetExpectedTraceMessage(m_rxLopCurrentTraceFormatValue, receivedStringContainerT50);
				}
			}
		}

		/// <summary>
		/// Like the RS and HOP handlers, it stores padding only for the 16-byte and 64-byte
		/// formats.
		/// </summary>
		private void OnRxLopPaddingSelectionChanged(T50Padding args)
		{
			IDbTracesLabelsPaddingSettingsCtrl lopSettings = m_resultModelProvider.LopTraceLabelPaddingSettingsRxOperation;
			if (m_rxLopCurrentTraceFormatValue == TraceFormat._16Bytes)
				lopSettings.SetCurrentPaddingFor16Bytes(args);
			else if (m_rxLopCurrentTraceFormatValue == TraceFormat._64Bytes)
				lopSettings.SetCurrentPaddingFor64Bytes(args);
		}

		private void OnRxLopCopyRxApplied()
		{
			if (m_traceLabelLayoutParam.LoTypeRx != LoType.Tu3)
			{
				IDbLpInjectionRxCtrl lopInjectionCtrl = m_resultModelProvider.LopInjectionRxOperation;
				lopInjectionCtrl.CopyTraceFromReceived();
			}
			else
			{
				IDbBasePathInjectionRxCtrl tu3LopInjectionCtrl = m_resultModelProvider.Tu3LopInjectionRxOperation;
				tu3LopInjectionCtrl.CopyTraceFromReceived();
			}
		}

		private void LopTraceLabelPaddingSettingsRxReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			if (dataModel != null)
			{
				m_rxLopPaddingSettings = (IDbTracesLabelsPaddingSettings)dataModel;
				if (m_rxLopCurrentTraceFormatValue == TraceFormat._16Bytes)
				{
					m_rxLopPaddingPresenter.SetDbData(m_rxLopPaddingSettings.PaddingFor16Bytes);
					m_rxLopT50ValueTranslator.Padding = m_rxLopPaddingSettings.PaddingFor16Bytes.Value;
				}
				else
				{
					m_rxLopPaddingPresenter.SetDbData(m_rxLopPaddingSettings.PaddingFor64Bytes);
					m_rxLopT50ValueTranslator.Padding = m_rxLopPaddingSettings.PaddingFor64Bytes.Value;
				}
				// When the stored LOP expected trace is Editable, it is re-sent so that it is
				// re-encoded with the new padding.
				if (m_rxLopTraceState == DataState.Editable)
				{
					OnRxLopExpectedTraceChanged(m_rxLopCurrentTrace);
				}
			}
		}

		/// <summary>
		/// Reads the LP or the Tu3 injection model into shared locals and updates whichever
		/// expected-label presenter exists for this LoTypeRx. The common steps then run in the same
		/// order as the RS handler: format and trace are cached before the padding handler is
		/// called.
		/// </summary>
		private void RxLopReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			// Default Lop 
			IDbDataState timMonitoringStatus;
			IDbDataState lopInjTraceFormat;
			IDbDataState lopInjTraceMessage;
			IDbDataState plmMonitoringStatus;
			IStringContainerT50 lopExpectedTrace;
			IDbDataState copyTraceFromRecvOp;

			if (m_traceLabelLayoutParam.LoTypeRx != LoType.Tu3)
			{
				IDbLpInjectionRx lopInjectionRx = (IDbLpInjectionRx)dataModel;
				m_rxLopCurrentTraceFormatValue = lopInjectionRx.ExpectedTraceFormat.Value;
				timMonitoringStatus = lopInjectionRx.TimMonitoringStatus;
				lopInjTraceFormat = lopInjectionRx.ExpectedTraceFormat;
				lopInjTraceMessage = lopInjectionRx.ExpectedTraceMessages[m_rxLopCurrentTraceFormatValue];
				plmMonitoringStatus = lopInjectionRx.PlmMonitoringStatus;
				lopExpectedTrace = lopInjectionRx.ExpectedTraceMessages[m_rxLopCurrentTraceFormatValue].Value;
				copyTraceFromRecvOp = lopInjectionRx.CopyTraceFromReceivedOperation;
				m_rxLopOhPresenter.SetDbData(lopInjectionRx.ExpectedPathSignalLabel);
			}
			else
			{
				//Handle differences of mapping type 7D (overlaid as TU3) mapping type
				IDbBasePathInjectionRx lopInjectionRx = (IDbBasePathInjectionRx)dataModel;
				m_rxLopCurrentTraceFormatValue = lopInjectionRx.ExpectedTraceFormat.Value;
				timMonitoringStatus = lopInjectionRx.TimMonitoringStatus;
				lopInjTraceFormat = lopInjectionRx.ExpectedTraceFormat;
				lopInjTraceMessage = lopInjectionRx.ExpectedTraceMessages[m_rxLopCurrentTraceFormatValue];
				plmMonitoringStatus = lopInjectionRx.PlmMonitoringStatus;
				lopExpectedTrace = lopInjectionRx.ExpectedTraceMessages[m_rxLopCurrentTraceFormatValue].Value;
				copyTraceFromRecvOp = lopInjectionRx.CopyTraceFromReceivedOperation;
				m_rxTu3LopOhPresenter.SetDbData(lopInjectionRx.ExpectedPathSignalLabel);
			}



			// Cached only after the branch, because the padding handler called below needs both
			// the trace and its state.
			m_rxLopCurrentTrace = lopExpectedTrace;
			m_rxLopTraceState = lopInjTraceMessage.State;

			m_rxLopExpectedPresenter.MaxChar = T50ValueTranslator<IStringContainerT50>.GetMaxChar(m_rxLopCurrentTraceFormatValue);
			m_rxLopT50ValueTranslator.TraceFormat = m_rxLopCurrentTraceFormatValue;
			LopTraceLabelPaddingSettingsRxReceivedHandler(null, m_rxLopPaddingSettings);
			m_rxLopTimPresenter.SetDbData(timMonitoringStatus);
			m_rxLopFormatPresenter.SetDbData(lopInjTraceFormat);
			m_rxLopExpectedPresenter.SetDbData(lopInjTraceMessage);
			m_rxLopPlmLabelPresenter.SetDbData(plmMonitoringStatus);
			m_rxLopCopyRxPresenter.SetDbData(copyTraceFromRecvOp);
		}

		/// <summary>
		/// HOP expected-label and PLM edits always go to the HOP injection. The LOP versions below
		/// select the injection by LoTypeRx.
		/// </summary>
		private void OnRxHopLabelExpectedSelectionChanged(PathSignalLabel args)
		{
			IDbBasePathInjectionRxCtrl hopInjectionRx = m_resultModelProvider.HopInjectionRxOperation;
			hopInjectionRx.ExpectedPathSignalLabel = args;
		}

		private void OnRxHopPlmLabelSelectionChanged(bool args)
		{
			IDbBasePathInjectionRxCtrl hopInjectionRx = m_resultModelProvider.HopInjectionRxOperation;
			hopInjectionRx.PlmMonitoringStatus = args;
		}

		private void OnRxLopPlmLabelSelectionChanged(bool args)
		{
			if (m_traceLabelLayoutParam.LoTypeRx != LoType.Tu3)
			{
				IDbLpInjectionRxCtrl lopInjectionRx = m_resultModelProvider.LopInjectionRxOperation;
				lopInjectionRx.PlmMonitoringStatus = args;
			}
			else
			{
				IDbBasePathInjectionRxCtrl tu3LopInjectionRx = m_resultModelProvider.Tu3LopInjectionRxOperation;
				tu3LopInjectionRx.PlmMonitoringStatus = args;
			}
		}

		/// <summary>
		/// Writes only when LoTypeRx is not Tu3, the same case in which its presenter was created.
		/// </summary>
		private void OnRxLopLabelExpectedSelectionChanged(VtSignalLabel args)
		{
			if (m_traceLabelLayoutParam.LoTypeRx != LoType.Tu3)
			{
				IDbLpInjectionRxCtrl lopInjectionRx = m_resultModelProvider.LopInjectionRxOperation;
				lopInjectionRx.ExpectedPathSignalLabel = args;
			}
		}

		/// <summary>
		/// Mirror of the VT label handler: it acts only for Tu3, where the PathSignalLabel
		/// presenter exists.
		/// </summary>
		private void OnRxTu3LopLabelExpectedSelectionChanged(PathSignalLabel args)
		{
			if (m_traceLabelLayoutParam.LoTypeRx == LoType.Tu3)
			{
				IDbBasePathInjectionRxCtrl tu3LopInjectionRx = m_resultModelProvider.Tu3LopInjectionRxOperation;
				tu3LopInjectionRx.ExpectedPathSignalLabel = args;
			}
		}


		// Rx Hop Tcm
		private void HopTcmStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			IDbTcmStatisticRx hopTcmStatistic = (IDbTcmStatisticRx)dataModel;

			m_hopTcmReceivedPresenter.SetDbData(hopTcmStatistic.ReceivedApid);
			CompareReveivedToExpected(hopTcmStatistic.ReceivedApid.Value, m_rxTcmHopCurrentApid, m_rxTcmHopCurrentEnableTim, 
				m_resultView.SetForeColorHopTcmTraceReceived);
		}

		// Rx Lop Tcm
		private void LopTcmStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			IDbTcmStatisticRx lopTcmStatistic = (IDbTcmStatisticRx)dataModel;

			m_lopTcmReceivedPresenter.SetDbData(lopTcmStatistic.ReceivedApid);
			CompareReveivedToExpected(lopTcmStatistic.ReceivedApid.Value, m_rxTcmLopCurrentApid, m_rxTcmLopCurrentEnableTim, 
				m_resultView.SetForeColorLopTcmTraceReceived);
		}


		// Tcm Rx Hop Handler
		// GUI -> Model
		private void OnRxTcmEnableHopSelectionChanged(bool args)
		{
			IDbTcmInjectionRxCtrl hopTcmInjectionRx = m_resultModelProvider.HopTcmInjectionRxOperation;
			hopTcmInjectionRx.MonitoringAlarmTim = args;
			m_rxTcmHopCurrentEnableTim = args;
		}

		/// <summary>
		/// Builds an APID container from the entry with the current 16-byte padding character and
		/// writes it only if its encoding differs from the cached APID.
		/// </summary>
		private void OnRxTcmHopChanged(IStringContainerT50 args)
		{
			string currentApid = m_rxTcmHopCurrentApid.StringEncoded;
			ApidContainer receivedApidContainer = GetApidContainer(args, m_rxTcmHopSonetSdhApidValueTranslator);
			if (!(receivedApidContainer).StringEncoded.Equals(currentApid))
			{
				IDbTcmInjectionRxCtrl hopTcmInjectionRx = m_resultModelProvider.HopTcmInjectionRxOperation;
				hopTcmInjectionRx.ExpectedApid = receivedApidContainer;
			}
		}

		/// <summary>
		/// APIDs use only the 16-byte padding setting, whatever the trace format.
		/// </summary>
		private void OnRxTcmHopPaddingSelectionChanged(T50Padding args)
		{
			IDbTracesLabelsPaddingSettingsCtrl hopTcmSettings = m_resultModelProvider.HopTcmTraceLabelPaddingSettingsRxOperation;
			hopTcmSettings.SetCurrentPaddingFor16Bytes(args);
		}

		private void OnRxHopTcmCopyRxApplied()
		{
			IDbTcmInjectionRxCtrl hopTcmInjectionCtrl = m_resultModelProvider.HopTcmInjectionRxOperation;
			hopTcmInjectionCtrl.CopyTraceFromReceived();
		}

		/// <summary>
		/// Called with the cached settings by RxTcmHopReceivedHandler. Before the first TCM padding
		/// model arrives the cache is null and the call does nothing.
		/// </summary>
		private void HopTcmTraceLabelPaddingSettingsRxReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			if (dataModel != null)
			{
				m_rxTcmHopPaddingSettings = (IDbTracesLabelsPaddingSettings)dataModel;
				m_rxTcmHopPaddingPresenter.SetDbData(m_rxTcmHopPaddingSettings.PaddingFor16Bytes);
				m_rxTcmHopSonetSdhApidValueTranslator.Padding = m_rxTcmHopPaddingSettings.PaddingFor16Bytes.Value;

				// When the stored expected APID is Editable, it is re-sent so that it is rebuilt
				// with the new padding character. Nothing is written if the encoding is unchanged.
				if (m_rxTcmHopTraceState == DataState.Editable)
				{
					OnRxTcmHopChanged(m_rxTcmHopCurrentApid);										// new Apid based on new padding settings							
				}
			}
		}

		/// <summary>
		/// The APID and its state are cached before the padding handler runs, because that handler
		/// may re-send the cached APID when its state is Editable.
		/// </summary>
		private void RxTcmHopReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			IDbTcmInjectionRx hopTcmInjectionRx = (IDbTcmInjectionRx)dataModel;
			m_rxTcmHopCurrentApid = hopTcmInjectionRx.ExpectedApid.Value;
			m_rxTcmHopTraceState = hopTcmInjectionRx.ExpectedApid.State;

			HopTcmTraceLabelPaddingSettingsRxReceivedHandler(null, m_rxTcmHopPaddingSettings);
			m_rxTcmHopPresenter.SetDbData(hopTcmInjectionRx.ExpectedApid);
			m_rxTcmHopAlarmTimPresenter.SetDbData(hopTcmInjectionRx.MonitoringAlarmTim);
			m_rxTcmHopCopyRxPresenter.SetDbData(hopTcmInjectionRx.CopyTraceFromReceivedOperation);
		}

		// Tcm Rx Lop Handler
		// GUI -> Model
		private void OnRxTcmEnableLopSelectionChanged(bool args)
		{
			IDbTcmInjectionRxCtrl lopTcmInjectionRx = m_resultModelProvider.LopTcmInjectionRxOperation;
			lopTcmInjectionRx.MonitoringAlarmTim = args;
			m_rxTcmLopCurrentEnableTim = args;
		}

		private void OnRxTcmLopPaddingSelectionChanged(T50Padding args)
		{
			IDbTracesLabelsPaddingSettingsCtrl lopSettings = m_resultModelProvider.LopTcmTraceLabelPaddingSettingsRxOperation;
			lopSettings.SetCurrentPaddingFor16Bytes(args);
		}

		private void OnRxTcmLopChanged(IStringContainerT50 args)
		{
			string currentApid = m_rxTcmLopCurrentApid.StringEncoded;
			ApidContainer receivedApidContainer = GetApidContainer(args, m_rxTcmLopSonetSdhApidValueTranslator);
			if (!(receivedApidContainer).StringEncoded.Equals(currentApid))
			{
				IDbTcmInjectionRxCtrl lopInjectionRx = m_resultModelProvider.LopTcmInjectionRxOperation;
				lopInjectionRx.ExpectedApid = receivedApidContainer;
			}
		}

		private void OnRxLopTcmCopyRxApplied()
		{
			IDbTcmInjectionRxCtrl lopTcmInjectionCtrl = m_resultModelProvider.LopTcmInjectionRxOperation;
			lopTcmInjectionCtrl.CopyTraceFromReceived();
		}

		/// <summary>
		/// LOP TCM counterpart of the HOP TCM padding handler, also limited to the 16-byte setting.
		/// </summary>
		private void LopTcmTraceLabelPaddingSettingsRxReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			if (dataModel != null)
			{
				m_rxTcmLopPaddingSettings = (IDbTracesLabelsPaddingSettings)dataModel;
				m_rxTcmLopPaddingPresenter.SetDbData(m_rxTcmLopPaddingSettings.PaddingFor16Bytes);
				m_rxTcmLopSonetSdhApidValueTranslator.Padding = m_rxTcmLopPaddingSettings.PaddingFor16Bytes.Value;

				// When the stored LOP TCM APID is Editable, it is re-sent so that it is rebuilt
				// with the new padding.
				if (m_rxTcmLopTraceState == DataState.Editable)
				{
					OnRxTcmLopChanged(m_rxTcmLopCurrentApid);        // new Apid based on new padding settings
				}
			}
		}

		/// <summary>
		/// Mirrors RxTcmHopReceivedHandler for LOP TCM: it caches the APID and its state, reapplies
		/// padding, and then updates the presenters.
		/// </summary>
		private void RxTcmLopReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			IDbTcmInjectionRx lopTcmInjectionRx = (IDbTcmInjectionRx)dataModel;
			m_rxTcmLopCurrentApid = lopTcmInjectionRx.ExpectedApid.Value;
			m_rxTcmLopTraceState = lopTcmInjectionRx.ExpectedApid.State;

			LopTcmTraceLabelPaddingSettingsRxReceivedHandler(null, m_rxTcmLopPaddingSettings);
			m_rxTcmLopPresenter.SetDbData(lopTcmInjectionRx.ExpectedApid);
			m_rxTcmLopAlarmTimPresenter.SetDbData(lopTcmInjectionRx.MonitoringAlarmTim);
			m_rxTcmLopCopyRxPresenter.SetDbData(lopTcmInjectionRx.CopyTraceFromReceivedOperation);
		}

		// SONET/SDH Setup Rx (DbSonetSdhSetup)
		private void SonetSdhSetupRxReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			// Recomputes whether LO is present from the state of the setup's LO value and
			// re-evaluates which LOP feeds should be subscribed.
			var rxSonetSdkSetup = (IDbSonetSdhSetup)dataModel;
			m_lopPresent = LopPresent(rxSonetSdkSetup.Lo);
			EvaluateModelConnections();
		}

		/// <summary>
		/// Each delivery of the TCM configuration updates the enable flag and re-evaluates the
		/// subscriptions. A repeated value causes no change.
		/// </summary>
		private void HopTcmConfigurationRxReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
			var tcmConfigurationRx = (IDbTcmConfigurationCoupled)dataModel;
			m_hopTcmEnable = tcmConfigurationRx.TcmEnable.Value;
			EvaluateModelConnections();
		}

		private void LopTcmConfigurationRxReceivedHandler(IModelID modelID, IDbObject dataModel)
		{

			var tcmConfigurationRx = (IDbTcmConfigurationCoupled)dataModel;
			m_lopTcmEnable = tcmConfigurationRx.TcmEnable.Value;
			EvaluateModelConnections();
		}

		#endregion Rx Models Handler

		#region Helpers
		/// <summary>
		/// Wraps the entered text in StringT50Util with the translator's padding character and
		/// returns the resulting container. The caller compares its StringEncoded with the cached
		/// value.
		/// </summary>
		private static StringContainerT50 GetStringContainerT50(IStringContainerT50 args,
			T50ValueTranslator<IStringContainerT50> t50Translator)
		{
			char paddingChar = t50Translator.GetPaddingChar();

			var stringUtil = new StringT50Util(args) { PaddingCharacter = paddingChar};
			return stringUtil.StringContainerT50;
		}


		/// <summary>
		/// Takes the unpadded text from StringT50Util, which is built here without a padding
		/// character, and rebuilds it as an APID with the translator's padding character.
		/// </summary>
		private static ApidContainer GetApidContainer(IStringContainerT50 args, T50ValueTranslator<IApidContainer> t50Translator)
		{
			char paddingChar = t50Translator.GetPaddingChar();

			var stringUtil = new StringT50Util(args);
			var apidUtil = new ApidContainerUtil(stringUtil.UnpaddedString, paddingChar);

			return apidUtil.ApidContainer;
		}


		/// <summary>
		/// Handles three independent groups: HOP TCM, LOP and LOP TCM. A group is added when its
		/// condition holds and it is not connected, and removed in the opposite case. For example,
		/// a first HOP TCM configuration with TcmEnable true adds the three HOP TCM feeds. A second
		/// true changes nothing, and a later false removes them.
		/// </summary>
		private void EvaluateModelConnections()
		{
			// See if the model subscriptions need any modifications.
			var distributionEvaluated = false;
			if (m_hopTcmEnable && !m_tcmModelsConnected)
			{
				// Enable the TCM model distribitions.
				ModelDistributionOrder.Add(Distribution.Of(m_resultModelProvider.HopTcmStatisticRxID).To(HopTcmStatisticReceivedHandler).At(DeliveryRate.Instant));
				ModelDistributionOrder.Add(Distribution.Of(m_resultModelProvider.HopTcmInjectionRxID).To(RxTcmHopReceivedHandler));
				ModelDistributionOrder.Add(Distribution.Of(m_resultModelProvider.HopTcmTraceLabelPaddingSettingsRxID).To(HopTcmTraceLabelPaddingSettingsRxReceivedHandler));
				m_tcmModelsConnected = true;
				distributionEvaluated = true;
			}
			else if (!m_hopTcmEnable && m_tcmModelsConnected)
			{
				// Disable the TCM model distributions.
				m_tcmModelsConnected = false;
				ModelDistributionOrder.Remove(m_resultModelProvider.HopTcmStatisticRxID);
				ModelDistributionOrder.Remove(m_resultModelProvider.HopTcmInjectionRxID);
				ModelDistributionOrder.Remove(m_resultModelProvider.HopTcmTraceLabelPaddingSettingsRxID);
				distributionEvaluated = true;
			}

			// LOP feeds are subscribed only while the setup reports an LO value in the Readonly or
			// Editable state. See LopPresent.
			if (m_lopPresent && !m_lopModelsConnected)
			{
				// Enable the LOP model distributions.
				ModelDistributionOrder.Add(Distribution.Of(m_resultModelProvider.LopStatisticRxID).To(RxLopStatisticReceivedHandler).At(DeliveryRate.Instant));
				ModelDistributionOrder.Add(Distribution.Of(m_resultModelProvider.LopInjectionRxID).To(RxLopReceivedHandler));
				ModelDistributionOrder.Add(Distribution.Of(m_resultModelProvider.LopTraceLabelPaddingSettingsRxID).To(LopTraceLabelPaddingSettingsRxReceivedHandler));
				m_lopModelsConnected = true;
				distributionEvaluated = true;
			}
			else if (!m_lopPresent && m_lopModelsConnected)
			{
				// Disable the LOP model distributions.
				m_lopModelsConnected = false;
				ModelDistributionOrder.Remove(m_resultModelProvider.LopStatisticRxID);
				ModelDistributionOrder.Remove(m_resultModelProvider.LopInjectionRxID);
				ModelDistributionOrder.Remove(m_resultModelProvider.LopTraceLabelPaddingSettingsRxID);
				distributionEvaluated = true;
			}

			if (m_lopTcmEnable && !m_lopTcmModelsConnected)
			{
				// Enable the LOP/TCM model distributions.
				ModelDistributionOrder.Add(Distribution.Of(m_resultModelProvider.LopTcmStatisticRxID).To(LopTcmStatisticReceivedHandler).At(DeliveryRate.Instant));
				ModelDistributionOrder.Add(Distribution.Of(m_resultModelProvider.LopTcmInjectionRxID).To(RxTcmLopReceivedHandler));
				ModelDistributionOrder.Add(Distribution.Of(m_resultModelProvider.LopTcmTraceLabelPaddingSettingsRxID).To(LopTcmTraceLabelPaddingSettingsRxReceivedHandler));
				m_lopTcmModelsConnected = true;
				distributionEvaluated = true;
			}
			else if (!m_lopTcmEnable && m_lopTcmModelsConnected)
			{
				// Disable the LOP/TCM model distributions.
				m_lopTcmModelsConnected = false;
				ModelDistributionOrder.Remove(m_resultModelProvider.LopTcmStatisticRxID);
				ModelDistributionOrder.Remove(m_resultModelProvider.LopTcmInjectionRxID);
				ModelDistributionOrder.Remove(m_resultModelProvider.LopTcmTraceLabelPaddingSettingsRxID);
				distributionEvaluated = true;
			}
			// Changes are committed in one step, and only when a group was added or removed. The
			// view layout call that follows runs on every evaluation, even when nothing changed.
			if (distributionEvaluated)
			{
				// Modify the the distribution with the changes introduced above.
				ModelDistributionOrder.ApplyOrderModifications();
			}
			// Set the positioning of the GUI.
			m_resultView.SetupLopAndTcmControls(m_lopPresent, m_hopTcmEnable, m_lopTcmEnable);
		}

		/// <summary>
		/// Chooses Normal unless TIM is enabled and the encoded received and expected values
		/// differ. For example, with TIM off a differing trace still shows Normal, and with TIM on
		/// the same difference shows Mismatch. The chosen color is passed to the view's setter for
		/// that item.
		/// </summary>
		private static void CompareReveivedToExpected(IStringContainerT50 received, IStringContainerT50 expected, bool timEnable, SetTraceForeColorDelegate method)
		{
			TraceForeColor traceForeColor = TraceForeColor.Normal;
			if (timEnable && !received.StringEncoded.Equals(expected.StringEncoded))
			{
				traceForeColor = TraceForeColor.Mismatch;
			}
			// change the data-read presenter
			method(traceForeColor);
		}
		#endregion Helpers

		/// <summary>
		/// Treats the LO configuration as present only when its data state is Readonly or Editable.
		/// Every other state counts as absent. The LoType value itself is not examined, so any LO
		/// type in a valid state enables the LOP feeds.
		/// </summary>
		private static bool LopPresent(IDbData<LoType> loType)
		{
			bool retValue = false;
			switch (loType.State)
			{
				case DataState.Readonly:
				case DataState.Editable:
					retValue = true;
					break;
				default:
					break;
			}
			return retValue;
		}

		/// <summary>
		/// Sets the mode-independent titles first, then the layer labels for the receive mode.
		/// </summary>
		private void SetupStringLabels()
		{
			LoadTitleStrings();
			switch (m_traceLabelLayoutParam.SonetSdhModeRx)
			{
				case SonetSdhMode.Sonet:
					LoadSonetStringsRx();
					break;
				case SonetSdhMode.Sdh:
					LoadSdhStringsRx();
					break;
				default:
					throw new NotSupportedException("TraceLabelResultPresenter is not implementing the mode:<" + m_traceLabelLayoutParam.SonetSdhModeRx + "> on Rx.");

			}
		}

		/// <summary>
		/// Titles shared by both modes. All received and expected column headers reuse the same
		/// Received and Expected resources.
		/// </summary>
		private void LoadTitleStrings()
		{
			ITextViewItem stringView;

			stringView = m_resultView.TracesStringLabel;
			stringView.Text = LanguageResources.Traces;
			stringView = m_resultView.TracesReceivedStringLabel;
			stringView.Text = LanguageResources.Received;
			stringView = m_resultView.RxFormatStringLabel;
			stringView.Text = LanguageResources.Format;
			stringView = m_resultView.TracesExpectedStringLabel;
			stringView.Text = LanguageResources.Expected;
			stringView = m_resultView.RxPaddingStringLabel;
			stringView.Text = LanguageResources.Padding;
			stringView = m_resultView.LabelsStringLabel;
			stringView.Text = LanguageResources.Labels;
			stringView = m_resultView.LabelsReceivedStringLabel;
			stringView.Text = LanguageResources.Received;
			stringView = m_resultView.LabelsExpectedStringLabel;
			stringView.Text = LanguageResources.Expected;
			stringView = m_resultView.RxRsCopyRxStringLabel;
			stringView.Text = LanguageResources.CopyRX;
			stringView = m_resultView.RxHopCopyRxStringLabel;
			stringView.Text = LanguageResources.CopyRX;
			stringView = m_resultView.RxLopCopyRxStringLabel;
			stringView.Text = LanguageResources.CopyRX;
			stringView = m_resultView.TcmStringLabel;
			stringView.Text = LanguageResources.TCMAPI;
			stringView = m_resultView.TcmReceivedStringLabel;
			stringView.Text = LanguageResources.Received;
			stringView = m_resultView.TcmExpectedStringLabel;
			stringView.Text = LanguageResources.Expected;
			stringView = m_resultView.TcmPaddingExpectedStringLabel;
			stringView.Text = LanguageResources.Padding;
			stringView = m_resultView.HopTcmCopyRxStringLabel;
			stringView.Text = LanguageResources.CopyRX;
			stringView = m_resultView.LopTcmCopyRxStringLabel;
			stringView.Text = LanguageResources.CopyRX;
		}

		/// <summary>
		/// SDH label texts for each layer's received and expected items, including the TCM ones.
		/// </summary>
		private void LoadSdhStringsRx()
		{
			ITextViewItem stringView;

			stringView = m_resultView.RsReceivedStringLabel;
			stringView.Text = LanguageResources.SdhTxRs;
			stringView = m_resultView.HopReceivedStringLabel;
			stringView.Text = LanguageResources.SdhTxHop;
			stringView = m_resultView.LopReceivedStringLabel;
			stringView.Text = LanguageResources.SdhTxLop;
			stringView = m_resultView.RxRsStringLabel;
			stringView.Text = LanguageResources.SdhRxRs;
			stringView = m_resultView.RxHopStringLabel;
			stringView.Text = LanguageResources.SdhRxHop;
			stringView = m_resultView.RxLopStringLabel;
			stringView.Text = LanguageResources.SdhRxLop;
			stringView = m_resultView.HopLabelReceivedStringLabel;
			stringView.Text = LanguageResources.SdhTxHopOh;
			stringView = m_resultView.LopLabelReceivedStringLabel;
			stringView.Text = LanguageResources.SdhTxLopOh;
			stringView = m_resultView.RxHopOhStringLabel;
			stringView.Text = LanguageResources.SdhRxHopLabel;
			stringView = m_resultView.RxLopOhStringLabel;
			stringView.Text = LanguageResources.SdhRxLopLabel;
			stringView = m_resultView.HopTcmReceivedStringLabel;
			stringView.Text = LanguageResources.SdhTxTcmHop;
			stringView = m_resultView.LopTcmReceivedStringLabel;
			stringView.Text = LanguageResources.SdhTxTcmLop;
			stringView = m_resultView.RxTcmHopStringLabel;
			stringView.Text = LanguageResources.SdhRxTcmHop;
			stringView = m_resultView.RxTcmLopStringLabel;
			stringView.Text = LanguageResources.SdhRxTcmLop;
		}

		/// <summary>
		/// SONET counterpart of LoadSdhStringsRx, filling the same view items with the SONET
		/// resources.
		/// </summary>
		private void LoadSonetStringsRx()
		{
			ITextViewItem stringView;

			stringView = m_resultView.RsReceivedStringLabel;
			stringView.Text = LanguageResources.SonetTxRs;
			stringView = m_resultView.HopReceivedStringLabel;
			stringView.Text = LanguageResources.SonetTxHop;
			stringView = m_resultView.LopReceivedStringLabel;
			stringView.Text = LanguageResources.SonetTxLop;
			stringView = m_resultView.RxRsStringLabel;
			stringView.Text = LanguageResources.SonetRxRs;
			stringView = m_resultView.RxHopStringLabel;
			stringView.Text = LanguageResources.SonetRxHop;
			stringView = m_resultView.RxLopStringLabel;
			stringView.Text = LanguageResources.SonetRxLop;
			stringView = m_resultView.HopLabelReceivedStringLabel;
			stringView.Text = LanguageResources.SonetTxHopOh;
			stringView = m_resultView.LopLabelReceivedStringLabel;
			stringView.Text = LanguageResources.SonetTxLopOh;
			stringView = m_resultView.RxHopOhStringLabel;
			stringView.Text = LanguageResources.SonetRxHopLabel;
			stringView = m_resultView.RxLopOhStringLabel;
			stringView.Text = LanguageResources.SonetRxLopLabel;
			stringView = m_resultView.HopTcmReceivedStringLabel;
			stringView.Text = LanguageResources.SonetTxTcmHop;
			stringView = m_resultView.LopTcmReceivedStringLabel;
			stringView.Text = LanguageResources.SonetTxTcmLop;
			stringView = m_resultView.RxTcmHopStringLabel;
			stringView.Text = LanguageResources.SonetRxTcmHop;
			stringView = m_resultView.RxTcmLopStringLabel;
			stringView.Text = LanguageResources.SonetRxTcmLop;
		}
	}
	#endregion Internal Types
}
