/*
 * Renders a table of received and expected trace, label and TCM values for SONET or SDH receive
 * modes inside a report section. The constructor builds the designer layout, sets the fixed group
 * header texts and gives each value cell its font. OnWrapControlsInViewItems wraps each value cell
 * in a text view item exposed through the interface properties, and OnUnwrapControlsFromViewItems
 * clears them again, so those properties are only usable between the two calls. UpdateView stores
 * the receive mode, rewrites the per-row captions for that mode and shows or hides the LOP and TCM
 * rows.
 */
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.SonetSdh.Utilities;

namespace Ralsanex.Protocol.Client.SonetSdh
{
	public partial class TracesLabelsResultReportSection : ApplicationReportSection, ITracesLabelsResultReportSectionView
	{
		#region Constants & Enumns

		/// <summary>
		/// Point size shared by all 14 value cells the constructor restyles; caption and header
		/// cells keep the designer font.
		/// </summary>
		private const float FONT_SIZE = 9.75F;

		#endregion


		#region Fields

		/// <summary>
		/// Written only by UpdateView and read by LoadDynamicStrings; until UpdateView runs it
		/// holds the enum's default value.
		/// </summary>
		SonetSdhMode m_sonetSdhModeRx;

		#endregion


		#region Constructors

		public TracesLabelsResultReportSection()
		{
			// Must run first, because it creates every cell field used by LoadStrings and the font
			// lines below; reordering would dereference null fields.
			InitializeComponent();

			// Sets only the six group header rows; the per-row caption cells keep their bracketed
			// designer placeholder text until UpdateView calls LoadDynamicStrings.
			LoadStrings();

			// Set font style.
			m_rxRsReceivedValue.Font = new Font("RalsanexT50", TracesLabelsResultReportSection.FONT_SIZE);
			// Each value cell receives its own Font instance with the same family and size, so
			// changing one cell's font later does not affect the others.
			m_rxHopReceivedValue.Font = new Font("RalsanexT50", TracesLabelsResultReportSection.FONT_SIZE);
			m_rxLopReceivedValue.Font = new Font("RalsanexT50", TracesLabelsResultReportSection.FONT_SIZE);
			m_rxRsExpectedValue.Font = new Font("RalsanexT50", TracesLabelsResultReportSection.FONT_SIZE);
			m_rxHopExpectedValue.Font = new Font("RalsanexT50", TracesLabelsResultReportSection.FONT_SIZE);
			m_rxLopExpectedValue.Font = new Font("RalsanexT50", TracesLabelsResultReportSection.FONT_SIZE);

			m_rxHopReceivedLabelValue.Font = new Font("RalsanexT50", TracesLabelsResultReportSection.FONT_SIZE);
			m_rxLopReceivedLabelValue.Font = new Font("RalsanexT50", TracesLabelsResultReportSection.FONT_SIZE);
			m_rxHopExpectedLabelValue.Font = new Font("RalsanexT50", TracesLabelsResultReportSection.FONT_SIZE);
			m_rxLopExpectedLabelValue.Font = new Font("RalsanexT50", TracesLabelsResultReportSection.FONT_SIZE);

			m_rxHopReceivedTcmValue.Font = new Font("RalsanexT50", TracesLabelsResultReportSection.FONT_SIZE);
			m_rxLopReceivedTcmValue.Font = new Font("RalsanexT50", TracesLabelsResultReportSection.FONT_SIZE);
			m_rxHopExpectedTcmValue.Font = new Font("RalsanexT50", TracesLabelsResultReportSection.FONT_SIZE);
			m_rxLopExpectedTcmValue.Font = new Font("RalsanexT50", TracesLabelsResultReportSection.FONT_SIZE);

		}

		#endregion


		#region IApplicationReportWrapper Members

