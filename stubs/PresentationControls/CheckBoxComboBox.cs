// Stand-in for the PresentationControls CheckBoxComboBox (outside code, not served): a ComboBox whose drop-down shows one
// CheckBox per item; its text is the checked items joined by ", ". Only the members the EC browser (165) calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PresentationControls
{
    /// <summary>One check box of a CheckBoxComboBox, standing for the item of the same text.</summary>
    public class CheckBoxComboBoxItem : CheckBox
    {
        public CheckBoxComboBoxItem(string text)
        {
            Text = text;
            AutoSize = true;
        }
    }

    /// <summary>The check boxes of a CheckBoxComboBox, in the order of its items, found by index or by text.</summary>
    public class CheckBoxComboBoxItemList : IEnumerable<CheckBoxComboBoxItem>
    {
        private readonly List<CheckBoxComboBoxItem> items = new List<CheckBoxComboBoxItem>();

        internal List<CheckBoxComboBoxItem> List => items;

        public int Count => items.Count;

        public CheckBoxComboBoxItem this[int index] => items[index];

        public CheckBoxComboBoxItem this[string text] => items.Find(i => i.Text == text);

        public IEnumerator<CheckBoxComboBoxItem> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    /// <summary>A combo box whose items are checked in its drop-down.</summary>
    public class CheckBoxComboBox : ComboBox
    {
        private readonly CheckBoxComboBoxItemList checkBoxItems = new CheckBoxComboBoxItemList();
        private readonly ToolStripDropDown popup = new ToolStripDropDown();
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false };

        /// <summary>Raised when an item's check box is checked or unchecked; the sender is that check box.</summary>
        public event EventHandler CheckBoxCheckedChanged;

        public CheckBoxComboBox()
        {
            DropDownHeight = 1;
            popup.Items.Add(new ToolStripControlHost(panel) { AutoSize = true });
        }

        /// <summary>The check boxes, kept in step with Items.</summary>
        public CheckBoxComboBoxItemList CheckBoxItems
        {
            get
            {
                Synchronize();
                return checkBoxItems;
            }
        }

        private void Synchronize()
        {
            var list = checkBoxItems.List;
            var texts = new List<string>();
            foreach (object item in Items)
            {
                texts.Add(item?.ToString() ?? string.Empty);
            }
            list.RemoveAll(c => !texts.Contains(c.Text));
            for (int i = 0; i < texts.Count; i++)
            {
                if (i < list.Count && list[i].Text == texts[i])
                {
                    continue;
                }
                CheckBoxComboBoxItem box = list.Find(c => c.Text == texts[i]);
                if (box == null)
                {
                    box = new CheckBoxComboBoxItem(texts[i]);
                    box.CheckedChanged += OnItemCheckedChanged;
                }
                else
                {
                    list.Remove(box);
                }
                list.Insert(Math.Min(i, list.Count), box);
            }
        }

        private void OnItemCheckedChanged(object sender, EventArgs e)
        {
            UpdateText();
            CheckBoxCheckedChanged?.Invoke(sender, e);
        }

        private void UpdateText()
        {
            var checkedTexts = new List<string>();
            foreach (CheckBoxComboBoxItem box in checkBoxItems)
            {
                if (box.Checked)
                {
                    checkedTexts.Add(box.Text);
                }
            }
            base.Text = string.Join(", ", checkedTexts);
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            Synchronize();
            panel.Controls.Clear();
            foreach (CheckBoxComboBoxItem box in checkBoxItems)
            {
                panel.Controls.Add(box);
            }
            BeginInvoke((Action)(() =>
            {
                DroppedDown = false;
                popup.Show(this, new Point(0, Height));
            }));
        }
    }
}
