/*
 * A label control that can join the Avs control registry and turns a DisplayState value into
 * Visible and Enabled settings. A flag records whether the control is registered, so repeated
 * Register or Unregister calls reach the registry at most once. ControlIDString reads and writes
 * the control's AvsControlID, creating one from Name the first time it is read. The constructor
 * sets a fixed size, font and no tab stop. The redeclared Size and AutoSize properties carry
 * designer attributes whose defaults match those constructor values.
 */
#region Using

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.Windows.Controls;

#endregion Using

namespace Ralsanex.Protocol.Services.UI.Controls
{
	public class A200CompUILabel : XLabel, IAvsControlRegistrationEntry
	{
		#region IAvsControlRegistrationEntry Members

		// Registered once under ControlID, as XGroupBox; AvsRegistrationName is the base's.
		bool m_isRegister;
		System.EventHandler m_disconnectedEvent;
		void IAvsControlRegistrationEntry.Register(IAvsControlRegistration registration)
		{
			// The registry is called only when the control is not yet registered, so a second
			// Register is a no-op; the flag ends up true either way.
			if (!m_isRegister)
				registration.RegisterControl(((IAvsControl)this).ControlID, this);
			m_isRegister = true;
		}

		void IAvsControlRegistrationEntry.Unregister(IAvsControlRegistration registration)
		{
			// Unregister passes the current ControlID. If ControlIDString is changed between
			// Register and Unregister, the registry is asked to remove an ID other than the one it
			// stored.
			if (m_isRegister)
				registration.UnregisterControl(((IAvsControl)this).ControlID);
			m_isRegister = false;
		}

		bool IAvsControlRegistrationEntry.Connected { get { return m_isRegister; } }

		/// <summary>
		/// Subscriptions go straight into the private delegate field.
		/// </summary>
		event System.EventHandler IAvsControlRegistrationEntry.Disconnected { add { m_disconnectedEvent += value; } remove { m_disconnectedEvent -= value; } }

		#endregion

        public A200CompUILabel()
		{
			AutoSize = false;
			// The 160x21 value equals the DefaultValue on Size, so the designer does not write out
			// a size left at this value.
			Size = new Size(160, 21);
			Font = RalsanexFont.Tahoma9Regular;
			TabStop = false;
		}

		/// <summary>
		/// Size is redeclared with new only to attach designer attributes; get and set pass
		/// straight through to the base.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		DefaultValue(typeof(Size), "160, 21"),
		]
		public new Size Size
		{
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
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        ]
		public string ControlIDString
		{
			get
			{
				IAvsControl avsControl = this;
				// Reading has a side effect: the first read fixes the ID to the Name at that
				// moment, and later Name changes do not update it.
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
				// Assigning the current state returns early, so Visible and Enabled are not
				// reapplied.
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

						case DisplayState.Pending:
							base.Visible = true;
							base.Enabled = true;
							break;

						// Unapplicable keeps the label visible but disabled; only Unsupported removes
						// it from view.
						case DisplayState.Unapplicable:
							base.Visible = true;
							base.Enabled = false;
							break;

						// Only Visible is set here, so Enabled keeps its previous value; going
						// from Unapplicable to Unsupported leaves Enabled false.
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
