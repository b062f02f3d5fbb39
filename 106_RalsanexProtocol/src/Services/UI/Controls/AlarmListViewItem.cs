using System.ComponentModel;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Services.UI.Controls
{
	/// <summary>
	/// Alarm row of the Ethernet result pages: an XAlarmListViewItem whose display state, like the other
	/// A200CompUI controls, shows it (Unsupported hides nothing in a list, so it disables the row instead).
	/// </summary>
	[ToolboxItem(false)]
	public class AlarmListViewItem : XAlarmListViewItem
	{
		private DisplayState m_displayState = DisplayState.Editable;

		[Browsable(false)]
		public DisplayState DisplayState
		{
			get { return m_displayState; }
			set
			{
				m_displayState = value;
				this.Enabled = value == DisplayState.Editable || value == DisplayState.ReadOnly || value == DisplayState.Pending;
			}
		}
	}
}
