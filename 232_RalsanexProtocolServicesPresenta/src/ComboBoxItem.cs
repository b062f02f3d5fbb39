/*
 * Pairs display text with an arbitrary value; ToString returns the text, which a ComboBox shows
 * when no DisplayMember is set.
 */
namespace Ralsanex.Protocol.Services.Presentation.UI
{
	public class ComboBoxItem
	{
		private string m_text = string.Empty;
		private object m_value = null;

		public ComboBoxItem(string text, object objectValue)
		{
			m_text = text;
			m_value = objectValue;
		}

		public string Text
		{
			get { return m_text; }
		}

		public object Value
		{
			get { return m_value; }
		}

		public override string ToString()
		{
			return m_text;
		}
	}
}
