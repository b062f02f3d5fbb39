/*
 * Steps one character of a MaskTree's text up or down in a given number base and writes it back.
 * If the caret is past the end it is clamped to the last character, and if it sits on the
 * delimiter it moves one place left. The character is parsed, changed by one, and wrapped within
 * the min to max range: Increment wraps to min and Decrement wraps to max. The result is written
 * in upper case, and the selection length is set to 1.
 */
namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    using System;

    using Ralsanex.Kernos.Windows.Controls;

    public class SingleCharacterValueSpinnerHelper
    {
        private MaskTree m_maskTree;
        private char m_delimiter;

        private int m_minValue;
        private int m_maxValue;

        public SingleCharacterValueSpinnerHelper(MaskTree maskTree, char delimiter, int minValue, int maxValue)
            : this(maskTree, delimiter, minValue, maxValue, 10)
        {
        }

        /// <summary>
        /// The default of 10 is always overwritten, since both constructors end up setting it.
        /// </summary>
        private int m_baseNumber = 10;
        /// <summary>
        /// The base goes to Convert.ToInt32 and Convert.ToString, which accept only 2, 8, 10 or 16.
        /// </summary>
        public SingleCharacterValueSpinnerHelper(MaskTree maskTree, char delimiter, int minValue, int maxValue, int baseNumber)
        {
            m_maskTree = maskTree;
            m_delimiter = delimiter;
            m_baseNumber = baseNumber;

            m_minValue = minValue;
            m_maxValue = maxValue;
        }

        public void Increment(ref int selectionStart, ref int selectionLenght)
        {
            string maskString = m_maskTree.GetString();
            // A caret at or past the end is moved onto the last character so that Substring stays
            // in range.
            if(selectionStart >= maskString.Length)
            {
                selectionStart = maskString.Length -1;
            }
            string fieldString = maskString.Substring(selectionStart, 1);
            // On a delimiter, the character to its left is edited instead, and the caret reported
            // back moves with it.
            if(fieldString == m_delimiter.ToString())
            {
                selectionStart = selectionStart -1;
                fieldString = maskString.Substring(selectionStart, 1); 
            }
            // A character that is not a digit in this base makes Convert.ToInt32 throw.
            int fieldValue = Convert.ToInt32(fieldString, m_baseNumber);
            fieldValue ++;
            // Wraps around: in base 16 with range 0 to 15, "F" gives 16, which is over the
            // maximum, so it becomes 0.
            if(fieldValue > m_maxValue ||fieldValue < m_minValue)
            {
                fieldValue = m_minValue;
            }
            // Upper case keeps hex digits in the same form as the mask, for example 15 becomes "f"
            // and then "F".
            string incrementedFieldString = Convert.ToString(fieldValue, m_baseNumber).ToUpper();
            maskString = maskString.Remove(selectionStart, 1);
            maskString = maskString.Insert(selectionStart, incrementedFieldString);
            m_maskTree.SetString(maskString);
            selectionLenght = 1;
        }

        public void Decrement(ref int selectionStart, ref int selectionLenght)
        {
            string maskString = m_maskTree.GetString();
            if (selectionStart >= maskString.Length)
            {
                selectionStart = maskString.Length - 1;
            }
            string fieldString = maskString.Substring(selectionStart, 1);
            if (fieldString == m_delimiter.ToString())
            {
                selectionStart = selectionStart - 1;
                fieldString = maskString.Substring(selectionStart, 1);
            }
            int fieldValue = Convert.ToInt32(fieldString, m_baseNumber);
            fieldValue--;
            // Wraps the other way: "0" gives -1, which is under the minimum, so it becomes the
            // maximum.
            if (fieldValue > m_maxValue || fieldValue < m_minValue)
            {
                fieldValue = m_maxValue;
            }
            string incrementedFieldString = Convert.ToString(fieldValue, m_baseNumber).ToUpper();
            maskString = maskString.Remove(selectionStart, 1);
            maskString = maskString.Insert(selectionStart, incrementedFieldString);
            m_maskTree.SetString(maskString);
            selectionLenght = 1;
        }
    }
}
