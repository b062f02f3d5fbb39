/*
 * Describes one keypad key as a character, an optional key code and an up-and-down flag, all fixed
 * at construction. Equality and hashing use only the character, so two instances with the same
 * character but different keys are equal and land in the same hash bucket.
 */
namespace Ralsanex.Selnerix.Windows.Controls
{
    public class KeypadKeyInfo
    {
        private readonly char m_character;
        private readonly KeysCode m_key;
        private readonly bool m_upAndDownControl = true;

        /// <summary>
        /// Leaves Key at its default value and UpAndDownControl at the field initializer's true.
        /// </summary>
        public KeypadKeyInfo(char character)
        {
            m_character = character;
        }

        public KeypadKeyInfo(char character, KeysCode key)
            : this(character, key, true)
        {

        }

        public KeypadKeyInfo(char character, KeysCode key, bool upAndDownControl)
        {
            m_character = character;
            m_key = key;
            m_upAndDownControl = upAndDownControl;
        }

        public char Character
        {
            get { return m_character; }
        }

        public KeysCode Key
        {
            get { return m_key; }
        }

        public bool UpAndDownControl
        {
            get { return m_upAndDownControl; }
        }

        public override bool Equals(object obj)
        {
            // Null or any other type yields false.
            if(obj is KeypadKeyInfo)
            {
                KeypadKeyInfo keypadKeyInfo = obj as KeypadKeyInfo;
                return Character.Equals(keypadKeyInfo.Character);
            }
            return false;
        }

        public override int GetHashCode()
        {
            return Character.GetHashCode();
        }
    }
}
