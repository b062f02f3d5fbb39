using System.Drawing;
namespace Ralsanex.Protocol.Application.UI
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.Application.FrameworkTypes;

	/// <summary>
	/// An alarm view item that is backed by an <see cref="XTextBox"/> and 
	/// indicates an alarm state by changing its background and the foreground 
	/// colors.
	/// </summary>
	internal class XTextBoxAlarmViewItem : IAlarmViewItem
    {
		private readonly XTextBox m_xtextBox;
		private readonly Color m_originalBackColor; 
		private readonly Color m_originalForeColor;

		/// <summary>
		/// Initialize a new instance of the <see cref="XTextBoxAlarmViewItem"/>
		/// class.
		/// </summary>
		/// <param name="xtextBox">The <see cref="XTextBox"/> instance.</param>
        public XTextBoxAlarmViewItem(XTextBox xtextBox)
		{
            // Each colour-setting path dereferences the text box, so it must be non-null.
            Guard.ThrowIfParamNull(xtextBox, "textBox");

            m_xtextBox = xtextBox;
			// Colours are captured at construction, so the normal state restores them. Colour
			// changes made later outside this class are lost on the next normal status.
			m_originalBackColor = m_xtextBox.BackColor;
			m_originalForeColor = m_xtextBox.ForeColor;
		}

		/// <summary>
		/// Gets or sets whether the control is enabled for operation by the user.
		/// </summary>
		/// <value></value>
		public bool Enabled
		{
			get { return m_xtextBox.Enabled; }
			set { m_xtextBox.Enabled = value; }
		}

		/// <summary>
		/// Gets or sets whether the control is visible or not.
		/// </summary>
		/// <value></value>
		public bool Visible
		{
			get { return m_xtextBox.Visible; }
			set { m_xtextBox.Visible = value; }
		}

		/// <summary>
		/// Sets the alarm status to use for the view item.
		/// </summary>
		/// <param name="alarmViewItemStatus">The alarm status.</param>
        public void SetAlarmStatus(AlarmViewItemStatus alarmViewItemStatus)
		{
			switch( alarmViewItemStatus )
			{
				// A value not listed in the switch leaves the colours unchanged.
				case AlarmViewItemStatus.Unknown:
                    m_xtextBox.BackColor = m_originalBackColor;
                    m_xtextBox.ForeColor = m_originalForeColor;
					break;
				case AlarmViewItemStatus.NoAlarm:
                    m_xtextBox.BackColor = Color.FromArgb(0, 255, 0);
                    m_xtextBox.ForeColor = Color.Black;
					break;
				case AlarmViewItemStatus.Warning:
                    m_xtextBox.BackColor = Color.Yellow;
                    m_xtextBox.ForeColor = Color.Black;
					break;
				case AlarmViewItemStatus.Alarm:
                    m_xtextBox.BackColor = Color.Red;
                    m_xtextBox.ForeColor = Color.White;
					break;
			}
		}

		/// <summary>
		/// Sets the alarm status text to use for the view item.
		/// </summary>
		/// <param name="alarmStatusText">The status text.</param>
		public void SetAlarmStatusText(string alarmStatusText)
		{
            m_xtextBox.Text = alarmStatusText;
		}

        /// <summary>
        /// Gets or sets whether text within the view item is read-only or not.
        /// </summary>
        /// <value>Read-only</value>
        public bool ReadOnly
        {
            get
            {
                return m_xtextBox.ReadOnly;
            }
            set
            {
                m_xtextBox.ReadOnly = value;
            }
        }
	}
}
