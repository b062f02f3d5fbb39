/*
 * Serves as the grid's combo box editor with owner-drawn items. Every item is measured at 28
 * pixels passed through DpiHelper.FixPixels and drawn as black text centred vertically on the
 * standard background. The IDataGridViewEditingControl members hand the combo's Text to the grid
 * as the formatted value, copy the cell's font and colours, and leave input keys to the grid
 * first. When the user commits a new selection, the control flags itself as changed and marks the
 * current cell dirty so the grid picks up the value.
 */
namespace Ralsanex.Catalog.Optical.Cuif.Controls {
    using System.Drawing;
    using System.Windows.Forms;
    public class XDataGridViewXComboBoxEditingControl : ComboBox, IDataGridViewEditingControl {
        public XDataGridViewXComboBoxEditingControl()
            : base() {
            this.TabStop = false;
            // OwnerDrawVariable makes the MeasureItem and DrawItem handlers hooked below decide
            // each item's height and look.
            DrawMode = DrawMode.OwnerDrawVariable;
            DrawItem += new DrawItemEventHandler(
                XDataGridViewXComboBoxEditingControl_DrawItem);
            MeasureItem += new MeasureItemEventHandler(
                XDataGridViewXComboBoxEditingControl_MeasureItem);
        }

        private void XDataGridViewXComboBoxEditingControl_MeasureItem(
            object sender, MeasureItemEventArgs e) {

            // Ignore e.ItemWidth.  Always fill the width of the column
            e.ItemHeight = DpiHelper.FixPixels(28);

        }

        private void XDataGridViewXComboBoxEditingControl_DrawItem(
            object sender, DrawItemEventArgs e) {

            e.DrawBackground();
            // e.Index is -1 when there is no item to draw; only the background is drawn then.
            if (e.Index < 0) {
                return;
            }

            string theText = this.Items[e.Index].ToString();

            // Vertically center item text
            SizeF textSize = e.Graphics.MeasureString(theText, Font);
            // Worked example: a 28-pixel item with 15-pixel text gives 28/2 - 15/2 = 14 - 7 = 7
            // pixels from the top.
            int yDraw = ComputeVerticalTextPosition(
                e.Bounds.Height, (int)textSize.Height);

            // Render the text
            e.Graphics.DrawString(theText,
                Font, Brushes.Black,
                new RectangleF(e.Bounds.X, e.Bounds.Y + yDraw,
                    e.Bounds.Width, e.Bounds.Height));

            // Draw focus rectangle if necessary
            e.DrawFocusRectangle();

        }


        private int ComputeVerticalTextPosition(int itemHeight, int textHeight) {
            return itemHeight / 2 - textHeight / 2;
        }

        #region Member functions

        public virtual DataGridView EditingControlDataGridView {
            get;
            set;
        }
        public virtual object EditingControlFormattedValue {
            get {
                return this.Text;
            }
            set {
                // Non-string values are ignored. If the combo does not keep the text exactly as
                // given, the selected index is cleared so that no list item stays selected for the
                // new text.
                string formattedValue = value as string;
                if (formattedValue != null) {
                    this.Text = formattedValue;
                    if (string.CompareOrdinal(formattedValue, this.Text) != 0) {
                        this.SelectedIndex = -1;
                    }
                }
            }
        }
        public virtual int EditingControlRowIndex {
            get;
            set;
        }
        public virtual bool EditingControlValueChanged {
            get;
            set;
        }
        public virtual System.Windows.Forms.Cursor EditingPanelCursor {
            get {
                return System.Windows.Forms.Cursors.Default;
            }
        }
        /// <summary>
        /// Returning false means the grid does not move the editor when its value changes.
        /// </summary>
        public virtual bool RepositionEditingControlOnValueChange {
            get {
                return false;
            }
        }
        public virtual void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle) {
            this.Font = dataGridViewCellStyle.Font;

            // Alpha below 255 is raised to full opacity, and the editing panel gets the same
            // colour so the area behind the combo matches. EditingControlDataGridView must already
            // be set at this point.
            if (dataGridViewCellStyle.BackColor.A < 255) {
                // The combobox doesn't support alpha blended colors
                Color opaqueColor = Color.FromArgb(255, dataGridViewCellStyle.BackColor);
                this.BackColor = opaqueColor;
                
                this.EditingControlDataGridView.EditingPanel.BackColor = opaqueColor;
            }
            else {
                this.BackColor = dataGridViewCellStyle.BackColor;
            }
            this.ForeColor = dataGridViewCellStyle.ForeColor;
        }
        public virtual bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey) {
            // The control takes only the input keys the grid does not want.
            return !dataGridViewWantsInputKey;
        }
        public virtual object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) {
            // Returns the combo's Text, the same as the property, whatever the context.
            return EditingControlFormattedValue;
        }
        public virtual void PrepareEditingControlForEdit(bool selectAll) {
            if (selectAll) {
                SelectAll();
            }
        }
        #endregion

        protected override void OnSelectionChangeCommitted(System.EventArgs e) {
            // The flag is set before NotifyCurrentCellDirty so the grid sees a change when it
            // asks.
            EditingControlValueChanged = true;
            EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnSelectionChangeCommitted(e);
        }
    
    }

}
