/*
 * LinkLabel that can draw a solid border in a chosen color and that takes part in automation
 * through an Avs control ID, a registration name and an exclusion flag. The constructor sets the
 * text and background colors and takes the label out of the tab order. Register adds the control
 * to a registry under its ID once, and Unregister removes it only if it was added, with a flag
 * tracking which state it is in.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Kernos.UI.Automation;

namespace Ralsanex.Kernos.Windows.Controls
{
    [ToolboxItem(true)]
    public class XLinkLabel : LinkLabel, IAvsLabel, IAvsControlRegistrationEntry
    {
        private bool m_drawCustomBorder;
        private AvsControlID m_avsControlID;
        private Boolean m_isRegister;
        private EventHandler m_disconnectedEvent;
        private Color m_customBorderColor = SystemColors.ControlDark;

        private String m_avsRegistrationName;
        private bool m_avsExcluded;

        #region DESIGNER_OK_MEMBERS

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region NON-DESIGNER METHODS

        public XLinkLabel()
            : base()
        {
            InitializeComponent();
            ForeColor = RalsanexColors.NormalText;
            BackColor = RalsanexColors.WindowBackground;
            TabStop = false;
        }

        /// <summary>
        /// The control repaints only when the value actually changes, and the same holds for
        /// CustomBorderColor.
        /// </summary>
        [DefaultValue(false)]
        public bool DrawCustomBorder
        {
            get { return m_drawCustomBorder; }
            set
            {
                if(m_drawCustomBorder != value)
                {
                    m_drawCustomBorder = value;
                    this.Invalidate();
                }
            }
        }

        [DefaultValue(typeof(Color), "ControlDark")]
        public Color CustomBorderColor
        {
            get { return m_customBorderColor; }
            set
            {
                if(m_customBorderColor != value)
                {
                    m_customBorderColor = value;
                    Invalidate();
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The border is drawn after the base paint so that it lies on top of the link text
            // along the DisplayRectangle edges.
            base.OnPaint(e);
            if(m_drawCustomBorder)
            {
                ControlPaint.DrawBorder(e.Graphics, this.DisplayRectangle, m_customBorderColor, ButtonBorderStyle.Solid);
            }
        }

        #endregion

        #region IAvsControl Members

        IAvsControlID IAvsControl.ControlID
        {
            get { return this.m_avsControlID; }
            // The cast throws InvalidCastException for any IAvsControlID that is not an
            // AvsControlID, while null is stored as is.
            set { this.m_avsControlID = (AvsControlID) value; }
        }

        String IAvsLabel.Text
        {
            get { return this.Text; }
        }

        void IAvsControl.Flash()
        {
        }

        #endregion

        #region IAvsControlRegistrationEntry Members

        void IAvsControlRegistrationEntry.Register(IAvsControlRegistration registration)
        {
            // When already registered, this returns before the null check, so a null argument is
            // accepted silently; otherwise a null registration throws.
            if(m_isRegister)
                return;

            if(registration == null)
            {
                throw new ArgumentNullException("registration", "Instance of IAvsControlRegistration cannot be NULL");
            }

            registration.RegisterControl(this.m_avsControlID, this);
            this.m_isRegister = true;
        }

        void IAvsControlRegistrationEntry.Unregister(IAvsControlRegistration registration)
        {
            // Unlike Register, the null check runs first, so a null argument throws even when the
            // control is not registered.
            if(registration == null)
            {
                throw new ArgumentNullException("registration" , "Instance of IAvsControlRegistration cannot be NULL");
            }

            if(m_isRegister)
            {
                registration.UnregisterControl(this.m_avsControlID);
                this.m_isRegister = false;
            }
        }

        /// <summary>
        /// Gets or sets the Avs registration name.
        /// </summary>
        /// <value>The Avs registration name.</value>
        public string AvsRegistrationName
        {
            get { return m_avsRegistrationName; }
            set { m_avsRegistrationName = value; }
        }

        [DefaultValue(false)]
        public Boolean AvsExcluded
        {
            get { return m_avsExcluded; }
            set { m_avsExcluded = value; }
        }

        Boolean IAvsControlRegistrationEntry.Connected
        {
            get { return m_isRegister; }
        }

        event EventHandler IAvsControlRegistrationEntry.Disconnected
        {
            add { this.m_disconnectedEvent += value; }
            remove { this.m_disconnectedEvent -= value; }
        }

        #endregion

        #region Component Designer generated code


        protected override void Dispose(bool disposing)
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
        
        #region NO NEED TO IMPLEMENT
        /// <summary>
        /// Both members only read the control's current Enabled and Visible values through the
        /// interface.
        /// </summary>
        bool IAvsControl.Enabled
        {
            get { return this.Enabled; }
        }

        bool IAvsControl.Visible
        {
            get { return this.Visible; }
        }
        #endregion
    }
}
