/*
 * Builds a fixed-layout Windows Forms page for the high-order path with four detailed alarm and
 * error controls, two placed directly on the page and two inside a TCM group box, and exposes them
 * through IHopAlarmsErrorsZoomInView. The constructor creates the controls, registers each one
 * with the AlarmErrorPage base, and then replaces the group box caption with localized text. The
 * view properties stay null until the base calls OnWrapControlsInViewItems, which hands out the
 * controls themselves plus a view item wrapping the group box; OnUnwrapControlsFromViewItems sets
 * them all back to null.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Kernos.Windows.Controls;
using System.Drawing;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class HopAlarmsErrorsZoomInPage : AlarmErrorPage, IHopAlarmsErrorsZoomInView
    {
        private System.ComponentModel.IContainer components;
        private HopAlarmsDetailedAppControl m_hopAlarmsAppControl;
        private HopErrorsDetailedAppControl m_hopErrorsAppControl;
        private HopTcmAlarmsDetailedAppControl m_hopTCMAlarmsAppControl;
        private HopTcmErrorsDetailedAppControl m_hopTCMErrorsAppControl;
        private XGroupBox m_gbTcm;

        public HopAlarmsErrorsZoomInPage()
        {
            // Must run first, because the control fields are null until InitializeComponent
            // creates them and the registrations below would otherwise receive null.
            InitializeComponent();
            RegisterApplicationControl(m_hopAlarmsAppControl);
            RegisterApplicationControl(m_hopErrorsAppControl);
            RegisterApplicationControl(m_hopTCMAlarmsAppControl);
            RegisterApplicationControl(m_hopTCMErrorsAppControl);
            LoadStrings();
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            HopAlarmsView = m_hopAlarmsAppControl;
            HopErrorsView = m_hopErrorsAppControl;
            HopTCMAlarmsView = m_hopTCMAlarmsAppControl;
            HopTCMErrorsView = m_hopTCMErrorsAppControl;
            // Only the group box goes through the factory, so the presenter gets an IViewItem
            // whose visibility hides both TCM panels at once.
            HoTcmGroup = applicationUIFactory.CreateTextViewItem(m_gbTcm);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            HopAlarmsView = null;
            HopErrorsView = null;
            HopTCMAlarmsView = null;
            HopTCMErrorsView = null;
            HoTcmGroup = null;
        }

        private void LoadStrings()
        {
            m_gbTcm.Text = LanguageResources.TCM;
        }

        public IHopAlarmsView HopAlarmsView { get; private set; }

        public IHopErrorsView HopErrorsView { get; private set; }

        public IHopTcmAlarmsView HopTCMAlarmsView { get; private set; }

        public IHopTcmErrorsView HopTCMErrorsView { get; private set; }

        public IViewItem HoTcmGroup { get; private set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_hopAlarmsAppControl = new HopAlarmsDetailedAppControl();
            this.m_hopErrorsAppControl = new HopErrorsDetailedAppControl();
            this.m_hopTCMAlarmsAppControl = new HopTcmAlarmsDetailedAppControl();
            this.m_hopTCMErrorsAppControl = new HopTcmErrorsDetailedAppControl();
            this.m_gbTcm = new XGroupBox();
            this.m_gbTcm.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_hopAlarmsAppControl
            // 
            this.m_hopAlarmsAppControl.BackColor = Color.FromArgb(242, 242, 242);
            this.m_hopAlarmsAppControl.Location = new Point(5, 3);
            this.m_hopAlarmsAppControl.Name = "m_hopAlarmsAppControl";
            this.m_hopAlarmsAppControl.Size = new Size(164, 245);
            this.m_hopAlarmsAppControl.TabIndex = 0;
            // 
            // m_hopErrorsAppControl
            // 
            this.m_hopErrorsAppControl.BackColor = Color.FromArgb(242, 242, 242);
            this.m_hopErrorsAppControl.Location = new Point(5, 254);
            this.m_hopErrorsAppControl.Name = "m_hopErrorsAppControl";
            this.m_hopErrorsAppControl.Size = new Size(310, 62);
            this.m_hopErrorsAppControl.TabIndex = 1;
            // 
            // m_hopTCMAlarmsAppControl
            // 
            this.m_hopTCMAlarmsAppControl.BackColor = Color.FromArgb(242, 242, 242);
            this.m_hopTCMAlarmsAppControl.Location = new Point(6, 17);
            this.m_hopTCMAlarmsAppControl.Name = "m_hopTCMAlarmsAppControl";
            this.m_hopTCMAlarmsAppControl.Size = new Size(164, 143);
            this.m_hopTCMAlarmsAppControl.SonetSdhMode = SonetSdhMode.Sonet;
            this.m_hopTCMAlarmsAppControl.TabIndex = 3;
            // 
            // m_hopTCMErrorsAppControl
            // 
            this.m_hopTCMErrorsAppControl.BackColor = Color.FromArgb(242, 242, 242);
            this.m_hopTCMErrorsAppControl.Location = new Point(6, 160);
            this.m_hopTCMErrorsAppControl.Name = "m_hopTCMErrorsAppControl";
            this.m_hopTCMErrorsAppControl.Size = new Size(310, 102);
            this.m_hopTCMErrorsAppControl.SonetSdhMode = SonetSdhMode.Sonet;
            this.m_hopTCMErrorsAppControl.TabIndex = 4;
            // 
            // m_gbTcm
            // 
            this.m_gbTcm.AvsRegistrationName = "m_gbTcm";
            this.m_gbTcm.Controls.Add(this.m_hopTCMAlarmsAppControl);
            this.m_gbTcm.Controls.Add(this.m_hopTCMErrorsAppControl);
            this.m_gbTcm.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_gbTcm.Location = new Point(322, 3);
            this.m_gbTcm.Name = "m_gbTcm";
            this.m_gbTcm.Size = new Size(323, 267);
            this.m_gbTcm.TabIndex = 2;
            this.m_gbTcm.TabStop = false;
            this.m_gbTcm.Text = "TCM";
            // 
            // HopAlarmsErrorsZoomInPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_gbTcm);
            this.Controls.Add(this.m_hopAlarmsAppControl);
            this.Controls.Add(this.m_hopErrorsAppControl);
            this.ErrorinjectionStripPosition = new Point(0, 315);
            this.Name = "HopAlarmsErrorsZoomInPage";
            this.Size = new Size(666, 363);
            this.Controls.SetChildIndex(this.m_hopErrorsAppControl, 0);
            this.Controls.SetChildIndex(this.m_hopAlarmsAppControl, 0);
            this.Controls.SetChildIndex(this.m_gbTcm, 0);
            this.m_gbTcm.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
