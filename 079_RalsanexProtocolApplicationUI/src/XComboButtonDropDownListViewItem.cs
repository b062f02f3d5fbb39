/*
 * Adapts a combo button to the list view item interface, keeping the selected index itself rather
 * than in the control. The button's text shows the selected entry. A click on a drop-down element
 * updates the text and the index, and raises SelectionChanged only when the index changes; setting
 * the index or the text from code never raises it. The index is -1 when nothing is selected.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.UI
{
    class XComboButtonDropDownListViewItem : IListViewItem
    {
        private readonly XComboButton m_comboButton;

        /// <summary>
        /// -1 means no selection, and any other value indexes into the button's drop-down elements.
        /// </summary>
        private int m_selectedIndex = -1;

        public XComboButtonDropDownListViewItem(XComboButton comboButton) : base()
        {
            Guard.ThrowIfParamNull(comboButton, "m_comboButton");

            m_comboButton = comboButton;
            // Subscribing here is how user clicks reach the stored index, and this class never
            // detaches the handler.
            m_comboButton.DropDownElementClick += new ComboButtonDropDownElementClickEventHandler(m_comboButton_DropDownElementClick);
        }

        #region IViewItem Members

        public bool Enabled
        {
            get { return m_comboButton.Enabled; }
            set { m_comboButton.Enabled = value; }
        }

        public bool Visible
        {
            get { return m_comboButton.Visible; }
            set { m_comboButton.Visible = value; }
        }

        #endregion

        #region IListViewItem Members

        /// <summary>
        /// The old selection index is kept when the list is replaced, unless it lies past the new list.
        /// </summary>
        public void SetEntryList(IList<string> entryList)
        {
            m_comboButton.DropDownElements.Clear();

            foreach (string entry in entryList)
            {
                m_comboButton.DropDownElements.Add(new XComboButtonDropDownElement(entry));
            }

            // For example, a selection at 3 drops to -1 when a two-entry list arrives, while a
            // selection at 1 stays even if entry 1 now has different text. The button text is not
            // refreshed here.
            if (m_selectedIndex >= entryList.Count) m_selectedIndex = -1;

            // A list with exactly one entry also enables the button, and any other count leaves
            // Enabled as it was.
            if ((m_comboButton) != null && (entryList.Count == 1)) m_comboButton.Enabled = true;
        }

        public void SetListEntryText(uint index, string text)
        {
            m_comboButton.DropDownElements[(int)index].Text = text;
        }

        public int SelectedEntryIndex
        {
            get
            {
                return m_selectedIndex;
            }
            set
            {
                // Values at or past the element count are ignored, which keeps the old selection
                // and text; -1 clears the button text.
                if (value < m_comboButton.DropDownElements.Count)
                {
                    m_selectedIndex = value;
                    
                    if(m_selectedIndex >= 0)
                    {
                      m_comboButton.Text = m_comboButton.DropDownElements[m_selectedIndex].Text;
                    }
                    else
                    {
                      m_comboButton.Text = string.Empty;
                    }
                }
            }
        }

        public string SelectedEntryText
        {
            get
            {
                if (m_selectedIndex != -1)
                    return m_comboButton.DropDownElements[m_selectedIndex].Text;
                else
                    return string.Empty;
            }
            set
            {
                // An empty string deselects. Otherwise the first element with matching text is
                // selected, and text that matches no element leaves the selection unchanged.
                if (value == string.Empty)
                {
                    m_selectedIndex = -1;
                    return;
                }

                for (int i = 0; i < m_comboButton.DropDownElements.Count; i++)
                {
                    if (m_comboButton.DropDownElements[i].Text == value)
                    {
                        m_selectedIndex = i;
                        m_comboButton.Text = m_comboButton.DropDownElements[m_selectedIndex].Text;

                        break;
                    }
                }
            }
        }

        public event System.EventHandler SelectionChanged;

        public bool ReadOnly
        {
            get { return false; }
            // Always reports false and ignores writes.
            set { }
        }

        public int Count
        {
            get { return m_comboButton.DropDownElements.Count; }
        }
        #endregion

        private void m_comboButton_DropDownElementClick(IXComboButtonDropDownElement xComboButtonDropDownElement)
        {
            // Text is set no matter if it has changed or not
            m_comboButton.Text = xComboButtonDropDownElement.Text;

            // IndexOf finds the clicked element in the current list, so the stored index matches
            // what SelectedEntryText reads back.
            int newSelectedIndex = m_comboButton.DropDownElements.IndexOf(xComboButtonDropDownElement);

            // Selection is only updated if it has changed
            if (newSelectedIndex != m_selectedIndex)
            {
                m_selectedIndex = newSelectedIndex;

                if (SelectionChanged != null)
                {
                    SelectionChanged(this, new EventArgs());
                }
            }
        }
    }
}
