/*
 * Adapts an XTouchListBox to IListViewItem by forwarding enabled, visible, item and selection
 * calls to the list box. SelectionChanged handlers are attached directly to its
 * SelectedIndexChanged, so the list box is the sender. ReadOnly is only stored here and is not
 * passed on.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// Summary description for XTouchListBoxViewItem.
	/// </summary>
	internal class XTouchListBoxViewItem : IListViewItem
	{
		public XTouchListBoxViewItem(XTouchListBox touchListBox)
		{
			Guard.ThrowIfParamNull(touchListBox, "touchListBox");
			m_touchListBox = touchListBox;
		}

		#region IListViewItem Members

		public bool Enabled
		{
			get
			{
				return m_touchListBox.Enabled;
			}
			set
			{
				m_touchListBox.Enabled = value;
			}
		}

		public bool Visible
		{
			get
			{
				return m_touchListBox.Visible;
			}
			set
			{
				m_touchListBox.Visible = value;
			}
		}

		public virtual bool ReadOnly
		{
			get;
			set;
		}

		public void SetEntryList(IList<string> entryList)
		{
			// This replaces the whole list in the given order, and entryList must not be null.
			m_touchListBox.Items.Clear();
			
			foreach (string label in entryList)
			{
				m_touchListBox.Items.Add(label);
			}
		}

		public void SetListEntryText(uint index, string text)
		{
			// The index is cast to int and used as is, so it must be below Count.
			m_touchListBox.Items[(int)index].Text = text;
		}

		public int SelectedEntryIndex
		{
			get
			{
				return m_touchListBox.SelectedIndex;
			}
			set
			{
				m_touchListBox.SelectedIndex = value;
			}
		}

		public string SelectedEntryText
		{
			get 
			{ 
				if (m_touchListBox.SelectedIndex != -1)
				{
					return m_touchListBox.Items[m_touchListBox.SelectedIndex].Text;
				}
				else 
				{
					return string.Empty; 
				}
			}
			set
			{
				// An empty string clears the selection. Otherwise the first item whose text
				// matches exactly is selected, and with no match the selection is left unchanged.
				if (value == String.Empty)
				{
					m_touchListBox.SelectedIndex = -1;
				}
				else
				{
					for (int i = 0; i < m_touchListBox.Items.Count; i++)
					{
						if (m_touchListBox.Items[i].Text == value)
						{
							m_touchListBox.SelectedIndex = i;
							return;
						}
					}
				}
			}
		}

		public event EventHandler SelectionChanged
		{
			add 
			{
				m_touchListBox.SelectedIndexChanged += value;
			}
			remove 
			{
				m_touchListBox.SelectedIndexChanged -= value;
			}
		}

		public int Count 
		{ 
			get 
			{ 
				return m_touchListBox.Items.Count; 
			}
		}


		#endregion

		private readonly XTouchListBox m_touchListBox;

	}
}
