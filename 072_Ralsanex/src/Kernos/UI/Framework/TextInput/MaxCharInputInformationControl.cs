namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    using System.Drawing;
    using Ralsanex.Kernos.UI.Framework.TextInput.Properties;
    using Ralsanex.Kernos.Windows.Controls;

    /// <summary>
    /// The information panel of the string dialogs: the maximum number of characters the value takes.
    /// </summary>
    public class MaxCharInputInformationControl : InputInformationControl
    {
        private readonly XLabel m_lblMaxCharTitle;
        private readonly XLabel m_lblMaxCharValue;
        private string m_maxChar;

        public MaxCharInputInformationControl()
        {
            m_lblMaxCharTitle = CreateLabel(new Point(3, 6), Resources.MaxCharacters);
            m_lblMaxCharValue = CreateLabel(new Point(120, 6), string.Empty);
            Controls.Add(m_lblMaxCharTitle);
            Controls.Add(m_lblMaxCharValue);
            Size = new Size(373, 30);
        }

        /// <summary>
        /// The maximum, as shown.
        /// </summary>
        public string MaxChar
        {
            get { return m_maxChar; }
            set
            {
                m_maxChar = value;
                m_lblMaxCharValue.Text = value;
            }
        }

        private static XLabel CreateLabel(Point location, string text)
        {
            XLabel label = new XLabel();
            label.BackColor = Color.Transparent;
            label.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label.ForeColor = Color.White;
            label.Location = location;
            label.Size = new Size(115, 23);
            label.Text = text;
            return label;
        }
    }
}
