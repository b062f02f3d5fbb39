/*
 * Shows four TCM error rows (VIOL, IEC, OEI, REI) in one alarm list and exposes each row to a
 * presenter through IHopTcmErrorsView. InitializeComponent builds the list with fixed labels.
 * OnWrapControlsInViewItems wraps each list item through the UI factory, and
 * OnUnwrapControlsFromViewItems drops those wrappers. Setting SonetSdhMode stores the mode and
 * relabels all four rows from language resources.
 */
using System.Windows.Forms;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
	public partial class HopTcmErrorsCondensedAppControl	:	ApplicationControl
															,	IHopTcmErrorsView
															,	IApplicationViewContent
	{
		public HopTcmErrorsCondensedAppControl()
		{
			// Creates the four list items; the item fields are null until this runs, so wrapping
			// or relabelling depends on it.
			InitializeComponent();
		}

		protected override void OnWrapControlsInViewItems( Ralsanex.Protocol.Application.UI.IApplicationUIFactory applicationUIFactory )
		{
			// Each list item gets its own wrapper; until this runs, the view item properties below
			// are null for any presenter that reads them.
			HoTcmIecErrorViewItem		= applicationUIFactory.CreateAlarmErrorRowAppendageViewItem( m_hoTcmIecErrorItem );
			HoTcmOeiErrorViewItem		= applicationUIFactory.CreateAlarmErrorRowAppendageViewItem( m_hoTcmOeiErrorItem );
			HoTcmViolErrorViewItem		= applicationUIFactory.CreateAlarmErrorRowAppendageViewItem( m_hoTcmViolErrorItem );
			HoTcmReiErrorViewItem		= applicationUIFactory.CreateAlarmErrorRowAppendageViewItem( m_hoTcmReiErrorItem );
		}

		protected override void OnUnwrapControlsFromViewItems()
		{
			// Only the wrappers are released; the list items stay in the control and keep their
			// current text.
			HoTcmIecErrorViewItem		= null;
			HoTcmOeiErrorViewItem		= null;
			HoTcmViolErrorViewItem		= null;
			HoTcmReiErrorViewItem		= null;
		}

		private void AdjustDynamicStrings()
		{
			// Any mode other than Sonet takes the SDH labels. Until the setter first runs, the
			// rows keep the labels set in InitializeComponent.
			if ( m_sonetSdhMode == SonetSdhMode.Sonet )
			{
				m_hoTcmIecErrorItem.Text			=	LanguageResources.SonetHopTcmErrorIec;
				m_hoTcmOeiErrorItem.Text			=	LanguageResources.SonetHopTcmErrorOei;
				m_hoTcmViolErrorItem.Text			=	LanguageResources.SonetHopTcmErrorViol;
				m_hoTcmReiErrorItem.Text			=	LanguageResources.SonetHopTcmErrorRei;
			}
			else
			{
				m_hoTcmIecErrorItem.Text			=	LanguageResources.SdhHopTcmErrorIec;
				m_hoTcmOeiErrorItem.Text			=	LanguageResources.SdhHopTcmErrorOei;
				m_hoTcmViolErrorItem.Text			=	LanguageResources.SdhHopTcmErrorViol;
				m_hoTcmReiErrorItem.Text			=	LanguageResources.SdhHopTcmErrorRei;
			}
		}

		#region IHopTcmErrorsView Members

		/// <summary>
		/// Set only by the wrap and unwrap hooks, so each is non-null only between those two calls.
		/// </summary>
		public IAlarmErrorAppendageViewItem			HoTcmIecErrorViewItem		{	get; private set;	}
		public IAlarmErrorAppendageViewItem			HoTcmOeiErrorViewItem		{	get; private set;	}
		public IAlarmErrorAppendageViewItem			HoTcmViolErrorViewItem		{	get; private set;	}
		public IAlarmErrorAppendageViewItem			HoTcmReiErrorViewItem		{	get; private set;	}

		private SonetSdhMode						m_sonetSdhMode;
		public SonetSdhMode SonetSdhMode
		{
			// The rows are relabelled on every set, even when the value is unchanged.
			set
			{
				m_sonetSdhMode							=	value;

				AdjustDynamicStrings();
			}
			get
			{
				return m_sonetSdhMode;
			}
		}
		#endregion
	}
}
