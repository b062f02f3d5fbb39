/*
 * Shows read-only module details for up to two ports, such as module ID, vendor, part and serial
 * number, revision, connector, speed, reach type, wavelength and fiber mode. The details sit in a
 * grid of text boxes, and port 2's column lives in a panel that starts hidden.
 * OnWrapControlsInViewItems wraps each text box in an ITextViewItem from the given factory and
 * exposes it through a property. OnUnwrapControlsFromViewItems sets every one of those properties
 * back to null, so they hold values only between a wrap and the next unwrap.
 */
#region Using Directives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;

#endregion

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Port 1's boxes sit in the group box at x=108, next to the shared row labels. Port 2's boxes
    /// sit in a panel at (371, 20) and have no labels of their own, so their y values are 20 lower.
    /// For example, port 2's module ID box at panel y=22 lines up with the Module ID label at
    /// 20+22=42.
    /// </summary>
    public class SfpPage : ApplicationPage, ISfpView
    {
        #region Constructors

        public SfpPage()
        {
            // Creates every text box field. It must run before OnWrapControlsInViewItems, which
            // passes those fields to the factory and would otherwise pass null.
            InitializeComponent();
        }
        #endregion

        #region Protected methods

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            // The text box names and property names differ in places: m_txtPort1 feeds SfpPort1,
            // m_txtTypePort1 feeds ReachType and m_txtModePort1 feeds FiberMode. Keep this pairing
            // when adding rows.
            SfpPort1ViewItem = factory.CreateTextViewItem(m_txtPort1);
            ModuleIdPort1ViewItem = factory.CreateTextViewItem(m_txtModuleIDPort1);
            VendorNamePort1ViewItem = factory.CreateTextViewItem(m_txtVendorNamePort1);
            PartNumberPort1ViewItem = factory.CreateTextViewItem(m_txtPartNoPort1);
            SerialNumberPort1ViewItem = factory.CreateTextViewItem(m_txtSerialNoPort1);
            RevisionNumberPort1ViewItem = factory.CreateTextViewItem(m_txtRevisionNoPort1);
            ConnectorTypePort1ViewItem = factory.CreateTextViewItem(m_txtConnectorTypePort1);
            SpeedPort1ViewItem = factory.CreateTextViewItem(m_txtSpeedPort1);
            ReachTypePort1ViewItem = factory.CreateTextViewItem(m_txtTypePort1);
            WaveLengthPort1ViewItem = factory.CreateTextViewItem(m_txtWavelengthPort1);
            FiberModePort1ViewItem = factory.CreateTextViewItem(m_txtModePort1);

            // Port 2 items are created even while the panel is hidden, so callers can fill them
            // whether or not dual-port display is on.
            SfpPort2ViewItem = factory.CreateTextViewItem(m_txtPort2);
            ModuleIdPort2ViewItem = factory.CreateTextViewItem(m_txtModuleIDPort2);
            VendorNamePort2ViewItem = factory.CreateTextViewItem(m_txtVendorNamePort2);
            PartNumberPort2ViewItem = factory.CreateTextViewItem(m_txtPartNoPort2);
            SerialNumberPort2ViewItem = factory.CreateTextViewItem(m_txtSerialNoPort2);
            RevisionNumberPort2ViewItem = factory.CreateTextViewItem(m_txtRevisionNoPort2);
            ConnectorTypePort2ViewItem = factory.CreateTextViewItem(m_txtConnectorTypePort2);
            SpeedPort2ViewItem = factory.CreateTextViewItem(m_txtSpeedPort2);
            ReachTypePort2ViewItem = factory.CreateTextViewItem(m_txtTypePort2);
            WaveLengthPort2ViewItem = factory.CreateTextViewItem(m_txtWavelengthPort2);
            FiberModePort2ViewItem = factory.CreateTextViewItem(m_txtModePort2);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            // After this, every view item property reads null, so any code holding or reading them
            // must stop using them.
            SfpPort1ViewItem = null;
            ModuleIdPort1ViewItem = null;
            VendorNamePort1ViewItem = null;
            PartNumberPort1ViewItem = null;
            SerialNumberPort1ViewItem = null;
            RevisionNumberPort1ViewItem = null;
            ConnectorTypePort1ViewItem = null;
            SpeedPort1ViewItem = null;
            ReachTypePort1ViewItem = null;
            WaveLengthPort1ViewItem = null;
            FiberModePort1ViewItem = null;

            SfpPort2ViewItem = null;
            ModuleIdPort2ViewItem = null;
            VendorNamePort2ViewItem = null;
            PartNumberPort2ViewItem = null;
            SerialNumberPort2ViewItem = null;
            RevisionNumberPort2ViewItem = null;
            ConnectorTypePort2ViewItem = null;
            SpeedPort2ViewItem = null;
            ReachTypePort2ViewItem = null;
            WaveLengthPort2ViewItem = null;
            FiberModePort2ViewItem = null;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Set-only. It changes nothing but the port 2 panel's visibility, and the port 2 view
        /// items stay wrapped either way. The panel starts hidden, so the page shows one port until
        /// this is set to true.
        /// </summary>
        public bool DualPortEnabled
        {
            set
            {
               this.m_pnlSFPPort2.Visible = value;
            }
        }

        /// <summary>
        /// Each of these is assigned only in the wrap and unwrap methods above.
        /// </summary>
        public ITextViewItem SfpPort1ViewItem { get; private set; }
        public ITextViewItem ModuleIdPort1ViewItem { get; private set; }
        public ITextViewItem VendorNamePort1ViewItem { get; private set; }
        public ITextViewItem PartNumberPort1ViewItem { get; private set; }
        public ITextViewItem SerialNumberPort1ViewItem { get; private set; }
        public ITextViewItem RevisionNumberPort1ViewItem { get; private set; }
        public ITextViewItem ConnectorTypePort1ViewItem { get; private set; }
        public ITextViewItem SpeedPort1ViewItem { get; private set; }
        public ITextViewItem ReachTypePort1ViewItem { get; private set; }
        public ITextViewItem WaveLengthPort1ViewItem { get; private set; }
        public ITextViewItem FiberModePort1ViewItem { get; private set; }

        public ITextViewItem SfpPort2ViewItem { get; private set; }
        public ITextViewItem ModuleIdPort2ViewItem { get; private set; }
        public ITextViewItem VendorNamePort2ViewItem { get; private set; }
        public ITextViewItem PartNumberPort2ViewItem { get; private set; }
        public ITextViewItem SerialNumberPort2ViewItem { get; private set; }
        public ITextViewItem RevisionNumberPort2ViewItem { get; private set; }
        public ITextViewItem ConnectorTypePort2ViewItem { get; private set; }
        public ITextViewItem SpeedPort2ViewItem { get; private set; }
        public ITextViewItem ReachTypePort2ViewItem { get; private set; }
        public ITextViewItem WaveLengthPort2ViewItem { get; private set; }
        public ITextViewItem FiberModePort2ViewItem { get; private set; }

        #endregion

        #region Protected methods

        /// <summary>
        /// Nothing in this class assigns components, so the null check keeps Dispose from
        /// dereferencing null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Builds the fixed layout inside SuspendLayout/ResumeLayout so child placement is not
        /// recomputed after each property set. Rows are 22 px tall, except Speed, Type and Mode,
        /// which are 50 px multiline boxes. Row backgrounds alternate between two colors, and each
        /// port 2 box copies the color of the port 1 box in the same row.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_gbSfp = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_pnlSFPPort2 = new System.Windows.Forms.Panel();
            this.m_txtVendorNamePort2 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtRevisionNoPort2 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtPort2 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtModuleIDPort2 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtModePort2 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtPartNoPort2 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtWavelengthPort2 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtSerialNoPort2 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtTypePort2 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtConnectorTypePort2 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtSpeedPort2 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtPort1 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblPort = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_txtRevisionNoPort1 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblRevisionNo = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_txtVendorNamePort1 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtModePort1 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtWavelengthPort1 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblMode = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblWavelength = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_txtTypePort1 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblType = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_txtSpeedPort1 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtConnectorTypePort1 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblSpeed = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblConnectorType = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_txtSerialNoPort1 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtPartNoPort1 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblSerialNumber = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_txtModuleIDPort1 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblPartNumber = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblVendorName = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblModuleID = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_gbSfp.SuspendLayout();
            this.m_pnlSFPPort2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbSfp
            // 
            this.m_gbSfp.AvsRegistrationName = "m_gbSfp";
            this.m_gbSfp.Controls.Add(this.m_pnlSFPPort2);
            this.m_gbSfp.Controls.Add(this.m_txtPort1);
            this.m_gbSfp.Controls.Add(this.m_lblPort);
            this.m_gbSfp.Controls.Add(this.m_txtRevisionNoPort1);
            this.m_gbSfp.Controls.Add(this.m_lblRevisionNo);
            this.m_gbSfp.Controls.Add(this.m_txtVendorNamePort1);
            this.m_gbSfp.Controls.Add(this.m_txtModePort1);
            this.m_gbSfp.Controls.Add(this.m_txtWavelengthPort1);
            this.m_gbSfp.Controls.Add(this.m_lblMode);
            this.m_gbSfp.Controls.Add(this.m_lblWavelength);
            this.m_gbSfp.Controls.Add(this.m_txtTypePort1);
            this.m_gbSfp.Controls.Add(this.m_lblType);
            this.m_gbSfp.Controls.Add(this.m_txtSpeedPort1);
            this.m_gbSfp.Controls.Add(this.m_txtConnectorTypePort1);
            this.m_gbSfp.Controls.Add(this.m_lblSpeed);
            this.m_gbSfp.Controls.Add(this.m_lblConnectorType);
            this.m_gbSfp.Controls.Add(this.m_txtSerialNoPort1);
            this.m_gbSfp.Controls.Add(this.m_txtPartNoPort1);
            this.m_gbSfp.Controls.Add(this.m_lblSerialNumber);
            this.m_gbSfp.Controls.Add(this.m_txtModuleIDPort1);
            this.m_gbSfp.Controls.Add(this.m_lblPartNumber);
            this.m_gbSfp.Controls.Add(this.m_lblVendorName);
            this.m_gbSfp.Controls.Add(this.m_lblModuleID);
            this.m_gbSfp.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_gbSfp.Location = new System.Drawing.Point(11, 7);
            this.m_gbSfp.Name = "m_gbSfp";
            this.m_gbSfp.Size = new System.Drawing.Size(645, 358);
            this.m_gbSfp.TabIndex = 176;
            this.m_gbSfp.TabStop = false;
            this.m_gbSfp.Text = "SFP/SFP+ Parameters";
            // 
            // m_pnlSFPPort2
            // 
            this.m_pnlSFPPort2.Controls.Add(this.m_txtVendorNamePort2);
            this.m_pnlSFPPort2.Controls.Add(this.m_txtRevisionNoPort2);
            this.m_pnlSFPPort2.Controls.Add(this.m_txtPort2);
            this.m_pnlSFPPort2.Controls.Add(this.m_txtModuleIDPort2);
            this.m_pnlSFPPort2.Controls.Add(this.m_txtModePort2);
            this.m_pnlSFPPort2.Controls.Add(this.m_txtPartNoPort2);
            this.m_pnlSFPPort2.Controls.Add(this.m_txtWavelengthPort2);
            this.m_pnlSFPPort2.Controls.Add(this.m_txtSerialNoPort2);
            this.m_pnlSFPPort2.Controls.Add(this.m_txtTypePort2);
            this.m_pnlSFPPort2.Controls.Add(this.m_txtConnectorTypePort2);
            this.m_pnlSFPPort2.Controls.Add(this.m_txtSpeedPort2);
            this.m_pnlSFPPort2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_pnlSFPPort2.Location = new System.Drawing.Point(371, 20);
            this.m_pnlSFPPort2.Name = "m_pnlSFPPort2";
            this.m_pnlSFPPort2.Size = new System.Drawing.Size(263, 332);
            this.m_pnlSFPPort2.TabIndex = 198;
            this.m_pnlSFPPort2.Visible = false;
            // 
            // m_txtVendorNamePort2
            // 
            this.m_txtVendorNamePort2.AvsRegistrationName = "m_txtVendorNamePort2";
            this.m_txtVendorNamePort2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_txtVendorNamePort2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtVendorNamePort2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_txtVendorNamePort2.Location = new System.Drawing.Point(2, 44);
            this.m_txtVendorNamePort2.Multiline = true;
            this.m_txtVendorNamePort2.Name = "m_txtVendorNamePort2";
            this.m_txtVendorNamePort2.ReadOnly = true;
            this.m_txtVendorNamePort2.Size = new System.Drawing.Size(260, 22);
            this.m_txtVendorNamePort2.TabIndex = 150;
            this.m_txtVendorNamePort2.TabStop = false;
            this.m_txtVendorNamePort2.TextInputManager = null;
            // 
            // m_txtRevisionNoPort2
            // 
            this.m_txtRevisionNoPort2.AvsRegistrationName = "m_txtRevisionNoPort2";
            this.m_txtRevisionNoPort2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_txtRevisionNoPort2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtRevisionNoPort2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_txtRevisionNoPort2.Location = new System.Drawing.Point(2, 110);
            this.m_txtRevisionNoPort2.Multiline = true;
            this.m_txtRevisionNoPort2.Name = "m_txtRevisionNoPort2";
            this.m_txtRevisionNoPort2.ReadOnly = true;
            this.m_txtRevisionNoPort2.Size = new System.Drawing.Size(260, 22);
            this.m_txtRevisionNoPort2.TabIndex = 151;
            this.m_txtRevisionNoPort2.TabStop = false;
            this.m_txtRevisionNoPort2.TextInputManager = null;
            // 
            // m_txtPort2
            // 
            this.m_txtPort2.AvsRegistrationName = "m_txtPort2";
            this.m_txtPort2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_txtPort2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtPort2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_txtPort2.ForeColor = System.Drawing.Color.White;
            this.m_txtPort2.Location = new System.Drawing.Point(2, 0);
            this.m_txtPort2.Multiline = true;
            this.m_txtPort2.Name = "m_txtPort2";
            this.m_txtPort2.ReadOnly = true;
            this.m_txtPort2.Size = new System.Drawing.Size(260, 22);
            this.m_txtPort2.TabIndex = 141;
            this.m_txtPort2.TabStop = false;
            this.m_txtPort2.TextInputManager = null;
            // 
            // m_txtModuleIDPort2
            // 
            this.m_txtModuleIDPort2.AvsRegistrationName = "m_txtModuleIDPort2";
            this.m_txtModuleIDPort2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_txtModuleIDPort2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtModuleIDPort2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_txtModuleIDPort2.Location = new System.Drawing.Point(2, 22);
            this.m_txtModuleIDPort2.Multiline = true;
            this.m_txtModuleIDPort2.Name = "m_txtModuleIDPort2";
            this.m_txtModuleIDPort2.ReadOnly = true;
            this.m_txtModuleIDPort2.Size = new System.Drawing.Size(260, 22);
            this.m_txtModuleIDPort2.TabIndex = 142;
            this.m_txtModuleIDPort2.TabStop = false;
            this.m_txtModuleIDPort2.TextInputManager = null;
            // 
            // m_txtModePort2
            // 
            this.m_txtModePort2.AvsRegistrationName = "m_txtModePort2";
            this.m_txtModePort2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_txtModePort2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtModePort2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_txtModePort2.Location = new System.Drawing.Point(2, 279);
            this.m_txtModePort2.Multiline = true;
            this.m_txtModePort2.Name = "m_txtModePort2";
            this.m_txtModePort2.ReadOnly = true;
            this.m_txtModePort2.Size = new System.Drawing.Size(260, 50);
            this.m_txtModePort2.TabIndex = 149;
            this.m_txtModePort2.TabStop = false;
            this.m_txtModePort2.TextInputManager = null;
            // 
            // m_txtPartNoPort2
            // 
            this.m_txtPartNoPort2.AvsRegistrationName = "m_txtPartNoPort2";
            this.m_txtPartNoPort2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_txtPartNoPort2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtPartNoPort2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_txtPartNoPort2.Location = new System.Drawing.Point(2, 66);
            this.m_txtPartNoPort2.Multiline = true;
            this.m_txtPartNoPort2.Name = "m_txtPartNoPort2";
            this.m_txtPartNoPort2.ReadOnly = true;
            this.m_txtPartNoPort2.Size = new System.Drawing.Size(260, 22);
            this.m_txtPartNoPort2.TabIndex = 143;
            this.m_txtPartNoPort2.TabStop = false;
            this.m_txtPartNoPort2.TextInputManager = null;
            // 
            // m_txtWavelengthPort2
            // 
            this.m_txtWavelengthPort2.AvsRegistrationName = "m_txtWavelengthPort2";
            this.m_txtWavelengthPort2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_txtWavelengthPort2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtWavelengthPort2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_txtWavelengthPort2.Location = new System.Drawing.Point(2, 254);
            this.m_txtWavelengthPort2.Multiline = true;
            this.m_txtWavelengthPort2.Name = "m_txtWavelengthPort2";
            this.m_txtWavelengthPort2.ReadOnly = true;
            this.m_txtWavelengthPort2.Size = new System.Drawing.Size(260, 22);
            this.m_txtWavelengthPort2.TabIndex = 148;
            this.m_txtWavelengthPort2.TabStop = false;
            this.m_txtWavelengthPort2.TextInputManager = null;
            // 
            // m_txtSerialNoPort2
            // 
            this.m_txtSerialNoPort2.AvsRegistrationName = "m_txtSerialNoPort2";
            this.m_txtSerialNoPort2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_txtSerialNoPort2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtSerialNoPort2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_txtSerialNoPort2.Location = new System.Drawing.Point(2, 88);
            this.m_txtSerialNoPort2.Multiline = true;
            this.m_txtSerialNoPort2.Name = "m_txtSerialNoPort2";
            this.m_txtSerialNoPort2.ReadOnly = true;
            this.m_txtSerialNoPort2.Size = new System.Drawing.Size(260, 22);
            this.m_txtSerialNoPort2.TabIndex = 144;
            this.m_txtSerialNoPort2.TabStop = false;
            this.m_txtSerialNoPort2.TextInputManager = null;
            // 
            // m_txtTypePort2
            // 
            this.m_txtTypePort2.AvsRegistrationName = "m_txtTypePort2";
            this.m_txtTypePort2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_txtTypePort2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtTypePort2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_txtTypePort2.Location = new System.Drawing.Point(2, 204);
            this.m_txtTypePort2.Multiline = true;
            this.m_txtTypePort2.Name = "m_txtTypePort2";
            this.m_txtTypePort2.ReadOnly = true;
            this.m_txtTypePort2.Size = new System.Drawing.Size(260, 50);
            this.m_txtTypePort2.TabIndex = 147;
            this.m_txtTypePort2.TabStop = false;
            this.m_txtTypePort2.TextInputManager = null;
            // 
            // m_txtConnectorTypePort2
            // 
            this.m_txtConnectorTypePort2.AvsRegistrationName = "m_txtConnectorTypePort2";
            this.m_txtConnectorTypePort2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_txtConnectorTypePort2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtConnectorTypePort2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_txtConnectorTypePort2.Location = new System.Drawing.Point(2, 132);
            this.m_txtConnectorTypePort2.Multiline = true;
            this.m_txtConnectorTypePort2.Name = "m_txtConnectorTypePort2";
            this.m_txtConnectorTypePort2.ReadOnly = true;
            this.m_txtConnectorTypePort2.Size = new System.Drawing.Size(260, 22);
            this.m_txtConnectorTypePort2.TabIndex = 145;
            this.m_txtConnectorTypePort2.TabStop = false;
            this.m_txtConnectorTypePort2.TextInputManager = null;
            // 
            // m_txtSpeedPort2
            // 
            this.m_txtSpeedPort2.AvsRegistrationName = "m_txtSpeedPort2";
            this.m_txtSpeedPort2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_txtSpeedPort2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtSpeedPort2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_txtSpeedPort2.Location = new System.Drawing.Point(2, 154);
            this.m_txtSpeedPort2.Multiline = true;
            this.m_txtSpeedPort2.Name = "m_txtSpeedPort2";
            this.m_txtSpeedPort2.ReadOnly = true;
            this.m_txtSpeedPort2.Size = new System.Drawing.Size(260, 50);
            this.m_txtSpeedPort2.TabIndex = 146;
            this.m_txtSpeedPort2.TabStop = false;
            this.m_txtSpeedPort2.TextInputManager = null;
            // 
            // m_txtPort1
            // 
            this.m_txtPort1.AvsRegistrationName = "m_txtPort1";
            this.m_txtPort1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_txtPort1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtPort1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_txtPort1.ForeColor = System.Drawing.Color.White;
            this.m_txtPort1.Location = new System.Drawing.Point(108, 20);
            this.m_txtPort1.Multiline = true;
            this.m_txtPort1.Name = "m_txtPort1";
            this.m_txtPort1.ReadOnly = true;
            this.m_txtPort1.Size = new System.Drawing.Size(260, 22);
            this.m_txtPort1.TabIndex = 197;
            this.m_txtPort1.TabStop = false;
            this.m_txtPort1.TextInputManager = null;
            // 
            // m_lblPort
            // 
            this.m_lblPort.AvsRegistrationName = "m_lblPort";
            this.m_lblPort.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblPort.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblPort.ForeColor = System.Drawing.Color.White;
            this.m_lblPort.Location = new System.Drawing.Point(4, 20);
            this.m_lblPort.Name = "m_lblPort";
            this.m_lblPort.Size = new System.Drawing.Size(103, 22);
            this.m_lblPort.TabIndex = 196;
            this.m_lblPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtRevisionNoPort1
            // 
            this.m_txtRevisionNoPort1.AvsRegistrationName = "m_txtRevisionNoPort1";
            this.m_txtRevisionNoPort1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_txtRevisionNoPort1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtRevisionNoPort1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_txtRevisionNoPort1.Location = new System.Drawing.Point(108, 130);
            this.m_txtRevisionNoPort1.Multiline = true;
            this.m_txtRevisionNoPort1.Name = "m_txtRevisionNoPort1";
            this.m_txtRevisionNoPort1.ReadOnly = true;
            this.m_txtRevisionNoPort1.Size = new System.Drawing.Size(260, 22);
            this.m_txtRevisionNoPort1.TabIndex = 195;
            this.m_txtRevisionNoPort1.TabStop = false;
            this.m_txtRevisionNoPort1.TextInputManager = null;
            // 
            // m_lblRevisionNo
            // 
            this.m_lblRevisionNo.AvsRegistrationName = "m_lblRevisionNo";
            this.m_lblRevisionNo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblRevisionNo.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblRevisionNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblRevisionNo.Location = new System.Drawing.Point(4, 130);
            this.m_lblRevisionNo.Name = "m_lblRevisionNo";
            this.m_lblRevisionNo.Size = new System.Drawing.Size(103, 21);
            this.m_lblRevisionNo.TabIndex = 194;
            this.m_lblRevisionNo.Text = "Revision";
            this.m_lblRevisionNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtVendorNamePort1
            // 
            this.m_txtVendorNamePort1.AvsRegistrationName = "m_txtVendorNamePort1";
            this.m_txtVendorNamePort1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_txtVendorNamePort1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtVendorNamePort1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_txtVendorNamePort1.Location = new System.Drawing.Point(108, 64);
            this.m_txtVendorNamePort1.Multiline = true;
            this.m_txtVendorNamePort1.Name = "m_txtVendorNamePort1";
            this.m_txtVendorNamePort1.ReadOnly = true;
            this.m_txtVendorNamePort1.Size = new System.Drawing.Size(260, 22);
            this.m_txtVendorNamePort1.TabIndex = 193;
            this.m_txtVendorNamePort1.TabStop = false;
            this.m_txtVendorNamePort1.TextInputManager = null;
            // 
            // m_txtModePort1
            // 
            this.m_txtModePort1.AvsRegistrationName = "m_txtModePort1";
            this.m_txtModePort1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_txtModePort1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtModePort1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_txtModePort1.Location = new System.Drawing.Point(108, 299);
            this.m_txtModePort1.Multiline = true;
            this.m_txtModePort1.Name = "m_txtModePort1";
            this.m_txtModePort1.ReadOnly = true;
            this.m_txtModePort1.Size = new System.Drawing.Size(260, 50);
            this.m_txtModePort1.TabIndex = 192;
            this.m_txtModePort1.TabStop = false;
            this.m_txtModePort1.TextInputManager = null;
            // 
            // m_txtWavelengthPort1
            // 
            this.m_txtWavelengthPort1.AvsRegistrationName = "m_txtWavelengthPort1";
            this.m_txtWavelengthPort1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_txtWavelengthPort1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtWavelengthPort1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_txtWavelengthPort1.Location = new System.Drawing.Point(108, 274);
            this.m_txtWavelengthPort1.Multiline = true;
            this.m_txtWavelengthPort1.Name = "m_txtWavelengthPort1";
            this.m_txtWavelengthPort1.ReadOnly = true;
            this.m_txtWavelengthPort1.Size = new System.Drawing.Size(260, 22);
            this.m_txtWavelengthPort1.TabIndex = 191;
            this.m_txtWavelengthPort1.TabStop = false;
            this.m_txtWavelengthPort1.TextInputManager = null;
            // 
            // m_lblMode
            // 
            this.m_lblMode.AvsRegistrationName = "m_lblMode";
            this.m_lblMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_lblMode.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblMode.Location = new System.Drawing.Point(4, 299);
            this.m_lblMode.Name = "m_lblMode";
            this.m_lblMode.Size = new System.Drawing.Size(103, 50);
            this.m_lblMode.TabIndex = 190;
            this.m_lblMode.Text = "Mode";
            // 
            // m_lblWavelength
            // 
            this.m_lblWavelength.AvsRegistrationName = "m_lblWavelength";
            this.m_lblWavelength.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblWavelength.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblWavelength.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblWavelength.Location = new System.Drawing.Point(4, 274);
            this.m_lblWavelength.Name = "m_lblWavelength";
            this.m_lblWavelength.Size = new System.Drawing.Size(103, 22);
            this.m_lblWavelength.TabIndex = 189;
            this.m_lblWavelength.Text = "Wavelength";
            this.m_lblWavelength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtTypePort1
            // 
            this.m_txtTypePort1.AvsRegistrationName = "m_txtTypePort1";
            this.m_txtTypePort1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_txtTypePort1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtTypePort1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_txtTypePort1.Location = new System.Drawing.Point(108, 224);
            this.m_txtTypePort1.Multiline = true;
            this.m_txtTypePort1.Name = "m_txtTypePort1";
            this.m_txtTypePort1.ReadOnly = true;
            this.m_txtTypePort1.Size = new System.Drawing.Size(260, 50);
            this.m_txtTypePort1.TabIndex = 188;
            this.m_txtTypePort1.TabStop = false;
            this.m_txtTypePort1.TextInputManager = null;
            // 
            // m_lblType
            // 
            this.m_lblType.AvsRegistrationName = "m_lblType";
            this.m_lblType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_lblType.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblType.Location = new System.Drawing.Point(4, 224);
            this.m_lblType.Name = "m_lblType";
            this.m_lblType.Size = new System.Drawing.Size(103, 50);
            this.m_lblType.TabIndex = 187;
            this.m_lblType.Text = "Type";
            // 
            // m_txtSpeedPort1
            // 
            this.m_txtSpeedPort1.AvsRegistrationName = "m_txtSpeedPort1";
            this.m_txtSpeedPort1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_txtSpeedPort1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtSpeedPort1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_txtSpeedPort1.Location = new System.Drawing.Point(108, 174);
            this.m_txtSpeedPort1.Multiline = true;
            this.m_txtSpeedPort1.Name = "m_txtSpeedPort1";
            this.m_txtSpeedPort1.ReadOnly = true;
            this.m_txtSpeedPort1.Size = new System.Drawing.Size(260, 50);
            this.m_txtSpeedPort1.TabIndex = 186;
            this.m_txtSpeedPort1.TabStop = false;
            this.m_txtSpeedPort1.TextInputManager = null;
            // 
            // m_txtConnectorTypePort1
            // 
            this.m_txtConnectorTypePort1.AvsRegistrationName = "m_txtConnectorTypePort1";
            this.m_txtConnectorTypePort1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_txtConnectorTypePort1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtConnectorTypePort1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_txtConnectorTypePort1.Location = new System.Drawing.Point(108, 152);
            this.m_txtConnectorTypePort1.Multiline = true;
            this.m_txtConnectorTypePort1.Name = "m_txtConnectorTypePort1";
            this.m_txtConnectorTypePort1.ReadOnly = true;
            this.m_txtConnectorTypePort1.Size = new System.Drawing.Size(260, 22);
            this.m_txtConnectorTypePort1.TabIndex = 185;
            this.m_txtConnectorTypePort1.TabStop = false;
            this.m_txtConnectorTypePort1.TextInputManager = null;
            // 
            // m_lblSpeed
            // 
            this.m_lblSpeed.AvsRegistrationName = "m_lblSpeed";
            this.m_lblSpeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblSpeed.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblSpeed.Location = new System.Drawing.Point(4, 174);
            this.m_lblSpeed.Name = "m_lblSpeed";
            this.m_lblSpeed.Size = new System.Drawing.Size(103, 50);
            this.m_lblSpeed.TabIndex = 184;
            this.m_lblSpeed.Text = "Speed";
            // 
            // m_lblConnectorType
            // 
            this.m_lblConnectorType.AvsRegistrationName = "m_lblConnectorType";
            this.m_lblConnectorType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_lblConnectorType.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblConnectorType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblConnectorType.Location = new System.Drawing.Point(4, 152);
            this.m_lblConnectorType.Name = "m_lblConnectorType";
            this.m_lblConnectorType.Size = new System.Drawing.Size(103, 22);
            this.m_lblConnectorType.TabIndex = 183;
            this.m_lblConnectorType.Text = "Connector Type";
            this.m_lblConnectorType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtSerialNoPort1
            // 
            this.m_txtSerialNoPort1.AvsRegistrationName = "m_txtSerialNoPort1";
            this.m_txtSerialNoPort1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_txtSerialNoPort1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtSerialNoPort1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_txtSerialNoPort1.Location = new System.Drawing.Point(108, 108);
            this.m_txtSerialNoPort1.Multiline = true;
            this.m_txtSerialNoPort1.Name = "m_txtSerialNoPort1";
            this.m_txtSerialNoPort1.ReadOnly = true;
            this.m_txtSerialNoPort1.Size = new System.Drawing.Size(260, 22);
            this.m_txtSerialNoPort1.TabIndex = 182;
            this.m_txtSerialNoPort1.TabStop = false;
            this.m_txtSerialNoPort1.TextInputManager = null;
            // 
            // m_txtPartNoPort1
            // 
            this.m_txtPartNoPort1.AvsRegistrationName = "m_txtPartNoPort1";
            this.m_txtPartNoPort1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_txtPartNoPort1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtPartNoPort1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_txtPartNoPort1.Location = new System.Drawing.Point(108, 86);
            this.m_txtPartNoPort1.Multiline = true;
            this.m_txtPartNoPort1.Name = "m_txtPartNoPort1";
            this.m_txtPartNoPort1.ReadOnly = true;
            this.m_txtPartNoPort1.Size = new System.Drawing.Size(260, 22);
            this.m_txtPartNoPort1.TabIndex = 181;
            this.m_txtPartNoPort1.TabStop = false;
            this.m_txtPartNoPort1.TextInputManager = null;
            // 
            // m_lblSerialNumber
            // 
            this.m_lblSerialNumber.AvsRegistrationName = "m_lblSerialNumber";
            this.m_lblSerialNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_lblSerialNumber.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblSerialNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblSerialNumber.Location = new System.Drawing.Point(4, 108);
            this.m_lblSerialNumber.Name = "m_lblSerialNumber";
            this.m_lblSerialNumber.Size = new System.Drawing.Size(103, 22);
            this.m_lblSerialNumber.TabIndex = 180;
            this.m_lblSerialNumber.Text = "Serial Number";
            this.m_lblSerialNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtModuleIDPort1
            // 
            this.m_txtModuleIDPort1.AvsRegistrationName = "m_txtModuleIDPort1";
            this.m_txtModuleIDPort1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_txtModuleIDPort1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_txtModuleIDPort1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_txtModuleIDPort1.Location = new System.Drawing.Point(108, 42);
            this.m_txtModuleIDPort1.Multiline = true;
            this.m_txtModuleIDPort1.Name = "m_txtModuleIDPort1";
            this.m_txtModuleIDPort1.ReadOnly = true;
            this.m_txtModuleIDPort1.Size = new System.Drawing.Size(260, 22);
            this.m_txtModuleIDPort1.TabIndex = 179;
            this.m_txtModuleIDPort1.TabStop = false;
            this.m_txtModuleIDPort1.TextInputManager = null;
            // 
            // m_lblPartNumber
            // 
            this.m_lblPartNumber.AvsRegistrationName = "m_lblPartNumber";
            this.m_lblPartNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblPartNumber.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblPartNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblPartNumber.Location = new System.Drawing.Point(4, 86);
            this.m_lblPartNumber.Name = "m_lblPartNumber";
            this.m_lblPartNumber.Size = new System.Drawing.Size(103, 22);
            this.m_lblPartNumber.TabIndex = 178;
            this.m_lblPartNumber.Text = "Part Number";
            this.m_lblPartNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblVendorName
            // 
            this.m_lblVendorName.AvsRegistrationName = "m_lblVendorName";
            this.m_lblVendorName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_lblVendorName.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblVendorName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblVendorName.Location = new System.Drawing.Point(4, 64);
            this.m_lblVendorName.Name = "m_lblVendorName";
            this.m_lblVendorName.Size = new System.Drawing.Size(103, 22);
            this.m_lblVendorName.TabIndex = 177;
            this.m_lblVendorName.Text = "Vendor Name";
            this.m_lblVendorName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblModuleID
            // 
            this.m_lblModuleID.AvsRegistrationName = "m_lblModuleID";
            this.m_lblModuleID.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblModuleID.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblModuleID.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblModuleID.Location = new System.Drawing.Point(4, 42);
            this.m_lblModuleID.Name = "m_lblModuleID";
            this.m_lblModuleID.Size = new System.Drawing.Size(103, 22);
            this.m_lblModuleID.TabIndex = 176;
            this.m_lblModuleID.Text = "Module ID";
            this.m_lblModuleID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SfpPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_gbSfp);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Name = "SfpPage";
            this.Size = new System.Drawing.Size(666, 408);
            this.m_gbSfp.ResumeLayout(false);
            this.m_gbSfp.PerformLayout();
            this.m_pnlSFPPort2.ResumeLayout(false);
            this.m_pnlSFPPort2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Private fields

        /// <summary>
        /// Stays null here and is checked for null before it is disposed.
        /// </summary>
        private IContainer components;
        private XGroupBox m_gbSfp;
        /// <summary>
        /// Holds port 2's column. Its Visible flag is the only thing DualPortEnabled changes.
        /// </summary>
        private Panel m_pnlSFPPort2;
        private XTextBox m_txtVendorNamePort2;
        private XLabel m_lblVendorName;
        private XTextBox m_txtRevisionNoPort2;
        private XLabel m_lblRevisionNo;
        private XTextBox m_txtPort2;
        private XLabel m_lblMode;
        private XTextBox m_txtModuleIDPort2;
        private XLabel m_lblModuleID;
        private XTextBox m_txtModePort2;
        private XTextBox m_txtPartNoPort2;
        private XLabel m_lblPartNumber;
        private XTextBox m_txtWavelengthPort2;
        private XLabel m_lblWavelength;
        private XTextBox m_txtSerialNoPort2;
        private XLabel m_lblSerialNumber;
        private XTextBox m_txtTypePort2;
        private XLabel m_lblType;
        private XTextBox m_txtConnectorTypePort2;
        private XLabel m_lblConnectorType;
        private XTextBox m_txtSpeedPort2;
        private XLabel m_lblSpeed;
        private XTextBox m_txtPort1;
        private XLabel m_lblPort;
        private XTextBox m_txtRevisionNoPort1;
        private XTextBox m_txtVendorNamePort1;
        private XTextBox m_txtModePort1;
        private XTextBox m_txtWavelengthPort1;
        private XTextBox m_txtTypePort1;
        private XTextBox m_txtSpeedPort1;
        private XTextBox m_txtConnectorTypePort1;
        private XTextBox m_txtSerialNoPort1;
        private XTextBox m_txtPartNoPort1;
        private XTextBox m_txtModuleIDPort1;

        #endregion
    }
}
