/*
 * Shows alarm and error indicators for each direction of a two-port through-mode view, fed from
 * six page models: two PCS-side models, two MAC-side models, and one electrical and one optical
 * through-mode model. OnInitializeView fetches the models and the globalization service.
 * RegisterForEvents then asks each model to Request data and subscribes to its ModelChanged event,
 * and UnregisterForEvents reverses this by unsubscribing before Release. Each ModelChanged handler
 * refreshes only the rows that its model feeds, inside a SuspendLayout/ResumeLayout pair. The
 * constructor takes the row objects from the designer list views by position, so the designer's
 * row order and the indexes used here must stay in step.
 */
using System;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.ThroughMode.Presentation;

namespace Ralsanex.Protocol.A300.Ethernet.Features.ThroughMode
{
	/// <summary>
	///   UserControl that performs as a page for the 'Through Mode' page group.
	/// </summary>
	public partial class ThroughModeAlarmsErrorsPage : ProtocolPage
	{
		#region Private Data Members

		/// <summary>
		/// These are null until OnInitializeView assigns them. RegisterForEvents,
		/// UnregisterForEvents, LoadStrings and every update method dereference them, so none of
		/// those may run earlier.
		/// </summary>
		private PcsPort1PageModel m_pcsPort1PageModel;
		private PcsPort2PageModel m_pcsPort2PageModel;
		private MacPort1PageModel m_macPort1PageModel;
		private MacPort2PageModel m_macPort2PageModel;
		private ThroughModeElectricalRJ45PageModel m_throughModeElectricalRJ45PageModel;
		private ThroughModeOpticalPageModel m_throughModeOpticalPageModel;

		/// <summary>
		/// Resolves the localized group-box titles and header texts in LoadStrings, and is likewise
		/// assigned in OnInitializeView.
		/// </summary>
		private IGlobalizationServices m_globalization;
		#endregion

		public ThroughModeAlarmsErrorsPage()
		{
			InitializeComponent();

			// Indexes 0 to 2 follow the order of Items.AddRange in InitializeComponent (link down,
			// LOS, frequency). Reordering the designer rows without changing these indexes would
			// send model data to the wrong row, and a list with fewer items throws here.
			m_alarmLinkDownP1ToP2 = (AlarmListViewItem)m_alarmListViewP1ToP2.Items[0];
			m_alarmLosP1ToP2 = (AlarmListViewItem)m_alarmListViewP1ToP2.Items[1];
			m_alarmFrequencyP1ToP2 = (AlarmListViewItem)m_alarmListViewP1ToP2.Items[2];

			m_alarmLinkDownP2ToP1 = (AlarmListViewItem)m_alarmListViewP2ToP1.Items[0];
			m_alarmLosP2ToP1 = (AlarmListViewItem)m_alarmListViewP2ToP1.Items[1];
			m_alarmFrequencyP2ToP1 = (AlarmListViewItem)m_alarmListViewP2ToP1.Items[2];

			// Error lists hold six rows: index 0 (symbol) is fed by the PCS models and indexes 1
			// to 5 by the MAC models.
			m_errorSymbolP1ToP2 = (AlarmListViewItem)m_errorListViewP1ToP2.Items[0];
			m_errorFcsP1ToP2 = (AlarmListViewItem)m_errorListViewP1ToP2.Items[1];
			m_errorAlignmentP1ToP2 = (AlarmListViewItem)m_errorListViewP1ToP2.Items[2];
			m_errorJabberP1ToP2 = (AlarmListViewItem)m_errorListViewP1ToP2.Items[3];
			m_errorRuntP1ToP2 = (AlarmListViewItem)m_errorListViewP1ToP2.Items[4];
			m_errorUndersizeP1ToP2 = (AlarmListViewItem)m_errorListViewP1ToP2.Items[5];

			m_errorSymbolP2ToP1 = (AlarmListViewItem)m_errorListViewP2ToP1.Items[0];
			m_errorFcsP2ToP1 = (AlarmListViewItem)m_errorListViewP2ToP1.Items[1];
			m_errorAlignmentP2ToP1 = (AlarmListViewItem)m_errorListViewP2ToP1.Items[2];
			m_errorJabberP2ToP1 = (AlarmListViewItem)m_errorListViewP2ToP1.Items[3];
			m_errorRuntP2ToP1 = (AlarmListViewItem)m_errorListViewP2ToP1.Items[4];
			m_errorUndersizeP2ToP1 = (AlarmListViewItem)m_errorListViewP2ToP1.Items[5];

		}

		#region Overridden Methods from ProtocolPage

