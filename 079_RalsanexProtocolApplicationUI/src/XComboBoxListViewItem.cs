using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Application.UI
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.Application.FrameworkTypes;

    /// <summary>
	/// A list view item that is backed by an <see cref="XComboBox"/>.  Since XComboBox
	/// is sorted already, no option to sort text data.
	/// </summary>
	internal class XComboBoxListViewItem : IListViewItem
    {
        private readonly XTouchComboBox m_comboBox;
        private bool m_isReadOnly;

        /// <summary>
        /// Initialize a new instance of the <see cref="XComboBoxListViewItem"/> class.
        /// </summary>
        /// <param name="comboBox">The OWL combo box</param>
        public XComboBoxListViewItem(XTouchComboBox comboBox)
		{
            Guard.ThrowIfParamNull(comboBox, "comboBox");

            m_comboBox = comboBox;
		}
		/// <summary>
		/// Gets or sets whether the control is enabled for operation by the user.
		/// </summary>
		/// <value></value>
		public bool Enabled
		{
			get { return m_comboBox.Enabled; }
			set { m_comboBox.Enabled = value; }
		}

		/// <summary>
		/// Gets or sets whether the control is visible or not.
		/// </summary>
		/// <value></value>
		public bool Visible
		{
			get { return m_comboBox.Visible; }
			set { m_comboBox.Visible = value; }
		}

		/// <summary>
		/// Sets the list of entries to display.
		/// </summary>
		/// <param name="entryList">A string list of entries.</param>
        public void SetEntryList(IList<string> entryList)
        {
            // The list is rebuilt from scratch. The selection is lost, so callers must set the
            // selection again after replacing the entries.
            m_comboBox.Items.Clear();
            foreach (string entry in entryList)
            {
                m_comboBox.Items.Add(entry);
            }

            if (m_comboBox != null)
            {
                // CRUCIAL to do 'ON' setting this prior to 
                // forcing ReadOnly property true or false as the CB Setter
                // is specifically designed to respond to this.
                if (entryList.Count == 1)
                {
                    // Items locked - force selected value to stick.
                    m_comboBox.ReadOnly = true;
                }
                else
                {
                    // Allow fore change of read only or not.
                    m_comboBox.ReadOnly = m_isReadOnly;
                }
            }
        }

		/// <summary>
		/// Sets the list entry text at the specified index.
		/// </summary>
		/// <param name="index">The entry index.</param>
		/// <param name="text">The text to set.</param>
        public void SetListEntryText(uint index, string text)
		{
            // The cast turns an index at or beyond int.MaxValue negative, and an out-of-range
            // index throws.
            m_comboBox.Items[(int)index] = text;
		}

		/// <summary>
		/// Gets or sets the index of selected entry.
		/// </summary>
		/// <value>Returns the index of the current sellected entry.</value>
		public int SelectedEntryIndex
		{
			get { return m_comboBox.SelectedIndex; }
			set { m_comboBox.SelectedIndex = value; }
		}

		/// <summary>
		/// Gets or sets the selected entry text.
		/// </summary>
		/// <value>Returns the text of the current sellected entry.</value>
		public string SelectedEntryText
		{
			// This returns an empty string when nothing is selected, or when the selected item is
			// not a string.
			get { return m_comboBox.SelectedIndex != -1 ? m_comboBox.Items[m_comboBox.SelectedIndex] as string : string.Empty; }
			set 
			{
                // An empty string clears the selection. A value that matches no entry leaves the
                // selection unchanged, and the first match wins when entries repeat.
                if (value == string.Empty)
                {
                    m_comboBox.SelectedIndex = -1;
                }
                else
                {
                    for (int i = 0; i < m_comboBox.Items.Count; ++i)
                    {
                        string currentValue = m_comboBox.Items[i] as string;
                        if (currentValue == value)
                        {
                            m_comboBox.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
		}
		
		/// <summary>
		/// Called when the selection has changed.
		/// </summary>
        public event EventHandler SelectionChanged
        {
            add
            {
                // SelectionChangeCommitted fires only for user changes. Setting SelectedEntryIndex
                // or SelectedEntryText in code does not raise SelectionChanged.
                m_comboBox.SelectionChangeCommitted += value;
            }

            remove
            {
                m_comboBox.SelectionChangeCommitted -= value;
            }
        }

        /// <summary>
        /// Gets or sets whether text within the view item is read-only or not.
        /// </summary>
        /// <value>Read-only</value>
        public bool ReadOnly
        {
            get
            {
                return m_comboBox.ReadOnly;
            }
            set
            {
                // While exactly one item is present, the request is stored but not applied, so
                // that lone entry stays locked.
                if (m_comboBox.Items.Count != 1)
                {
                    // Make sure we never permit editing if only one item present in list.
                    m_comboBox.ReadOnly = value;
                }
                m_isReadOnly = value;
            }
        }

        /// <summary>
        /// Gets the number of items currently in the entry list.
        /// </summary>
        /// <value>The number of items.</value>
        public int Count
        {
            get
            {
                return m_comboBox.Items.Count;
            }
        }
    }
}
