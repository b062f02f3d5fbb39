/*
 * Holds one value of type T together with the text shown for it, both readable and replaceable
 * through properties.
 */
using System;

namespace Ralsanex.Protocol.Design.Presentation
{
    public class ListValueModelElementItem<T>
    {
        private T m_value;
        private string m_textValue;

        /// <summary>
        /// Leaves the value at default(T) and the text null until set.
        /// </summary>
        public ListValueModelElementItem()
        {
        }

        public ListValueModelElementItem(T value, string textValue)
        {
            m_value = value;
            m_textValue = textValue;
        }


        public T Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        public String Text
        {
            get { return m_textValue; }
            set { m_textValue = value; }
        }
    }
}