		protected override void RegisterControlsForAutomation()
		{
			// Register the controls for automation.
			RegisterControl(m_txtP1ToP2LinkDownSeconds);
			RegisterControl(m_txtP1ToP2LosSeconds);
			RegisterControl(m_txtP1ToP2FrequencySeconds);
			RegisterControl(m_lblP1ToP2ErrorCount);
			RegisterControl(m_lblP2ToP1ErrorCount);

			base.RegisterControlsForAutomation();
		}

		/// <summary>
		///   Registers the delegates to listen for events with the provider.
		/// </summary>
		protected override void RegisterForEvents()
		{	
			// call Requests
			m_pcsPort1PageModel.Request();
			m_pcsPort2PageModel.Request();
			m_throughModeElectricalRJ45PageModel.Request();
			m_throughModeOpticalPageModel.Request();
			m_macPort1PageModel.Request();
			m_macPort2PageModel.Request();

			// then register for model changed event in PageModel
			m_macPort1PageModel.ModelChanged += m_macPort1PageModel_ModelChanged;
			m_macPort2PageModel.ModelChanged += m_macPort2PageModel_ModelChanged;
			// Both through-mode models are subscribed and both write the frequency rows, so the
			// rows show whichever of the two raised ModelChanged last.
			m_pcsPort1PageModel.ModelChanged += m_pcsPort1PageModel_ModelChanged;
			m_pcsPort2PageModel.ModelChanged += m_pcsPort2PageModel_ModelChanged;
			m_throughModeElectricalRJ45PageModel.ModelChanged += m_throughModeElectricalRJ45PageModel_ModelChanged;
			m_throughModeOpticalPageModel.ModelChanged += m_throughModeOpticalPageModel_ModelChanged;
		}

		/// <summary>
		///   Unregisters for events from the provider.
		/// </summary>
		protected override void UnregisterForEvents()
		{
			// Unsubscribing comes before Release, the reverse of RegisterForEvents. Each Release
			// here balances one Request made there, so adding a model means adding it to both
			// methods.
			m_pcsPort1PageModel.ModelChanged -= m_pcsPort1PageModel_ModelChanged;
			m_pcsPort2PageModel.ModelChanged -= m_pcsPort2PageModel_ModelChanged;
			m_throughModeElectricalRJ45PageModel.ModelChanged -= m_throughModeElectricalRJ45PageModel_ModelChanged;
			m_throughModeOpticalPageModel.ModelChanged -= m_throughModeOpticalPageModel_ModelChanged;
			m_macPort1PageModel.ModelChanged -= m_macPort1PageModel_ModelChanged;
			m_macPort2PageModel.ModelChanged -= m_macPort2PageModel_ModelChanged;

			m_pcsPort1PageModel.Release();
			m_pcsPort2PageModel.Release();
			m_throughModeElectricalRJ45PageModel.Release();
			m_throughModeOpticalPageModel.Release();
			m_macPort1PageModel.Release();
			m_macPort2PageModel.Release();
		}

		/// <summary>
		/// Each handler ignores sender and arguments and re-reads its whole model through the
		/// matching update method.
		/// </summary>
		private void m_pcsPort2PageModel_ModelChanged(object sender, EventArgs e)
		{
			UpdatePcsPort2Controls();
		}

		private void m_pcsPort1PageModel_ModelChanged(object sender, EventArgs e)
		{
			UpdatePcsPort1Controls();
		}

		private void m_throughModeElectricalRJ45PageModel_ModelChanged(object sender, EventArgs e)
		{
			UpdateThroughModeElectricalControls();
		}

		private void m_throughModeOpticalPageModel_ModelChanged(object sender, EventArgs e)
		{
			UpdateThroughModeOpticalControls();
		}

		private void m_macPort2PageModel_ModelChanged(object sender, EventArgs e)
		{
			UpdateMacPort2Controls();
		}

		private void m_macPort1PageModel_ModelChanged(object sender, EventArgs e)
		{
			UpdateMacPort1Controls();
		}

		/// <summary>
		///   Updates the THRU controls.
		/// </summary>
		private void UpdateThroughModeElectricalControls()
		{
			// SuspendLayout and ResumeLayout bracket the row writes so the page lays out once per
			// model change rather than once per row.
			SuspendLayout();

			SetThroughModeElectricalControls();

			ResumeLayout();
		}

		private void UpdateThroughModeOpticalControls()
		{
			SuspendLayout();

			SetThroughModeOpticalControls();

			ResumeLayout();
		}
		/// <summary>
		///   Updates all data matched controls from the associated Page Models.
		/// </summary>
		private void UpdatePcsPort1Controls()
		{
			SuspendLayout();

			// Set the alarm controls.
			m_alarmLinkDownP1ToP2.FillControl(m_pcsPort1PageModel.LinkDown);
			// Set the error controls.
			m_errorSymbolP1ToP2.FillControl(m_pcsPort1PageModel.Symbol);

			ResumeLayout();
		}

