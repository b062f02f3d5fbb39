using System;

namespace Ralsanex.Olm.Cuif.Windows.Controls
{
    /// <summary>
    /// Textbox keyboard characters preprocessor.
    /// </summary>
    internal static class KeyboardHelper
    {

        /// <summary>
        /// Try to pre-process pressed key.
        /// </summary>
        /// <param name="keyValue">The key code value.</param>
        /// <param name="data">The string value entered to the textbox.</param>
        /// <returns>returns true if succeed otherwize false.</returns>
        public static bool TryHandleKey(int keyValue, string data)
        {
            // 110 is the keypad decimal key, 190 the period key and 188 the comma key. Characters
            // come through here too: the comma (44) passes, as the period (46) does as Delete.
            bool not_comma_or_dot_key = keyValue != 110 && keyValue != 190 && keyValue != 188 && keyValue != 44; //for comma or dot signes
            
            bool handled = false;
            // Returns true, meaning reject, for any key other than digits on either key row,
            // arrows left and right, Home, End, Backspace, Delete and the decimal keys.
            if ((keyValue < 0x30 || keyValue > 0x39) 
                && (keyValue < 0x60 || keyValue > 0x69) //digits 0-9 key
                && keyValue != 37 && keyValue != 39 //left/right key
                && keyValue != 36  //home key
                && keyValue != 35  //end key
                && keyValue != 8  //backspace key
                && keyValue != 46 //delete key
                && not_comma_or_dot_key)
            {
                    handled = true;
            }

            //if trying to enter two dot signes or two comma signes
            if (!not_comma_or_dot_key 
                && !string.IsNullOrEmpty(data) 
                && ((data.IndexOf('.') > -1)
                || (data.IndexOf(',') > -1)))
            {
                handled = true;
            }

                return handled;
        }
    }
}