		/// <summary>
		/// Only the value cells are wrapped; caption cells stay plain report controls whose text
		/// this class sets directly. Each call replaces whatever view items the properties held
		/// before.
		/// </summary>
		protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
		{
			this.RxRsReceivedTrace = factory.CreateXRLabelTextViewItem(this.m_rxRsReceivedValue);
			this.RxHopReceivedTrace = factory.CreateXRLabelTextViewItem(this.m_rxHopReceivedValue);
			this.RxLopReceivedTrace = factory.CreateXRLabelTextViewItem(this.m_rxLopReceivedValue);
			this.RxRsExpectedTrace = factory.CreateXRLabelTextViewItem(this.m_rxRsExpectedValue);
			this.RxHopExpectedTrace = factory.CreateXRLabelTextViewItem(this.m_rxHopExpectedValue);
			this.RxLopExpectedTrace = factory.CreateXRLabelTextViewItem(this.m_rxLopExpectedValue);

			this.RxHopReceivedLabel = factory.CreateXRLabelTextViewItem(m_rxHopReceivedLabelValue);
			this.RxLopReceivedLabel = factory.CreateXRLabelTextViewItem(m_rxLopReceivedLabelValue);
			this.RxHopExpectedLabel = factory.CreateXRLabelTextViewItem(m_rxHopExpectedLabelValue);
			this.RxLopExpectedLabel = factory.CreateXRLabelTextViewItem(m_rxLopExpectedLabelValue);

			this.RxHopReceivedTcm = factory.CreateXRLabelTextViewItem(m_rxHopReceivedTcmValue);
			this.RxLopReceivedTcm = factory.CreateXRLabelTextViewItem(m_rxLopReceivedTcmValue);
			this.RxHopExpectedTcm = factory.CreateXRLabelTextViewItem(m_rxHopExpectedTcmValue);
			this.RxLopExpectedTcm = factory.CreateXRLabelTextViewItem(m_rxLopExpectedTcmValue);
		}

		/// <summary>
		/// Nulls all 14 view item properties, so code reading them after this call gets null rather
		/// than a wrapper around a detached cell.
		/// </summary>
		protected sealed override void OnUnwrapControlsFromViewItems()
		{
			this.RxRsReceivedTrace = null;
			this.RxHopReceivedTrace = null;
			this.RxLopReceivedTrace = null;
			this.RxRsExpectedTrace = null;
			this.RxHopExpectedTrace = null;
			this.RxLopExpectedTrace = null;

			this.RxHopReceivedLabel = null;
			this.RxLopReceivedLabel = null;
			this.RxHopExpectedLabel = null;
			this.RxLopExpectedLabel = null;

			this.RxHopReceivedTcm = null;
			this.RxLopReceivedTcm = null;
			this.RxHopExpectedTcm = null;
			this.RxLopExpectedTcm = null;
		}

		#endregion


		#region Load and Update Methods

		/// <summary>
		/// These header texts do not depend on the SONET or SDH mode, so they are loaded once at
		/// construction.
		/// </summary>
		private void LoadStrings()
		{
			m_receivedTraces.Text = Properties.LanguageResources.ReceivedTraces;
			m_expectedTraces.Text = Properties.LanguageResources.ExpectedTraces;
			m_receivedLabels.Text = Properties.LanguageResources.ReceivedLabels;
			m_expectedLabels.Text = Properties.LanguageResources.ExpectedLabels;

			m_receivedTcm.Text = Properties.LanguageResources.ReceivedTcmAPId;
			m_expectedTcm.Text = Properties.LanguageResources.ExpectedTcmAPId;
		}

		private void LoadDynamicStrings()
		{
			// There is no default branch: a mode other than Sonet or Sdh leaves the captions as
			// they were, either the designer placeholders or the previous mode's text.
			switch (m_sonetSdhModeRx)
			{
				case SonetSdhMode.Sonet:
					LoadSonetStringsRx();
					break;

				case SonetSdhMode.Sdh:
					LoadSdhStringsRx();
					break;
			}
		}

