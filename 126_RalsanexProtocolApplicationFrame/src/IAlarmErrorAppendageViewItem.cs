/*
 * View item for one alarm entry: it takes alarm and history states, text, and seconds, count and
 * rate as strings, each with a write-only visibility flag.
 */
using System;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public interface IAlarmErrorAppendageViewItem : IViewItem
	{
		void SetStatus(XAlarmState alarmState);
		void SetHistoryStatus(XHistoryState alarmState);
		void SetSeconds(string seconds);
		Boolean ShowSeconds { set; }
		void SetCount(string count);
		Boolean ShowCount { set; }
		void SetRate(string rate);
		Boolean ShowRate { set; }
		void SetText(string text);
	}
}
