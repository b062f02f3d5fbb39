/*
 * Builds a fixed WinForms page of three alarm and error panels (interface, pattern single port and
 * E1) and exposes them through view properties. The constructor lays the panels out and registers
 * them with the base page. The base page's wrap and unwrap hooks then set or clear the properties
 * that a presenter reads when it binds its child presenters.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Pattern;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class DsnPdhE1PatternAlarmErrorPage : AlarmErrorPage, IDsnPdhE1PatternAlarmErrorView
    {
        private IContainer components = null;
        private E1AlarmsErrorsAppControl m_e1AppControl;
        private PatternSinglePortAlarmsErrorsAppControl m_patternSinglePortAppControl;
        private InterfaceAlarmsErrorsDetailedAppControl m_interfaceDetailedAppControl;

        /// <summary>
        /// InitializeComponent must run first, because registration passes the fields it creates
        /// and those fields are null until then.
        /// </summary>
        public DsnPdhE1PatternAlarmErrorPage()
        {
            InitializeComponent();

            RegisterApplicationControl(m_interfaceDetailedAppControl);
            RegisterApplicationControl(m_patternSinglePortAppControl);
            RegisterApplicationControl(m_e1AppControl);
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            InterfaceAlarmsErrorsView = m_interfaceDetailedAppControl;
            PatternSinglePortAlarmsErrorsView = m_patternSinglePortAppControl;
            E1AlarmsErrorsView = m_e1AppControl;
        }

        /// <summary>
        /// After unwrap, the view properties return null, as they do before the first wrap.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            InterfaceAlarmsErrorsView = null;
            PatternSinglePortAlarmsErrorsView = null;
            E1AlarmsErrorsView = null;
        }

        #region Implementation of IDsnPdhE1PatternAlarmErrorView

        public IInterfaceAlarmsErrorsView InterfaceAlarmsErrorsView { get; private set; }
        public IPatternSinglePortAlarmsErrorsView PatternSinglePortAlarmsErrorsView { get; private set; }
        public IE1AlarmsErrorsView E1AlarmsErrorsView { get; private set; }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Panels are placed at fixed positions with scaling off. The pattern panel starts at
        /// y=255, which is 7 px below the E1 panel's bottom edge at 3+245=248.
        /// </summary>
        private void InitializeComponent()
        {
            m_e1AppControl = new Ralsanex.Protocol.Client.DsnPdh.E1AlarmsErrorsAppControl();
            m_patternSinglePortAppControl = new Ralsanex.Protocol.Client.Pattern.PatternSinglePortAlarmsErrorsAppControl();
            m_interfaceDetailedAppControl = new Ralsanex.Protocol.Client.Connectors.InterfaceAlarmsErrorsDetailedAppControl();
            SuspendLayout();
            // 
            // m_e1AppControl
            // 
            m_e1AppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            m_e1AppControl.Location = new System.Drawing.Point(325, 3);
            m_e1AppControl.Name = "m_e1AppControl";
            m_e1AppControl.Size = new System.Drawing.Size(305, 245);
            m_e1AppControl.TabIndex = 0;
            // 
            // m_patternSinglePortAppControl
            // 
            m_patternSinglePortAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            m_patternSinglePortAppControl.Location = new System.Drawing.Point(325, 255);
            m_patternSinglePortAppControl.Name = "m_patternSinglePortAppControl";
            m_patternSinglePortAppControl.Size = new System.Drawing.Size(305, 110);
            m_patternSinglePortAppControl.TabIndex = 1;
            // 
            // m_interfaceDetailedAppControl
            // 
            m_interfaceDetailedAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            m_interfaceDetailedAppControl.Location = new System.Drawing.Point(5, 3);
            m_interfaceDetailedAppControl.Name = "m_interfaceDetailedAppControl";
            m_interfaceDetailedAppControl.Size = new System.Drawing.Size(305, 167);
            m_interfaceDetailedAppControl.TabIndex = 2;
            // 
            // DsnPdhE1PatternAlarmErrorPage
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            Controls.Add(m_interfaceDetailedAppControl);
            Controls.Add(m_patternSinglePortAppControl);
            Controls.Add(m_e1AppControl);
            Name = "DsnPdhE1PatternAlarmErrorPage";
            Controls.SetChildIndex(m_e1AppControl, 0);
            Controls.SetChildIndex(m_patternSinglePortAppControl, 0);
            Controls.SetChildIndex(m_interfaceDetailedAppControl, 0);
            ResumeLayout(false);

        }
    }
}
