/*
 * Windows Forms page that shows the detailed interface and DS1 alarm and error controls side by
 * side and exposes them as the two views of INICSUAlarmErrorView. Construction builds both
 * controls and registers them. Wrapping fills the view properties and unwrapping resets them to
 * null.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Derives directly from ApplicationPage rather than from AlarmErrorPage.
    /// </summary>
    public class NICSUAlarmErrorPage : ApplicationPage, INICSUAlarmErrorView
    {
        #region Members

        private IContainer components = null;

        #endregion

        #region Sub user controls member

        private InterfaceAlarmsErrorsDetailedAppControl m_interfaceDetailedAppControl;
        private Ralsanex.Protocol.Client.DsnPdh.DS1AlarmsErrorsAppControl m_ds1AppControl;

        #endregion

        #region Constructor

        public NICSUAlarmErrorPage()
        {
            InitializeComponent();
            // This has to come after InitializeComponent, which is what creates both fields.
            RegisterApplicationControl(m_interfaceDetailedAppControl);
            RegisterApplicationControl(m_ds1AppControl);
        }

        #endregion

        #region Implementation of abstract class for ApplicationPage

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Before this runs, and after unwrap, both properties hold null.
            InterfaceAlarmsErrorsView = m_interfaceDetailedAppControl;
            Ds1AlarmsErrorsView = m_ds1AppControl;
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            InterfaceAlarmsErrorsView = null;
            Ds1AlarmsErrorsView = null;
        }

        #endregion

        #region Implementation interface INICSUAlarmErrorView

        public IInterfaceAlarmsErrorsView InterfaceAlarmsErrorsView { get; private set; }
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
        /// Same two-column placement as the DS1 pattern page, without the pattern control: the
        /// interface control at x 5 and the DS1 control at x 325, both 305 by 167 from y 3. The
        /// last SetChildIndex call brings the DS1 control to the front.
        /// </summary>
        private void InitializeComponent()
        {
            m_interfaceDetailedAppControl = new Ralsanex.Protocol.Client.Connectors.InterfaceAlarmsErrorsDetailedAppControl();
            m_ds1AppControl = new Ralsanex.Protocol.Client.DsnPdh.DS1AlarmsErrorsAppControl();
            this.SuspendLayout();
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
            this.Name = "DsnPdhDs1PatternAlarmErrorPage";
            this.Controls.SetChildIndex(this.m_interfaceDetailedAppControl, 0);
            this.Controls.SetChildIndex(this.m_ds1AppControl, 0);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
