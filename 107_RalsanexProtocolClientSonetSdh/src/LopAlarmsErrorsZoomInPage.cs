/*
 * Builds a fixed-layout Windows Forms page for the low-order path with four detailed alarm and
 * error controls, two placed directly on the page and two inside a TCM group box, and exposes them
 * through ILopAlarmsErrorsZoomInView. The constructor creates the controls, registers each one
 * with the AlarmErrorPage base, and then replaces the group box caption with localized text. The
 * view properties stay null until the base calls OnWrapControlsInViewItems, which hands out the
 * controls plus a view item wrapping the group box; OnUnwrapControlsFromViewItems sets them all
 * back to null.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Kernos.Windows.Controls;
using System.Drawing;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class LopAlarmsErrorsZoomInPage : AlarmErrorPage, ILopAlarmsErrorsZoomInView
    {
        private System.ComponentModel.IContainer components;
        private LopAlarmsDetailedAppControl m_lopAlarmsAppControl;
        private LoErrorsDetailedAppControl m_loErrorsAppControl;
        private LopTcmAlarmsDetailedAppControl m_lopTCMAlarmsAppControl;
        private LopTcmErrorsDetailedAppControl m_lopTCMErrorsAppControl;
        private XGroupBox m_gbTcm;

        public LopAlarmsErrorsZoomInPage()
        {
            // Must run first, because the control fields are null until InitializeComponent
            // creates them and the registrations below would otherwise receive null.
            InitializeComponent();
            RegisterApplicationControl(m_lopAlarmsAppControl);
            RegisterApplicationControl(m_loErrorsAppControl);
            RegisterApplicationControl(m_lopTCMAlarmsAppControl);
            RegisterApplicationControl(m_lopTCMErrorsAppControl);
            LoadStrings();
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            LopAlarmsView = m_lopAlarmsAppControl;
            LopErrorsView = m_loErrorsAppControl;
            LopTCMAlarmsView = m_lopTCMAlarmsAppControl;
            LopTCMErrorsView = m_lopTCMErrorsAppControl;
            // Only the group box is wrapped by the factory, so the presenter gets an IViewItem
            // whose visibility hides both TCM panels together.
            LoTcmGroup = applicationUIFactory.CreateTextViewItem(m_gbTcm);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            LopAlarmsView = null;
            LopErrorsView = null;
            LopTCMAlarmsView = null;
            LopTCMErrorsView = null;
            LoTcmGroup = null;
        }

        private void LoadStrings()
        {
            m_gbTcm.Text = LanguageResources.TCM;
        }

        public ILopAlarmsView LopAlarmsView { get; private set; }

        public ILopErrorsView LopErrorsView { get; private set; }

        public ILopTcmAlarmsView LopTCMAlarmsView { get; private set; }

        public ILopTcmErrorsView LopTCMErrorsView { get; private set; }

        public IViewItem LoTcmGroup { get; private set; }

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
            this.m_lopAlarmsAppControl = new LopAlarmsDetailedAppControl();
            this.m_loErrorsAppControl = new LoErrorsDetailedAppControl();
            this.m_lopTCMAlarmsAppControl = new LopTcmAlarmsDetailedAppControl();
            this.m_lopTCMErrorsAppControl = new LopTcmErrorsDetailedAppControl();
            this.m_gbTcm = new XGroupBox();
            this.m_gbTcm.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lopAlarmsAppControl
            // 
            this.m_lopAlarmsAppControl.BackColor = Color.FromArgb(242, 242, 242);
            this.m_lopAlarmsAppControl.Location = new Point(5, 3);
            this.m_lopAlarmsAppControl.Name = "m_lopAlarmsAppControl";
            this.m_lopAlarmsAppControl.Size = new Size(164, 228);
            this.m_lopAlarmsAppControl.TabIndex = 0;
            // 
            // m_loErrorsAppControl
            // 
            this.m_loErrorsAppControl.BackColor = Color.FromArgb(242, 242, 242);
            this.m_loErrorsAppControl.Location = new Point(5, 237);
            this.m_loErrorsAppControl.Name = "m_loErrorsAppControl";
            this.m_loErrorsAppControl.Size = new Size(310, 62);
            this.m_loErrorsAppControl.TabIndex = 1;
            // 
            // m_lopTCMAlarmsAppControl
            // 
            this.m_lopTCMAlarmsAppControl.BackColor = Color.FromArgb(242, 242, 242);
            this.m_lopTCMAlarmsAppControl.Location = new Point(6, 17);
            this.m_lopTCMAlarmsAppControl.Name = "m_lopTCMAlarmsAppControl";
            this.m_lopTCMAlarmsAppControl.Size = new Size(164, 143);
            this.m_lopTCMAlarmsAppControl.SonetSdhMode = SonetSdhMode.Sonet;
            this.m_lopTCMAlarmsAppControl.TabIndex = 3;
            // 
            // m_lopTCMErrorsAppControl
            // 
            this.m_lopTCMErrorsAppControl.BackColor = Color.FromArgb(242, 242, 242);
            this.m_lopTCMErrorsAppControl.Location = new Point(6, 160);
            this.m_lopTCMErrorsAppControl.Name = "m_lopTCMErrorsAppControl";
            this.m_lopTCMErrorsAppControl.Size = new Size(310, 102);
            this.m_lopTCMErrorsAppControl.SonetSdhMode = SonetSdhMode.Sonet;
            this.m_lopTCMErrorsAppControl.TabIndex = 4;
            // 
            // m_gbTcm
            // 
            this.m_gbTcm.AvsRegistrationName = "m_gbTcm";
            this.m_gbTcm.Controls.Add(this.m_lopTCMAlarmsAppControl);
            this.m_gbTcm.Controls.Add(this.m_lopTCMErrorsAppControl);
            this.m_gbTcm.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_gbTcm.Location = new Point(322, 3);
            this.m_gbTcm.Name = "m_gbTcm";
            this.m_gbTcm.Size = new Size(323, 267);
            this.m_gbTcm.TabIndex = 2;
            this.m_gbTcm.TabStop = false;
            this.m_gbTcm.Text = "TCM";
            // 
            // LopAlarmsErrorsZoomInPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_gbTcm);
            this.Controls.Add(this.m_lopAlarmsAppControl);
            this.Controls.Add(this.m_loErrorsAppControl);
            this.ErrorinjectionStripPosition = new Point(0, 315);
            this.Name = "LopAlarmsErrorsZoomInPage";
            this.Size = new Size(666, 363);
            this.Controls.SetChildIndex(this.m_loErrorsAppControl, 0);
            this.Controls.SetChildIndex(this.m_lopAlarmsAppControl, 0);
            this.Controls.SetChildIndex(this.m_gbTcm, 0);
            this.m_gbTcm.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