		/// <summary>
		/// Fills all 14 per-row caption cells for SDH; received and expected trace rows use the
		/// same three resources, so their captions match pair by pair.
		/// </summary>
		[LocalizationIgnore()]
		private void LoadSdhStringsRx()
		{
			// Section, Path, VT
			m_rxRsReceived.Text = Properties.LanguageResources.SdhRxRs;
			m_rxHopReceived.Text = Properties.LanguageResources.SdhRxHop;
			m_rxLopReceived.Text = Properties.LanguageResources.SdhRxLop;
			m_rxRsExpected.Text = Properties.LanguageResources.SdhRxRs;
			m_rxHopExpected.Text = Properties.LanguageResources.SdhRxHop;
			m_rxLopExpected.Text = Properties.LanguageResources.SdhRxLop;

			m_rxHopReceivedLabel.Text = Properties.LanguageResources.SdhTxHopOh;
			m_rxLopReceivedLabel.Text = Properties.LanguageResources.SdhTxLopOh;
			m_rxHopExpectedLabel.Text = Properties.LanguageResources.SdhRxHopLabel;
			m_rxLopExpectedLabel.Text = Properties.LanguageResources.SdhRxLopLabel;

			m_rxHopReceivedTcm.Text = Properties.LanguageResources.SdhTxTcmHop;
			m_rxLopReceivedTcm.Text = Properties.LanguageResources.SdhTxTcmLop;
			m_rxHopExpectedTcm.Text = Properties.LanguageResources.SdhRxTcmHop;
			m_rxLopExpectedTcm.Text = Properties.LanguageResources.SdhRxTcmLop;
		}

		/// <summary>
		/// Fills the same 14 caption cells for SONET; here the received rows read Tx-named
		/// resources and the expected rows Rx-named ones, so the two trace groups can carry
		/// different captions.
		/// </summary>
		[LocalizationIgnore()]
		private void LoadSonetStringsRx()
		{
			// Section, Path, VT
			m_rxRsReceived.Text = Properties.LanguageResources.SonetTxRs;
			m_rxHopReceived.Text = Properties.LanguageResources.SonetTxHop;
			m_rxLopReceived.Text = Properties.LanguageResources.SonetTxLop;
			m_rxRsExpected.Text = Properties.LanguageResources.SonetRxRs;
			m_rxHopExpected.Text = Properties.LanguageResources.SonetRxHop;
			m_rxLopExpected.Text = Properties.LanguageResources.SonetRxLop;

			m_rxHopReceivedLabel.Text = Properties.LanguageResources.SonetTxHopOh;
			m_rxLopReceivedLabel.Text = Properties.LanguageResources.SonetTxLopOh;
			m_rxHopExpectedLabel.Text = Properties.LanguageResources.SonetRxHopLabel;
			m_rxLopExpectedLabel.Text = Properties.LanguageResources.SonetRxLopLabel;

			m_rxHopReceivedTcm.Text = Properties.LanguageResources.SonetTxTcmHop;
			m_rxLopReceivedTcm.Text = Properties.LanguageResources.SonetTxTcmLop;
			m_rxHopExpectedTcm.Text = Properties.LanguageResources.SonetRxTcmHop;
			m_rxLopExpectedTcm.Text = Properties.LanguageResources.SonetRxTcmLop;
		}

