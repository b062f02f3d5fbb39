using System;

namespace Ralsanex.Oltsx {
    /// <summary>Simple string attribute, to add a string to an enum item</summary>
    public class StringValueAttribute : Attribute {
        /// <summary>
        /// Holds the text that is attached to an enum member.
        /// </summary>
        private string value;
        public StringValueAttribute(string value) { this.value = value; }
        public string Value { get { return value; } }
    }
}
