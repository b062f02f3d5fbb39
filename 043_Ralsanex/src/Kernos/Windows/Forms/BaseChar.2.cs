using System;

namespace Ralsanex.Kernos.Windows.Forms
{
    /// <summary>
    /// Base for one character position of a mask; IsFixedLength marks positions the user cannot
    /// change.
    /// </summary>
    internal abstract class BaseChar
    {
        private char characterValue;
        private bool fixedLength;

        protected BaseChar()
        {
            // The protected constructor defaults to a space character and a non-fixed position.
            characterValue = ' ';
            fixedLength = false;
        }

        public BaseChar(char inputedChar, bool isFixedLength)
        {
            characterValue = inputedChar;
            fixedLength = isFixedLength;
        }

        public char CharacterValue
        {
            set
            {
                characterValue = value;
            }
            get
            {
                return characterValue;
            }
        }

        public bool IsFixedLength
        {
            set
            {
                fixedLength = value;
            }
            get
            {
                return fixedLength;
            }
        }

        /// <summary>
        ///    nBeginningOfChar is the position where editing should begin (after keystroke)
        ///    nStartSelection is the position where the selection begins
        ///    nEndSelection is the position where the selection ends--if the nStartSelection
        ///                is the same as the nEndSelection, then there is not text selected
        ///
        ///    overridden in inherited classes
        /// </summary>
        public abstract bool DeleteChar(ref int nBeginningOfChar, int nStartSelection, int nEndSelection);
        #region Object Override Methods
        /// <summary>
        /// Returns the string representation of this object
        /// format:  FixedChar: Value: < c >, IsFixed: < b >
        /// </summary>
        public override string ToString()
        {
            return string.Format("FixedChar: Value: < {0} >, IsFixed: {1} ", characterValue, fixedLength);
        }
        #endregion
    }
}
