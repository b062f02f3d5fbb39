using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// Sorts key codes for the masked edition controls: special keys are the ones they handle
    /// themselves in KeyDown (editing and arrow keys, and every key FieldEditionHelper.AddNumericKey
    /// accepts) instead of letting the text box type a character.
    /// </summary>
    public static class SpecialKeysFilterer
    {
        public static bool IsSpecialKey(Keys key)
        {
            switch (key)
            {
                case Keys.Back:
                case Keys.Delete:
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    return true;
                default:
                    return IsKeyboardNumericKey(key) || IsNumpadNumericKey(key);
            }
        }

        /// <summary> The digit keys of the main keyboard, D0 to D9. </summary>
        public static bool IsKeyboardNumericKey(Keys key)
        {
            return key >= Keys.D0 && key <= Keys.D9;
        }

        /// <summary>
        /// The keys of the numeric keypad that AddNumericKey cycles through the keypad map:
        /// NumPad0 to NumPad9 and its period, question mark, decimal, minus and plus keys.
        /// </summary>
        public static bool IsNumpadNumericKey(Keys key)
        {
            return (key >= Keys.NumPad0 && key <= Keys.NumPad9)
                || key == Keys.OemPeriod
                || key == Keys.OemQuestion
                || key == Keys.Decimal
                || key == Keys.Subtract
                || key == Keys.Add;
        }
    }
}
