/*
 * Builds an alarm and error page with three panels: an interface panel, an E3 panel and a pattern
 * single-port panel. The designer code creates and places the panels, and the constructor
 * registers each one with the AlarmErrorPage base. The wrap hook publishes the panels through the
 * view interface properties, and the unwrap hook sets those properties back to null, so anything
 * reading them gets null outside that window.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.Telecom;


namespace Ralsanex.Protocol.Client.Telecom
{
    public class DsnPdhE3PatternAlarmErrorPage : AlarmErrorPage, IDsnPdhE3PatternAlarmErrorView
    {
        public DsnPdhE3PatternAlarmErrorPage()
        {
            // InitializeComponent must run first because it creates the three control fields;
            // registering before it would pass null references.
            InitializeComponent();

            RegisterApplicationControl(this.m_interfaceDetailedAppControl);
            RegisterApplicationControl(this.m_patternSinglePortAppControl);
            RegisterApplicationControl(m_e3AppControl);
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Each property hands out the concrete control through its view interface, and the
            // presenter reads these properties to build one child presenter per panel.
            InterfaceAlarmsErrorsView = this.m_interfaceDetailedAppControl;
            PatternSinglePortAlarmsErrorsView = this.m_patternSinglePortAppControl;
            E3AlarmsErrorsView = m_e3AppControl;
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            // Clearing the properties drops the page's outward references to the panels, but the
            // controls stay in the page's Controls collection.
            InterfaceAlarmsErrorsView = null;
            PatternSinglePortAlarmsErrorsView = null;
            E3AlarmsErrorsView = null;
        }

        /// <summary>
        /// The setters are private, so only the wrap and unwrap hooks change these properties, and
        /// each one is null until the first wrap.
        /// </summary>
        public IInterfaceAlarmsErrorsView InterfaceAlarmsErrorsView { get; private set; }
        public IPatternSinglePortAlarmsErrorsView PatternSinglePortAlarmsErrorsView { get; private set; }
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
            this.m_interfaceDetailedAppControl = new Ralsanex.Protocol.Client.Connectors.InterfaceAlarmsErrorsDetailedAppControl();
            this.m_patternSinglePortAppControl = new Ralsanex.Protocol.Client.Pattern.PatternSinglePortAlarmsErrorsAppControl();
            this.m_e3AppControl = new Ralsanex.Protocol.Client.DsnPdh.E3AlarmsErrorsAppControl();
            this.SuspendLayout();
            // 
            // m_interfaceDetailedAppControl
            // 
            this.m_interfaceDetailedAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_interfaceDetailedAppControl.Location = new System.Drawing.Point(5, 3);
            this.m_interfaceDetailedAppControl.Name = "m_interfaceDetailedAppControl";
            this.m_interfaceDetailedAppControl.Size = new System.Drawing.Size(305, 165);
            this.m_interfaceDetailedAppControl.TabIndex = 7;
            // 
            // m_patternSinglePortAppControl
            // 
            this.m_patternSinglePortAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_patternSinglePortAppControl.Location = new System.Drawing.Point(325, 155);
            this.m_patternSinglePortAppControl.Name = "m_patternSinglePortAppControl";
            this.m_patternSinglePortAppControl.Size = new System.Drawing.Size(305, 110);
            this.m_patternSinglePortAppControl.TabIndex = 6;
            // 
            // m_e3AppControl
            // 
            this.m_e3AppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_e3AppControl.Location = new System.Drawing.Point(325, 3);
            this.m_e3AppControl.Name = "m_e3AppControl";
            this.m_e3AppControl.Size = new System.Drawing.Size(305, 145);
            this.m_e3AppControl.TabIndex = 9;
            // 
            // DsnPdhE3PatternAlarmErrorPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_e3AppControl);
            this.Controls.Add(this.m_interfaceDetailedAppControl);
            this.Controls.Add(this.m_patternSinglePortAppControl);
            this.Name = "DsnPdhE3PatternAlarmErrorPage";
            this.Controls.SetChildIndex(this.m_patternSinglePortAppControl, 0);
            this.Controls.SetChildIndex(this.m_interfaceDetailedAppControl, 0);
            this.Controls.SetChildIndex(this.m_e3AppControl, 0);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Disposed by Dispose when not null.
        /// </summary>
        private IContainer components;
        private InterfaceAlarmsErrorsDetailedAppControl m_interfaceDetailedAppControl;
        private PatternSinglePortAlarmsErrorsAppControl m_patternSinglePortAppControl;
        private E3AlarmsErrorsAppControl m_e3AppControl;
    }
}
