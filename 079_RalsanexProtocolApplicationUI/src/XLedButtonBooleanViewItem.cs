using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// A boolean view item that is backed by an <see cref="XLedButton"/> and 
	/// based on the <see cref="LedValue"/> property of the <see cref="XLedButton"/>.
	/// </summary>
	internal class XLedButtonBooleanViewItem : IBooleanViewItem
	{
		private readonly XLedButton m_ledButton;

		/// <summary>
		/// Initializes a new instance of the see <see cref="XLedButtonBooleanViewItem"/> class.
		/// </summary>
		/// <param name="ledButton">The <see cref="XLedButton"/> instance.</param>
		public XLedButtonBooleanViewItem( XLedButton ledButton )
		{
            // The button must be non-null because every member dereferences it without checking.
            Guard.ThrowIfParamNull(ledButton, "ledButton");

			m_ledButton = ledButton;
			// The Click handler is attached only while the button is enabled. A disabled button
			// therefore never raises StatusChanged. Enabled keeps this pairing when the state
			// changes.
			if (m_ledButton.Enabled)
			{
				m_ledButton.Click += m_ledButton_Click;
			}
		}

		/// <summary>
		/// Gets or sets whether the control is enabled for operation by the user.
		/// </summary>
		/// <value></value>
		public bool Enabled
		{
			get { return m_ledButton.Enabled; }
			set 
			{
				// The handler is added or removed only on a real state change. This keeps exactly
				// one subscription, so setting Enabled to true twice cannot raise StatusChanged
				// twice per click.
				if( m_ledButton.Enabled != value )
				{
                    m_ledButton.Enabled = value;
					if (value)
					{
						m_ledButton.Click += m_ledButton_Click;
					}
					else
					{
						m_ledButton.Click -= m_ledButton_Click;
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the control is visible or not.
		/// </summary>
		/// <value></value>
		public bool Visible
		{
			get { return m_ledButton.Visible; }
			set { m_ledButton.Visible = value; }
		}

        /// <summary>
        /// Gets or sets the boolean status of the item.
        /// </summary>
        /// <value>The boolean status.</value>
        public bool Status { get { return m_ledButton.LedValue; } set { m_ledButton.LedValue = value; } }

        /// <summary>
        /// Sets the status text to use for the view item.
        /// </summary>
        /// <param name="statusText">The status text.</param>
        public void SetStatusText(string statusText)
        {
            // Status is not raised here. StatusChanged follows only user clicks, not Text or
            // LedValue changes made in code.
            m_ledButton.Text = statusText;
        }

		/// <summary>
		/// Called when the view item's boolean status value has been set.
		/// </summary>
        public event EventHandler StatusChanged;

        private void m_ledButton_Click(object sender, System.EventArgs e)
        {
            if (this.StatusChanged != null)
            {
                // The button is forwarded as sender, not this view item.
                this.StatusChanged(sender, e);
            }
        }
	}
}
