namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// A row of an XTouchListBox; changing its text repaints the list it belongs to.
    /// </summary>
    public class XTouchListBoxItem
    {
        private string m_text;

        public XTouchListBoxItem(string text)
        {
            m_text = text;
        }

        internal XTouchListBox Owner { get; set; }

        public string Text
        {
            get { return m_text; }
            set
            {
                m_text = value;
                if (Owner != null)
                {
                    Owner.Invalidate();
                }
            }
        }

        public override string ToString()
        {
            return m_text;
        }
    }
}
