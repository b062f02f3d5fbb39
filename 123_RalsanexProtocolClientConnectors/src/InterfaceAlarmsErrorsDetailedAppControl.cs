/*
 * Shows the interface alarms and errors inside an "Interface" group box, with the alarms control
 * above the wider errors control. It implements the same view contract as the compact panel.
 * Setting CurrentTestMode resizes both the group box and the control, so the errors control is
 * fully shown, clipped or hidden. The two children are registered as application controls in the
 * constructor. They are handed out through the view properties only while the wrap override is in
 * effect.
 */
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors.Properties;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class InterfaceAlarmsErrorsDetailedAppControl : ApplicationControl, IInterfaceAlarmsErrorsView
    {
        private System.ComponentModel.IContainer components;
        private XGroupBox m_gbInterface;
        private InterfaceErrorsDetailedAppControl m_interfaceErrorsAppControl;
        private InterfaceAlarmsDetailedAppControl m_interfaceAlarmsAppControl;

        /// <summary>
        /// No layout follows from this default until CurrentTestMode is first set, so the
        /// designer's 163-pixel height applies at start.
        /// </summary>
        private InterfaceAlarmsErrorsCurrentTestMode m_currentTestMode = InterfaceAlarmsErrorsCurrentTestMode.Other;

        public InterfaceAlarmsErrorsDetailedAppControl()
        {
            InitializeComponent();
            
            // Must follow InitializeComponent, which is where both child fields get their
            // instances.
            RegisterApplicationControl(m_interfaceAlarmsAppControl);            
            RegisterApplicationControl(m_interfaceErrorsAppControl);
            
            LoadStrings();  
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            InterfaceAlarmsView = m_interfaceAlarmsAppControl;
            InterfaceErrorsView = m_interfaceErrorsAppControl;
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            InterfaceAlarmsView = null;
            InterfaceErrorsView = null;
        }

        private void LoadStrings()
        {
            // Overwrites the designer's literal group box caption with the localized string.
            m_gbInterface.Text = LanguageResources.Interface;
        }

        private void AdjustViewToCurrentTestMode()
        {          
            XGroupBox gbView = m_gbInterface;
            InterfaceErrorsDetailedAppControl errorsView = m_interfaceErrorsAppControl;

            // Visibility is restored before the branch so leaving Other brings the errors control
            // back. Inside the group box the errors control spans y=97 to 159, so Dsn's 163 shows
            // it all, while 143 keeps 46 of its 62 pixels.
            errorsView.Visible = true;
            if (m_currentTestMode == InterfaceAlarmsErrorsCurrentTestMode.Pdh)
            {
                gbView.Size = new System.Drawing.Size(305, 143);
                this.Size = new System.Drawing.Size(305, 146);
            }
            else if (m_currentTestMode == InterfaceAlarmsErrorsCurrentTestMode.Dsn)
            {
                gbView.Size = new System.Drawing.Size(305, 163);
                this.Size = new System.Drawing.Size(305, 163);
            }
            else if (m_currentTestMode == InterfaceAlarmsErrorsCurrentTestMode.Sonet)
            {
                gbView.Size = new System.Drawing.Size(305, 143);
                this.Size = new System.Drawing.Size(305, 146);
            }
            else if (m_currentTestMode == InterfaceAlarmsErrorsCurrentTestMode.Sdh)
            {
                gbView.Size = new System.Drawing.Size(305, 143);
                this.Size = new System.Drawing.Size(305, 146);
            }
            else
            {
                // 102 pixels just holds the alarms control, which ends at 15+82=97, so the errors
                // area is cut off as well as hidden.
                gbView.Size = new System.Drawing.Size(305, 102);
                this.Size = new System.Drawing.Size(305, 104);

                errorsView.Visible = false;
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
                // There is no getter, and each assignment lays the view out again whether or not
                // the mode changed.
                AdjustViewToCurrentTestMode();
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Releases the designer container only on an explicit dispose, then defers to the
                // base.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.m_gbInterface = new XGroupBox();
            this.m_interfaceAlarmsAppControl = new InterfaceAlarmsDetailedAppControl();
            this.m_interfaceErrorsAppControl = new InterfaceErrorsDetailedAppControl();
            this.m_gbInterface.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbInterface
            // 
            this.m_gbInterface.AvsRegistrationName = "m_gbInterface";
            this.m_gbInterface.Controls.Add(this.m_interfaceErrorsAppControl);
            this.m_gbInterface.Controls.Add(this.m_interfaceAlarmsAppControl);
            this.m_gbInterface.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbInterface.Location = new System.Drawing.Point(0, 0);
            this.m_gbInterface.Margin = new System.Windows.Forms.Padding(0);
            this.m_gbInterface.Name = "m_gbInterface";
            this.m_gbInterface.Size = new System.Drawing.Size(305, 162);
            this.m_gbInterface.TabIndex = 262;
            this.m_gbInterface.TabStop = false;
            this.m_gbInterface.Text = "Interface";
            // 
            // m_interfaceAlarmsAppControl
            // 
            this.m_interfaceAlarmsAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_interfaceAlarmsAppControl.Location = new System.Drawing.Point(4, 15);
            this.m_interfaceAlarmsAppControl.Name = "m_interfaceAlarmsAppControl";
            this.m_interfaceAlarmsAppControl.Size = new System.Drawing.Size(150, 82);
            this.m_interfaceAlarmsAppControl.TabIndex = 2;
            // 
            // m_interfaceErrorsAppControl
            // 
            this.m_interfaceErrorsAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_interfaceErrorsAppControl.Location = new System.Drawing.Point(4, 97);
            this.m_interfaceErrorsAppControl.Name = "m_interfaceErrorsAppControl";
            this.m_interfaceErrorsAppControl.Size = new System.Drawing.Size(295, 62);
            this.m_interfaceErrorsAppControl.TabIndex = 3;
            // 
            // InterfaceAlarmsErrorsDetailedAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_gbInterface);
            this.Name = "InterfaceAlarmsErrorsDetailedAppControl";
            this.Size = new System.Drawing.Size(305, 163);
            this.m_gbInterface.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
