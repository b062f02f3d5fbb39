/*
 * Pairs an index with an XAlarmListViewSubItem so both travel as one argument; both are set once
 * in the constructor and are only read through the two properties.
 */
using System;

namespace Ralsanex.Kernos.Windows.Controls
{
	/// <summary>
	/// Class use to marshall the arguments.
	/// </summary>
	public class XAlarmListViewSubItemArgs
	{
		public XAlarmListViewSubItemArgs(int index, XAlarmListViewSubItem item)
		{
			m_index					= index;
			m_item					= item;
		}

		public int Index						{ get { return m_index; } }
		public XAlarmListViewSubItem Item		{ get { return m_item; } }

		private readonly int m_index;
		private XAlarmListViewSubItem m_item;
	}
}
