/*
 * A LED button that can join the Avs control registry and maps DisplayState onto Visible, Enabled
 * and, in the Pending state, a "--" text. The registration flag and the lazy ControlIDString work
 * the same way as in the label. The button text follows the LED: each value change shows LedOnText
 * or LedOffText, whichever matches base.LedValue. Assigning either text also shows it at once.
 */
#region Using

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.Windows.Controls;

#endregion Using

namespace Ralsanex.Protocol.Services.UI.Controls
{
	public class A200CompUILedButton : XLedButton, IAvsControlRegistrationEntry
	{
		#region IAvsControlRegistrationEntry Members

		// Registered once under ControlID, as XGroupBox; AvsRegistrationName is the base's.
		bool m_isRegister;
		System.EventHandler m_disconnectedEvent;
		/// <summary>
		/// This is a plain auto-property. DefaultValue(false) stops the designer from writing it
		/// out while it is false.
		/// </summary>
		[DefaultValue(false)]
		public bool AvsExcluded { get; set; }

		void IAvsControlRegistrationEntry.Register(IAvsControlRegistration registration)
		{
			// The registry call is skipped when the control is already registered; the flag ends
			// up true in both cases.
			if (!m_isRegister)
				registration.RegisterControl(((IAvsControl)this).ControlID, this);
			m_isRegister = true;
		}

		void IAvsControlRegistrationEntry.Unregister(IAvsControlRegistration registration)
		{
			if (m_isRegister)
				registration.UnregisterControl(((IAvsControl)this).ControlID);
			m_isRegister = false;
		}

		bool IAvsControlRegistrationEntry.Connected { get { return m_isRegister; } }

		event System.EventHandler IAvsControlRegistrationEntry.Disconnected { add { m_disconnectedEvent += value; } remove { m_disconnectedEvent -= value; } }

		#endregion

        public A200CompUILedButton()
		{ }

		[
		Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		]
        public string ControlIDString
		{
			get
			{
				IAvsControl avsControl = this;
				// On the first read with no ID set, an ID is built from Name and then kept.
				if (avsControl.ControlID == null)
				{
					avsControl.ControlID = new AvsControlID(Name);
				}

				return avsControl.ControlID.ToString();
			}
			set
			{
				IAvsControl avsControl = this;
				avsControl.ControlID = new AvsControlID(value);
			}
		}
        [
        Browsable(false),
        ]
		public DisplayState DisplayState
		{
			get { return m_displayState; }
			set
			{
				// Assigning the same state again returns before any of the cases run.
				if (m_displayState != value)
				{
					m_displayState = value;

					switch (m_displayState)
					{
						case DisplayState.Editable:
							base.Visible = true;
							base.Enabled = true;
							break;

						// Here ReadOnly disables the button, whereas the label keeps ReadOnly
						// enabled.
						case DisplayState.ReadOnly:
							base.Visible = true;
							base.Enabled = false;
							break;

						case DisplayState.Pending:
							// The "--" stays after leaving Pending until OnValueChanged runs or an
							// on/off text is assigned. None of the other cases restore the text.
							this.Text = "--";
							base.Visible = true;
							base.Enabled = true;
							break;

						case DisplayState.Unapplicable:
							base.Visible = true;
							base.Enabled = false;
							break;

						case DisplayState.Unsupported:
							base.Visible = false;
							break;

					}
				}
			}
		}
        public new bool LedValue
        {
            get {return base.LedValue; }
            set { base.LedValue = value; }
        }
        public new string LedOnText
        {
            get { return m_ledOnText; }
            // Assigning shows the text at once whatever LedValue is. For example, setting
            // LedOffText while the LED is on shows the off text until the next value change.
            set { m_ledOnText = value; base.Text = value; }
        }
        public new string LedOffText
        {
            get { return m_ledOffText; }
            set { m_ledOffText = value; base.Text = value; }
        }

		protected override void OnValueChanged(object sender, EventArgs e)
		{
			// Text is updated before base.OnValueChanged runs, so code reacting to the base change
			// already sees the new text.
			if (base.LedValue)
			{
				LedOnText = m_ledOnText;
				base.Text = m_ledOnText;
			}
			else
			{
				LedOffText = m_ledOffText;
				base.Text = m_ledOffText;
			}
			base.OnValueChanged(sender, e);
		}
		#region Fields
		private DisplayState m_displayState = DisplayState.Editable;
		/// <summary>
		/// Both texts start null and stay null until they are assigned.
		/// </summary>
		private string m_ledOffText = null;
		private string m_ledOnText = null;
		#endregion Fields
	}
}
