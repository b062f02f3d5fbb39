/*
 * A small user control that shows whether the laser is on or off, using a text label and an icon
 * label. The constructor builds both labels through InitializeComponent. SetStatusOnOff then
 * switches the label text between the localized On and Off resources and shows the icon only for
 * the on state.
 */
using System.Windows.Forms;

using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.UI.Properties;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Control that displays the laser on/off status.
    /// </summary>
    public sealed class XLaser : UserControl
    {
        #region -- Fields
        private LaserStatus m_laserStatus;
        #endregion -- Fields

        #region -- Definitions

        /// <summary>
        /// Specifies the laser status.
        /// </summary>
        public enum LaserStatus
        {
            On,
            Off,
        }
        #endregion -- Definitions

        #region -- Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="XLaser"/> class.
        /// </summary>
        public XLaser()
        {
            m_laserStatus = LaserStatus.On;
            // InitializeComponent creates m_lblOnOff and m_lblLaserIcon, and SetStatusOnOff uses
            // both of them, so the constructor must build them first.
            InitializeComponent();
        }
        #endregion -- Constructors

        public LaserStatus LaserMode
        {
            get
            {
                return m_laserStatus;
            }
            set
            {
                SetLaserText(value);
            }
        }

        private void SetLaserText(LaserStatus laserStatus)
        {
        }

        /// <summary>
        /// Set the label to either "On" or "Off"
        /// </summary>
        /// <param name="isStateOn">True for Setting "On" , False for Setting "Off" </param>
        public void SetStatusOnOff(bool isStateOn)
        {
            // The icon's visibility follows the state. For example, passing false sets the text to
            // the Off resource and hides the icon.
            if (isStateOn)
            {
                m_lblOnOff.Text = Resources.On; 
                m_lblLaserIcon.Visible = true;
            }
            else
            {
                m_lblOnOff.Text = Resources.Off; 
                m_lblLaserIcon.Visible = false;
            }
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private XLabel m_lblLaserIcon;
        private XLabel m_lblOnOff;

        /// <summary>
        /// Releases the resources used by the control.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Child labels are released by base.Dispose through the Controls collection, so only
            // the optional components container needs explicit disposal here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The text label starts with the literal "OFF" until SetStatusOnOff is first called.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblLaserIcon = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblOnOff = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.SuspendLayout();
            //
            // m_lblLaserIcon
            //
            this.m_lblLaserIcon.AvsRegistrationName = null;
            this.m_lblLaserIcon.BackColor = System.Drawing.Color.Transparent;
            this.m_lblLaserIcon.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblLaserIcon.Image = Resources.LaserIcon16_16;
            this.m_lblLaserIcon.Location = new System.Drawing.Point(54, -1);
            this.m_lblLaserIcon.Name = "m_lblLaserIcon";
            this.m_lblLaserIcon.Size = new System.Drawing.Size(16, 18);
            this.m_lblLaserIcon.TabIndex = 0;
            //
            // m_lblOnOff
            //
            this.m_lblOnOff.AvsRegistrationName = null;
            this.m_lblOnOff.BackColor = System.Drawing.Color.Transparent;
            this.m_lblOnOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblOnOff.ForeColor = System.Drawing.Color.Black;
            this.m_lblOnOff.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblOnOff.Location = new System.Drawing.Point(23, 3);
            this.m_lblOnOff.Name = "m_lblOnOff";
            this.m_lblOnOff.Size = new System.Drawing.Size(30, 16);
            this.m_lblOnOff.TabIndex = 2;
            this.m_lblOnOff.Text = "OFF";
            //
            // XLaser
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_lblOnOff);
            this.Controls.Add(this.m_lblLaserIcon);
            this.Name = "XLaser";
            this.Size = new System.Drawing.Size(83, 20);
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
