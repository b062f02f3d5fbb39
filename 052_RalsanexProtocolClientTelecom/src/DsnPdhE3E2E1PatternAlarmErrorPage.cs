/*
 * Builds a WinForms page with four alarm and error panels (interface, pattern single port, E1 and
 * an E3/E2 zoom-in box) and exposes each through a view property. The constructor creates and
 * registers the panels. The wrap hook sets the properties, and the unwrap hook clears them again.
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
    public class DsnPdhE3E2E1PatternAlarmErrorPage : AlarmErrorPage, IDsnPdhE3E2E1PatternAlarmErrorView
    {
        private IContainer components = null;
        private E1AlarmsErrorsAppControl m_e1AlarmsErrorsAppControl;
        private E3E2AlarmsErrorsZoomInBoxAppControl m_e3E2AlarmsErrorsZoomInBoxAppControl;
        /// <summary>
        /// This field backs PatternSinglePortAlarmsErrorsView.
        /// </summary>
        private PatternSinglePortAlarmsErrorsAppControl m_bertSinglePortAlarmsErrorsAppControl;
        private InterfaceAlarmsErrorsDetailedAppControl m_interfaceAlarmsErrorsDetailedAppControl;

        /// <summary>
        /// InitializeComponent must run first so that the four fields are non-null when they are
        /// registered.
        /// </summary>
        public DsnPdhE3E2E1PatternAlarmErrorPage()
        {
            InitializeComponent();

            RegisterApplicationControl(m_interfaceAlarmsErrorsDetailedAppControl);
            RegisterApplicationControl(m_bertSinglePortAlarmsErrorsAppControl);
            RegisterApplicationControl(m_e1AlarmsErrorsAppControl);
            RegisterApplicationControl(m_e3E2AlarmsErrorsZoomInBoxAppControl);
        }

        /// <summary>
        /// The properties stay null until this hook runs, so a presenter that reads them earlier
        /// gets null.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            InterfaceAlarmsErrorsView = m_interfaceAlarmsErrorsDetailedAppControl;
            PatternSinglePortAlarmsErrorsView = m_bertSinglePortAlarmsErrorsAppControl;
            E1AlarmsErrorsView = m_e1AlarmsErrorsAppControl;
            E3E2AlarmsErrorsZoomInBoxView = m_e3E2AlarmsErrorsZoomInBoxAppControl;
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            InterfaceAlarmsErrorsView = null;
            PatternSinglePortAlarmsErrorsView = null;
            E1AlarmsErrorsView = null;
            E3E2AlarmsErrorsZoomInBoxView = null;
        }

        #region Implementation of IDsnPdhE3E2E1PatternAlarmErrorView

        public IInterfaceAlarmsErrorsView InterfaceAlarmsErrorsView { get; private set; }
        public IPatternSinglePortAlarmsErrorsView PatternSinglePortAlarmsErrorsView { get; private set; }
        public IE3E2AlarmsErrorsZoomInBoxView E3E2AlarmsErrorsZoomInBoxView { get; private set; }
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
        /// The zoom-in box sits under the interface panel: the interface panel spans y=3 to
        /// 3+165=168, and the box starts at y=177 with a width of 205, narrower than the 305 of the
        /// other panels. Each SetChildIndex(…, 0) call moves that control to the front, so the
        /// interface panel, which is moved last, ends up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            m_e1AlarmsErrorsAppControl = new Ralsanex.Protocol.Client.DsnPdh.E1AlarmsErrorsAppControl();
            m_e3E2AlarmsErrorsZoomInBoxAppControl = new Ralsanex.Protocol.Client.DsnPdh.E3E2AlarmsErrorsZoomInBoxAppControl();
            m_bertSinglePortAlarmsErrorsAppControl = new Ralsanex.Protocol.Client.Pattern.PatternSinglePortAlarmsErrorsAppControl();
            m_interfaceAlarmsErrorsDetailedAppControl = new Ralsanex.Protocol.Client.Connectors.InterfaceAlarmsErrorsDetailedAppControl();
            SuspendLayout();
            // 
            // m_e1AlarmsErrorsAppControl
            // 
            m_e1AlarmsErrorsAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            m_e1AlarmsErrorsAppControl.Location = new System.Drawing.Point(325, 3);
            m_e1AlarmsErrorsAppControl.Name = "m_e1AlarmsErrorsAppControl";
            m_e1AlarmsErrorsAppControl.Size = new System.Drawing.Size(305, 245);
            m_e1AlarmsErrorsAppControl.TabIndex = 0;
            // 
            // m_e3E2AlarmsErrorsZoomInBoxAppControl
            // 
            m_e3E2AlarmsErrorsZoomInBoxAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            m_e3E2AlarmsErrorsZoomInBoxAppControl.Location = new System.Drawing.Point(5, 177);
            m_e3E2AlarmsErrorsZoomInBoxAppControl.Name = "m_e3E2AlarmsErrorsZoomInBoxAppControl";
            m_e3E2AlarmsErrorsZoomInBoxAppControl.Size = new System.Drawing.Size(205, 149);
            m_e3E2AlarmsErrorsZoomInBoxAppControl.TabIndex = 1;
            // 
            // m_bertSinglePortAlarmsErrorsAppControl
            // 
            m_bertSinglePortAlarmsErrorsAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            m_bertSinglePortAlarmsErrorsAppControl.Location = new System.Drawing.Point(325, 255);
            m_bertSinglePortAlarmsErrorsAppControl.Name = "m_bertSinglePortAlarmsErrorsAppControl";
            m_bertSinglePortAlarmsErrorsAppControl.Size = new System.Drawing.Size(305, 110);
            m_bertSinglePortAlarmsErrorsAppControl.TabIndex = 2;
            // 
            // m_interfaceAlarmsErrorsDetailedAppControl
            // 
            m_interfaceAlarmsErrorsDetailedAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            m_interfaceAlarmsErrorsDetailedAppControl.Location = new System.Drawing.Point(5, 3);
            m_interfaceAlarmsErrorsDetailedAppControl.Name = "m_interfaceAlarmsErrorsDetailedAppControl";
            m_interfaceAlarmsErrorsDetailedAppControl.Size = new System.Drawing.Size(305, 165);
            m_interfaceAlarmsErrorsDetailedAppControl.TabIndex = 3;
            // 
            // DsnPdhE3E2E1PatternAlarmErrorPage
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            Controls.Add(m_interfaceAlarmsErrorsDetailedAppControl);
            Controls.Add(m_bertSinglePortAlarmsErrorsAppControl);
            Controls.Add(m_e3E2AlarmsErrorsZoomInBoxAppControl);
            Controls.Add(m_e1AlarmsErrorsAppControl);
            Name = "DsnPdhE3E2E1PatternAlarmErrorPage";
            Controls.SetChildIndex(m_e1AlarmsErrorsAppControl, 0);
            Controls.SetChildIndex(m_e3E2AlarmsErrorsZoomInBoxAppControl, 0);
            Controls.SetChildIndex(m_bertSinglePortAlarmsErrorsAppControl, 0);
            Controls.SetChildIndex(m_interfaceAlarmsErrorsDetailedAppControl, 0);
            ResumeLayout(false);

        }
    }
}
