namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    using System.Windows.Forms;

    /// <summary>
    /// Base of the information panels shown above a keypad dialog's value (range, character counts).
    /// </summary>
    public class InputInformationControl : UserControl
    {
        public InputInformationControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = System.Drawing.Color.Transparent;
        }
    }
}
