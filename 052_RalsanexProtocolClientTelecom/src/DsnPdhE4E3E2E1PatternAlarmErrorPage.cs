/*
 * Builds an alarm and error page with four panels: an interface panel, an E4/E3/E2 zoom-in box, an
 * E1 panel and a pattern single-port panel. The designer code places the interface panel above the
 * zoom box in the left column and the E1 panel above the pattern panel in the right column. The
 * page is fixed at 670 by 415 with auto-scaling off. The constructor registers all four panels
 * with the AlarmErrorPage base, and the wrap and unwrap hooks publish and clear them through the
 * view interface properties that the presenter reads.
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
    public class DsnPdhE4E3E2E1PatternAlarmErrorPage : AlarmErrorPage, IDsnPdhE4E3E2E1PatternAlarmErrorView
    {
        public DsnPdhE4E3E2E1PatternAlarmErrorPage()
        {
            InitializeComponent();
            // InitializeComponent must run before these calls, because until then the four control
            // fields are null.
            RegisterApplicationControl(m_interfaceAlarmsErrorsDetailedAppAppControl);
            RegisterApplicationControl(m_bertSinglePortAlarmsErrorsAppControl);
            RegisterApplicationControl(m_e1AlarmsErrorsAppControl);
            RegisterApplicationControl(m_e4E3E2AlarmsErrorsZoomInBoxAppControl);
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // The pattern property is backed by m_bertSinglePortAlarmsErrorsAppControl, which is a
            // PatternSinglePortAlarmsErrorsAppControl despite its field name.
            InterfaceAlarmsErrorsView = m_interfaceAlarmsErrorsDetailedAppAppControl;
            PatternSinglePortAlarmsErrorsView = m_bertSinglePortAlarmsErrorsAppControl;   
            E1AlarmsErrorsView = m_e1AlarmsErrorsAppControl;
            E4E3E2AlarmsErrorsZoomInBoxView = m_e4E3E2AlarmsErrorsZoomInBoxAppControl;
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            // All four properties are cleared together so that none of them keeps pointing at a
            // panel after the page is unwrapped.
            InterfaceAlarmsErrorsView = null;
            PatternSinglePortAlarmsErrorsView = null;
            E1AlarmsErrorsView = null;
            E4E3E2AlarmsErrorsZoomInBoxView = null;
        }

        public IInterfaceAlarmsErrorsView InterfaceAlarmsErrorsView { get; private set; }
        public IPatternSinglePortAlarmsErrorsView PatternSinglePortAlarmsErrorsView { get; private set; }
        /// <summary>
        /// The zoom-in box is the only panel on this page whose presenter also receives a layout
        /// parameter.
        /// </summary>
        public IE4E3E2AlarmsErrorsZoomInBoxView E4E3E2AlarmsErrorsZoomInBoxView { get; private set; }
        public IE1AlarmsErrorsView E1AlarmsErrorsView { get; private set; }
        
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
            this.m_e1AlarmsErrorsAppControl = new Ralsanex.Protocol.Client.DsnPdh.E1AlarmsErrorsAppControl();
            this.m_bertSinglePortAlarmsErrorsAppControl = new Ralsanex.Protocol.Client.Pattern.PatternSinglePortAlarmsErrorsAppControl();
            this.m_interfaceAlarmsErrorsDetailedAppAppControl = new Ralsanex.Protocol.Client.Connectors.InterfaceAlarmsErrorsDetailedAppControl();
            this.m_e4E3E2AlarmsErrorsZoomInBoxAppControl = new Ralsanex.Protocol.Client.DsnPdh.E4E3E2AlarmsErrorsZoomInBoxAppControl();
            this.SuspendLayout();
            // 
            // m_e1AlarmsErrorsAppControl
            // 
            this.m_e1AlarmsErrorsAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_e1AlarmsErrorsAppControl.Location = new System.Drawing.Point(325, 3);
            this.m_e1AlarmsErrorsAppControl.Name = "m_e1AlarmsErrorsAppControl";
            this.m_e1AlarmsErrorsAppControl.Size = new System.Drawing.Size(305, 245);
            this.m_e1AlarmsErrorsAppControl.TabIndex = 0;
            // 
            // m_bertSinglePortAlarmsErrorsAppControl
            // 
            this.m_bertSinglePortAlarmsErrorsAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_bertSinglePortAlarmsErrorsAppControl.Location = new System.Drawing.Point(325, 253);
            this.m_bertSinglePortAlarmsErrorsAppControl.Name = "m_bertSinglePortAlarmsErrorsAppControl";
            this.m_bertSinglePortAlarmsErrorsAppControl.Size = new System.Drawing.Size(305, 110);
            this.m_bertSinglePortAlarmsErrorsAppControl.TabIndex = 2;
            // 
            // m_interfaceAlarmsErrorsDetailedAppAppControl
            // 
            this.m_interfaceAlarmsErrorsDetailedAppAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_interfaceAlarmsErrorsDetailedAppAppControl.Location = new System.Drawing.Point(5, 3);
            this.m_interfaceAlarmsErrorsDetailedAppAppControl.Name = "m_interfaceAlarmsErrorsDetailedAppAppControl";
            this.m_interfaceAlarmsErrorsDetailedAppAppControl.Size = new System.Drawing.Size(305, 165);
            this.m_interfaceAlarmsErrorsDetailedAppAppControl.TabIndex = 3;
            // 
            // m_e4E3E2AlarmsErrorsZoomInBoxAppControl
            // 
            this.m_e4E3E2AlarmsErrorsZoomInBoxAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_e4E3E2AlarmsErrorsZoomInBoxAppControl.Location = new System.Drawing.Point(5, 175);
            this.m_e4E3E2AlarmsErrorsZoomInBoxAppControl.Name = "m_e4E3E2AlarmsErrorsZoomInBoxAppControl";
            this.m_e4E3E2AlarmsErrorsZoomInBoxAppControl.Size = new System.Drawing.Size(305, 149);
            this.m_e4E3E2AlarmsErrorsZoomInBoxAppControl.TabIndex = 5;
            // 
            // DsnPdhE4E3E2E1PatternAlarmErrorPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_e4E3E2AlarmsErrorsZoomInBoxAppControl);
            this.Controls.Add(this.m_interfaceAlarmsErrorsDetailedAppAppControl);
            this.Controls.Add(this.m_bertSinglePortAlarmsErrorsAppControl);
            this.Controls.Add(this.m_e1AlarmsErrorsAppControl);
            this.Name = "DsnPdhE4E3E2E1PatternAlarmErrorPage";
            this.Size = new System.Drawing.Size(670, 415);
            this.Controls.SetChildIndex(this.m_e1AlarmsErrorsAppControl, 0);
            this.Controls.SetChildIndex(this.m_bertSinglePortAlarmsErrorsAppControl, 0);
            this.Controls.SetChildIndex(this.m_interfaceAlarmsErrorsDetailedAppAppControl, 0);
            this.Controls.SetChildIndex(this.m_e4E3E2AlarmsErrorsZoomInBoxAppControl, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private IContainer components;
        /// <summary>
        /// The E1 panel, at (325, 3) and 305 by 245, is the tallest panel on the page.
        /// </summary>
        private E1AlarmsErrorsAppControl m_e1AlarmsErrorsAppControl;
        private PatternSinglePortAlarmsErrorsAppControl m_bertSinglePortAlarmsErrorsAppControl;
        private InterfaceAlarmsErrorsDetailedAppControl m_interfaceAlarmsErrorsDetailedAppAppControl;
        /// <summary>
        /// The zoom box sits at (5, 175), just below the 165-high interface panel that starts at y
        /// = 3.
        /// </summary>
        private E4E3E2AlarmsErrorsZoomInBoxAppControl m_e4E3E2AlarmsErrorsZoomInBoxAppControl;
    }
}
