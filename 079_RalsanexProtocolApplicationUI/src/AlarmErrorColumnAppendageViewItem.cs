/*
 * Presents a collection of alarm list view items as one alarm appendage whose optional seconds,
 * count and rate values sit in consecutive items. Enabled, alarm state and history state are
 * written to every item in the collection. Each ShowX flag switches one value on and shifts the
 * positions of the values after it. The flags must be set before the matching SetX call, which
 * otherwise throws.
 */
#region Using Directives

using System;
using System.Collections.Generic;

using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Automation;

using Ralsanex.Protocol.Application.FrameworkTypes;
#endregion

namespace Ralsanex.Protocol.Application.UI
{
    internal class AlarmErrorColumnAppendageViewItem : IAlarmErrorAppendageViewItem
    {
        #region Fields

        /// <summary>
        /// The three flags decide the layout: seconds first, then count, then rate, each taking a
        /// slot only when its flag is set.
        /// </summary>
        bool m_showSeconds;
        bool m_showCount;
        bool m_showRate;

        #endregion
        
        #region Properties

        private XAlarmListViewItemCollection AlarmListView
        { get; set; }

        #endregion

        #region Constructor

        public AlarmErrorColumnAppendageViewItem(XAlarmListViewItemCollection alarmListView)
        {
            Guard.ThrowIfParamNull(alarmListView, "alarmListView");

            AlarmListView = alarmListView;
        }

        #endregion

        #region Implementation of IAlarmErrorAppendageViewItem

        public bool Enabled
        {
            // The getter reads the first item as the state for all of them, while the setter
            // writes each item.
            get { return AlarmListView[0].Enabled; }
            set
            {
                foreach (XAlarmListViewItem item in AlarmListView)
                {
                    item.Enabled = value;
                }
            }
        }
        public bool Visible
        {
            // Always reports visible and ignores assignments, so visibility is never passed on to
            // the items.
            get { return true; }
            set { }
        }
        public void SetStatus(Ralsanex.Kernos.Windows.Controls.XAlarmState alarmState)
        {
            foreach (XAlarmListViewItem item in AlarmListView)
            {
                item.AlarmState = alarmState;
            }
        }
        public void SetHistoryStatus(Ralsanex.Kernos.Windows.Controls.XHistoryState state)
        {
            foreach (XAlarmListViewItem item in AlarmListView)
            {
                item.HistoryState = state;
            }
        }
        public void SetSeconds(string seconds)
        {
            if (m_showSeconds)
            {
                // Seconds always occupy the first item, so this check fails only on an empty
                // collection.
                Guard.ThrowIfTrue(AlarmListView.Count < 1, new Exception("Invalid number of items in the Alarm List View to show the number of seconds."));

                AlarmListView[0].Text = seconds;
            }
            else
                Guard.Throw(new Exception("Seconds field was not activated."));
        }

        public bool ShowSeconds
        {
            set { m_showSeconds = value; }
        }

        public void SetCount(string count)
        {
            if (m_showCount)
            {
                // Count sits after seconds: index 1 when seconds are shown, otherwise 0.
                int index = 0;
                if (m_showSeconds)
                {
                    index = 1;
                }
                Guard.ThrowIfTrue(AlarmListView.Count < index + 1, new Exception("Invalid number of items in the Alarm List View to show the count."));

                AlarmListView[index].Text = count;
            }
            else
                Guard.Throw(new Exception("Count field was not activated."));
        }
        public bool ShowCount
        {
            set { m_showCount = value; }
        }
        public void SetRate(string rate)
        {
            if (m_showRate)
            {
                // Rate takes the slot after every shown earlier value. For example, seconds off
                // and count on gives index 1, both on gives 2, and both off gives 0.
                int index;
                if (m_showSeconds)
                {
                    index = m_showCount ? 2 : 1;
                }
                else
                {
                    index = m_showCount ? 1 : 0;
                }

                Guard.ThrowIfTrue(AlarmListView.Count < index + 1, new Exception("Invalid number of items in the Alarm List View to show the rate."));
                AlarmListView[index].Text = rate;
            }
            else
                Guard.Throw(new Exception("Rate field was not activated."));
        }
        public bool ShowRate
        {
            set { m_showRate = value; }
        }
        #endregion

        #region Implementation of ISetText

        /// <summary>
        /// Accepts text and discards it; values reach the items only through SetSeconds, SetCount
        /// and SetRate.
        /// </summary>
        public void SetText(string text)
        {
        }

        #endregion
    }
}
