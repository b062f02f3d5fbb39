/*
 * Builds a fixed 210 by 176 pixel panel that shows condensed DS1 alarm and error readouts for two
 * receive ports side by side inside one zoom-in box, with a port label over each column. The
 * constructor lays out the controls and registers the four readout controls as child application
 * controls. It then replaces the label placeholders with localized port names. When the framework
 * wraps controls into view items, the readouts and the zoom box are published through the view
 * interface properties, where a presenter can pick them up; unwrapping sets every one of those
 * properties back to null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Telecom.Properties;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Implements the view interface by exposing the four condensed readouts and the hosting zoom
    /// box; these properties stay null until wrapping.
    /// </summary>
    public class Ds1DualRxAlarmsErrorsZoomInBoxAppControl : ApplicationControl, IDs1DualRxAlarmsErrorsZoomInBoxView
    {
        #region Construction/Destruction
        public Ds1DualRxAlarmsErrorsZoomInBoxAppControl()
        {
            // Must run first: it creates the child controls that the registration calls and
            // LoadStrings use next.
            InitializeComponent();

            RegisterApplicationControl(m_ds1AlarmsP1);
            RegisterApplicationControl(m_ds1ErrorsP1);
            RegisterApplicationControl(m_ds1AlarmsP2);
            RegisterApplicationControl(m_ds1ErrorsP2);

            // Overwrites the "P1" and "P2" design-time texts set in InitializeComponent with the
            // resource strings.
            LoadStrings();
        }
        #endregion

        #region ApplicationControl Members
        /// <summary>
        /// Hands out the controls themselves as view items, with no wrapper objects, so port 1 maps
        /// to m_ds1AlarmsP1 and m_ds1ErrorsP1, and port 2 maps to the P2 pair.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {

            DS1AlarmsP1View = m_ds1AlarmsP1;
            DS1ErrorsP1View = m_ds1ErrorsP1;

            DS1AlarmsP2View = m_ds1AlarmsP2;
            DS1ErrorsP2View = m_ds1ErrorsP2;

            Ds1DualRxZoomBox = m_zbDs1DualRx;
        }

        /// <summary>
        /// Reverses the wrap step so no view property keeps referring to a control after
        /// unwrapping.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            DS1AlarmsP1View = null;
            DS1ErrorsP1View = null;

            DS1AlarmsP2View = null;
            DS1ErrorsP2View = null;

            Ds1DualRxZoomBox = null;
        }
        #endregion

        private void LoadStrings()
        {
            m_lblPort1.Text = LanguageResources.PortPosition_Port1;
            m_lblPort2.Text = LanguageResources.PortPosition_Port2;
        }

        #region IDs1DualRxAlarmsErrorsZoomInBoxView Members

        public IDS1AlarmsView DS1AlarmsP1View
        {
            get;
            private set;
        }

        public IDS1ErrorsView DS1ErrorsP1View
        {
            get;
            private set;
        }

        public IDS1AlarmsView DS1AlarmsP2View
        {
            get;
            private set;
        }

        public IDS1ErrorsView DS1ErrorsP2View
        {
            get;
            private set;
        }

        /// <summary>
        /// A presenter assigns this box's Action and its caption Text.
        /// </summary>
        public IZoomInBox Ds1DualRxZoomBox
        {
            get;
            private set;
        }

        #endregion
        #region ApplicationControl Members
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_zbDs1DualRx = new Ralsanex.Protocol.Application.UI.ZoomInBox();
            this.m_lblPort2 = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lblPort1 = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_ds1ErrorsP2 = new Ralsanex.Protocol.Client.DsnPdh.DS1ErrorsCondensedAppControl();
            this.m_ds1AlarmsP2 = new Ralsanex.Protocol.Client.DsnPdh.DS1AlarmsCondensedAppControl();
            this.m_ds1ErrorsP1 = new Ralsanex.Protocol.Client.DsnPdh.DS1ErrorsCondensedAppControl();
            this.m_ds1AlarmsP1 = new Ralsanex.Protocol.Client.DsnPdh.DS1AlarmsCondensedAppControl();
            this.m_zbDs1DualRx.SuspendLayout();
            this.SuspendLayout();
            this.m_zbDs1DualRx.Action = null;
            this.m_zbDs1DualRx.Controls.Add(this.m_lblPort2);
            this.m_zbDs1DualRx.Controls.Add(this.m_lblPort1);
            this.m_zbDs1DualRx.Controls.Add(this.m_ds1ErrorsP2);
            this.m_zbDs1DualRx.Controls.Add(this.m_ds1AlarmsP2);
            this.m_zbDs1DualRx.Controls.Add(this.m_ds1ErrorsP1);
            this.m_zbDs1DualRx.Controls.Add(this.m_ds1AlarmsP1);
            this.m_zbDs1DualRx.ForeColor = System.Drawing.Color.White;
            this.m_zbDs1DualRx.Location = new System.Drawing.Point(0, 0);
            this.m_zbDs1DualRx.Margin = new System.Windows.Forms.Padding(0);
            this.m_zbDs1DualRx.Name = "m_zbDs1DualRx";
            this.m_zbDs1DualRx.PaintSelection = false;
            this.m_zbDs1DualRx.Size = new System.Drawing.Size(210, 176);
            this.m_zbDs1DualRx.TabIndex = 1;
            this.m_lblPort2.AvsRegistrationName = null;
            this.m_lblPort2.BackColor = System.Drawing.Color.Transparent;
            this.m_lblPort2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPort2.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblPort2.Location = new System.Drawing.Point(105, 25);
            this.m_lblPort2.Name = "m_lblPort2";
            this.m_lblPort2.Size = new System.Drawing.Size(105, 14);
            this.m_lblPort2.TabIndex = 3;
            this.m_lblPort2.Text = "P2";
            this.m_lblPort2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblPort1.AvsRegistrationName = null;
            this.m_lblPort1.BackColor = System.Drawing.Color.Transparent;
            this.m_lblPort1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPort1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblPort1.Location = new System.Drawing.Point(0, 25);
            this.m_lblPort1.Name = "m_lblPort1";
            this.m_lblPort1.Size = new System.Drawing.Size(105, 14);
            this.m_lblPort1.TabIndex = 2;
            this.m_lblPort1.Text = "P1";
            this.m_lblPort1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_ds1ErrorsP2.BackColor = System.Drawing.Color.Transparent;
            this.m_ds1ErrorsP2.Location = new System.Drawing.Point(108, 119);
            this.m_ds1ErrorsP2.Name = "m_ds1ErrorsP2";
            this.m_ds1ErrorsP2.Size = new System.Drawing.Size(90, 42);
            this.m_ds1ErrorsP2.TabIndex = 8;
            this.m_ds1AlarmsP2.BackColor = System.Drawing.Color.Transparent;
            this.m_ds1AlarmsP2.Location = new System.Drawing.Point(108, 51);
            this.m_ds1AlarmsP2.Name = "m_ds1AlarmsP2";
            this.m_ds1AlarmsP2.Size = new System.Drawing.Size(90, 62);
            this.m_ds1AlarmsP2.TabIndex = 6;
            this.m_ds1ErrorsP1.BackColor = System.Drawing.Color.Transparent;
            this.m_ds1ErrorsP1.Location = new System.Drawing.Point(11, 119);
            this.m_ds1ErrorsP1.Name = "m_ds1ErrorsP1";
            this.m_ds1ErrorsP1.Size = new System.Drawing.Size(90, 42);
            this.m_ds1ErrorsP1.TabIndex = 7;
            this.m_ds1AlarmsP1.BackColor = System.Drawing.Color.Transparent;
            this.m_ds1AlarmsP1.Location = new System.Drawing.Point(11, 51);
            this.m_ds1AlarmsP1.Name = "m_ds1AlarmsP1";
            this.m_ds1AlarmsP1.Size = new System.Drawing.Size(90, 62);
            this.m_ds1AlarmsP1.TabIndex = 5;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_zbDs1DualRx);
            this.Name = "Ds1DualRxAlarmsErrorsZoomInBoxAppControl";
            this.Size = new System.Drawing.Size(210, 176);
            this.m_zbDs1DualRx.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hosts both labels and all four readouts; it sits at the origin with the same 210 by 176
        /// size as the whole control.
        /// </summary>
        private Ralsanex.Protocol.Application.UI.ZoomInBox m_zbDs1DualRx;
        private Ralsanex.Protocol.Client.DsnPdh.DS1ErrorsCondensedAppControl m_ds1ErrorsP2;
        private Ralsanex.Protocol.Client.DsnPdh.DS1AlarmsCondensedAppControl m_ds1AlarmsP2;
        private Ralsanex.Protocol.Client.DsnPdh.DS1ErrorsCondensedAppControl m_ds1ErrorsP1;
        private Ralsanex.Protocol.Client.DsnPdh.DS1AlarmsCondensedAppControl m_ds1AlarmsP1;
        /// <summary>
        /// Each label is 105 pixels wide, so the two labels split the 210-pixel width into a P1
        /// half at x 0 and a P2 half at x 105.
        /// </summary>
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblPort2;
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblPort1;
    }
}
