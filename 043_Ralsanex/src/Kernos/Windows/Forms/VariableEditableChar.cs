/*
 * A single editable mask character that walks positions with the caller: DeleteChar and AddChar
 * each advance nBeginningOfChar by one unless this character takes the input.
 */
namespace Ralsanex.Kernos.Windows.Forms {
    internal class VariableEditableChar : BaseChar {
        public VariableEditableChar(char character)
            : base(character, false) {}

        public VariableEditableChar()
            : this('\0') {}

        public VariableEditableChar(VariableEditableChar original)
            : base(original.CharacterValue) {}

        public VariableEditableChar Clone() {
            VariableEditableChar retVal = new VariableEditableChar(this.CharacterValue);
            return retVal;
        }

        public override bool DeleteChar(ref int nBeginningOfChar, int nStartSelection, int nEndSelection) {
            bool retVal = false;

            // The value is never cleared; true only reports that this position lies in the
            // selection, and the start always advances by one, for example from 4 to 5.
            if (BaseChar.IsWithinSelection(nBeginningOfChar, nStartSelection, nEndSelection)) {
                retVal = true;
            }
            nBeginningOfChar = nBeginningOfChar + 1;
            return retVal;
        }

        public override bool AddChar(char cChar, ref int nBeginningOfChar, ref int nCursor) {
            bool retVal = false;

            // Only when the cursor sits on this char is the value stored and the cursor moved on,
            // for example from 7 to 8, leaving the start alone; otherwise the start advances so
            // the caller tries the next char.
            if (nBeginningOfChar == nCursor) {
                this.CharacterValue = cChar;
                nCursor = nCursor + 1;
                retVal = true;
            } else {
                nBeginningOfChar = nBeginningOfChar + 1;
            }

            return retVal;
        }

        public override string ToString() {
            return string.Format("FixedChar: Value: < {0} >, IsFixed: {1} ", CharacterValue, IsFixedLength);
        }

    }
}
