/*
 * Holds one tick entry for a knob: a display text, an enabled flag and an arbitrary Tag object,
 * each read and written directly through its property.
 */
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls
{
	public class KnobTickItem
	{
		private object m_tag;
		private string m_text = "";
		private bool m_enabled = true;

		/// <summary>
		/// With no arguments the item gets the text "Item" and is enabled.
		/// </summary>
		public KnobTickItem()
		{
			m_text = "Item";
			m_enabled = true;
		}

		public KnobTickItem(string Text)
		{
			m_text = Text;
			m_enabled = true;
		}

		public KnobTickItem(string Text, bool Enabled)
		{
			m_text = Text;
			m_enabled = Enabled;
		}
	
		public string Text
		{
			get
			{
				return m_text;
			}
			set
			{
				m_text = value;
			}
		}
    
		public bool Enabled
		{
			get
			{
				return m_enabled;
			}
			set
			{
				m_enabled = value;
			}
		}
    
		public object Tag
		{
			get
			{
				return m_tag;
			}
			set
			{
				m_tag = value;
			}
		}

		/// <summary>
		/// The string form is just the text, so a null Text yields null.
		/// </summary>
		public override string ToString()
		{
			return m_text;
		}

	}
}
