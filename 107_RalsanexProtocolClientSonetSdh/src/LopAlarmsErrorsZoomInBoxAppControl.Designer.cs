using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using X=Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public partial class LopAlarmsErrorsZoomInBoxAppControl : ApplicationControl, ILopAlarmsErrorsZoomInBoxView
    {
        private IContainer components;

        private ZoomInBox m_zbLo;
        private XTransparentLabel m_lblTcmLo;
        private LopErrorsCondensedAppControl m_lopErrorsCondensedAppControl;
        private LopAlarmsCondensedAppControl m_lopAlarmsCondensedAppControl;
        private LopTcmErrorsCondensedAppControl m_lopTCMErrorsCondensedAppControl;
        private LopTcmAlarmsCondensedAppControl m_lopTCMAlarmsCondensedAppControl;
        private X.XPanel m_pnlLoTcm;
        
        //---- Construction ----------------------------------------------
        //----------------------------------------------------------------
        public LopAlarmsErrorsZoomInBoxAppControl()
        {
            InitializeComponent();
            RegisterApplicationControl(m_lopAlarmsCondensedAppControl);
            RegisterApplicationControl(m_lopErrorsCondensedAppControl);
            RegisterApplicationControl(m_lopTCMAlarmsCondensedAppControl);
            RegisterApplicationControl(m_lopTCMErrorsCondensedAppControl);
            LopAlarmsView = m_lopAlarmsCondensedAppControl;
            LopErrorsView = m_lopErrorsCondensedAppControl;
            LopTCMAlarmsView = m_lopTCMAlarmsCondensedAppControl;
            LopTCMErrorsView = m_lopTCMErrorsCondensedAppControl;
            LoadStrings();
        }

        //---- ApplicationControl overrides --------------------------------
        //----------------------------------------------------------------
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            
        }

        //---- ApplicationControl overrides --------------------------------
        //----------------------------------------------------------------
        protected override void OnUnwrapControlsFromViewItems()
        {
            LopAlarmsView = null;
            LopErrorsView = null;
            LopTCMAlarmsView = null;
            LopTCMErrorsView = null;
        }

        //---- Private implementation -------------------------------------
        //-----------------------------------------------------------------
        void LoadStrings()
        {
            m_lblTcmLo.Text = LanguageResources.TCM;
        }

        //---- Public operations -------------------------------
        //----------------------------------------------------------------
        public ILopAlarmsView LopAlarmsView { get; private set; }
        public ILopErrorsView LopErrorsView { get; private set; }
        public ILopTcmAlarmsView LopTCMAlarmsView { get; private set; }
        public ILopTcmErrorsView LopTCMErrorsView { get; private set; }

        public IZoomInBox LoZoomBox
        {
            get { return m_zbLo; }
        }

        public string SetLoZoomBoxTitle
        {
            set { m_zbLo.Text = value; }
        }

        public bool LoTcmEnabled
        {
            set
            {
                m_pnlLoTcm.Visible = value;
                if (value == true)
                {
                    m_lopAlarmsCondensedAppControl.Location = new Point(1, 30);
                    m_lopErrorsCondensedAppControl.Location = new Point(1, 236);
                    m_zbLo.Size = new Size(178, 302);
                    Size = new Size(178, 302);
                }
                else
                {
                    m_lopAlarmsCondensedAppControl.Location = new Point(25, 30);
                    m_lopErrorsCondensedAppControl.Location = new Point(25, 236);
                    m_zbLo.Size = new Size(135, 302);
                    Size = new Size(135, 302);
                }
            }
        }

        //---- Windows Form Designer generated code -----------------------
        //-----------------------------------------------------------------

        //----------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        //----------------------------------------------------------------
        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        //----------------------------------------------------------------
        private void InitializeComponent()
        {
            this.m_zbLo = new ZoomInBox();
            this.m_lopErrorsCondensedAppControl = new LopErrorsCondensedAppControl();
            this.m_lopAlarmsCondensedAppControl = new LopAlarmsCondensedAppControl();
            this.m_lopTCMErrorsCondensedAppControl = new LopTcmErrorsCondensedAppControl();
            this.m_lopTCMAlarmsCondensedAppControl = new LopTcmAlarmsCondensedAppControl();
            this.m_pnlLoTcm = new X.XPanel();
            this.m_lblTcmLo = new XTransparentLabel();
            this.m_zbLo.SuspendLayout();
            this.m_pnlLoTcm.SuspendLayout();
            this.SuspendLayout();

            //
            // m_zbLo
            //
            this.m_zbLo.Action = null;
            this.m_zbLo.Controls.Add(this.m_pnlLoTcm);
            this.m_zbLo.Controls.Add(this.m_lopErrorsCondensedAppControl);
            this.m_zbLo.Controls.Add(this.m_lopAlarmsCondensedAppControl);
            this.m_zbLo.ForeColor = Color.White;
            this.m_zbLo.Location = new Point(0, 0);
            this.m_zbLo.Name = "m_zbLo";
            this.m_zbLo.PaintSelection = false;
            this.m_zbLo.Size = new Size(178, 302);
            this.m_zbLo.TabIndex = 48;
            //
            // m_pnlLoTcm
            //
            this.m_pnlLoTcm.BackColor = Color.Transparent;
            this.m_pnlLoTcm.Controls.Add(this.m_lopTCMErrorsCondensedAppControl);
            this.m_pnlLoTcm.Controls.Add(this.m_lblTcmLo);
            this.m_pnlLoTcm.Controls.Add(this.m_lopTCMAlarmsCondensedAppControl);
            this.m_pnlLoTcm.Location = new Point(89, 30);
            this.m_pnlLoTcm.Name = "m_pnlLoTcm";
            this.m_pnlLoTcm.Size = new Size(86, 232);
            this.m_pnlLoTcm.TabIndex = 49;
            //
            // m_lopTCMErrorsCondensedAppControl
            //
            this.m_lopTCMErrorsCondensedAppControl.BackColor = Color.Transparent;
            this.m_lopTCMErrorsCondensedAppControl.Location = new Point(0, 145);
            this.m_lopTCMErrorsCondensedAppControl.Name = "m_lopTCMErrorsCondensedAppControl";
            this.m_lopTCMErrorsCondensedAppControl.Size = new Size(90, 81);
            this.m_lopTCMErrorsCondensedAppControl.SonetSdhMode = SonetSdhMode.Sonet;
            this.m_lopTCMErrorsCondensedAppControl.TabIndex = 50;
            this.m_lopTCMErrorsCondensedAppControl.TabStop = false;
            //
            // m_lblTcmLo
            //
            this.m_lblTcmLo.AvsRegistrationName = "m_lblTcmLo";
            this.m_lblTcmLo.BackColor = Color.Transparent;
            this.m_lblTcmLo.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTcmLo.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_lblTcmLo.Location = new Point(0, 0);
            this.m_lblTcmLo.Margin = new Padding(0, 0, 0, 0);
            this.m_lblTcmLo.Name = "m_lblTcmLo";
            this.m_lblTcmLo.Size = new Size(90, 15);
            this.m_lblTcmLo.TabIndex = 16;
            this.m_lblTcmLo.Text = "TCM";
            this.m_lblTcmLo.TextAlign = ContentAlignment.MiddleCenter;
            //
            // m_lopTCMAlarmsCondensedAppControl
            //
            this.m_lopTCMAlarmsCondensedAppControl.BackColor = Color.Transparent;
            this.m_lopTCMAlarmsCondensedAppControl.Location = new Point(0, 18);
            this.m_lopTCMAlarmsCondensedAppControl.Name = "m_lopTCMAlarmsCondensedAppControl";
            this.m_lopTCMAlarmsCondensedAppControl.Size = new Size(90, 121);
            this.m_lopTCMAlarmsCondensedAppControl.SonetSdhMode = SonetSdhMode.Sonet;
            this.m_lopTCMAlarmsCondensedAppControl.TabIndex = 49;
            this.m_lopTCMAlarmsCondensedAppControl.TabStop = false;
            //
            // m_lopErrorsCondensedAppControl
            //
            this.m_lopErrorsCondensedAppControl.BackColor = Color.Transparent;
            this.m_lopErrorsCondensedAppControl.Location = new Point(1, 236);
            this.m_lopErrorsCondensedAppControl.Name = "m_lopErrorsCondensedAppControl";
            this.m_lopErrorsCondensedAppControl.Size = new Size(90, 41);
            this.m_lopErrorsCondensedAppControl.TabIndex = 50;
            this.m_lopErrorsCondensedAppControl.TabStop = false;
            //
            // m_lopAlarmsCondensedAppControl
            //
            this.m_lopAlarmsCondensedAppControl.BackColor = Color.Transparent;
            this.m_lopAlarmsCondensedAppControl.Location = new Point(1, 30);
            this.m_lopAlarmsCondensedAppControl.Name = "m_lopAlarmsCondensedAppControl";
            this.m_lopAlarmsCondensedAppControl.Size = new Size(90, 221);
            this.m_lopAlarmsCondensedAppControl.TabIndex = 49;
            this.m_lopAlarmsCondensedAppControl.TabStop = false;
            //
            // LopAlarmsErrorsZoomInBoxAppControl
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_zbLo);
            this.Name = "LopAlarmsErrorsZoomInBoxAppControl";
            this.Size = new Size(178, 302);
            this.m_zbLo.ResumeLayout(false);
            this.m_pnlLoTcm.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        //-----------------------------------------------------------------
    }
}
