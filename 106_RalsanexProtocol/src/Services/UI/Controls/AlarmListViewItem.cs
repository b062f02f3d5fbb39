using System.ComponentModel;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Services.UI.Controls
{
	/// <summary>
	/// Alarm row of the Ethernet result pages: an XAlarmListViewItem whose display state, like the other
	/// A200CompUI controls, shows it (Unsupported hides nothing in a list, so it disables the row instead). FillControl
	/// shows an alarm or error model element: its label, its current state (on, off, or not available while no value is
	/// shown), its history, and in the sub-items its seconds, then for an error its count and rate (an error row of two sub-items
	/// has count and rate alone; empty while no value is shown: an
	/// element that does not apply, such as the optical alarms on an electrical port, has nothing to read).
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

		public void FillControl(IAlarmModelElement alarm)
		{
			DisplayState = alarm.DisplayState;
			Text = alarm.Label;
			bool shown = alarm.DisplayState == DisplayState.Editable || alarm.DisplayState == DisplayState.ReadOnly;
			if (!shown || alarm.Current == Ralsanex.Protocol.Design.Presentation.AlarmState.Inactive)
			{
				AlarmState = XAlarmState.NotAvailable;
			}
			else
			{
				AlarmState = alarm.Current == Ralsanex.Protocol.Design.Presentation.AlarmState.Present ? XAlarmState.AlarmOn : XAlarmState.AlarmOff;
			}
			HistoryOn = shown && alarm.History == Ralsanex.Protocol.Design.Presentation.AlarmState.Present;
			IErrorModelElement error = alarm as IErrorModelElement;
			// An error row of two sub-items (BERT's Count and Rate) has no seconds column.
			int first = error != null && SubItems.Count == 2 ? -1 : 0;
			if (SubItems.Count > 0 && first == 0)
			{
				SubItems[0].Text = shown ? alarm.Seconds : string.Empty;
			}
			if (error != null)
			{
				if (SubItems.Count > 1 + first)
				{
					SubItems[1 + first].Text = shown ? error.Count : string.Empty;
				}
				if (SubItems.Count > 2 + first)
				{
					SubItems[2 + first].Text = shown ? error.Rate : string.Empty;
				}
			}
		}
	}
}
