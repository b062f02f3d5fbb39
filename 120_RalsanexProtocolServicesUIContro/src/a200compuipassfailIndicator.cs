/*
 * A pass/fail indicator that can join the Avs control registry. Its constructor sets fixed layout
 * defaults and the verdict texts. The registration flag and the lazy ControlIDString behave as in
 * the label. DisplayState here hides the indicator for Pending and Unapplicable as well as
 * Unsupported. Unapplicable also blanks its text.
 */
#region Using

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.Windows.Controls;

using Ralsanex.Protocol.Design.Presentation;

#endregion Using

namespace Ralsanex.Protocol.Services.UI.Controls
{
	public class A200CompUIPassFailIndicator : XPassFailIndicator, IAvsControlRegistrationEntry
	{
		#region IAvsControlRegistrationEntry Members

		// Registered once under ControlID, as XGroupBox; AvsRegistrationName is the base's.
		bool m_isRegister;
		System.EventHandler m_disconnectedEvent;
		void IAvsControlRegistrationEntry.Register(IAvsControlRegistration registration)
		{
			// Registration happens only on the first call; the flag ends up true either way.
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

        public A200CompUIPassFailIndicator()
		{
			AutoSize = false;
			Size = new Size(160, 21);
			Font = RalsanexFont.Tahoma9Regular;
			TabStop = false;
			// The pass and fail texts are read from LanguageDesign resources once, at
			// construction.
			ResultPassText = LanguageDesign.Design_Common_Verdict_Pass;
			ResultFailText = LanguageDesign.Design_Common_Verdict_Fail;
		}

		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		DefaultValue(typeof(Size), "160, 21"),
		]
		public new Size Size
		{
			// Size only forwards to the base; it is redeclared so the DefaultValue of 160x21
			// matching the constructor applies.
			get { return base.Size; }
			set { base.Size = value; }
		}
		public new Font Font
		{
			get { return base.Font; }
			set { base.Font = value; }
		}
		[
		DefaultValue(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		]
		public new bool AutoSize
		{
			get { return base.AutoSize; }
			set { base.AutoSize = value; }
		}
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Browsable(true),
        ]
		public string ControlIDString
		{
			get
			{
				IAvsControl avsControl = this;
				// The first read with no ID set fixes the ID to the current Name.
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
		public new DisplayState DisplayState
		{
			get { return m_displayState; }
			set
			{
				// Setting the current state again changes nothing.
				if (m_displayState != value)
				{
					m_displayState = value;

					switch (m_displayState)
					{
						case DisplayState.Editable:
							base.Visible = true;
							base.Enabled = true;
							break;

						case DisplayState.ReadOnly:
							base.Visible = true;
							base.Enabled = true;
							break;

						// Unlike the label, Pending hides the indicator entirely rather than
						// showing a placeholder.
						case DisplayState.Pending:
							base.Visible = false;
							base.Enabled = true;
							break;

						// Text is cleared here, and no other case restores it. Returning to
						// Editable shows an empty indicator until something writes Text.
						case DisplayState.Unapplicable:
							base.Visible = false;
							base.Enabled = false;
							base.Text = string.Empty;
							break;

						// Enabled keeps whatever value the previous state left.
						case DisplayState.Unsupported:
							base.Visible = false;
							break;

					}
				}
			}
		}

		#region Fields
		private DisplayState m_displayState = DisplayState.Editable;
		#endregion Fields
	}
}
