/*
 * Adapts an alarm list view item to the alarm error appendage view: enabled state, alarm state,
 * history state and text go straight to the wrapped item, while seconds, count and rate are
 * written into its sub-items. The ShowSeconds, ShowCount and ShowRate flags must be set before the
 * matching Set method, which throws when its flag is off. The flags also choose the column: each
 * enabled field takes the next sub-item, in the order seconds, count, rate. Visible always reads
 * true and ignores writes.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
	internal class AlarmErrorRowAppendageViewItem : IAlarmErrorAppendageViewItem
	{
		public AlarmErrorRowAppendageViewItem(XAlarmListViewItem alarmListView)
		{
			// A null item is rejected here, so the members below use AlarmListView without their
			// own null checks.
			Guard.ThrowIfParamNull(alarmListView, "alarmListView");
			AlarmListView = alarmListView;
		}

		private XAlarmListViewItem AlarmListView { get; set; }

		#region IAlarmErrorAppendageViewItem Members

		public bool Enabled
		{
			get { return AlarmListView.Enabled; }
			set { AlarmListView.Enabled = value; }
		}

		public bool Visible
		{
			get { return true; }
			set { }
		}

		public void SetStatus(XAlarmState alarmState)
		{
			AlarmListView.AlarmState = alarmState;
		}

		public void SetHistoryStatus(XHistoryState state)
		{
			AlarmListView.HistoryState = state;
		}

		private bool m_showSeconds;
		public void SetSeconds(String seconds)
		{
			if (m_showSeconds)
			{
				Guard.ThrowIfTrue(AlarmListView.SubItems.Count < 1, new Exception("Invalid number of sub items in the Alarm List View to show the number of seconds."));
				AlarmListView.SubItems[0].Text = seconds;
			}
			else
				Guard.Throw(new Exception("Seconds field was not activated."));
		}

		public bool ShowSeconds
		{
			set { m_showSeconds = value; }
		}

		private bool m_showCount;
		public void SetCount(String count)
		{
			if (m_showCount)
			{
				int index = 0;

				if (m_showSeconds)
					index = 1;
				
				Guard.ThrowIfTrue(AlarmListView.SubItems.Count < index + 1, new Exception("Invalid number of sub items in the Alarm List View to show the count."));
				AlarmListView.SubItems[index].Text = count;
			}
			else
				Guard.Throw(new Exception("Count field was not activated."));
		}

		public bool ShowCount
		{
			set { m_showCount = value; }
		}

		private bool m_showRate;
		public void SetRate(String rate)
		{
			if (m_showRate)
			{
				int index = 0;

				if(m_showSeconds)
					index = m_showCount ? 2 : 1;
				else
					index = m_showCount ? 1 : 0;
				
				Guard.ThrowIfTrue(AlarmListView.SubItems.Count < index + 1, new Exception("Invalid number of sub items in the Alarm List View to show the rate."));
				AlarmListView.SubItems[index].Text = rate;
			}
			else
				Guard.Throw(new Exception("Rate field was not activated."));
		}

		public bool ShowRate
		{
			set { m_showRate = value; }
		}
		
		public void SetText(String text)
		{
			AlarmListView.Text = text;
		}

		#endregion
	}
}
