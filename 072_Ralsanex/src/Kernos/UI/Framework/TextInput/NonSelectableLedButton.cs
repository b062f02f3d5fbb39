namespace Ralsanex.Kernos.Windows.Controls
{
    using System.Windows.Forms;

    /// <summary>
    /// An XLedButton that cannot be selected with the keyboard (the T50 keypad's Caps, Shift and control
    /// keys), so focus stays on the control being edited.
    /// </summary>
    public class NonSelectableLedButton : XLedButton
    {
        public NonSelectableLedButton()
        {
            SetStyle(ControlStyles.Selectable, false);
        }
    }
}
