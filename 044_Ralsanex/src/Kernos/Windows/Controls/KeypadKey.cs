/*
 * Each key holds a list of characters and hands them out one at a time in a repeating cycle.
 * Reading CurrentCharacter returns the character at the current position and moves on to the next
 * one. When it moves past the end, it wraps back to the start and marks that the last character
 * has been reached.
 */
namespace Ralsanex.Kernos.Windows.Controls
{
    using System;
    using System.Collections.Generic;

    public class KeypadKey
    {
        private KeysCode m_key;
        private int m_currentCharacterIndex;
        private bool m_reachLastCharater;
        private List<char> m_characterList = new List<char>();

        internal KeypadKey() { }

        internal KeypadKey(KeysCode key) 
        {
            this.m_key = key;
        }

        internal int CurrentCharacterIndex
        {
            get { return this.m_currentCharacterIndex; }
        }

        internal List<char> CharacterList 
        {
            get { return m_characterList; }
        }

        internal KeysCode KeyCode 
        {
            get { return this.m_key; }
        }

        public char CurrentCharacter
        {
            get
            {
                // Reading this property changes state, so every read moves to the next character.
                // For example, with the list a, b, c: three reads return a, b and c, and the third
                // read also resets the index to 0 and sets IsLastCharacter. With an empty list it
                // returns a space and changes nothing.
                char c = ' ';
                if (m_characterList.Count > 0)
                {
                    int index = this.m_currentCharacterIndex;
                    m_currentCharacterIndex++;
                    this.m_reachLastCharater = false;
                    if (m_currentCharacterIndex >= m_characterList.Count)
                    {
                        this.m_currentCharacterIndex = 0;
                        this.m_reachLastCharater = true;
                    }
                    c = m_characterList[index];
                }
                return c;
            }
        }

        /// <summary>
        /// Retrieves if the last character is being displayed.
        /// </summary>
        public bool IsLastCharacter
        {
            get { return this.m_reachLastCharater; }
        }

        internal void ResetKeyScrolling()
        {
            this.m_currentCharacterIndex = 0;  
        }

        internal void SetCurrentChar(char character)
        {
            // The index is set to the position after the given character, so the next read returns
            // the following character. A character that is not in the list gives IndexOf -1, which
            // makes the index 0. The last character wraps to 0.
            this.m_currentCharacterIndex = this.m_characterList.IndexOf(character) + 1;
            if(m_currentCharacterIndex >= this.m_characterList.Count)
                m_currentCharacterIndex = 0; 
        }

    }
}
