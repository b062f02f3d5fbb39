/*
 * Adapts a list box to the list view item interface, leaving the selection in the list box itself,
 * so reads and writes go straight to its SelectedIndex and items. SelectionChanged subscribers are
 * attached to the list box's SelectionChangeCommitted event rather than kept here.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.UI
{
    class XListBoxListViewItem : IListViewItem
    {
        private readonly XListBox m_listBox;

        public XListBoxListViewItem(XListBox listBox) : base()
        {
            Guard.ThrowIfParamNull(listBox, "listBox");

            m_listBox = listBox;
        }

        #region IViewItem Members

        public bool Enabled
        {
            get { return m_listBox.Enabled; }
            set { m_listBox.Enabled = value; }
        }

        public bool Visible
        {
            get { return m_listBox.Visible; }
            set { m_listBox.Visible = value; }
        }

        #endregion

        #region IListViewItem Members

        /// <summary>
        /// Replaces all items with the given strings in order. Unlike the combo button wrapper, no
        /// selection index is kept here that would need resetting.
        /// </summary>
        public void SetEntryList(IList<string> entryList)
        {
            m_listBox.Items.Clear();

            foreach (string entry in entryList)
            {
                m_listBox.Items.Add(entry);
            }
        }

        public void SetListEntryText(uint index, string text)
        {
            m_listBox.Items[(int)index] = text;
        }

        public int SelectedEntryIndex
        {
            get
            {
                return m_listBox.SelectedIndex;
            }
            set
            {
                m_listBox.SelectedIndex = value;
            }
        }

        public string SelectedEntryText
        {
            get
            {
                // An item that is not a string reads back as null, because the cast uses as.
                if (m_listBox.SelectedIndex != -1)
                    return m_listBox.Items[m_listBox.SelectedIndex] as string;
                else
                    return string.Empty;
            }
            set
            {
                // An empty string deselects. Otherwise the first item equal to the text is
                // selected, and text that matches no item leaves the selection unchanged.
                if (value == string.Empty)
                {
                    m_listBox.SelectedIndex = -1;
                    return;
                }

                for (int i = 0; i < m_listBox.Items.Count; i++)
                {
                    if ((m_listBox.Items[i] as string) == value)
                    {
                        m_listBox.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Handlers are added to and removed from the list box's event directly, so this wrapper
        /// raises nothing itself.
        /// </summary>
        public event System.EventHandler SelectionChanged
        {
            add { m_listBox.SelectionChangeCommitted += value; }
            remove { m_listBox.SelectionChangeCommitted -= value; }
        }

        public bool ReadOnly
        {
            get;
            set;
        }

        public int Count
        {
            get { return m_listBox.Items.Count; }
        }
        #endregion
    }
}