		private void UpdatePcsPort2Controls()
		{
			SuspendLayout();

			// Set the alarm controls.
			m_alarmLinkDownP2ToP1.FillControl(m_pcsPort2PageModel.LinkDown);
			// Set the error controls.
			m_errorSymbolP2ToP1.FillControl(m_pcsPort2PageModel.Symbol);

			ResumeLayout();
		}

		private void UpdateMacPort1Controls()
		{
			// Fills error rows 1 to 5; row 0 belongs to the PCS model, so the PCS and MAC updates
			// never overwrite each other's rows.
			SuspendLayout();

			// Set the error controls.
			m_errorFcsP1ToP2.FillControl(m_macPort1PageModel.FCS);
			m_errorAlignmentP1ToP2.FillControl(m_macPort1PageModel.Alignment);
			m_errorJabberP1ToP2.FillControl(m_macPort1PageModel.Jabber);
			m_errorRuntP1ToP2.FillControl(m_macPort1PageModel.Runt);
			m_errorUndersizeP1ToP2.FillControl(m_macPort1PageModel.Undersize);

			ResumeLayout();
		}

		private void UpdateMacPort2Controls()
		{
			SuspendLayout();
			
			// Set the error controls.
			m_errorFcsP2ToP1.FillControl(m_macPort2PageModel.FCS);
			m_errorAlignmentP2ToP1.FillControl(m_macPort2PageModel.Alignment);
			m_errorJabberP2ToP1.FillControl(m_macPort2PageModel.Jabber);
			m_errorRuntP2ToP1.FillControl(m_macPort2PageModel.Runt);
			m_errorUndersizeP2ToP1.FillControl(m_macPort2PageModel.Undersize);
			ResumeLayout();
		}

		/// <summary>
		/// A frequency row is filled only when the model reports that alarm as supported; otherwise
		/// the row keeps whatever it last showed. Electrical mode has no LOS source, so every
		/// electrical update forces both LOS rows to Unsupported.
		/// </summary>
		private void SetThroughModeElectricalControls()
		{
			// Set the alarm controls.
			if (m_throughModeElectricalRJ45PageModel.Port1FrequencyAlarm.DisplayState != DisplayState.Unsupported)
			{
				m_alarmFrequencyP1ToP2.FillControl(m_throughModeElectricalRJ45PageModel.Port1FrequencyAlarm);
			}
			
			if (m_throughModeElectricalRJ45PageModel.Port2FrequencyAlarm.DisplayState != DisplayState.Unsupported)
			{
				m_alarmFrequencyP2ToP1.FillControl(m_throughModeElectricalRJ45PageModel.Port2FrequencyAlarm);
			}

			// A later optical update that reports LOS as supported refills these rows, so the LOS
			// rows reflect whichever through-mode model changed last.
			m_alarmLosP1ToP2.DisplayState = DisplayState.Unsupported;
			m_alarmLosP2ToP1.DisplayState = DisplayState.Unsupported;
		}

		/// <summary>
		/// Applies the same supported-only rule as the electrical variant to frequency and LOS in
		/// both directions, but nothing is forced to Unsupported here.
		/// </summary>
		private void SetThroughModeOpticalControls()
		{
			// Set the alarm controls.
			if (m_throughModeOpticalPageModel.Port1FrequencyAlarm.DisplayState != DisplayState.Unsupported)
			{
				m_alarmFrequencyP1ToP2.FillControl(m_throughModeOpticalPageModel.Port1FrequencyAlarm);
			}
			
			if (m_throughModeOpticalPageModel.Port2FrequencyAlarm.DisplayState != DisplayState.Unsupported)
			{
				m_alarmFrequencyP2ToP1.FillControl(m_throughModeOpticalPageModel.Port2FrequencyAlarm);
			}
			
			if (m_throughModeOpticalPageModel.Port1LOS.DisplayState != DisplayState.Unsupported)
			{
				m_alarmLosP1ToP2.FillControl(m_throughModeOpticalPageModel.Port1LOS);
			}
			
			if (m_throughModeOpticalPageModel.Port2LOS.DisplayState != DisplayState.Unsupported)
			{
				m_alarmLosP2ToP1.FillControl(m_throughModeOpticalPageModel.Port2LOS);
			}
		}

