/*
 * Stacks an alarms panel above an errors panel inside one titled group box and exposes both
 * through IRsMsAlarmsErrorsView. The constructor registers both panels as child application
 * controls. The wrap hook publishes them as RsMsAlarmsView and RsMsErrorsView, and the unwrap hook
 * clears them. Setting SonetSdhMode stores the mode and retitles the box.
 */
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Client.SonetSdh
{
	public partial class RsMsAlarmsErrorsDetailedDisplay1AppControl : ApplicationControl, IRsMsAlarmsErrorsView
	{
		private SonetSdhMode m_sonetSdhMode;

		public RsMsAlarmsErrorsDetailedDisplay1AppControl()
		{
			InitializeComponent();
			RegisterApplicationControl(m_alarmsDetailedDisplay1AppControl);
			RegisterApplicationControl(m_errorsDetailedAppControl);
		}

		protected override void OnWrapControlsInViewItems( IApplicationUIFactory applicationUIFactory )
		{
			// Both properties stay null until this hook runs, so anything reading them earlier
			// gets null.
			RsMsAlarmsView = m_alarmsDetailedDisplay1AppControl;
			RsMsErrorsView = m_errorsDetailedAppControl;
		}

		protected override void OnUnwrapControlsFromViewItems()
		{
			RsMsAlarmsView = null;
			RsMsErrorsView = null;
		}

		private void AdjustDynamicStrings()
		{
			// Replaces the designer's default "Section/Line" caption with the title chosen for the
			// current mode.
			m_gbxRsMs.Text = GuiSonetSdhUtil.GetRsMsTitle( m_sonetSdhMode );
		}

		#region IRsMsAlarmsErrorsView Members
		public SonetSdhMode SonetSdhMode
		{
			set
			{
				m_sonetSdhMode = value;
				AdjustDynamicStrings();
			}
		}

		public IRsMsAlarmsView RsMsAlarmsView
		{
			get; private set;
		}

		public IRsMsErrorsView RsMsErrorsView
		{
			get; private set;		
		}

		#endregion
	}
}
