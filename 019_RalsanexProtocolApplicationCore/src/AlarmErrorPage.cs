/*
 * Hosts one error-injection strip on a fixed-size page and exposes it to callers through three
 * members: a write-only flag that shows or hides the strip, the strip itself through its view
 * interface, and its location as a designer-browsable property. The constructor builds the layout
 * and then registers the strip as an application control.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Commands;
using Ralsanex.Kernos.UI.Framework.UndoRedo;
using System.Drawing;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Kernos.UI.Framework.Commands.Context;

namespace Ralsanex.Protocol.Application.Core
{
    public class AlarmErrorPage : ApplicationPage, IAlarmErrorView, IApplicationViewContent
    {
        private System.ComponentModel.IContainer components = null;
        private ErrorInjectionStripControl m_errorInjection;

        /// <summary>
        /// Disposes the designer component container only on explicit disposal, then lets the base
        /// page release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The strip is anchored bottom-left at y 363 with height 48, so its bottom edge meets the
        /// bottom of the 411-pixel page and stays there when the page is resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_errorInjection = new ErrorInjectionStripControl();
            this.SuspendLayout();
            // 
            // m_errorInjection
            // 
            this.m_errorInjection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_errorInjection.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_errorInjection.ContinuousInjectionMode = false;
            this.m_errorInjection.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_errorInjection.Location = new System.Drawing.Point(0, 363);
            this.m_errorInjection.Margin = new System.Windows.Forms.Padding(0);
            this.m_errorInjection.Name = "m_errorInjection";
            this.m_errorInjection.Size = new System.Drawing.Size(293, 48);
            this.m_errorInjection.TabIndex = 1;
            // 
            // AlarmErrorPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_errorInjection);
            this.Name = "AlarmErrorPage";
            this.Size = new System.Drawing.Size(666, 411);
            this.ResumeLayout(false);

        }

        #region Accessing

        /// <summary>
        /// Create an instance of this class.
        /// </summary>
        public AlarmErrorPage()
        {
            // The strip must be created by InitializeComponent before it can be registered.
            InitializeComponent();

            // Set the the graphical user interface component accessing layout
            RegisterApplicationControl(m_errorInjection);
        }

        #endregion

        #region Initializing

        #endregion

        #region Browsing

        #endregion

        #region Modifying

        public bool ErrorAlarmInjectionEnabled
        {
            // Hiding the strip only changes its visibility, and it stays in the page's control
            // collection.
            set { m_errorInjection.Visible = value; }
        }

        public IErrorInjectionStripControlView ErrorInjectionStripControl
        {
            get { return m_errorInjection; }
        }

        /// <summary>
        /// Get or Set the Position of the Error injection strip Control
        /// </summary>
        [System.ComponentModel.Description("Get or Set the Position of the Error injection strip Control")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("ErrorInjectionProperties")]
        public Point ErrorinjectionStripPosition
        {
            get { return m_errorInjection.Location; }
            set { m_errorInjection.Location = value; }
        }

        #endregion

        #region Verifying

        #endregion

    }
}
