/*
 * Shows the selected entry of a string list as the text of an XRLabel. SetEntryList replaces the
 * list and resets the selection to -1, meaning none. Selecting by index or by text updates the
 * index and then rewrites the label from SelectedEntryText. Enabled and ReadOnly are plain stored
 * values, and SelectionChanged keeps no handlers.
 */
using System;
using System.Collections.Generic;

using DevExpress.XtraReports.UI;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.Report
{
    class XRLabelListViewItem : IListViewItem
    {
        private readonly XRLabel m_label;
        private IList<string> m_entryList;
        private bool m_isEnabled = true;
        /// <summary>
        /// A value of -1 means nothing is selected, which makes the label text empty.
        /// </summary>
        private int m_currentEntryIndex = -1;

        event EventHandler IListViewItem.SelectionChanged
        {
            add { }
            remove { }
        }

        #region IListViewItem Members
        public XRLabelListViewItem(XRLabel label)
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

        public int SelectedEntryIndex
        {
            get
            {
                return m_currentEntryIndex;
            }
            set
            {
                // The index is stored as given; any value other than -1 is then used to index
                // m_entryList when the label is refreshed.
                m_currentEntryIndex = value;
                UpdateLabel();
            }
        }

        public string SelectedEntryText
        {
            get
            {
                return (m_currentEntryIndex != -1) ? m_entryList[m_currentEntryIndex] : string.Empty;
            }
            set
            {
                // Null or empty text clears the selection. Text not in the list also gives -1
                // through IndexOf, so the label is cleared. For example, with the list [A, B], the
                // value B gives index 1.
                m_currentEntryIndex = string.IsNullOrEmpty(value) ? -1 : m_entryList.IndexOf(value);
                UpdateLabel();
            }
        }

        public void SetEntryList(IList<string> entryList)
        {
            m_entryList = entryList;
            m_currentEntryIndex = -1;
            UpdateLabel();
        }
        #endregion

        public bool ReadOnly
        {
            get;
            set;
        }

        /// <summary>
        /// Reads the list passed to SetEntryList, so SetEntryList has to be called first.
        /// </summary>
        public int Count
        {
            get { return m_entryList.Count; }
        }

        private void UpdateLabel()
        {
            m_label.Text = SelectedEntryText;
        }
    }
}
