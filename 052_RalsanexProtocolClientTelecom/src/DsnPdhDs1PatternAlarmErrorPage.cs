/*
 * Builds a Windows Forms alarm and error page that lays out three child controls (interface
 * detail, DS1, single-port pattern) and exposes them through three view properties. The
 * constructor creates the controls in InitializeComponent and then registers each one with the
 * base page. The wrap override copies the controls into the view properties and the unwrap
 * override sets them back to null. A presenter reading the properties therefore sees the controls
 * only between those two steps.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class DsnPdhDs1PatternAlarmErrorPage : AlarmErrorPage, IDsnPdhDs1PatternAlarmErrorView
    {
        #region Members

        private IContainer components = null;

        #endregion

        #region Sub user controls member

        private Ralsanex.Protocol.Client.Pattern.PatternSinglePortAlarmsErrorsAppControl m_patternSinglePortAppControl;
        private InterfaceAlarmsErrorsDetailedAppControl m_interfaceDetailedAppControl;
        private Ralsanex.Protocol.Client.DsnPdh.DS1AlarmsErrorsAppControl m_ds1AppControl;

        #endregion

        #region Constructor

        public DsnPdhDs1PatternAlarmErrorPage()
        {
            InitializeComponent();
            // Registration has to come after InitializeComponent, because the three fields are
            // null until it creates them.
            RegisterApplicationControl(m_interfaceDetailedAppControl);
            RegisterApplicationControl(m_patternSinglePortAppControl);
            RegisterApplicationControl(m_ds1AppControl);
        }

        #endregion

        #region Implementation of abstract class for ApplicationPage

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // The properties are typed as view interfaces, so a presenter reaches each control
            // only through its view contract.
            InterfaceAlarmsErrorsView = m_interfaceDetailedAppControl;
            PatternSinglePortAlarmsErrorsView = m_patternSinglePortAppControl;
            Ds1AlarmsErrorsView = m_ds1AppControl;
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            InterfaceAlarmsErrorsView = null;
            PatternSinglePortAlarmsErrorsView = null;
            Ds1AlarmsErrorsView = null;
        }

        #endregion

        #region Implementation interface IDsnPdhDs1PatternAlarmErrorView

        public IInterfaceAlarmsErrorsView InterfaceAlarmsErrorsView { get; private set; }
        public IPatternSinglePortAlarmsErrorsView PatternSinglePortAlarmsErrorsView { get; private set; }
        public IDS1AlarmsErrorsView Ds1AlarmsErrorsView { get; private set; }

        #endregion

        #region Code générer par le concepteur

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the controls in two 305-pixel columns: the interface control at x 5 and the DS1
        /// control at x 325, both 167 high from y 3. The pattern control starts at y 172, just
        /// under the DS1 control's bottom edge at 170. Each SetChildIndex(…, 0) call moves its
        /// control to the front, so after the three calls the DS1 control is frontmost, then the
        /// interface control, then the pattern control.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_patternSinglePortAppControl = new Ralsanex.Protocol.Client.Pattern.PatternSinglePortAlarmsErrorsAppControl();
            this.m_interfaceDetailedAppControl = new Ralsanex.Protocol.Client.Connectors.InterfaceAlarmsErrorsDetailedAppControl();
            this.m_ds1AppControl = new Ralsanex.Protocol.Client.DsnPdh.DS1AlarmsErrorsAppControl();
            this.SuspendLayout();
            // 
            // m_patternSinglePortAppControl
            // 
            this.m_patternSinglePortAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_patternSinglePortAppControl.Location = new System.Drawing.Point(325, 172);
            this.m_patternSinglePortAppControl.Name = "m_patternSinglePortAppControl";
            this.m_patternSinglePortAppControl.Size = new System.Drawing.Size(305, 110);
            this.m_patternSinglePortAppControl.TabIndex = 5;
            // 
            // m_interfaceDetailedAppControl
            // 
            this.m_interfaceDetailedAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_interfaceDetailedAppControl.Location = new System.Drawing.Point(5, 3);
            this.m_interfaceDetailedAppControl.Name = "m_interfaceDetailedAppControl";
            this.m_interfaceDetailedAppControl.Size = new System.Drawing.Size(305, 167);
            this.m_interfaceDetailedAppControl.TabIndex = 7;
            // 
            // m_ds1AppControl
            // 
            this.m_ds1AppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_ds1AppControl.Location = new System.Drawing.Point(325, 3);
            this.m_ds1AppControl.Name = "m_ds1AppControl";
            this.m_ds1AppControl.Size = new System.Drawing.Size(305, 167);
            this.m_ds1AppControl.TabIndex = 8;
            // 
            // DsnPdhDs1PatternAlarmErrorPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_ds1AppControl);
            this.Controls.Add(this.m_interfaceDetailedAppControl);
            this.Controls.Add(this.m_patternSinglePortAppControl);
            this.Name = "DsnPdhDs1PatternAlarmErrorPage";
            this.Controls.SetChildIndex(this.m_patternSinglePortAppControl, 0);
            this.Controls.SetChildIndex(this.m_interfaceDetailedAppControl, 0);
            this.Controls.SetChildIndex(this.m_ds1AppControl, 0);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
