using System.Windows.Forms;
using System.Drawing;

namespace Ralsanex.Catalog.Optical.Cuif.Controls {
    public class XDataGridViewXComboBoxCell : DataGridViewComboBoxCell {
        public XDataGridViewXComboBoxCell() : base() {
            DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
        }

        public int ListItemHeight {set;get;}

        public override System.Type EditType {
            get {
                // return the type of the editing control that XDataGridViewComboBoxCell uses.
                return typeof(XDataGridViewXComboBoxEditingControl);
            }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle) {

            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            XDataGridViewXComboBoxEditingControl ctl =
                DataGridView.EditingControl as XDataGridViewXComboBoxEditingControl;

            if (ctl != null) {
                ctl.DropDownHeight = 400;
                // A null value, as on the new row, shows as empty text.
                ctl.Text = Value == null ? string.Empty : Value.ToString();

                // Size the editing control to approximately the height
                // of the row, minus a little for borders.
                ctl.ItemHeight = OwningRow.Height - 7;
            }
        }        
    }
}
