/*
 * Builds a report section around a BERT results table, replaces its label texts with localized
 * strings, and wraps chosen cells and rows in view items that callers reach through the
 * IBertResultsReportView properties. The IsRxLive flag switches the table between the full result
 * rows and a single row saying BER monitoring is disabled. The constructor applies the initial
 * false state, and later changes go through the property setter. The wrap override fills the view
 * item properties, and the unwrap override sets all eight back to null.
 */
using System;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Pattern.Properties;
using Ralsanex.Protocol.Application.Report;

namespace Ralsanex.Protocol.Client.Pattern
{
	public partial class BertResultsReportSection : ApplicationReportSection, IBertResultsReportView, IApplicationViewContent
	{
		/// <summary>
		/// Starts false, so a new section shows the result rows and hides the disabled-monitoring
		/// row.
		/// </summary>
		bool m_isRxLive = false;

		public BertResultsReportSection() : base()
		{
			// Must run first, because the designer code creates the cells and rows that
			// LoadStrings and AdjustReportToCurrentTestMode change.
			InitializeComponent();
			LoadStrings();
			AdjustReportToCurrentTestMode();
		}

		protected override sealed void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
		{
			BertPassFailVerdict = factory.CreateXRLabelAlarmViewItem( m_bertverdict );

			PatternLossSecondsLabel = factory.CreateXRLabelTextViewItem( m_secondsLabel );
			PatternLoss = factory.CreateXRTableRowAlarmErrorAppendageViewItem( m_patternLossRow );

			BitErrorSecondsLabel = factory.CreateXRLabelTextViewItem( m_bitErrorSecondsLabel );
			BitErrorCountLabel = factory.CreateXRLabelTextViewItem( m_bitErrorCountLabel );
			BitErrorRateLabel = factory.CreateXRLabelTextViewItem( m_bitErrorRateLabel );

			// This item wraps the whole table, while BitError below wraps only its bit-error row,
			// so both refer to controls in the same table.
			BertBitError = factory.CreateXRTableAlarmListViewViewItem( m_bertErrorsTable );
			BitError = factory.CreateXRTableRowAlarmErrorAppendageViewItem( m_bitErrorErrorRow );
		}

		protected override sealed void OnUnwrapControlsFromViewItems()
		{
			BertPassFailVerdict = null;

			PatternLossSecondsLabel = null;
			PatternLoss = null;
			
			BitErrorSecondsLabel = null;
			BitErrorCountLabel = null;
			BitErrorRateLabel = null;
			BertBitError = null;
			BitError = null;
		}

		private void LoadStrings()
		{
			m_secondsLabel.Text = LanguageResources.Seconds;

			m_bitErrorSecondsLabel.Text = LanguageResources.Seconds;
			m_bitErrorCountLabel.Text = LanguageResources.Count;
			m_bitErrorRateLabel.Text = LanguageResources.Rate;

			// The verdict label joins two resource strings through the two-object format; the
			// other labels use the one-object format with a single string.
			m_bertverdictLabel.Text = String.Format(TwoObjectLabelStringFormat, LanguageResources.BitError, LanguageResources.PassFailVerdict);
            m_patternLossLabel.Text = String.Format(OneObjectLabelStringFormat, LanguageResources.PatternAlarmPatternLoss);
            m_bitErrorLabel.Text = String.Format(OneObjectLabelStringFormat, LanguageResources.BitError);
			m_berResultDisabledCell.Text = LanguageResources.BERTMonitoringDisabled;
		}

		private void AdjustReportToCurrentTestMode()
		{
			// The name match works because the designer gives each row a Name equal to its field
			// name, so only the disabled-monitoring row is left out of the loops. Renaming that
			// row would make the loops hide or show it too.
			if(m_isRxLive)
			{
				m_berResultDisabledRow.Visible = true;
                // hide all other rows except m_berResultDisabledRow
                foreach (XRTableRow row in m_bertErrorsTable.Rows)
                {
                    if (!row.Name.Equals("m_berResultDisabledRow"))
                    {
                        row.Visible = false;
                    }
                }
			}
			else
			{
                m_berResultDisabledRow.Visible = false;

                // show all other rows except m_berResultDisabledRow
				foreach (XRTableRow row in m_bertErrorsTable.Rows)
				{
					if(!row.Name.Equals("m_berResultDisabledRow"))
					{
						row.Visible = true;
					}
				}
			}
		}

		#region IBertResultsReportView Members

		public IAlarmViewItem BertPassFailVerdict
		{
			get;
			private set;
		}

		public IAlarmErrorAppendageViewItem PatternLoss
		{
			get;
			private set;
		}

		public ITextViewItem PatternLossSecondsLabel
		{
			get;
			private set;
		}

		public ITextViewItem BitErrorSecondsLabel
		{
			get;
			private set;
		}

		public ITextViewItem BitErrorCountLabel
		{
			get;
			private set;
		}

		public ITextViewItem BitErrorRateLabel
		{
			get;
			private set;
		}

		public IAlarmErrorAppendageViewItem BitError
		{
			get;
			private set;
		}

		public IAlarmListViewViewItem BertBitError
		{
			get;
			private set;
		}

		public bool IsRxLive
		{
			get
			{
				return m_isRxLive;
			}
			set
			{
				// The visibility is rebuilt only when the value changes; setting the same value
				// again does nothing.
				if(m_isRxLive != value)
				{
					m_isRxLive = value;
					AdjustReportToCurrentTestMode();
				}
			}
		}

		#endregion
	}
}
