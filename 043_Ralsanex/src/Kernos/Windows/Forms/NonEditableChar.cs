using System;

namespace Ralsanex.Kernos.Windows.Forms
{
    /// <summary>
    /// A mask character that cannot be edited or deleted.
    /// </summary>
    internal class NonEditableChar : BaseChar
    {
        /// <summary>
        /// Constructor for the NonEditableChar class.
        /// </summary>
        public NonEditableChar()
            : base('\0', true)
        {
        }

        /// <summary>
        /// Constructor for the NonEditableChar class with a character
        /// value. A NonEditableChar will always have the IsFixedLength
        /// set to true.
        /// </summary>
        public NonEditableChar(char nonEditableChar)
            : base(nonEditableChar, true)
        {
        }

        /// <summary>
        /// Returns a deep copy of this NonEditableChar.
        /// </summary>
        public NonEditableChar Clone()
        {
            NonEditableChar newMask = new NonEditableChar(CharacterValue);
            return newMask;
        }

        /// <summary>
        /// NonEditable characters can never be deleted.
        /// </summary>
        public override bool DeleteChar(ref int nBeginningOfChar, int nStartSelection, int nEndSelection)
        {
            // Moves the edit position past this character so deletion continues at the next
            // position, and reports that nothing was deleted.
            nBeginningOfChar++;
            return false;
        }

        /// <summary>
        /// Object.ToString Override. Returns the string representation of this object.
        /// </summary>
        public override string ToString()
        {
            return string.Format("FixedChar: Value: < {0} >, IsFixed: {1} ", CharacterValue, IsFixedLength);
        }
    }
}
