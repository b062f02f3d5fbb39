/*
 * Adapts a clickable grid button into a list-style selector over a list of strings. SetEntryList
 * supplies the entries, SelectedEntryIndex or SelectedEntryText picks one, and each click moves to
 * the next entry, wrapping to the first, then raises SelectionChanged. Every selection change goes
 * through the SelectedEntryIndex setter, which calls AdjustButtonState to set the button's top
 * text and background for the entries "None", "Idle", "Pattern" and "Tone". Enabled and ReadOnly
 * share one rule: the button accepts clicks only when the item is enabled and not read-only.
 * SetEntryList must be called before Count or any selection is used.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.CompilerServices;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Wraps a <see cref="GridValueButton"/> in the <see cref="IListViewItem"/> interface type.
    /// </summary>
    public class E0Ds0GridValueButtonListViewItem : IListViewItem
    {
        private readonly GridValueButton m_button = null;
        /// <summary>
        /// Background colours applied by AdjustButtonState, one for each recognised entry text.
        /// </summary>
        private readonly Color m_noneColor = Color.FromArgb(242, 242, 242);
        private readonly Color m_idleColor = Color.FromArgb(201, 230, 255);
        private readonly Color m_toneColor = Color.FromArgb(150, 220, 255);
        private readonly Color m_patternColor = Color.FromArgb(141, 188, 239);
        /// <summary>
        /// Entries in selection order. This stays null until SetEntryList is called, and it holds
        /// the caller's list by reference.
        /// </summary>
        private IList<string> m_supportedContent = null;
        private bool m_enabled = false;
        /// <summary>
        /// -1 means nothing is selected. While it stays -1, clicks do nothing and the button keeps
        /// its current styling.
        /// </summary>
        private int m_selectedIndex = -1;
        private bool m_readOnly = false;

        public E0Ds0GridValueButtonListViewItem(GridValueButton button)
        {
            Guard.ThrowIfParamNull(button, "button");
            m_button = button;
            m_button.Click += new EventHandler(m_button_Click);
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="IViewItem"/> element is enabled.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return m_enabled;
            }
            set
            {
                m_enabled = value;
                // The button's own Enabled is derived, not stored. For example, Enabled=true with
                // ReadOnly=true leaves the button disabled, while m_enabled still remembers true,
                // so clearing ReadOnly later re-enables the button.
                m_button.Enabled = (!m_readOnly && m_enabled);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="IViewItem"/> element is visible.
        /// </summary>
        public bool Visible
        {
            get
            {
                return m_button.Visible;
            }
            set
            {
                m_button.Visible = value;
            }
        }

        /// <summary>
        /// Sets the entry list.
        /// </summary>
        /// <param name="entryList">The entry list.</param>
        public void SetEntryList(IList<string> entryList)
        {
            m_supportedContent = entryList;
        }

        /// <summary>
        /// Gets or sets index of the selected entry.
        /// </summary>
        /// <value>The index of the selected entry.</value>
        public int SelectedEntryIndex
        {
            get
            {
                return m_selectedIndex;
            }
            set
            {
                // Setting the current index again does nothing: there is no range check and no
                // restyling. Only values at or above Count are rejected here.
                if (m_selectedIndex != value)
                {
                    if (value >= m_supportedContent.Count)
                    {
                        Guard.Throw(new IndexOutOfRangeException());
                    }
                    m_selectedIndex = value;
                    // Setting the index from code restyles the button but does not raise
                    // SelectionChanged; only a click raises it.
                    AdjustButtonState();
                }
            }
        }

        /// <summary>
        /// Gets or sets selected the text of the entry.
        /// </summary>
        /// <value>The text of the selected entry.</value>
        public string SelectedEntryText
        {
            get
            {
                return m_supportedContent[m_selectedIndex];
            }
            set
            {
                int index = -1;
                bool found = false;
                // Linear search using ordinal string equality. If entries are duplicated, the
                // first match wins.
                foreach (string entry in m_supportedContent)
                {
                    ++index;
                    if (entry == value)
                    {
                        found = true;
                        SelectedEntryIndex = index;
                        break;
                    }
                }

                // An unknown text leaves the selection unchanged and is reported as
                // IndexOutOfRangeException through Guard.Throw.
                if (!found)
                {
                    Guard.Throw(new IndexOutOfRangeException());
                }
            }
        }

        /// <summary>
        /// Backing delegate for SelectionChanged, invoked only from m_button_Click.
        /// </summary>
        private EventHandler eh;

        /// <summary>
        /// Occurs when [list selection changed].
        /// </summary>
        public event EventHandler SelectionChanged
        {
            // Synchronized locks on the instance, so concurrent subscribe and unsubscribe calls
            // cannot lose a handler while the delegates are combined or removed.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                eh = (EventHandler)Delegate.Combine(eh, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                eh = (EventHandler)Delegate.Remove(eh, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="IListViewItem"/> is read only.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return m_readOnly;
            }
            set
            {
                m_readOnly = value;
                m_button.Enabled = (!m_readOnly && m_enabled);
            }
        }


        /// <summary>
        /// Gets the entry count, i.e. the number of selection options that this view item supports.
        /// </summary>
        public int Count
        {
            get
            {
                return m_supportedContent.Count;
            }
        }

        private void m_button_Click(object sender, EventArgs e)
        {
            // Cycles only when something is selected and the list is not empty. For example, with
            // four entries and index 3, the new index is 4, which is out of range, so it wraps to
            // 0.
            if (m_selectedIndex != -1 && m_supportedContent.Count > 0)
            {
                int index = m_selectedIndex + 1;
                if (index >= m_supportedContent.Count)
                {
                    index = 0;
                }
                // Goes through the property so the range check and AdjustButtonState run before
                // listeners are notified.
                SelectedEntryIndex = index;
                if (eh != null)
                {
                    eh(this, EventArgs.Empty);
                }
            }
        }

        private void AdjustButtonState()
        {
            if (m_selectedIndex > -1)
            {
                // Matches on the entry text, not the index, so the order of the entry list does
                // not matter here. Any other text leaves the button's previous text and colour in
                // place.
                switch (SelectedEntryText)
                {
                    case "None":
                        {
                            m_button.TopText = LanguageResources.E0Ds0ContentNone;
                            m_button.BackColor = m_noneColor;
                        }
                        break;
                    case "Idle":
                        {
                            m_button.TopText = LanguageResources.E0Ds0ContentIdle;
                            m_button.BackColor = m_idleColor;
                        }
                        break;
                    case "Pattern":
                        {
                            m_button.TopText = LanguageResources.E0Ds0ContentPattern;
                            m_button.BackColor = m_patternColor;
                        }
                        break;
                    case "Tone":
                        {
                            m_button.TopText = LanguageResources.E0Ds0ContentTone;
                            m_button.BackColor = m_toneColor;
                        }
                        break;
                }
            }
        }
    }
}
