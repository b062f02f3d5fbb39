#region Using

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.Windows.Controls;

#endregion Using

namespace Ralsanex.Protocol.Services.UI.Controls
{
	public class A200CompUITextBox : XTextBox, IAvsControlRegistrationEntry
	{
		#region IAvsControlRegistrationEntry Members

		// Registered once under ControlID, as XGroupBox; AvsRegistrationName is the base's.
		bool m_isRegister;
		System.EventHandler m_disconnectedEvent;
		[DefaultValue(false)]
		public bool AvsExcluded { get; set; }

		void IAvsControlRegistrationEntry.Register(IAvsControlRegistration registration)
		{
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

		/// <summary>
		/// Text shown in Pending state in place of a value.
		/// </summary>
		const string PENDING = "--";

        /// <summary>
        /// Text box paired with an optional label; its display state also drives the label's state.
        /// </summary>
        public A200CompUITextBox()
		{
			AutoSize = false;
			Size = new Size(160, 21);
			Font = RalsanexFont.Tahoma9Regular;
		}

		[
		DefaultValue(typeof(Size), "160, 21"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		]
		public new Size Size
		{
			get { return base.Size; }
			set { base.Size = value; }
		}
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        ]
		public new Font Font
		{
			get { return base.Font; }
			set { base.Font = value; }
		}
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		DefaultValue(false),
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

		public A200CompUILabel Label
		{
			get { return m_label; }
			set { m_label = value; }
		}
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		]
		public string LabelText
		{
			get
			{
				return Label == null ? string.Empty : Label.Text;
			}
			set
			{
				if (Label != null)
				{
					Label.Text = value;
				}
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
				if (m_displayState != value)
				{
					m_displayState = value;

					// ReadOnly and Pending stay enabled but read-only, so the text can still be
					// selected and copied but not edited.
					switch (m_displayState)
					{
						case DisplayState.Editable:
							base.Visible = true;
							base.Enabled = true;
							base.ReadOnly = false;
							break;

						case DisplayState.ReadOnly:
							base.Visible = true;
							base.Enabled = true;
							base.ReadOnly = true;
							break;

						case DisplayState.Pending:
							base.Visible = true;
							base.Enabled = true;
							base.ReadOnly = true;
							// base.Text is used because the Text override ignores writes while
							// Pending or Unapplicable, and the state is already set here.
							base.Text = PENDING;
							break;

						case DisplayState.Unapplicable:
							base.Visible = true;
							base.Enabled = false;
							base.ReadOnly = true;
							base.Text = string.Empty;
							break;

						case DisplayState.Unsupported:
							base.Visible = false;
							break;

					}
				}

				// Runs even when the state is unchanged, so a label attached later picks up the
				// current state on the next assignment.
				if (Label != null) Label.DisplayState = value;
			}
		}

        public override string Text
        {
			get
			{ 
				return base.Text;
			}
			set
			{
				// While Pending or Unapplicable, writes are dropped so the placeholder or blank text
				// stays; callers get no sign the value was ignored.
				if ((this.DisplayState == DisplayState.Pending) || (this.DisplayState == DisplayState.Unapplicable) || Text == value) { return; }

				if (base.Text != value)
				{
					base.Text = value;
				}
			}
		}

		public void SetTextInputManager(ITextInputManager inputManager)
		{
			Guard.ThrowIfParamNull(inputManager, "inputManager");
			// Cleared before the manager is attached; in Pending or Unapplicable state the clear is
			// ignored by the Text override.
			Text = string.Empty;
			TextInputManager = inputManager;
		}

		#region Fields
		private A200CompUILabel m_label = null;
		private DisplayState m_displayState = DisplayState.Editable;
		#endregion Fields
	}
}
