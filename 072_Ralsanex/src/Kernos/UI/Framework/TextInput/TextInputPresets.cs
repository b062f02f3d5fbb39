/*
 * A list of preset entries that also holds a column count and a button caption, both settable
 * after construction. When not given, the column count defaults to 1 and the caption to the
 * Presets resource string.
 */
namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    using System.Collections.Generic;

    using Ralsanex.Kernos.UI.Framework.TextInput.Properties;

    public class TextInputPresets : List<ITextInputPreset>, ITextInputPresets
    {
        /// <summary>
        /// Layout hint for how many columns the presets use; it is stored as given, with no range
        /// check.
        /// </summary>
        private int m_columnCount;

        /// <summary>
        /// One column and the resource caption.
        /// </summary>
        public TextInputPresets()
            : this(1)
        {
        }

        /// <summary>
        /// The caption comes from Resources.Presets.
        /// </summary>
        public TextInputPresets(int columnCount)
            : this(columnCount, Resources.Presets)
        {
        }
 
        /// <summary>
        /// One column with a caller-supplied caption.
        /// </summary>
        public TextInputPresets(string buttonText)
            : this(1, buttonText)
        {
        }

        /// <summary>
        /// The empty default is always replaced by the constructor, which can also store null.
        /// </summary>
        private string m_buttonText = string.Empty;
        public TextInputPresets(int columnCount, string buttonText)
        {
            m_columnCount = columnCount;
            m_buttonText = buttonText;
        }

        #region ITextInputPresets Members

        public int ColumnCount
        {
            get
            {
                return m_columnCount;
            }
            set
            {
                m_columnCount = value;
            }
        }
        
        public string ButtonText
        {
            get
            {
                return m_buttonText;
            }
            set
            {
                m_buttonText = value;
            }
        }

        #endregion

    }
}
