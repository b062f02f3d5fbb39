namespace Ralsanex.Protocol.Client.Telecom
{
    public class PdhCoupledScenarioParameterSettingsPage : BaseTelecomInterfacePage, IPdhCoupledScenarioParameterSettingsView, IDsnPdhBertCoupledScenarioParameterSettingsView, ITelecomScenarioParameterSettingsView, Application.FrameworkTypes.IApplicationViewContent
    {
        #region Fields

        const int GAP = 4;

        CoupledPdhPhysicalInterfaceConfigurationAppControl m_physicalInterfaceConfigurationAppControl;
        Client.Connectors.CoupledFreqAppControl m_coupledFreqAppControl;
        Client.Pattern.PatternAppControl m_patternAppControl;
        CoupledDsnPdhMuxedConfigurationAppControl m_coupledDsnPdhMuxedConfigurationAppControl;

        #endregion Fields

        #region Constructors

        public PdhCoupledScenarioParameterSettingsPage()
        {
            InitializeComponent();
            // The frequency beside the interface is wider than the page area beside the side bar: the page scrolls, and
            // lays its controls out again where it is scrolled to (a scroll moves the hidden muxed configuration, and the
            // pattern registered beside it with it).
            AutoScroll = true;
            Scroll += (sender, e) => PerformLayout();

            RegisterAdjustableControl(m_physicalInterfaceConfigurationAppControl, m_coupledFreqAppControl, DependencyLocation.Beside);
            RegisterAdjustableControl(m_physicalInterfaceConfigurationAppControl, m_coupledDsnPdhMuxedConfigurationAppControl, DependencyLocation.Below);
            RegisterAdjustableControl(m_coupledDsnPdhMuxedConfigurationAppControl, m_patternAppControl, DependencyLocation.Beside);
        }

        #endregion Constructors

        #region Methods

        protected override void OnWrapControlsInViewItems(Application.UI.IApplicationUIFactory factory)
        {
            m_physicalInterfaceConfigurationAppControl.WrapControlsInViewItems(factory);
            m_patternAppControl.WrapControlsInViewItems(factory);
            m_coupledFreqAppControl.WrapControlsInViewItems(factory);
            m_coupledDsnPdhMuxedConfigurationAppControl.WrapControlsInViewItems(factory);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            m_physicalInterfaceConfigurationAppControl.UnwrapControlsFromViewItems();
            m_patternAppControl.UnwrapControlsFromViewItems();
            m_coupledFreqAppControl.UnwrapControlsFromViewItems();
            m_coupledDsnPdhMuxedConfigurationAppControl.UnwrapControlsFromViewItems();
        }
        #endregion Methods

        #region Properties

        public ICoupledPdhPhysicalInterfaceConfigurationControlView PhysicalInterfaceConfigurationView
        {
            get
            {
                return this.m_physicalInterfaceConfigurationAppControl;
            }
        }


        public Client.Pattern.IPatternView PatternControlView
        {
            get { return m_patternAppControl; }
        }


        public Client.Connectors.ICoupledFrequencyView FrequencyControlView
        {
            get { return m_coupledFreqAppControl; }
        }

        public ICoupledDSnPDHMuxedAppControlView CoupledDsnPdhMuxedConfView
        {
            get { return m_coupledDsnPdhMuxedConfigurationAppControl; }
        }

        public bool CoupledDsnPdhMuxedAppControlStatus
        {
            set
            {
                m_coupledDsnPdhMuxedConfigurationAppControl.Visible = value;
                var origin = AutoScrollPosition;
                int freqAppControlHeight = (m_physicalInterfaceConfigurationAppControl.Height > m_coupledFreqAppControl.Height) ? m_physicalInterfaceConfigurationAppControl.Height : m_coupledFreqAppControl.Height;
                if (value == true)
                {
                    m_coupledDsnPdhMuxedConfigurationAppControl.Location = new System.Drawing.Point(origin.X, origin.Y + freqAppControlHeight + GAP);
                    m_patternAppControl.Location = new System.Drawing.Point(origin.X, origin.Y + freqAppControlHeight + m_coupledDsnPdhMuxedConfigurationAppControl.Height + 2 * GAP);
                }
                else
                {
                    m_patternAppControl.Location = new System.Drawing.Point(origin.X, origin.Y + freqAppControlHeight + GAP);
                }
            }
        }


        #endregion Properties

        // The locations are taken from the page's top left corner, wherever it is scrolled to.
        private void PdhCoupledScenarioParameterSettingsPage_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
            var origin = AutoScrollPosition;
            int freqAppControlHeight = (m_physicalInterfaceConfigurationAppControl.Height > m_coupledFreqAppControl.Height) ? m_physicalInterfaceConfigurationAppControl.Height : m_coupledFreqAppControl.Height;

            if (m_coupledDsnPdhMuxedConfigurationAppControl.Visible == true)
            {
                m_coupledDsnPdhMuxedConfigurationAppControl.Location = new System.Drawing.Point(origin.X, origin.Y + freqAppControlHeight + GAP);
                m_patternAppControl.Location = new System.Drawing.Point(origin.X, origin.Y + freqAppControlHeight + m_coupledDsnPdhMuxedConfigurationAppControl.Height + 2 * GAP);
            }
            else
            {
                m_patternAppControl.Location = new System.Drawing.Point(origin.X, origin.Y + freqAppControlHeight + GAP);
            }
        }


        #region Generated Code

        System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this.m_coupledFreqAppControl = new Client.Connectors.CoupledFreqAppControl();
            this.m_patternAppControl = new Client.Pattern.PatternAppControl();
            this.m_coupledDsnPdhMuxedConfigurationAppControl = new CoupledDsnPdhMuxedConfigurationAppControl();
            this.m_physicalInterfaceConfigurationAppControl = new CoupledPdhPhysicalInterfaceConfigurationAppControl();
            this.SuspendLayout();
            // m_coupledFreqAppControl
            this.m_coupledFreqAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_coupledFreqAppControl.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_coupledFreqAppControl.Location = new System.Drawing.Point(271, 0);
            this.m_coupledFreqAppControl.Name = "m_coupledFreqAppControl";
            this.m_coupledFreqAppControl.Size = new System.Drawing.Size(393, 78);
            this.m_coupledFreqAppControl.TabIndex = 1;
            // m_patternAppControl
            this.m_patternAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_patternAppControl.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_patternAppControl.Location = new System.Drawing.Point(0, 232);
            this.m_patternAppControl.Size = new System.Drawing.Size(418, 53);
            this.m_patternAppControl.ShowGroupBox = true;
            this.m_patternAppControl.ShowControlLabel = false;
            this.m_patternAppControl.ShowLiveTraffic = true;
            this.m_patternAppControl.Name = "m_patternAppControl";
            this.m_patternAppControl.TabIndex = 2;
            // m_coupledDsnPdhMuxedConfigurationAppControl
            this.m_coupledDsnPdhMuxedConfigurationAppControl.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_coupledDsnPdhMuxedConfigurationAppControl.Location = new System.Drawing.Point(0, 129);
            this.m_coupledDsnPdhMuxedConfigurationAppControl.Name = "m_coupledDsnPdhMuxedConfigurationAppControl";
            this.m_coupledDsnPdhMuxedConfigurationAppControl.Size = new System.Drawing.Size(661, 76);
            this.m_coupledDsnPdhMuxedConfigurationAppControl.TabIndex = 2;
            // m_physicalInterfaceConfigurationAppControl
            this.m_physicalInterfaceConfigurationAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_physicalInterfaceConfigurationAppControl.Location = new System.Drawing.Point(0, 0);
            this.m_physicalInterfaceConfigurationAppControl.Name = "m_physicalInterfaceConfigurationAppControl";
            this.m_physicalInterfaceConfigurationAppControl.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.m_physicalInterfaceConfigurationAppControl.Size = new System.Drawing.Size(204, 110);
            this.m_physicalInterfaceConfigurationAppControl.TabIndex = 0;
            // PdhCoupledScenarioParameterSettingsPage
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_coupledDsnPdhMuxedConfigurationAppControl);
            this.Controls.Add(this.m_physicalInterfaceConfigurationAppControl);
            this.Controls.Add(this.m_coupledFreqAppControl);
            this.Controls.Add(this.m_patternAppControl);
            this.Name = "PdhCoupledScenarioParameterSettingsPage";
            this.Size = new System.Drawing.Size(770, 270);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.PdhCoupledScenarioParameterSettingsPage_Layout);
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code

        #endregion Generated Code
    }
}
