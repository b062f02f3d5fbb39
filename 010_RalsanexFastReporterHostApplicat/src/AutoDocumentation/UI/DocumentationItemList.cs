/*
 * Shows a checkable list of named entries, seeded from a name-to-checked dictionary by FillList
 * and read back through properties that rebuild their results from the list view on every read.
 * Because of that, callers always see the user's latest edits. Each check change is passed on to
 * the hosting AutoDocumentationForm so it can refresh itself.
 */
using Ralsanex.FastReporter.Common.UI.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.HostApplication.AutoDocumentation.UI
{
    internal class DocumentationItemList : UserControl
    {
        private int checkedItemsCount;
        private IContainer components;
        private ListView lstMeasurementType;
        private Dictionary<string, bool> tempDictionary = new Dictionary<string, bool>();
        private List<string> selectedItems = new List<string>();

        internal DocumentationItemList()
        {
            this.InitializeComponent();
            this.SetDPi();
            // Subscribed after InitializeComponent because the list view only exists from that
            // point.
            this.lstMeasurementType.ItemChecked += new ItemCheckedEventHandler(this.MeasurementType_ItemChecked);
        }

        /// <summary>
        /// Recounted from the list view on each read; the backing field only keeps the last value
        /// read.
        /// </summary>
        internal int CheckedItemsCount
        {
            get
            {
                this.checkedItemsCount = this.lstMeasurementType.CheckedItems.Count;
                return this.checkedItemsCount;
            }
        }

        /// <summary>
        /// Builds a new dictionary on each read, mapping every item's name to its checked state;
        /// item names must be unique or Add throws.
        /// </summary>
        internal Dictionary<string, bool> TempDictionary
        {
            get
            {
                this.tempDictionary = new Dictionary<string, bool>();
                foreach (ListViewItem checkedItem in this.lstMeasurementType.Items)
                {
                    this.tempDictionary.Add(checkedItem.Name, checkedItem.Checked);
                }
                return this.tempDictionary;
            }
        }

        internal List<string> SelectedItems
        {
            get
            {
                this.GetSelectedItems();
                return this.selectedItems;
            }
        }

        private void SetDPi()
        {
            DpiSetter.SetSizeAndLocation(this);
            DpiSetter.SetSizeAndLocation(this.lstMeasurementType);
        }

        /// <summary>
        /// Adds to any existing items rather than replacing them; each key becomes both the item's
        /// name and its text, and the indexer then finds the item by that name to apply its flag.
        /// </summary>
        internal void FillList(Dictionary<string, bool> identificationData)
        {
            foreach (var key in identificationData.Keys)
            {
                this.lstMeasurementType.Items.Add(key, key, "");

                bool isChecked;
                identificationData.TryGetValue(key, out isChecked);

                this.lstMeasurementType.Items[key].Checked = isChecked;
            }
        }

        /// <summary>
        /// Does nothing unless the control sits on an AutoDocumentationForm; otherwise every check
        /// change ends in UpdateForm.
        /// </summary>
        private void MeasurementType_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (!(this.ParentForm is AutoDocumentationForm parentForm)) return;
            
            if (this.lstMeasurementType.CheckedItems.Count == 0)
            {
                if (parentForm.chkAssignFiberID.Checked && parentForm.chkAssignFiberID.Enabled)
                    parentForm.UpdateForm();
                else
                    parentForm.UpdateForm();
            }
            else
            {
                parentForm.UpdateForm();
            }
        }

        private void GetSelectedItems()
        {
            // A new list rather than Clear, so a list returned earlier by SelectedItems keeps its
            // old contents.
            this.selectedItems = new List<string>();
            foreach (ListViewItem checkedItem in this.lstMeasurementType.CheckedItems)
            {
                this.selectedItems.Add(checkedItem.Name);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lstMeasurementType = new ListView();
            this.SuspendLayout();
            // 
            // lstMeasurementType
            // 
            this.lstMeasurementType.CheckBoxes = true;
            this.lstMeasurementType.GridLines = true;
            this.lstMeasurementType.Location = new Point(12, 8);
            this.lstMeasurementType.Name = "lstMeasurementType";
            this.lstMeasurementType.ShowItemToolTips = true;
            this.lstMeasurementType.Size = new Size(142, 105);
            this.lstMeasurementType.TabIndex = 17;
            this.lstMeasurementType.UseCompatibleStateImageBehavior = false;
            this.lstMeasurementType.View = View.SmallIcon;
            // 
            // DocumentationItemList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.lstMeasurementType);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DocumentationItemList";
            this.Size = new Size(179, 129);
            this.ResumeLayout(false);
        }

    }
}
