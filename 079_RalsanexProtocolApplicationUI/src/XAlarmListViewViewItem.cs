/*
 * Adapts an alarm list view to the alarm list interface. Enabled and Visible pass straight through
 * to the control, and each list item is exposed through its own row appendage.
 */
#region Using Directives

using System.Collections.Generic;

using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Application.FrameworkTypes;
#endregion

namespace Ralsanex.Protocol.Application.UI
{
    internal class XAlarmListViewViewItem : IAlarmListViewViewItem
    {
        #region Properties

        private XAlarmListView AlarmListView
        { get; set; }

        private List<IAlarmErrorAppendageViewItem> Rows
        { get; set; }

        #endregion

        #region Constructor

        public XAlarmListViewViewItem(XAlarmListView alarmListView)
        {
            Guard.ThrowIfParamNull(alarmListView, "alarmListView");

            AlarmListView = alarmListView;
            Rows = new List<IAlarmErrorAppendageViewItem>();

            // Rows is filled only here, so items added to the list later get no wrapper and fall
            // outside RowsCount.
            foreach (XAlarmListViewItem item in AlarmListView.Items)
            {
                Rows.Add(new AlarmErrorRowAppendageViewItem(item));
            }
        }

        #endregion

        #region Implementation of IAlarmListViewViewItem

        public bool Enabled
        {
            get { return AlarmListView.Enabled; }
            set { AlarmListView.Enabled = value; }
        }
        public bool Visible
        {
            get { return AlarmListView.Visible; }
            set { AlarmListView.Visible = value; }
        }

        public int RowsCount
        {
            // Counts the wrapped rows, so the indexer stays in range.
            get { return Rows.Count; }
        }

        public IAlarmErrorAppendageViewItem this[int index]
        {
            // The index follows the order of the list's items at construction; an index outside 0
            // to RowsCount minus one throws ArgumentOutOfRangeException.
            get { return Rows[index]; }
        }
        
        #endregion
    }
}
