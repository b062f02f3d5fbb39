/*
 * Holds one string value as an ITextInputPreset. The value can be replaced through StringValue and
 * is stored as given, including null.
 */
namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    public class TextInputPreset : ITextInputPreset
    {
        public TextInputPreset(string stringValue)
        {
            m_stringValue = stringValue;
        }


        public string StringValue
        {
            get { return m_stringValue; }
            set { m_stringValue = value; }
        }

        private string m_stringValue;
    }

}
