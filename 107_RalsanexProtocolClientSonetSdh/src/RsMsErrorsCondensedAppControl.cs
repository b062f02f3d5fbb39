/*
 * Shows a condensed four-row error list for section/line counters (FAS, B1, B2, REI) and
 * implements IRsMsErrorsView. The wrap hook turns each designer list row into an appendage view
 * item through the supplied UI factory. The unwrap hook drops those items again. Setting
 * SonetSdhMode relabels the rows from language resources.
 */
using Ralsanex.Protocol.Application.FrameworkTypes ;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
	public partial class RsMsErrorsCondensedAppControl: ApplicationControl, IRsMsErrorsView
	{
		private SonetSdhMode m_sonetSdhMode;

		public RsMsErrorsCondensedAppControl()
		{
			InitializeComponent();
		}

		protected override void OnWrapControlsInViewItems( IApplicationUIFactory applicationUIFactory )
		{
			// Each row gets its own view item, created in the same order the designer adds the
			// rows to the list.
			FasSErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_fasErrorItem);
			B1ErrorViewItem	= applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_b1ErrorItem);
			B2ErrorViewItem	= applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_b2ErrorItem);
			ReiLErrorViewItem		= applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_reiErrorItem);
		}

		protected override void OnUnwrapControlsFromViewItems()
		{
            // After unwrapping, every row property reads null until the next wrap.
            FasSErrorViewItem = null;
            B1ErrorViewItem = null;
            B2ErrorViewItem = null;
            ReiLErrorViewItem = null;
		}

		private void AdjustDynamicStrings()
		{
			// Only Sonet selects the Sonet section/line labels; any other mode value falls through
			// to the SDH RS/MS labels.
			if( m_sonetSdhMode == SonetSdhMode.Sonet )
			{
				m_fasErrorItem.Text = LanguageResources.SonetSectionErrorFas;
				m_b1ErrorItem.Text = LanguageResources.SonetSectionErrorB1;
				m_b2ErrorItem.Text = LanguageResources.SonetLineErrorB2;
				m_reiErrorItem.Text = LanguageResources.SonetLineErrorRei;
			}
			else
			{
				m_fasErrorItem.Text = LanguageResources.SdhRsErrorFas;
				m_b1ErrorItem.Text = LanguageResources.SdhRsErrorB1;
				m_b2ErrorItem.Text = LanguageResources.SdhMsErrorB2;
				m_reiErrorItem.Text = LanguageResources.SdhMsErrorRei;
			}
		}

		#region IRsMsErrorsView Members

		public IAlarmErrorAppendageViewItem FasSErrorViewItem
		{
			get; private set;
		}

		public IAlarmErrorAppendageViewItem B1ErrorViewItem
		{
			get; private set;
		}

		public IAlarmErrorAppendageViewItem B2ErrorViewItem
		{
			get; private set;
		}

		public IAlarmErrorAppendageViewItem ReiLErrorViewItem
		{
			get; private set;
		}

		/// <summary>
		/// Write-only. Each assignment relabels all four rows at once, including a repeat of the
		/// same mode.
		/// </summary>
		public SonetSdhMode SonetSdhMode
		{
			set {
				m_sonetSdhMode = value;
				AdjustDynamicStrings();
			}
		}

		#endregion
	}
}
