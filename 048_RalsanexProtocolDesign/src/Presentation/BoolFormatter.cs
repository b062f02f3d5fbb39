using System;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Format boolean to string based on the provided strings.
    /// </summary>
    public class BoolFormatter : IValueFormatter<bool>
    {
        /// <summary>
        /// Both strings start out null with the parameterless constructor and must be set before
        /// text can be parsed back.
        /// </summary>
        private string m_trueString;
        /// <summary>
        /// Gets or sets the string representation for true.
        /// </summary>
        public string TrueString
        {
            get { return m_trueString; }
            set { m_trueString = value; }
        }

        private string m_falseString;
        /// <summary>
        /// Gets or sets the string representation for false.
        /// </summary>
        public string FalseString
        {
            get { return m_falseString; }
            set { m_falseString = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BoolFormatter"/> class.
        /// </summary>
        public BoolFormatter()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="BoolFormatter"/> class.
        /// </summary>
        /// <param name="falseString">The false string textual value.</param>
        /// <param name="trueString">The true string textual value.</param>
        public BoolFormatter(string falseString, string trueString)
        {
            m_falseString = falseString;
            m_trueString = trueString;
        }

        #region IValueFormatter<bool> Members
        /// <summary>
        /// Gets the string form of the boolean.
        /// </summary>
        /// <param name="value">The boolean value.</param>
        public string GetString(bool value)
        {
            // Returns whichever string is configured, even a null one.
            if (value)
                return m_trueString;
            return m_falseString;
        }

        /// <summary>
        /// Gets the boolean representation.
        /// </summary>
        /// <param name="textValue">The text value.</param>
        public bool GetValue(string textValue)
        {
            // Matching is exact and case sensitive, and true is tested first, so if both strings
            // are equal that text always parses as true.
            if (textValue == m_trueString)
                return true;
            else if (textValue == m_falseString)
                return false;
            else
                throw new ArgumentException(textValue + " is not a valid bool string.");
        }
        #endregion
    }
}
