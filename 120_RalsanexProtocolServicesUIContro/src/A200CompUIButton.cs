/*
 * Windows Forms button that sizes and fonts itself, registers once with an automation registry
 * under its control ID, and turns a DisplayState value into its own Visible and Enabled flags. The
 * same DisplayState is then passed on to an attached label, so the button and its caption change
 * state together. The control ID is built lazily from the control name the first time
 * ControlIDString is read, unless a designer or caller has already assigned one.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;

using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Services.UI;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.Services.UI.Controls
{
    public class A200CompUIButton : XButton, IAvsControlRegistrationEntry
    {
        #region IAvsControlRegistrationEntry Members

        // Registered once under ControlID, as XGroupBox; AvsRegistrationName is the base's.
        bool m_isRegister;
        /// <summary>
        /// Holds handlers added through the explicit Disconnected event accessors.
        /// </summary>
        System.EventHandler m_disconnectedEvent;
        [DefaultValue(false)]
        public bool AvsExcluded { get; set; }

        /// <summary>
        /// Calling this a second time does nothing while the flag is set, so the control ID is
        /// never registered twice.
        /// </summary>
        void IAvsControlRegistrationEntry.Register(IAvsControlRegistration registration)
        {
            if (!m_isRegister)
                registration.RegisterControl(((IAvsControl)this).ControlID, this);
            m_isRegister = true;
        }

        /// <summary>
        /// Unregisters only if registered, then clears the flag in either case, so a later Register
        /// registers again.
        /// </summary>
        void IAvsControlRegistrationEntry.Unregister(IAvsControlRegistration registration)
        {
            if (m_isRegister)
                registration.UnregisterControl(((IAvsControl)this).ControlID);
            m_isRegister = false;
        }

        bool IAvsControlRegistrationEntry.Connected { get { return m_isRegister; } }

        event System.EventHandler IAvsControlRegistrationEntry.Disconnected { add { m_disconnectedEvent += value; } remove { m_disconnectedEvent -= value; } }

        #endregion

        #region Componenet Designer OK Members
        private A200CompUILabel m_label = null;
        private DisplayState m_displayState = DisplayState.Editable;

        #endregion                    
  
        /// <summary>
        /// AutoSize is turned off before Size is set so that the fixed 160 by 32 size is not
        /// recalculated from the text.
        /// </summary>
        public A200CompUIButton()
        {
            this.AutoSize = false;
            this.Size = new Size(160, 32);
            this.Font = RalsanexFont.Tahoma9Regular;
        }

        #region BROWSABLE PROPERTIES
        /// <summary>
        /// This default matches the constructor, so the designer writes Size only when it differs
        /// from 160 by 32.
        /// </summary>
        [DefaultValue(typeof(Size), "160, 32")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public new Size Size
        {
            get { return base.Size; }
            set { base.Size = value; }
        }

        /// <summary>
        /// Hidden keeps the designer from writing a Font, so the constructor's font applies on
        /// every load.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Font Font
        {
            get { return base.Font; }
            set { base.Font = value; }
        }

        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public new bool AutoSize
        {
            get { return base.AutoSize; }
            set { base.AutoSize = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public string ControlIDString
        {
            // The first read with no ID builds one from the control's Name, and later reads return
            // that same ID.
            get
            {
                // lazy initialize on access to new value
                IAvsControl this_ = this;
                if(this_.ControlID == null)
                    this_.ControlID = new AvsControlID(base.Name);

                return this_.ControlID.ToString();
            }
            set
            {
                // assign new value immediately
                IAvsControl this_ = this;
                this_.ControlID = new AvsControlID(value);
            }
        }

        /// <summary>
        /// Hides the base class's Label member with a label of this assembly's type.
        /// </summary>
        public new A200CompUILabel Label { get { return m_label; } set { m_label = value; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string LabelText
        {
            // With no label attached, reading gives an empty string and writing does nothing.
            get { return Label == null ? string.Empty : Label.Text; }
            set { if(Label != null) Label.Text = value; }
        }

        [Browsable(false)]
        public DisplayState DisplayState
        {
            get { return m_displayState; }
            set
            {
                if(m_displayState != value)
                {
                    // Unsupported only hides the control and leaves Enabled as it was, and any
                    // value not listed is only stored.
                    switch(value)
                    {
                        case DisplayState.Editable:
                            Visible = true;
                            Enabled = true;
                            break;
                        case DisplayState.ReadOnly:
                        case DisplayState.Unapplicable:
                            Visible = true;
                            Enabled = false;
                            // Enabled and Visible do not change between Pending and ReadOnly or
                            // Unapplicable, so the repaint must be requested here.
                            if(m_displayState == DisplayState.Pending)
                            {
                                this.Invalidate();
                            }
                            break;
                        case DisplayState.Pending:
                            Visible = true;
                            Enabled = false;
                            // Going the other way, from ReadOnly or Unapplicable to Pending, also
                            // leaves both flags as they were, so a repaint is requested here as
                            // well.
                            if(m_displayState == DisplayState.ReadOnly || m_displayState == DisplayState.Unapplicable)
                            {
                                this.Invalidate();
                            }
                            break;
                        case DisplayState.Unsupported:
                            Visible = false;
                            break;
                        default: break;
                    }
                    m_displayState = value;
                }

                // This runs even when the value did not change, so setting the same state again
                // still pushes it to the label.
                if(Label != null)
                    Label.DisplayState = value;
            }
        }
        #endregion
    }
}
