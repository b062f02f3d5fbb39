/*
 * Builds a WinForms page of three alarm and error panels (interface, pattern single port and E4)
 * and exposes them through view properties. The wrap hook fills these properties, and the unwrap
 * hook clears them.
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
    public class DsnPdhE4PatternAlarmErrorPage : AlarmErrorPage, IDsnPdhE4PatternAlarmErrorView
    {
        private IContainer components = null;
        private PatternSinglePortAlarmsErrorsAppControl m_patternSinglePortAppControl;
        private E4AlarmsErrorsAppControl m_e4AppControl;
        private InterfaceAlarmsErrorsDetailedAppControl m_interfaceDetailedAppControl;

        public DsnPdhE4PatternAlarmErrorPage()
        {
            InitializeComponent();

            // Registration follows InitializeComponent because the fields are null until it runs.
            RegisterApplicationControl(m_interfaceDetailedAppControl);
            RegisterApplicationControl(m_patternSinglePortAppControl);
            RegisterApplicationControl(m_e4AppControl);
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            InterfaceAlarmsErrorsView = m_interfaceDetailedAppControl;
            PatternSinglePortAlarmsErrorsView = m_patternSinglePortAppControl;
            E4AlarmsErrorsView = m_e4AppControl;
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            InterfaceAlarmsErrorsView = null;
            PatternSinglePortAlarmsErrorsView = null;
            E4AlarmsErrorsView = null;
        }

        #region Implementation of IDsnPdhE4PatternAlarmErrorView

        /// <summary>
        /// Unlike on the E1 and E3/E2/E1 pages, these setters are public, so code outside the page
        /// can replace the panels a presenter binds to.
        /// </summary>
        public IInterfaceAlarmsErrorsView InterfaceAlarmsErrorsView { get; set; }
        public IPatternSinglePortAlarmsErrorsView PatternSinglePortAlarmsErrorsView { get; set; }
        public IE4AlarmsErrorsView E4AlarmsErrorsView { get; set; }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The E4 panel occupies y=3 to 3+145=148, and the pattern panel starts 12 px lower at
        /// y=160. The interface panel is anchored to the bottom only, so when the page is resized
        /// it keeps its distance to the page's bottom edge instead of staying at y=3.
        /// </summary>
        private void InitializeComponent()
        {
            m_patternSinglePortAppControl = new Ralsanex.Protocol.Client.Pattern.PatternSinglePortAlarmsErrorsAppControl();
            m_e4AppControl = new Ralsanex.Protocol.Client.DsnPdh.E4AlarmsErrorsAppControl();
            m_interfaceDetailedAppControl = new Ralsanex.Protocol.Client.Connectors.InterfaceAlarmsErrorsDetailedAppControl();
            SuspendLayout();
            // 
            // m_patternSinglePortAppControl
            // 
            m_patternSinglePortAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            m_patternSinglePortAppControl.Location = new System.Drawing.Point(325, 160);
            m_patternSinglePortAppControl.Name = "m_patternSinglePortAppControl";
            m_patternSinglePortAppControl.Size = new System.Drawing.Size(305, 110);
            m_patternSinglePortAppControl.TabIndex = 0;
            // 
            // m_e4AppControl
            // 
            m_e4AppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            m_e4AppControl.Location = new System.Drawing.Point(325, 3);
            m_e4AppControl.Name = "m_e4AppControl";
            m_e4AppControl.Size = new System.Drawing.Size(305, 145);
            m_e4AppControl.TabIndex = 1;
            // 
            // m_interfaceDetailedAppControl
            // 
            m_interfaceDetailedAppControl.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            m_interfaceDetailedAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            m_interfaceDetailedAppControl.Location = new System.Drawing.Point(5, 3);
            m_interfaceDetailedAppControl.Name = "m_interfaceDetailedAppControl";
            m_interfaceDetailedAppControl.Size = new System.Drawing.Size(305, 163);
            m_interfaceDetailedAppControl.TabIndex = 2;
            // 
            // DsnPdhE4PatternAlarmErrorPage
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            Controls.Add(m_interfaceDetailedAppControl);
            Controls.Add(m_e4AppControl);
            Controls.Add(m_patternSinglePortAppControl);
            Name = "DsnPdhE4PatternAlarmErrorPage";
            Controls.SetChildIndex(m_patternSinglePortAppControl, 0);
            Controls.SetChildIndex(m_e4AppControl, 0);
            Controls.SetChildIndex(m_interfaceDetailedAppControl, 0);
            ResumeLayout(false);
        }
    }
}
