/*
 * Shows a boolean view item as an XRLabel in a report. The label displays only the text passed to
 * SetStatusText, while Status and Enabled are kept in fields and never touch the label.
 * StatusChanged accepts handlers but drops them, so it never fires.
 */
using System;

using DevExpress.XtraReports.UI;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.Report
{
    class XRLabelBooleanViewItem : IBooleanViewItem
    {
        private readonly XRLabel m_label;
        private bool m_currentStatus = false;

        /// <summary>
        /// The accessors are empty: subscribing is allowed, but no handler is stored.
        /// </summary>
        event EventHandler IBooleanViewItem.StatusChanged
        {
            add { }
            remove { }
        }

        private bool m_isEnabled = true;

        #region IBooleanViewItem Members
        public XRLabelBooleanViewItem(XRLabel label)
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
        /// Changing Status does not update the label text; that text is set separately through
        /// SetStatusText.
        /// </summary>
        public bool Status
        {
            get
            {
                return m_currentStatus;
            }
            set
            {
                m_currentStatus = value;
            }
        }

        public void SetStatusText(string statusText)
        {
            m_label.Text = statusText;
        }
        #endregion
    }
}
