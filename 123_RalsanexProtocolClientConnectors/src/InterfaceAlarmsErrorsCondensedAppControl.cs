/*
 * Lays out a compact interface panel with a bold title label above an alarms child control and an
 * errors child control, stacked at fixed pixel positions. A presenter sets CurrentTestMode, which
 * stores the mode and resizes the panel. Depending on the mode, the errors control is shown in
 * full, clipped or hidden. The two children are registered as application controls at
 * construction. They are exposed through InterfaceAlarmsView and InterfaceErrorsView only between
 * the wrap and unwrap overrides, and both properties are null outside that span.
 */
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors.Properties;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class InterfaceAlarmsErrorsCondensedAppControl : ApplicationControl, IInterfaceAlarmsErrorsView
    {
        private System.ComponentModel.IContainer components;
        private InterfaceAlarmsCondensedAppControl m_alarmsCondensedAppControl;
        private InterfaceErrorsCondensedAppControl m_errorsCondensedAppControl;
        private XTransparentLabel m_lblInterface;

        /// <summary>
        /// Starts as Other, but no layout is applied until the setter first runs, so the designer's
        /// 123-pixel height holds until then.
        /// </summary>
        private InterfaceAlarmsErrorsCurrentTestMode m_currentTestMode = InterfaceAlarmsErrorsCurrentTestMode.Other;

        public InterfaceAlarmsErrorsCondensedAppControl()
        {
            InitializeComponent();
            
            // Registration must follow InitializeComponent because the child fields are null until
            // it creates them.
            RegisterApplicationControl(m_alarmsCondensedAppControl);
            RegisterApplicationControl(m_errorsCondensedAppControl);

            LoadStrings();
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            InterfaceAlarmsView = m_alarmsCondensedAppControl;
            InterfaceErrorsView = m_errorsCondensedAppControl;
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            InterfaceAlarmsView = null;
            InterfaceErrorsView = null;
        }

        private void LoadStrings()
        {
            // Replaces the designer's literal label text with the localized resource, which is why
            // it runs after InitializeComponent.
            m_lblInterface.Text = LanguageResources.Interface;
        }

        private void AdjustViewToCurrentTestMode()
        {           
            InterfaceErrorsCondensedAppControl errorsView = m_errorsCondensedAppControl;

            // Visibility is reset first so a switch from Other back to a named mode shows the
            // errors control again. The errors control sits at y=82 and is 42 high, so Dsn's 130
            // shows all of it while 114 keeps only its top 32 pixels.
            errorsView.Visible = true;            
            if (m_currentTestMode == InterfaceAlarmsErrorsCurrentTestMode.Pdh)
            {
                this.Size = new System.Drawing.Size(87, 114);
            }
            else if (m_currentTestMode == InterfaceAlarmsErrorsCurrentTestMode.Dsn)
            {
                this.Size = new System.Drawing.Size(87, 130);
            }
            else if (m_currentTestMode == InterfaceAlarmsErrorsCurrentTestMode.Sonet)
            {
                this.Size = new System.Drawing.Size(87, 114);
            }
            else if (m_currentTestMode == InterfaceAlarmsErrorsCurrentTestMode.Sdh)
            {
                this.Size = new System.Drawing.Size(87, 114);
            }
            else
            {
                errorsView.Visible = false;
                // 85 pixels keeps the alarms control, which ends at 17+62=79, and leaves no room
                // for the errors area.
                this.Size = new System.Drawing.Size(87, 85);
            }
        }

        #region IInterfaceAlarmsErrorsView Members

        public IInterfaceAlarmsView InterfaceAlarmsView { get; private set; }

        public IInterfaceErrorsView InterfaceErrorsView { get; private set; }

        public InterfaceAlarmsErrorsCurrentTestMode CurrentTestMode
        {
            set
            {
                m_currentTestMode = value;
                // Each set re-runs the layout, even if the value is unchanged.
                AdjustViewToCurrentTestMode();
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Disposes the designer container if one exists, then lets the base class release
                // its own resources.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.m_alarmsCondensedAppControl = new InterfaceAlarmsCondensedAppControl();
            this.m_errorsCondensedAppControl = new InterfaceErrorsCondensedAppControl();
            this.m_lblInterface = new XTransparentLabel();
            this.SuspendLayout();
            // 
            // m_alarmsCondensedAppControl
            // 
            this.m_alarmsCondensedAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_alarmsCondensedAppControl.Location = new System.Drawing.Point(0, 17);
            this.m_alarmsCondensedAppControl.Name = "m_alarmsCondensedAppControl";
            this.m_alarmsCondensedAppControl.Size = new System.Drawing.Size(87, 62);
            this.m_alarmsCondensedAppControl.TabIndex = 1;
            // 
            // m_errorsCondensedAppControl
            // 
            this.m_errorsCondensedAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_errorsCondensedAppControl.Location = new System.Drawing.Point(0, 82);
            this.m_errorsCondensedAppControl.Name = "m_errorsCondensedAppControl";
            this.m_errorsCondensedAppControl.Size = new System.Drawing.Size(87, 42);
            this.m_errorsCondensedAppControl.TabIndex = 2;
            // 
            // m_lblInterface
            // 
            this.m_lblInterface.AvsRegistrationName = "m_lblInterface";
            this.m_lblInterface.BackColor = System.Drawing.Color.Transparent;
            this.m_lblInterface.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblInterface.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblInterface.Location = new System.Drawing.Point(0, 0);
            this.m_lblInterface.Name = "m_lblInterface";
            this.m_lblInterface.Size = new System.Drawing.Size(85, 14);
            this.m_lblInterface.TabIndex = 0;
            this.m_lblInterface.Text = "Interface";
            this.m_lblInterface.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // InterfaceAlarmsErrorsCondensedAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_alarmsCondensedAppControl);
            this.Controls.Add(this.m_errorsCondensedAppControl);
            this.Controls.Add(this.m_lblInterface);
            this.Name = "InterfaceAlarmsErrorsCondensedAppControl";
            this.Size = new System.Drawing.Size(87, 123);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
