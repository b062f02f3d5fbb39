/*
 * Edits a Corners flags value at design time as a drop-down: EditValue ticks a checked list from
 * the edited instance's RoundCorners, waits for the drop-down to close, then ORs the ticked names
 * into a new Corners value.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Ralsanex.Selnerix.Windows.Controls
{
    public class RoundCornersEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Values of other types, or a missing provider, come back unchanged.
            if (!(value is Corners) || provider == null) return value;

            IWindowsFormsEditorService editorService
                = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

            if (editorService != null)
            {
                CheckedListBox cl = new CheckedListBox();
                cl.BorderStyle = BorderStyle.None;
                cl.CheckOnClick = true;
                // Each item tests one flag bit; RoundCorners of TopLeft|BottomRight ticks only the
                // first and last items.
                cl.Items.Add("TopLeft", (((XAdvancedButton)context.Instance).RoundCorners & Corners.TopLeft) == Corners.TopLeft);
                cl.Items.Add("TopRight", (((XAdvancedButton)context.Instance).RoundCorners & Corners.TopRight) == Corners.TopRight);
                cl.Items.Add("BottomLeft", (((XAdvancedButton)context.Instance).RoundCorners & Corners.BottomLeft) == Corners.BottomLeft);
                cl.Items.Add("BottomRight", (((XAdvancedButton)context.Instance).RoundCorners & Corners.BottomRight) == Corners.BottomRight);

                // DropDownControl returns only after the drop-down closes, so CheckedItems then
                // hold the final choice.
                editorService.DropDownControl(cl);

                Corners results = Corners.None;
                // Item texts equal the enum member names, so Enum.Parse maps each back to its
                // flag; nothing ticked gives Corners.None.
                foreach (Object o in cl.CheckedItems) results = results | (Corners)Enum.Parse(typeof(Corners), o.ToString());

                cl.Dispose();
                editorService.CloseDropDown();

                return results;
            }
            return value;
        }
    }
}
