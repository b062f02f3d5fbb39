using System;
using System.Drawing;
using System.ComponentModel;

using Ralsanex.Kernos.Windows.Controls;
using aC = Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Automation;

namespace Ralsanex.Protocol.Services.UI.Controls
{
	/// <summary>
	/// Custom ralsanex check box.
	/// </summary>
	public class A200CompUICheckBox : XCheckBox, IAvsControlRegistrationEntry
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
		/// Cached label which is optionally displayed to the left of the control.
		/// </summary>
		A200CompUILabel m_label;
		DisplayState m_displayState = DisplayState.Editable;

		/// <summary>
		/// Default constructor
		/// </summary>
		public A200CompUICheckBox()
		{
			this.AutoSize = false;
			// The size matches the DefaultValue on Size, so the designer does not serialise a size
			// that was never changed.
			this.Size = new Size(160, 21);
			this.Font = RalsanexFont.Tahoma9Regular;
		}

		/// <summary>
		/// Gets or sets the size of the control
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(typeof(Size), "160, 21")]
		public new Size Size
		{
			get
			{
				return base.Size;
			}
			set
			{
				base.Size = value;
			}
		}

		/// <summary>
		/// Gets or sets the control's font; it is not serialized by the designer
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the control automatically sizes
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(false)]
		public new bool AutoSize
		{
			get
			{
				return base.AutoSize;
			}
			set
			{
				base.AutoSize = value;
			}
		}

		/// <summary>
		/// Gets or sets the AVS control ID for this control
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ControlIDString
		{
			get
			{
				IAvsControl control = (IAvsControl)this;
				// Builds the ID from Name the first time it is read. Renaming the control
				// afterwards does not update it.
				if (control.ControlID == null)
				{
					control.ControlID = new AvsControlID(this.Name);
				}

				return control.ControlID.ToString();
			}

			set
			{
				IAvsControl control = (IAvsControl)this;
				control.ControlID = new AvsControlID(value);
			}
		}

		/// <summary>
		/// Gets or sets the label displayed beside the control
		/// </summary>
		public A200CompUILabel Label
		{
			get
			{
				return m_label;
			}

			set
			{
				m_label = value;
			}
		}

		/// <summary>
		/// Gets or sets the label's text. If there is no label control to bind to
		/// this control then string.Empty is returned.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string LabelText
		{
			get
			{
				if (this.Label == null)
				{
					return String.Empty;
				}

				return this.Label.Text;
			}
			set
			{
				if (this.Label != null)
				{
					this.Label.Text = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets how the control is to be drawn
		/// </summary>
		[Browsable(false)]
		public DisplayState DisplayState
		{
			get 
			{
				return m_displayState;
			}

			set
			{
				// The control's own Visible and Enabled flags change only on a real state change,
				// but the state is still passed on to the label on every set, so the two stay in
				// step.
				if (m_displayState != value)
				{
					m_displayState = value;

					switch (m_displayState)
					{
						case DisplayState.Editable:
							this.Visible = true;
							this.Enabled = true;
							break;

						case DisplayState.Unapplicable:
						case DisplayState.ReadOnly:
						case DisplayState.Pending:
							this.Visible = true;
							this.Enabled = false;
							break;

						// Unsupported leaves Enabled as it was, so a control that moves from Unsupported
						// back to a disabled state keeps the correct value.
						case DisplayState.Unsupported:
							this.Visible = false;
							break;
					}
				}

				// Applied even when the value did not change, so a label attached after the state
				// was set still picks it up.
				if (this.Label != null)
					this.Label.DisplayState = value;
			}
		}

		/// <summary>
		/// This method must be overridden to prevent the querying site from opening transactions
		/// that will never close
		/// </summary>
		protected override void OnCheckedChanged(EventArgs e)
		{
			// Allow the event to be raised if the check box is enabled
			if (this.DisplayState == DisplayState.Editable)
			{
				base.OnCheckedChanged(e);
			}
		}
	}
}