		/// <summary>
		/// The mode is stored before LoadDynamicStrings because that method reads the field. Rows
		/// are found by their designer Name strings, so renaming a row in the designer means this
		/// lookup no longer finds it. Section and HOP trace and label rows and the four non-TCM
		/// group headers are never touched here and stay visible.
		/// </summary>
		public void UpdateView(bool lopVisible, bool tcmEnable, SonetSdhMode sonetSdhModeRx)
		{
			m_sonetSdhModeRx = sonetSdhModeRx;
			LoadDynamicStrings();
			
			// The four LOP trace and label rows follow lopVisible alone, independent of tcmEnable.
			m_tbTracesLabelsResult.Rows["m_rxLopReceivedTableRow"].Visible = lopVisible;
			m_tbTracesLabelsResult.Rows["m_rxLopExpectedTableRow"].Visible = lopVisible;
			
			m_tbTracesLabelsResult.Rows["m_rxLopReceivedLabelTableRow"].Visible = lopVisible;
			m_tbTracesLabelsResult.Rows["m_rxLopExpectedLabelTableRow"].Visible = lopVisible;

			// Both TCM group headers and both HOP TCM rows follow tcmEnable alone.
			m_tbTracesLabelsResult.Rows["m_receivedTcmTableRow"].Visible = tcmEnable;
			m_tbTracesLabelsResult.Rows["m_expectedTcmTableRow"].Visible = tcmEnable;

			m_tbTracesLabelsResult.Rows["m_rxHopReceivedTcmTableRow"].Visible = tcmEnable;
			m_tbTracesLabelsResult.Rows["m_rxHopExpectedTcmTableRow"].Visible = tcmEnable;

			// LOP TCM rows appear only when both flags are true. Example: lopVisible=false,
			// tcmEnable=true shows the TCM headers and HOP TCM rows but hides both LOP TCM rows;
			// lopVisible=true, tcmEnable=false hides all six TCM rows while the LOP trace and
			// label rows stay shown.
			if (tcmEnable)
			{
				m_tbTracesLabelsResult.Rows["m_rxLopReceivedTcmTableRow"].Visible = lopVisible;
				m_tbTracesLabelsResult.Rows["m_rxLopExpectedTcmTableRow"].Visible = lopVisible;
			}
			else
			{
				m_tbTracesLabelsResult.Rows["m_rxLopReceivedTcmTableRow"].Visible = false;
				m_tbTracesLabelsResult.Rows["m_rxLopExpectedTcmTableRow"].Visible = false;
			}
		}

		#endregion


		#region ITracesLabelsResultReportSectionView Members

		/// <summary>
		/// Like the other view item properties below, set only by the wrap and unwrap overrides, so
		/// it is null before wrapping and after unwrapping.
		/// </summary>
		public Application.FrameworkTypes.ITextViewItem RxRsReceivedTrace
		{
			get;
			private set;
		}
		public Application.FrameworkTypes.ITextViewItem RxHopReceivedTrace
		{
			get;
			private set;
		}
		public Application.FrameworkTypes.ITextViewItem RxLopReceivedTrace
		{
			get;
			private set;
		}
		public Application.FrameworkTypes.ITextViewItem RxRsExpectedTrace
		{
			get;
			private set;
		}
		public Application.FrameworkTypes.ITextViewItem RxHopExpectedTrace
		{
			get;
			private set;
		}
		public Application.FrameworkTypes.ITextViewItem RxLopExpectedTrace
		{
			get;
			private set;
		}
		public Application.FrameworkTypes.ITextViewItem RxHopReceivedLabel
		{
			get;
			private set;
		}
		public Application.FrameworkTypes.ITextViewItem RxLopReceivedLabel
		{
			get;
			private set;
		}
		public Application.FrameworkTypes.ITextViewItem RxHopExpectedLabel
		{
			get;
			private set;
		}
		public Application.FrameworkTypes.ITextViewItem RxLopExpectedLabel
		{
			get;
			private set;
		}
		/// <summary>
		/// The TCM view items wrap cells whose rows UpdateView may hide; the wrapper still exists
		/// when its row is hidden.
		/// </summary>
		public ITextViewItem RxHopReceivedTcm
		{
			get;
			private set;
		}
		public ITextViewItem RxLopReceivedTcm
		{
			get;
			private set;
		}
		public ITextViewItem RxHopExpectedTcm
		{
			get;
			private set;
		}
		public ITextViewItem RxLopExpectedTcm
		{
			get;
			private set;
		}

		#endregion
	}
}
