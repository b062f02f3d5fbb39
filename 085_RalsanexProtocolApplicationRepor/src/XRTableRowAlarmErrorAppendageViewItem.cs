using DevExpress.XtraReports.UI;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using System;

namespace Ralsanex.Protocol.Application.Report
{
    /// <summary>The XRTableRowAlarmErrorAppendageViewItem class provides a DevExpress XRTableRow implementation for the IAlarmErrorAppendageViewItem interface.</summary>
    /// <remarks>The static Report geometry information (e.g. size and location of control) cannot be changed/restored by this class (although of course the caller itself still has access to the base DevExpress control to execute e.g. common operations like hide/show).</remarks>
    internal class XRTableRowAlarmErrorAppendageViewItem : IAlarmErrorAppendageViewItem
    {
        /// <summary>The DevExpress component that this class encapsulates.</summary>
        private readonly XRTableRow m_tableRow;

        /// <summary>Indicates that the seconds column must be populated in this row.</summary>
        private bool m_showSeconds;

        /// <summary>Indicates that the count column must be populated in this row.</summary>
        private bool m_showCount;

        /// <summary>Indicates that the rate column must be populated in this row.</summary>
        private bool m_showRate;

        /// <summary>Indicates whether the application specific view item is enabled or not.</summary>
        private bool m_isEnabled = true;

        /// <summary>
        /// Cell 0 always holds the alarm text, so at least one cell is required before any setter
        /// is used.
        /// </summary>
        public XRTableRowAlarmErrorAppendageViewItem(XRTableRow tableRow)
        {
            Guard.ThrowIfParamNull(tableRow, "tableRow");
            // This check runs when the adapter is built, so a row without cells fails at
            // construction rather than on the first SetText.
            Guard.ThrowIfTrue(tableRow.Cells.Count < 1, new Exception("An XRTable must have at least 1 column to support an AlarmErrorAppendageViewItem (for the alarm text)!"));

            m_tableRow = tableRow;
        }
        #region IAlarmErrorAppendageViewItem members

        /// <summary>Gets or sets the availability state of this row. If disabled, the state should hold/visualize this appropriately.</summary>
        public bool Enabled
        {
            get
            {
                return m_isEnabled;
            }                
            set
            {
                m_isEnabled = value;
            }
        }

        /// <summary>Gets or sets the visibility state of this row. If toggled, the Enabled state follows this one but can be disabled explicitly.</summary>
        public bool Visible
        {
            get
            {
                return m_tableRow.Visible;
            }
            set
            {
                m_tableRow.Visible = value;
            }
        }

        /// <summary>Updates the alarm/error specific fields indicating its actual state in the model (i.e. isRaised, isCleared, isAcknowledged).</summary>
        /// <param name="alarmState">The new state of the alarm/error to be reflected.</param>
        public void SetStatus(XAlarmState alarmState)
        {
        }

        /// <summary>Updates the image representing the actual alarm/error history state in the model (i.e. State).</summary>
        /// <param name="state">The new history state of the alarm/error to be reflected.</param>
        public void SetHistoryStatus(XHistoryState state)
        {
        }

        /// <summary>Updates the text representing the seconds of the alarm/error.</summary>
        /// <remarks>This action will only take effect if the ShowSeconds property has been set to true.</remarks>
        /// <param name="seconds">The text representing in least the number of seconds, optionally including minutes, etc.</param>
        public void SetSeconds(string seconds)
        {
            // The optional columns come after the text column in the fixed order seconds, count,
            // rate, and each one uses a cell only when its Show flag is set.
            if (m_showSeconds)
            {
                // Seconds, when enabled, always sits in cell 1, right after the text column.
                Guard.ThrowIfTrue(m_tableRow.Cells.Count < 2, new Exception("Invalid number of columns in XRTableRow to show the number of seconds."));

                m_tableRow.Cells[1].Text = seconds;
            }
            else
            {
                // Calling this while ShowSeconds is false throws rather than being silently
                // ignored.
                Guard.Throw(new Exception("Seconds field was not activated."));
            }
        }

        /// <summary>Sets whether the seconds of the alarm/error must be shown by calling SetSeconds(..)</summary>
        public bool ShowSeconds
        {
            // The Show flags must be set before the Set calls, because the column index of each
            // later field depends on them.
            set
            {
                m_showSeconds = value;
            }
        }

        /// <summary>Updates the text representing the trigger count of the alarm/error.</summary>
        /// <remarks>This action will only take effect if the ShowCount property has been set to true.</remarks>
        /// <param name="count">The text representing the trigger count, optionally including units, etc.</param>
        public void SetCount(string count)
        {
            if (m_showCount)
            {
                // Count follows the text column and, when shown, the seconds column; for example,
                // with seconds shown the count goes in cell 2.
                var index = 1;
                if (m_showSeconds) index = 2;

                // The row must have index+1 cells, so with seconds shown it needs at least 3
                // cells.
                Guard.ThrowIfTrue(m_tableRow.Cells.Count < index + 1, new Exception("Invalid number of columns in XRTableRow to show the count."));

                m_tableRow.Cells[index].Text = count;
            }
            else
            {
                Guard.Throw(new Exception("Count field was not activated."));
            }
        }

        /// <summary>Sets whether the trigger count of the alarm/error must be shown by calling SetCount(..)</summary>
        public bool ShowCount
        {
            set
            {
                m_showCount = value;
            }
        }

        /// <summary>Updates the text representing the trigger rate of the alarm/error.</summary>
        /// <remarks>This action will only take effect if the ShowRate property has been set to true.</remarks>
        /// <param name="rate">The text representing the trigger rate, optionally including units, etc.</param>
        public void SetRate(string rate)
        {
            if (m_showRate)
            {
                // The rate goes in cell 1 plus one for each earlier column that is shown; with
                // seconds and count both shown it goes in cell 3, so the row needs 4 cells.
                var index = 1;           
                if (m_showSeconds)
                    index = m_showCount ? 3 : 2;
                else
                    index = m_showCount ? 2 : 1;

                Guard.ThrowIfTrue(m_tableRow.Cells.Count < index + 1, new Exception("Invalid number of columns in XRTableRow to show the rate."));

                m_tableRow.Cells[index].Text = rate;
            }
            else
            {
                Guard.Throw(new Exception("Rate field was not activated."));
            }
        }

        /// <summary>Sets whether the trigger rate of the alarm/error must be shown by calling SetRate(..)</summary>
        public bool ShowRate
        {
            set
            {
                m_showRate = value;
            }
        }

        /// <summary>Updates the text representing the alarm/error description itself.</summary>
        /// <param name="text">The alarm/error description itself.</param>
        public void SetText(string text)
        {
            // The constructor guarantees cell 0 exists, so this line needs no column check.
            m_tableRow.Cells[0].Text = text;
        }              
        #endregion
    }
}
