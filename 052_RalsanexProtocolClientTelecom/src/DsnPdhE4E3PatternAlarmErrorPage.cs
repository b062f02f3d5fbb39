/*
 * Builds an alarm and error page with four panels: an interface panel, an E4 panel, an E3 panel
 * and a pattern single-port panel. The designer code places the interface panel above the E4 panel
 * on the left and the E3 panel above the pattern panel on the right. The constructor registers
 * each panel with the AlarmErrorPage base. The wrap hook publishes the panels through the view
 * interface properties, and the unwrap hook sets them back to null. Auto-scaling is off, so the
 * designer's pixel positions are used as given.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.Telecom;


namespace Ralsanex.Protocol.Client.Telecom
{
    public class DsnPdhE4E3PatternAlarmErrorPage : AlarmErrorPage, IDsnPdhE4E3PatternAlarmErrorView
    {
        public DsnPdhE4E3PatternAlarmErrorPage()
        {
            InitializeComponent();
            // These calls depend on InitializeComponent having created the fields; called earlier,
            // they would register null.
            RegisterApplicationControl(m_interfaceAlarmsErrorsDetailedAppControl);
            RegisterApplicationControl(m_bertSinglePortAlarmsErrorsAppControl);
            RegisterApplicationControl(m_e4AlarmsErrorsAppControl);
            RegisterApplicationControl(m_e3AlarmsErrorsAppControl);
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            InterfaceAlarmsErrorsView = m_interfaceAlarmsErrorsDetailedAppControl;
            // The pattern view is backed by the field named
            // m_bertSinglePortAlarmsErrorsAppControl, whose type is
            // PatternSinglePortAlarmsErrorsAppControl.
            PatternSinglePortAlarmsErrorsView = m_bertSinglePortAlarmsErrorsAppControl;
            E4AlarmsErrorsView = m_e4AlarmsErrorsAppControl;
            E3AlarmsErrorsView = m_e3AlarmsErrorsAppControl;
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            // The properties return to their initial null state, matching the state before the
            // first wrap.
            InterfaceAlarmsErrorsView = null;
            PatternSinglePortAlarmsErrorsView = null;
            E4AlarmsErrorsView = null;
            E3AlarmsErrorsView = null;
        }

        public IInterfaceAlarmsErrorsView InterfaceAlarmsErrorsView { get; private set; }
        public IPatternSinglePortAlarmsErrorsView PatternSinglePortAlarmsErrorsView { get; private set; }
        /// <summary>
        /// This page has both an E4 and an E3 view, while the E3-only page exposes E3 alone.
        /// </summary>
        public IE4AlarmsErrorsView E4AlarmsErrorsView { get; private set; }
        public IE3AlarmsErrorsView E3AlarmsErrorsView { get; private set; }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_interfaceAlarmsErrorsDetailedAppControl = new Ralsanex.Protocol.Client.Connectors.InterfaceAlarmsErrorsDetailedAppControl();
            this.m_bertSinglePortAlarmsErrorsAppControl = new Ralsanex.Protocol.Client.Pattern.PatternSinglePortAlarmsErrorsAppControl();
            this.m_e3AlarmsErrorsAppControl = new Ralsanex.Protocol.Client.DsnPdh.E3AlarmsErrorsAppControl();
            this.m_e4AlarmsErrorsAppControl = new Ralsanex.Protocol.Client.DsnPdh.E4AlarmsErrorsAppControl();
            this.SuspendLayout();
            // 
            // m_interfaceAlarmsErrorsDetailedAppControl
            // 
            this.m_interfaceAlarmsErrorsDetailedAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_interfaceAlarmsErrorsDetailedAppControl.Location = new System.Drawing.Point(5, 3);
            this.m_interfaceAlarmsErrorsDetailedAppControl.Name = "m_interfaceAlarmsErrorsDetailedAppControl";
            this.m_interfaceAlarmsErrorsDetailedAppControl.Size = new System.Drawing.Size(305, 163);
            this.m_interfaceAlarmsErrorsDetailedAppControl.TabIndex = 6;
            // 
            // m_bertSinglePortAlarmsErrorsAppControl
            // 
            this.m_bertSinglePortAlarmsErrorsAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_bertSinglePortAlarmsErrorsAppControl.Location = new System.Drawing.Point(325, 170);
            this.m_bertSinglePortAlarmsErrorsAppControl.Name = "m_bertSinglePortAlarmsErrorsAppControl";
            this.m_bertSinglePortAlarmsErrorsAppControl.Size = new System.Drawing.Size(305, 110);
            this.m_bertSinglePortAlarmsErrorsAppControl.TabIndex = 5;
            // 
            // m_e3AlarmsErrorsAppControl
            // 
            this.m_e3AlarmsErrorsAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_e3AlarmsErrorsAppControl.Location = new System.Drawing.Point(325, 3);
            this.m_e3AlarmsErrorsAppControl.Name = "m_e3AlarmsErrorsAppControl";
            this.m_e3AlarmsErrorsAppControl.Size = new System.Drawing.Size(305, 145);
            this.m_e3AlarmsErrorsAppControl.TabIndex = 8;
            // 
            // m_e4AlarmsErrorsAppControl
            // 
            this.m_e4AlarmsErrorsAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_e4AlarmsErrorsAppControl.Location = new System.Drawing.Point(5, 170);
            this.m_e4AlarmsErrorsAppControl.Name = "m_e4AlarmsErrorsAppControl";
            this.m_e4AlarmsErrorsAppControl.Size = new System.Drawing.Size(305, 145);
            this.m_e4AlarmsErrorsAppControl.TabIndex = 7;
            // 
            // DsnPdhE4E3PatternAlarmErrorPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_e3AlarmsErrorsAppControl);
            this.Controls.Add(this.m_e4AlarmsErrorsAppControl);
            this.Controls.Add(this.m_interfaceAlarmsErrorsDetailedAppControl);
            this.Controls.Add(this.m_bertSinglePortAlarmsErrorsAppControl);
            this.Name = "DsnPdhE4E3PatternAlarmErrorPage";
            this.Controls.SetChildIndex(this.m_bertSinglePortAlarmsErrorsAppControl, 0);
            this.Controls.SetChildIndex(this.m_interfaceAlarmsErrorsDetailedAppControl, 0);
            this.Controls.SetChildIndex(this.m_e4AlarmsErrorsAppControl, 0);
            this.Controls.SetChildIndex(this.m_e3AlarmsErrorsAppControl, 0);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Disposed only when Dispose runs with disposing true and this field is not null.
        /// </summary>
        private IContainer components;
        private InterfaceAlarmsErrorsDetailedAppControl m_interfaceAlarmsErrorsDetailedAppControl;
        /// <summary>
        /// This field is placed at (325, 170), directly under the 145-high E3 panel that starts at
        /// y = 3.
        /// </summary>
        private PatternSinglePortAlarmsErrorsAppControl m_bertSinglePortAlarmsErrorsAppControl;
        private E3AlarmsErrorsAppControl m_e3AlarmsErrorsAppControl;
        /// <summary>
        /// This field is placed at (5, 170), just below the 163-high interface panel that starts at
        /// y = 3.
        /// </summary>
        private E4AlarmsErrorsAppControl m_e4AlarmsErrorsAppControl;
    }
}
