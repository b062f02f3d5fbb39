/*
 * Steps one numeric field of a delimited masked string up or down, wrapping at that field's
 * limits. Increment and Decrement both read the whole string from the MaskTree and find the field
 * holding the caret by counting delimiters before selectionStart. They then parse and change that
 * field, write the rejoined string back, and move the caller's selection onto the edited field.
 * The limits come either from one shared range or from per-field arrays, depending on which
 * constructor built the helper.
 */
using System;
using System.Text;

using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    public class FieldValueSpinnerHelper
    {
        #region Class data

        private MaskTree m_maskTree;
        private char m_delimiter;
        private long m_minValue;
        private long m_maxValue;
        /// <summary>
        /// Per-field limits, indexed by field position. They are used only when m_isRangeVariable
        /// is true, and they need an entry for every field the caret can reach.
        /// </summary>
        private long[] m_minValues;
        private long[] m_maxValues;
        private bool m_isRangeVariable = false;
        /// <summary>
        /// Composite format passed to String.Format with the new value as argument 0; for example
        /// "{0:D2}" turns 5 into "05". When it is null or empty, the plain ToString() form is used
        /// instead.
        /// </summary>
        private string m_fieldFormat;

        #endregion Class data

        #region Constructors

        public FieldValueSpinnerHelper(MaskTree maskTree, char delimiter, long minValue, long maxValue)
            : this(maskTree, delimiter, minValue, maxValue, String.Empty) { }

        public FieldValueSpinnerHelper(MaskTree maskTree, char delimiter, long minValue, long maxValue, string fieldFormat)
        {
            m_maskTree = maskTree;
            m_delimiter = delimiter;
            m_minValue = minValue;
            m_maxValue = maxValue;
            m_fieldFormat = fieldFormat;
        }

        /// <summary>
        /// This constructor is intended to be used for a field with
        /// variable range for each field within the delimited field..
        /// </summary>
        public FieldValueSpinnerHelper(MaskTree maskTree, char delimiter, long[] minValues, long[] maxValues) : this(maskTree, delimiter, minValues, maxValues, String.Empty) { }

        /// <summary>
        /// This constructor is intended to be used for a field with
        /// variable range for each field within the delimited field..
        /// </summary>
        public FieldValueSpinnerHelper(MaskTree maskTree, char delimiter, long[] minValues, long[] maxValues, string fieldFormat)
        {
            m_isRangeVariable = true;
            m_maskTree = maskTree;
            m_delimiter = delimiter;
            m_minValues = minValues;
            m_maxValues = maxValues;
            m_fieldFormat = fieldFormat;
        }

        #endregion Constructors

        #region Public methods

        public void Increment(ref int selectionStart, ref int selectionLenght)
        {
            string maskedString = m_maskTree.GetString();
            string subString = maskedString.Substring(0, Math.Min(selectionStart, maskedString.Length));
            // Counts the delimiters left of the caret. For "12.34.56" with '.' and selectionStart
            // 4, the prefix "12.3" splits into two parts, which gives field index 1. Clamping to
            // the string length keeps Substring from throwing when the caret lies past the end.
            int fieldIndex = subString.Split(m_delimiter).Length - 1;

            long fieldMinValue;
            long fieldMaxValue;
            GetFieldRange(out fieldMinValue, out fieldMaxValue, fieldIndex);
            string[] fields = maskedString.Split(m_delimiter);
            // A field that does not parse as a number raises FormatException, which is swallowed
            // before anything is written. The text and the caller's selection are then left
            // unchanged.
            try
            {
                long fieldValue = Convert.ToInt64(fields[fieldIndex]);
                fieldValue++;
                // Wraps around: with range 0..255, 255 becomes 256 and restarts at 0. A value that
                // was already outside the range before stepping also lands on the minimum.
                if (fieldValue > fieldMaxValue || fieldValue < fieldMinValue)
                {
                    fieldValue = fieldMinValue;
                }
                fields[fieldIndex] = String.IsNullOrEmpty(m_fieldFormat) ? fieldValue.ToString() : String.Format(m_fieldFormat, fieldValue);
                m_maskTree.SetString(ConcatenateFields(fields));
                // Computed from the reformatted fields, so the selection covers the new text even
                // when its length changed.
                GetFieldSelectionValues(fieldIndex, fields, out selectionStart, out selectionLenght);
            }
            catch (FormatException) { }
        }

        public void Decrement(ref int selectionStart, ref int selectionLenght)
        {
            string maskedString = m_maskTree.GetString();
            string subString = maskedString.Substring(0, Math.Min(selectionStart, maskedString.Length));
            int fieldIndex = subString.Split(m_delimiter).Length - 1;

            long fieldMinValue;
            long fieldMaxValue;
            GetFieldRange(out fieldMinValue, out fieldMaxValue, fieldIndex);

            string[] fields = maskedString.Split(m_delimiter);
            try
            {
                long fieldValue = Convert.ToInt64(fields[fieldIndex]);
                fieldValue--;
                // Mirror of Increment: stepping below the minimum wraps to the maximum, so with
                // range 0..255, 0 goes to -1 and becomes 255. A value already out of range lands
                // on the maximum.
                if (fieldValue > fieldMaxValue || fieldValue < fieldMinValue)
                {
                    fieldValue = fieldMaxValue;
                }
                fields[fieldIndex] = String.IsNullOrEmpty(m_fieldFormat) ? fieldValue.ToString() : String.Format(m_fieldFormat, fieldValue);                
                m_maskTree.SetString(ConcatenateFields(fields));
                GetFieldSelectionValues(fieldIndex, fields, out selectionStart, out selectionLenght);
            }
            catch (FormatException) { }
        }

        #endregion Public methods

        #region Non-public methods

        private void GetFieldRange(out long minValue, out long maxValue, int fieldIndex)
        {
            // Which set of limits applies is fixed by the constructor used and never changes
            // afterwards.
            if (m_isRangeVariable)
            {
                minValue = m_minValues[fieldIndex];
                maxValue = m_maxValues[fieldIndex];
                return;
            }
            minValue = m_minValue;
            maxValue = m_maxValue;
        }

        private void GetFieldSelectionValues(int fieldIndex, string[] fields, out int fieldSelectionStart, out int fieldSelectionLenght)
        {
            int tmpStart = 0;
            for (int i = 0; i < fieldIndex; i++)
            {
                tmpStart += fields[i].Length;
            }
            // Adds one character for each delimiter before the field. For fields "12", "35", "56"
            // and index 1, the start is 2 + 1 = 3 and the length is 2.
            tmpStart += fieldIndex;
            fieldSelectionStart = tmpStart;
            fieldSelectionLenght = fields[fieldIndex].Length;
        }

        private string ConcatenateFields(string[] fields)
        {
            StringBuilder field = new StringBuilder();
            foreach (string currentField in fields)
            {
                field.Append(currentField);
                field.Append(m_delimiter);
            }
            // Drops the delimiter appended after the last field. The array comes from
            // String.Split, which returns at least one element, so a trailing delimiter is always
            // present to remove.
            field.Remove(field.Length - 1, 1);            
            return field.ToString();
        }

        #endregion Non-public methods
    }
}