		/// <summary>
		/// Reads labels from the page models and m_globalization, so it depends on OnInitializeView
		/// having assigned them, and it replaces the texts set in the designer. Both direction
		/// groups take their row names from the same port-1 and Port1 entries, so the two groups
		/// show identical row labels.
		/// </summary>
		protected override void LoadStrings()
		{
			m_lblP1toP2AlarmSeconds.Text = m_pcsPort1PageModel.StringLoader.Seconds;
			m_lblP2toP1AlarmSeconds.Text = m_pcsPort1PageModel.StringLoader.Seconds;

			m_alarmLinkDownP1ToP2.Text = m_pcsPort1PageModel.LinkDown.Label;
			m_alarmLosP1ToP2.Text = m_throughModeOpticalPageModel.Port1LOS.Label;
			m_alarmFrequencyP1ToP2.Text = m_throughModeElectricalRJ45PageModel.Port1FrequencyAlarm.Label;

			m_alarmLinkDownP2ToP1.Text = m_pcsPort1PageModel.LinkDown.Label;
			m_alarmLosP2ToP1.Text = m_throughModeOpticalPageModel.Port1LOS.Label;
			m_alarmFrequencyP2ToP1.Text = m_throughModeElectricalRJ45PageModel.Port1FrequencyAlarm.Label;

			m_lblP1ToP2ErrorCount.Text = m_macPort1PageModel.StringLoader.Count;
			m_lblP2ToP1ErrorCount.Text = m_macPort1PageModel.StringLoader.Count;

			m_errorSymbolP1ToP2.Text	= m_macPort1PageModel.StringLoader.Symbol;
			m_errorFcsP1ToP2.Text		= m_macPort1PageModel.StringLoader.FCS;
			m_errorAlignmentP1ToP2.Text	= m_macPort1PageModel.StringLoader.Alignment;
			m_errorJabberP1ToP2.Text	= m_macPort1PageModel.StringLoader.Jabber;
			m_errorRuntP1ToP2.Text		= m_macPort1PageModel.StringLoader.Runt;
			m_errorUndersizeP1ToP2.Text = m_macPort1PageModel.StringLoader.Undersize;

			m_errorSymbolP2ToP1.Text	= m_macPort1PageModel.StringLoader.Symbol;
			m_errorFcsP2ToP1.Text		= m_macPort1PageModel.StringLoader.FCS;
			m_errorAlignmentP2ToP1.Text = m_macPort1PageModel.StringLoader.Alignment;
			m_errorJabberP2ToP1.Text	= m_macPort1PageModel.StringLoader.Jabber;
			m_errorRuntP2ToP1.Text		= m_macPort1PageModel.StringLoader.Runt;
			m_errorUndersizeP2ToP1.Text = m_macPort1PageModel.StringLoader.Undersize;

			// Group-box titles and the Alarms and Errors headers are looked up by resource key
			// through the globalization service, not taken from a page model.
			m_gbP1ToP2.Text = m_globalization.GetString(LanguageEthernet.ID, "Ethernet.PortId.PortId1");
			m_gbP2ToP1.Text = m_globalization.GetString(LanguageEthernet.ID, "Ethernet.PortId.PortId2");
			m_lblP1toP2Alarm.Text = m_globalization.GetString(LanguageDesign.ID, "Design.Common.Alarms");
			m_lblP2ToP1Alarm.Text = m_globalization.GetString(LanguageDesign.ID, "Design.Common.Alarms");
			m_lblP1toP2Error.Text = m_globalization.GetString(LanguageDesign.ID, "Design.Common.Errors");
			m_lblP2ToP1Error.Text = m_globalization.GetString(LanguageDesign.ID, "Design.Common.Errors");
		}

		/// <summary>
		///   Raised when the View is initialized and ready to use. This occurs after the View has been
		///   loaded and initialized with all references to services and common objects it needs to function.
		/// </summary>
		/// <remarks>
		///   A common use of this event is to localize data and control text.
		/// </remarks>
		protected override void OnInitializeView()
		{
			base.OnInitializeView();

			// Each model is looked up by its type and instance number 1, then cast to that type;
			// the cast throws if the provider returns a different type.
			m_pcsPort1PageModel = (PcsPort1PageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(PcsPort1PageModel), 1));
			m_pcsPort2PageModel = (PcsPort2PageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(PcsPort2PageModel), 1));
			m_throughModeElectricalRJ45PageModel = (ThroughModeElectricalRJ45PageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(ThroughModeElectricalRJ45PageModel), 1));
			m_throughModeOpticalPageModel = (ThroughModeOpticalPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(ThroughModeOpticalPageModel), 1));
			m_macPort1PageModel = (MacPort1PageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(MacPort1PageModel), 1));
			m_macPort2PageModel = (MacPort2PageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(MacPort2PageModel), 1));
			// Resolved once here and reused by every later LoadStrings call.
			m_globalization = WorkContext.Services.GetService<IGlobalizationServices>();

		}
		#endregion
	}
}
