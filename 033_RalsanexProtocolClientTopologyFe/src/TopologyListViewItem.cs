/*
 * Adapts a flow panel of topology buttons, together with the radio group that tracks their checked
 * state, to the list view item contract. SetEntryList rebuilds one button per entry string and
 * hands the buttons to the group. Selection is read back by matching the group's selected control
 * against the panel's controls, and it is set by checking or unchecking buttons directly.
 * Subscriptions to SelectionChanged are passed through to the group, so the group decides when
 * listeners are told.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.Framework.Core;
namespace Ralsanex.Protocol.Client.TopologyFeature
{
    public class TopologyListViewItem : IListViewItem
    {
        private readonly CheckableRadioGroup m_checkableRadioGroup;
        private readonly FlowLayoutPanel m_flowLayoutPanel;
        /// <summary>
        /// Used only to pick each new button's image from its entry string.
        /// </summary>
        private readonly ValidListReferenceTopology m_validListReferenceTopology;
        public TopologyListViewItem(CheckableRadioGroup checkableRadioGroup, FlowLayoutPanel flowLayoutPanel)
        {
            Guard.ThrowIfParamNull(checkableRadioGroup, "checkableRadioGroup");
            Guard.ThrowIfParamNull(flowLayoutPanel, "flowLayoutPanel");

            m_checkableRadioGroup = checkableRadioGroup;
            m_flowLayoutPanel = flowLayoutPanel;
            m_validListReferenceTopology = new ValidListReferenceTopology();
        }

        #region IListViewItem

        public int SelectedEntryIndex
        {
            // Finds the position of the group's selected control within the panel by reference.
            // The result is -1 when nothing is selected or the selected control is not in the
            // panel.
            get
            {
                int res = -1;
                for (int i = 0; i < m_flowLayoutPanel.Controls.Count; i++)
                {
                    if (Object.ReferenceEquals(m_flowLayoutPanel.Controls[i], m_checkableRadioGroup.SelectedItem()))
                    {
                        res = i;
                        break;
                    }
                }
                return res;
            }
            set
            {
                // Any negative value clears the selection: -1 unchecks the selected button, or
                // does nothing when none is selected. A value at or past Count throws
                // IndexOutOfRangeException.
                if (value < 0)
                {
                    if (m_checkableRadioGroup.SelectedItem() != null)
                    {
                        TopologyPushDownButtonControl selectedButton = (TopologyPushDownButtonControl)m_checkableRadioGroup.SelectedItem();
                        selectedButton.Checked = false;
                    }
                }
                else if (value < m_flowLayoutPanel.Controls.Count)
                {
                    TopologyPushDownButtonControl selectedRadioItem = (TopologyPushDownButtonControl)m_flowLayoutPanel.Controls[value];
                    selectedRadioItem.Checked = true;
                }
                else
                {
                    Guard.Throw(new IndexOutOfRangeException());
                }
            }
        }

        public string SelectedEntryText
        {
            get
            {
                TopologyPushDownButtonControl selectedButton = (TopologyPushDownButtonControl)m_checkableRadioGroup.SelectedItem();
                return selectedButton.Text;
            }
            set
            {
                // Buttons are matched by Name, which SetEntryList sets to the entry string. Every
                // non-matching button is unchecked, so a value that matches no button leaves none
                // checked.
                foreach (Control control in m_flowLayoutPanel.Controls)
                {
                    TopologyPushDownButtonControl button = (TopologyPushDownButtonControl)control;
                    if (String.Equals(button.Name, value))
                    {
                        button.Checked = true;
                    }
                    else
                    {
                        button.Checked = false;
                    }
                }
            }
        }

        public event EventHandler SelectionChanged
        {
            add
            {
                m_checkableRadioGroup.CheckedChanged += value;
            }

            remove
            {
                m_checkableRadioGroup.CheckedChanged -= value;
            }
        }

        public bool ReadOnly
        {
            get;
            set;
        }

        public void SetEntryList(System.Collections.Generic.IList<string> entryList)
        {
            List<ICheckableControl> radioList = new List<ICheckableControl>();
            int index = 0;

            // The controls are copied first because Clear empties the collection. They are
            // disposed only after both the panel and the group have let go of them.
            List<Control> oldControls = new List<Control>();
            foreach (Control control in m_flowLayoutPanel.Controls)
            {
                oldControls.Add(control);
            }

            m_flowLayoutPanel.Controls.Clear();
            m_checkableRadioGroup.ClearControls();

            foreach (Control control in oldControls)
            {
                control.Dispose();
            }

            foreach (string item in entryList)
            {
                // Each entry yields one button whose Name and Caption are the entry string and
                // whose TabIndex is its position; for example, the third entry gets TabIndex 2. An
                // entry with no known image gets a null image.
                TopologyPushDownButtonControl button = new TopologyPushDownButtonControl();
                button.Caption = item;
                button.PushDownButtonImage = m_validListReferenceTopology.GetImageFromString(item);
                button.BackColor = System.Drawing.Color.Transparent;
                button.PushDownButtonCheckedBackColor = System.Drawing.Color.FromArgb(255, 181, 68);
                button.PushDownButtonCheckedBorderColor = System.Drawing.Color.FromArgb(139, 179, 218);
                button.Name = item;
                button.Size = new System.Drawing.Size(55, 55);
                button.TabIndex = index;
                button.Visible = true;
                button.SetFont(m_flowLayoutPanel.Font);
                index++;

                radioList.Add(button);
                m_flowLayoutPanel.Controls.Add(button);
            }

            // The group receives the same buttons in the same order as the panel, which
            // SelectedEntryIndex relies on to map the group's selection to a panel index. An empty
            // entry list leaves both empty.
            m_checkableRadioGroup.SetControls(radioList);
        }

        public int Count
        {
            get
            {
                return m_flowLayoutPanel.Controls.Count;
            }
        }

        public bool Enabled
        {
            get
            {
                return m_flowLayoutPanel.Enabled;
            }
            set
            {
                m_flowLayoutPanel.Enabled = value;
            }
        }

        public bool Visible
        {
            get
            {
                return m_flowLayoutPanel.Visible;
            }
            set
            {
                m_flowLayoutPanel.Visible = value;
            }
        }

        #endregion
    }
}
