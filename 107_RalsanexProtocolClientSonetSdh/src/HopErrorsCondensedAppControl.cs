using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
	// The use of SonetSdhMode enumeration as opposed to a SonetSdhModeManager
	// is not a trivial one.
	// Consider the following situation.
	// At design time, the AlarmErrorRowAppend created by the Exalog generation tool have 
	// default static strings. The user can change these static strings for particular
	// needs.
	// These static strings are not dynamic because they are not immediately adjusted at run-time
	// depending on the rate. For example, if on rate change I call AdjustStaticStringToRate()
	// on the GenericSonetSdhPathAlarms object, it immediately sets the strings according
	// to the rate mode. As a consequence, the user can never define static different rows for
	// HP errors and HP alarms for cases when the instrument has both Sonet & Sdh rate modes.
	// This contains an evident vice.
	// Two solutions seem to work:
	// 1. The usage of a dynamic strings manager injected to the Exalog PM section to makes the design to
	// recognize dynamic strings properly describe in the Exalog Strings DB.
	// This will be thoroughly tested and will be actually the preferred approach.
	// 2. The usage of Mode enumeration to adjust the strings at run time by the applications.
	// Additionally, note that the paths alarms and errors is such that it cannot use
	// the nice designer defined RowAppendAppControl objects and append AlarmOrErrorRows
	// to it. If that worked we could use the solution 1.
	// Specifically the trouble with this is that the AlarmListViews child rows collection
	// is considered static, and cannot be changed at run time. (The root cause of the 
	// GenericSonetSdhHopAlarms.) Another hidden problem with this approach
	// is that the ViewItem objects are not only instantiated in application control constructor
	// but only when view is connected. The reason was that at the time those requirements were
	// defined designer was not working with control referred by inheritance by other 
	// designer objects or did not exist.

	/// <summary>
	/// Represents the XAlarmListView control that contains the Exalog ROC Errors bundled for one HOP.
	/// </summary>   
	public partial class HopErrorsCondensedAppControl : ApplicationControl, IHopErrorsView, IApplicationViewContent
	{
		/// <summary>
		/// The view items exist only while the view is connected, so HoB3ErrorViewItem and
		/// HoReiErrorViewItem are null before this runs and after unwrapping.
		/// </summary>
		protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
		{
			HoB3ErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_hoB3ErrorItem);
			HoReiErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_hoReiErrorItem);
		}

		/// <summary>
		/// Clears the view items so the presenter cannot keep using rows that belong to a
		/// disconnected view.
		/// </summary>
		protected override void OnUnwrapControlsFromViewItems()
		{
			HoB3ErrorViewItem = null;
			HoReiErrorViewItem = null;
		}

		/// <summary>
		/// Overwrites the row labels set in the designer, so any design-time label text is replaced
		/// as soon as a mode is assigned.
		/// </summary>
		private void AdjustDynamicStrings()
		{
			// Every value other than Sonet falls through to the SDH wording.
			if (m_sonetSdhMode == SonetSdhMode.Sonet)
			{
				m_hoB3ErrorItem.Text = LanguageResources.SonetHopErrorB3;
				m_hoReiErrorItem.Text = LanguageResources.SonetHopErrorRei;
			}
			else
			{
				m_hoB3ErrorItem.Text = LanguageResources.SdhHopErrorB3;
				m_hoReiErrorItem.Text = LanguageResources.SdhHopErrorRei;
			}
		}

		/// <summary>
		/// Labels keep the designer text until SonetSdhMode is first set.
		/// </summary>
		public HopErrorsCondensedAppControl()
		{
			InitializeComponent();
		}

		#region IHopErrorsView Members

		public IAlarmErrorAppendageViewItem HoB3ErrorViewItem { get; private set; }

		public IAlarmErrorAppendageViewItem HoReiErrorViewItem { get; private set; }

		#endregion

		#region ISonetSdhView Members

		public SonetSdhMode SonetSdhMode
		{
			get { return m_sonetSdhMode; }
			// The labels are reapplied on every assignment, even when the mode is unchanged.
			set 
			{ 
				m_sonetSdhMode = value; 
				AdjustDynamicStrings();
			}
		}
		#endregion

		private SonetSdhMode m_sonetSdhMode;
	}
}
