/*
 * Adapts an XRLabel to the alarm view item interface for reports. Visibility and status text go
 * straight to the label, while Enabled is only stored, and the status value and the ReadOnly
 * setter are ignored.
 */
using DevExpress.XtraReports.UI;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.Report
{
    class XRLabelAlarmViewItem : IAlarmViewItem
    {
        private readonly XRLabel m_label;
        private bool m_isEnabled = true;

        #region IAlarmViewItem Members
        public XRLabelAlarmViewItem(XRLabel label)
        {
            Guard.ThrowIfParamNull(label, "label");

            m_label = label;
        }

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

        public bool Visible
        {
            get
            {
                return m_label.Visible;
            }
            set
            {
                m_label.Visible = value;
            }
        }

        /// <summary>
        /// The status value has no effect on the label; only SetAlarmStatusText changes what the
        /// report shows.
        /// </summary>
        public void SetAlarmStatus(AlarmViewItemStatus alarmViewItemStatus)
        {
            // Do nothing
        }

        public void SetAlarmStatusText(string alarmStatusText)
        {
            m_label.Text = alarmStatusText;
        }

        /// <summary>
        /// Always reports read-only, and any assignment is discarded.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return true;
            }
            set
            {
                // Do nothing
            }
        }
        #endregion
    }
}
