/*
 * A rounded button with a 32x32 default size and a DisplayState mapping. The setter switches on
 * the new state while the field still holds the old one, so it can compare the two. It assigns the
 * field only after the switch. It unlike the other controls, it does not join the Avs registry,
 * although it still exposes ControlIDString.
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
	public class A200CompUIRoundedButton : XRoundedButton
	{
        public A200CompUIRoundedButton()
		{
			AutoSize = false;
			Size = new Size(32, 32);
			Font = RalsanexFont.Tahoma9Regular;
		}

		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		DefaultValue(typeof(Size), "32, 32"),
		]
		public new Size Size
		{
			get { return base.Size; }
			set { base.Size = value; }
		}
        /// <summary>
        /// Hidden means the designer never writes the font out, so the font set by the constructor
        /// applies every time.
        /// </summary>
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
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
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
					// m_displayState still holds the old state here. The Invalidate checks below
					// depend on it being assigned only afterwards.
					switch (value)
					{
						case DisplayState.ReadOnly:
						case DisplayState.Unapplicable:
							base.Visible = true;
							base.Enabled = false;
							// Pending, ReadOnly and Unapplicable all set Visible true and Enabled
							// false. This explicit Invalidate therefore asks for a repaint when
							// moving between Pending and the other two.
							if (m_displayState == DisplayState.Pending)
							{
								Invalidate();
							}
							break;

						case DisplayState.Pending:
							base.Visible = true;
							base.Enabled = false;
							// For example, ReadOnly to Pending repaints, while Editable to Pending
							// only changes Enabled.
							if ((m_displayState == DisplayState.ReadOnly) || (m_displayState == DisplayState.Unapplicable))
							{
								Invalidate();
							}
							break;

						case DisplayState.Editable:
							base.Visible = true;
							base.Enabled = true;
							break;

						// Only Visible is changed, so Enabled keeps its previous value.
						case DisplayState.Unsupported:
							base.Visible = false;
							break;

					}
					m_displayState = value;
				}
			}
		}

		#region Fields
		private DisplayState m_displayState = DisplayState.Editable;
		#endregion Fields
	}
}
