using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using X=Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public partial class HopAlarmsErrorsZoomInBoxAppControl : ApplicationControl, IHopAlarmsErrorsZoomInBoxView
    {
        private IContainer components;

        private ZoomInBox m_zbHo;
        private XTransparentLabel m_lblTcmHo;
        private HopErrorsCondensedAppControl m_hopErrorsCondensedAppControl;
        private HopAlarmsCondensedAppControl m_hopAlarmsCondensedAppControl;
        private HopTcmErrorsCondensedAppControl m_hopTCMErrorsCondensedAppControl;
        private HopTcmAlarmsCondensedAppControl m_hopTCMAlarmsCondensedAppControl;
        private X.XPanel m_pnlHoTcm;

        //---- Construction ----------------------------------------------
        //----------------------------------------------------------------
        public HopAlarmsErrorsZoomInBoxAppControl()
        {
            InitializeComponent();
            RegisterApplicationControl(m_hopAlarmsCondensedAppControl);
            RegisterApplicationControl(m_hopErrorsCondensedAppControl);
            RegisterApplicationControl(m_hopTCMAlarmsCondensedAppControl);
            RegisterApplicationControl(m_hopTCMErrorsCondensedAppControl);
            HopAlarmsView = m_hopAlarmsCondensedAppControl;
            HopErrorsView = m_hopErrorsCondensedAppControl;
            HopTCMAlarmsView = m_hopTCMAlarmsCondensedAppControl;
            HopTCMErrorsView = m_hopTCMErrorsCondensedAppControl;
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
            HopAlarmsView = null;
            HopErrorsView = null;
            HopTCMAlarmsView = null;
            HopTCMErrorsView = null;
        }

        //---- Private implementation ------------------------------------
        //----------------------------------------------------------------
        void LoadStrings()
        {
            m_lblTcmHo.Text = LanguageResources.TCM;
        }

        //---- Public operations -------------------------------
        //----------------------------------------------------------------
        public IHopAlarmsView HopAlarmsView { get; private set; }
        public IHopErrorsView HopErrorsView { get; private set; }
        public IHopTcmAlarmsView HopTCMAlarmsView { get; private set; }
        public IHopTcmErrorsView HopTCMErrorsView { get; private set; }

        public IZoomInBox HoZoomBox
        {
            get { return m_zbHo; }
        }

        public string SetHoZoomBoxTitle
        {
            set { m_zbHo.Text = value; }
        }

        public bool HoTcmEnabled
        {
            set
            {
                m_pnlHoTcm.Visible = value;
                if (value == true)
                {
                    m_hopAlarmsCondensedAppControl.Location = new Point(1, 30);
                    m_hopErrorsCondensedAppControl.Location = new Point(1, 257);
                    m_zbHo.Size = new Size(178, 302);
                    Size = new Size(178, 302);
                }
                else
                {
                    m_hopAlarmsCondensedAppControl.Location = new Point(25, 30);
                    m_hopErrorsCondensedAppControl.Location = new Point(25, 257);
                    m_zbHo.Size = new Size(135, 302);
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
            this.m_zbHo = new ZoomInBox();
            this.m_hopErrorsCondensedAppControl = new HopErrorsCondensedAppControl();
            this.m_hopAlarmsCondensedAppControl = new HopAlarmsCondensedAppControl();
            this.m_hopTCMErrorsCondensedAppControl = new HopTcmErrorsCondensedAppControl();
            this.m_hopTCMAlarmsCondensedAppControl = new HopTcmAlarmsCondensedAppControl();
            this.m_pnlHoTcm = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_lblTcmHo = new XTransparentLabel();
            this.m_zbHo.SuspendLayout();
            this.m_pnlHoTcm.SuspendLayout();
            this.SuspendLayout();

            //
            // m_zbHo
            //
            this.m_zbHo.Action = null;
            this.m_zbHo.Controls.Add(this.m_pnlHoTcm);
            this.m_zbHo.Controls.Add(this.m_hopErrorsCondensedAppControl);
            this.m_zbHo.Controls.Add(this.m_hopAlarmsCondensedAppControl);
            this.m_zbHo.ForeColor = Color.White;
            this.m_zbHo.Location = new Point(0, 0);
            this.m_zbHo.Name = "m_zbHo";
            this.m_zbHo.PaintSelection = false;
            this.m_zbHo.Size = new Size(178, 302);
            this.m_zbHo.TabIndex = 48;
            //
            // m_pnlHoTcm
            //
            this.m_pnlHoTcm.BackColor = Color.Transparent;
            this.m_pnlHoTcm.Controls.Add(this.m_hopTCMErrorsCondensedAppControl);
            this.m_pnlHoTcm.Controls.Add(this.m_lblTcmHo);
            this.m_pnlHoTcm.Controls.Add(this.m_hopTCMAlarmsCondensedAppControl);
            this.m_pnlHoTcm.Location = new Point(89, 30);
            this.m_pnlHoTcm.Name = "m_pnlHoTcm";
            this.m_pnlHoTcm.Size = new Size(86, 232);
            this.m_pnlHoTcm.TabIndex = 49;
            //
            // m_lblTcmHo
            //
            this.m_lblTcmHo.AvsRegistrationName = "m_lblTcmHo";
            this.m_lblTcmHo.BackColor = Color.Transparent;
            this.m_lblTcmHo.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTcmHo.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_lblTcmHo.Location = new Point(0, 0);
            this.m_lblTcmHo.Margin = new Padding(0, 0, 0, 0);
            this.m_lblTcmHo.Name = "m_lblTcmHo";
            this.m_lblTcmHo.Size = new Size(90, 15);
            this.m_lblTcmHo.TabIndex = 16;
            this.m_lblTcmHo.Text = "TCM";
            this.m_lblTcmHo.TextAlign = ContentAlignment.MiddleCenter;
            //
            // m_hopTCMErrorsCondensedAppControl
            //
            this.m_hopTCMErrorsCondensedAppControl.BackColor = Color.Transparent;
            this.m_hopTCMErrorsCondensedAppControl.Location = new Point(0, 145);
            this.m_hopTCMErrorsCondensedAppControl.Name = "m_hopTCMErrorsCondensedAppControl";
            this.m_hopTCMErrorsCondensedAppControl.Size = new Size(86, 81);
            this.m_hopTCMErrorsCondensedAppControl.SonetSdhMode = SonetSdhMode.Sonet;
            this.m_hopTCMErrorsCondensedAppControl.TabIndex = 50;
            this.m_hopTCMErrorsCondensedAppControl.TabStop = false;
            //
            // m_hopTCMAlarmsCondensedAppControl
            //
            this.m_hopTCMAlarmsCondensedAppControl.BackColor = Color.Transparent;
            this.m_hopTCMAlarmsCondensedAppControl.Location = new Point(0, 18);
            this.m_hopTCMAlarmsCondensedAppControl.Name = "m_hopTCMAlarmsCondensedAppControl";
            this.m_hopTCMAlarmsCondensedAppControl.Size = new Size(86, 121);
            this.m_hopTCMAlarmsCondensedAppControl.SonetSdhMode = SonetSdhMode.Sonet;
            this.m_hopTCMAlarmsCondensedAppControl.TabIndex = 49;
            this.m_hopTCMAlarmsCondensedAppControl.TabStop = false;
            //
            // m_hopErrorsCondensedAppControl
            //
            this.m_hopErrorsCondensedAppControl.BackColor = Color.Transparent;
            this.m_hopErrorsCondensedAppControl.Location = new Point(1, 257);
            this.m_hopErrorsCondensedAppControl.Name = "m_hopErrorsCondensedAppControl";
            this.m_hopErrorsCondensedAppControl.Size = new Size(86, 41);
            this.m_hopErrorsCondensedAppControl.SonetSdhMode = SonetSdhMode.Sonet;
            this.m_hopErrorsCondensedAppControl.TabIndex = 50;
            this.m_hopErrorsCondensedAppControl.TabStop = false;
            //
            // m_hopAlarmsCondensedAppControl
            //
            this.m_hopAlarmsCondensedAppControl.BackColor = Color.Transparent;
            this.m_hopAlarmsCondensedAppControl.Location = new Point(1, 30);
            this.m_hopAlarmsCondensedAppControl.Name = "m_hopAlarmsCondensedAppControl";
            this.m_hopAlarmsCondensedAppControl.Size = new Size(86, 221);
            this.m_hopAlarmsCondensedAppControl.SonetSdhMode = SonetSdhMode.Sonet;
            this.m_hopAlarmsCondensedAppControl.TabIndex = 49;
            this.m_hopAlarmsCondensedAppControl.TabStop = false;
            //
            // HopAlarmsErrorsZoomInBoxAppControl
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_zbHo);
            this.Name = "HopAlarmsErrorsZoomInBoxAppControl";
            this.Size = new Size(178, 302);
            this.m_zbHo.ResumeLayout(false);
            this.m_pnlHoTcm.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        
        //-----------------------------------------------------------------
    }

}
