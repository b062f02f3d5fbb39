/*
 * Presents a date-time view item as an XRLabel. Setting DateTime stores the value and writes its
 * string form into the label, while Enabled is only a flag. DateTimeValueChanged ignores
 * subscriptions, so it never fires.
 */
using System;

using DevExpress.XtraReports.UI;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.Report
{
    class XRLabelDateTimeAlarmViewItem : IDateTimeViewItem
    {
        private readonly XRLabel m_label;
        private bool m_isEnabled = true;
        /// <summary>
        /// Until the setter runs, the getter returns DateTime.MinValue and the label keeps its
        /// original text.
        /// </summary>
        private DateTime m_dateTime = DateTime.MinValue;

        #region IDateTimeViewItem Members
        public XRLabelDateTimeAlarmViewItem(XRLabel label)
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

        public DateTime DateTime
        {
            get
            {
                return m_dateTime;
            }
            set
            {
                // ToString uses the current culture's default date and time format, so the label
                // text depends on the thread culture at the moment of assignment.
                m_label.Text = (m_dateTime = ((value < DateTime.MinValue) ? DateTime.MinValue : value)).ToString();
            }
        }
        #endregion

        public event EventHandler DateTimeValueChanged
        {
            add
            {
                // Do nothing
            }
            remove
            {
                // Do nothing
            }
        }
    }
}
