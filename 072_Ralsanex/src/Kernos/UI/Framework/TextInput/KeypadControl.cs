namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    using System.Windows.Forms;

    /// <summary>
    /// Base of the on-screen keypads: a transparent panel of keypad buttons, each sending its key to the
    /// focused edition control.
    /// </summary>
    public class KeypadControl : UserControl
    {
        public KeypadControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = System.Drawing.Color.Transparent;
        }
    }
}
