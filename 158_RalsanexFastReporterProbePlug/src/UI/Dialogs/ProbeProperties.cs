/*
 * A settings dialog that lets the user pick which identifiers (cable ID, custom identifiers,
 * connector ID, location) are used when matching probe files. It keeps its state in the static
 * ProbeFileProcessing class. On Load the four checkboxes are filled by fixed list index from the
 * saved setting, or from defaults when nothing is saved. Any checkbox change enables Apply, and
 * that Enabled flag doubles as the "unsaved changes" marker. Apply and OK write the flags back in
 * the same index order, save them and refresh matching info. The dialog position is remembered on
 * OK and on closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ProbePlug.Classes;

namespace Ralsanex.FastReporter.ProbePlug.UI.Dialogs
{
    public class ProbeProperties : BaseForm
    {
        #region Private variables

        /// <summary>
        /// Holds the one instance handed out by CreateInstance; nothing in this class sets it back
        /// to null.
        /// </summary>
        private static ProbeProperties proberProperties;
        private System.ComponentModel.IContainer components;
        private TabControl tabPROBEProperties;
        private TabPage probeFileMatching;
        private CheckBox chkbxLocation;
        private CheckBox chkbxConnectorID;
        private CheckBox chkbxCableID;
        private CheckBox chkbxCustomIdentifers;
        private Label lblSelectIdentifiers;
        private Button btnIdentifiersDefault;
        private Button btnOK;
        private Button btnCancel;
        private Button btnApply;

        #endregion

        #region .ctor

        public ProbeProperties()
        {
            InitializeComponent();
            // Runs after InitializeComponent so a saved position replaces the designer's start
            // position.
            LoadProbeProperties();
            SetDpi(this);
        }

        #endregion

        #region Setting Dpi

        /// <summary>
        /// Each control is scaled one by one, so a newly added control must also be listed here.
        /// </summary>
        public override sealed void SetDpi(Form form)
        {
            DpiSetter.SetSizeAndLocation(this);
            DpiSetter.SetSizeAndLocation(tabPROBEProperties);
            DpiSetter.SetSizeAndLocation(probeFileMatching);
            DpiSetter.SetSizeAndLocation(btnIdentifiersDefault);
            DpiSetter.SetSizeAndLocation(chkbxLocation);
            DpiSetter.SetSizeAndLocation(chkbxConnectorID);
            DpiSetter.SetSizeAndLocation(chkbxCustomIdentifers);
            DpiSetter.SetSizeAndLocation(chkbxCableID);
            DpiSetter.SetSizeAndLocation(lblSelectIdentifiers);
            DpiSetter.SetSizeAndLocation(btnApply);
            DpiSetter.SetSizeAndLocation(btnCancel);
            DpiSetter.SetSizeAndLocation(btnOK);
        }

        #endregion

        #region File matching code

        private void btnIdentifiersDefault_Click(object sender, EventArgs e)
        {
            SetDefaultIdentifiersChecked();
            btnApply.Enabled = true;
        }
        /// <summary>
        /// Defaults are cable and custom identifiers on, connector and location off. Each Checked
        /// change raises CheckStateChanged, which enables Apply.
        /// </summary>
        private void SetDefaultIdentifiersChecked()
        {
            chkbxCustomIdentifers.Checked = true;
            chkbxCableID.Checked = true;
            chkbxConnectorID.Checked = false;
            chkbxLocation.Checked = false;
        }

        /// <summary>
        /// btnOK has DialogResult.OK, so the form closes after this handler runs, and FormClosing
        /// stores the location again.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            ApplyChangesOfIdentifiers();

            // Save location of Probe dialog
            ProbeFileProcessing.ProbePropertiesLocation = this.Location;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            ApplyChangesOfIdentifiers();
        }

        private void PROBEProperties_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Save location of Probe dialog
            ProbeFileProcessing.ProbePropertiesLocation = this.Location;
        }

        /// <summary>
        /// Indexes 0 to 3 map to cable, custom, connector and location, and must stay in step with
        /// ApplyChangesOfIdentifiers.
        /// </summary>
        private void PROBETestForm_Load(object sender, EventArgs e)
        {
            if (ProbeFileProcessing.ProbePlugSetting.IdentifiersStatusForMatching != null)
            {
                chkbxCableID.Checked = ((bool)ProbeFileProcessing.ProbePlugSetting.IdentifiersStatusForMatching[0]);
                chkbxCustomIdentifers.Checked = ((bool)ProbeFileProcessing.ProbePlugSetting.IdentifiersStatusForMatching[1]);
                chkbxConnectorID.Checked = ((bool)ProbeFileProcessing.ProbePlugSetting.IdentifiersStatusForMatching[2]);
                chkbxLocation.Checked = ((bool)ProbeFileProcessing.ProbePlugSetting.IdentifiersStatusForMatching[3]);
            }
            else
            {
                SetDefaultIdentifiersChecked(); // This is for setting default for the first time after installing FR.
            }
            // Filling the checkboxes above fires CheckStateChanged and enables Apply, so it is
            // disabled here to start with no pending changes.
            btnApply.Enabled = false;
        }

        private void LoadProbeProperties()
        {
            // Point.IsEmpty is true only for (0,0), so a position saved at exactly 0,0 is treated
            // as no saved position.
            if (!(ProbeFileProcessing.ProbePropertiesLocation.IsEmpty))
            {
                // Set form start position to manual for further location modification
                this.StartPosition = FormStartPosition.Manual;
                this.Location = ProbeFileProcessing.ProbePropertiesLocation;
            }
        }

        private void ApplyChangesOfIdentifiers()
        {
            // Nothing is saved unless Apply is enabled. For example, pressing OK with no checkbox
            // changed writes nothing.
            if (btnApply.Enabled)
            {
                // Clearing first and then inserting at 0..3 rebuilds the list in the fixed order
                // the Load handler reads.
                ProbeFileProcessing.IdentifiersStatusForMatching.Clear(); // It is must clear list first that way we can Save Identifiers List.
                ProbeFileProcessing.IdentifiersStatusForMatching.Insert(0, chkbxCableID.Checked);
                ProbeFileProcessing.IdentifiersStatusForMatching.Insert(1, chkbxCustomIdentifers.Checked);
                ProbeFileProcessing.IdentifiersStatusForMatching.Insert(2, chkbxConnectorID.Checked);
                ProbeFileProcessing.IdentifiersStatusForMatching.Insert(3, chkbxLocation.Checked);
            
                ProbeFileProcessing.SaveProbePropertiesCheckboxStatus();
                ProbeFileProcessing.UpdateMatchingInfo();
                btnApply.Enabled = false;
            }
        }

        /// <summary>
        /// Shared by the CheckStateChanged event of all four checkboxes.
        /// </summary>
        private void PROBEProperties_CheckedStateChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        #endregion

        private void chkbxLocation_CheckedChanged(object sender, EventArgs e)
        {

        }

        #region Public method

        /// <summary>
        /// Builds the dialog on the first call and returns that same object on every later call.
        /// </summary>
        public static ProbeProperties CreateInstance()
        {
            if (proberProperties == null)
            {
                proberProperties = new ProbeProperties();
            }
            return proberProperties;
        }

        #endregion

        #region Clean up any resources being used
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Texts and layout come from resources. btnCancel is the form's CancelButton with
        /// DialogResult.Cancel, so Esc or Cancel closes without applying.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof ( ProbeProperties ) );
            this.tabPROBEProperties = new System.Windows.Forms.TabControl();
            this.probeFileMatching = new System.Windows.Forms.TabPage();
            this.btnIdentifiersDefault = new System.Windows.Forms.Button();
            this.chkbxLocation = new System.Windows.Forms.CheckBox();
            this.lblSelectIdentifiers = new System.Windows.Forms.Label();
            this.chkbxConnectorID = new System.Windows.Forms.CheckBox();
            this.chkbxCustomIdentifers = new System.Windows.Forms.CheckBox();
            this.chkbxCableID = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.tabPROBEProperties.SuspendLayout();
            this.probeFileMatching.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPROBEProperties
            // 
            this.tabPROBEProperties.AccessibleDescription = null;
            this.tabPROBEProperties.AccessibleName = null;
            resources.ApplyResources(this.tabPROBEProperties, "tabPROBEProperties");
            this.tabPROBEProperties.BackgroundImage = null;
            this.tabPROBEProperties.Controls.Add(this.probeFileMatching);
            this.tabPROBEProperties.Font = null;
            this.tabPROBEProperties.Name = "tabPROBEProperties";
            this.tabPROBEProperties.SelectedIndex = 0;
            // 
            // probeFileMatching
            // 
            this.probeFileMatching.AccessibleDescription = null;
            this.probeFileMatching.AccessibleName = null;
            resources.ApplyResources(this.probeFileMatching, "probeFileMatching");
            this.probeFileMatching.BackgroundImage = null;
            this.probeFileMatching.Controls.Add(this.btnIdentifiersDefault);
            this.probeFileMatching.Controls.Add(this.chkbxLocation);
            this.probeFileMatching.Controls.Add(this.lblSelectIdentifiers);
            this.probeFileMatching.Controls.Add(this.chkbxConnectorID);
            this.probeFileMatching.Controls.Add(this.chkbxCustomIdentifers);
            this.probeFileMatching.Controls.Add(this.chkbxCableID);
            this.probeFileMatching.Font = null;
            this.probeFileMatching.Name = "probeFileMatching";
            this.probeFileMatching.UseVisualStyleBackColor = true;
            // 
            // btnIdentifiersDefault
            // 
            this.btnIdentifiersDefault.AccessibleDescription = null;
            this.btnIdentifiersDefault.AccessibleName = null;
            resources.ApplyResources(this.btnIdentifiersDefault, "btnIdentifiersDefault");
            this.btnIdentifiersDefault.BackgroundImage = null;
            this.btnIdentifiersDefault.Font = null;
            this.btnIdentifiersDefault.Name = "btnIdentifiersDefault";
            this.btnIdentifiersDefault.UseVisualStyleBackColor = true;
            this.btnIdentifiersDefault.Click += new System.EventHandler(this.btnIdentifiersDefault_Click);
            // 
            // chkbxLocation
            // 
            this.chkbxLocation.AccessibleDescription = null;
            this.chkbxLocation.AccessibleName = null;
            resources.ApplyResources(this.chkbxLocation, "chkbxLocation");
            this.chkbxLocation.BackgroundImage = null;
            this.chkbxLocation.Font = null;
            this.chkbxLocation.Name = "chkbxLocation";
            this.chkbxLocation.UseVisualStyleBackColor = true;
            this.chkbxLocation.CheckStateChanged += new System.EventHandler(this.PROBEProperties_CheckedStateChanged);
            this.chkbxLocation.CheckedChanged += new System.EventHandler(this.chkbxLocation_CheckedChanged);
            // 
            // lblSelectIdentifiers
            // 
            this.lblSelectIdentifiers.AccessibleDescription = null;
            this.lblSelectIdentifiers.AccessibleName = null;
            resources.ApplyResources(this.lblSelectIdentifiers, "lblSelectIdentifiers");
            this.lblSelectIdentifiers.Font = null;
            this.lblSelectIdentifiers.Name = "lblSelectIdentifiers";
            // 
            // chkbxConnectorID
            // 
            this.chkbxConnectorID.AccessibleDescription = null;
            this.chkbxConnectorID.AccessibleName = null;
            resources.ApplyResources(this.chkbxConnectorID, "chkbxConnectorID");
            this.chkbxConnectorID.BackgroundImage = null;
            this.chkbxConnectorID.Font = null;
            this.chkbxConnectorID.Name = "chkbxConnectorID";
            this.chkbxConnectorID.UseVisualStyleBackColor = true;
            this.chkbxConnectorID.CheckStateChanged += new System.EventHandler(this.PROBEProperties_CheckedStateChanged);
            // 
            // chkbxCustomIdentifers
            // 
            this.chkbxCustomIdentifers.AccessibleDescription = null;
            this.chkbxCustomIdentifers.AccessibleName = null;
            resources.ApplyResources(this.chkbxCustomIdentifers, "chkbxCustomIdentifers");
            this.chkbxCustomIdentifers.BackgroundImage = null;
            this.chkbxCustomIdentifers.Font = null;
            this.chkbxCustomIdentifers.Name = "chkbxCustomIdentifers";
            this.chkbxCustomIdentifers.UseVisualStyleBackColor = true;
            this.chkbxCustomIdentifers.CheckStateChanged += new System.EventHandler(this.PROBEProperties_CheckedStateChanged);
            // 
            // chkbxCableID
            // 
            this.chkbxCableID.AccessibleDescription = null;
            this.chkbxCableID.AccessibleName = null;
            resources.ApplyResources(this.chkbxCableID, "chkbxCableID");
            this.chkbxCableID.BackgroundImage = null;
            this.chkbxCableID.Font = null;
            this.chkbxCableID.Name = "chkbxCableID";
            this.chkbxCableID.UseVisualStyleBackColor = true;
            this.chkbxCableID.CheckStateChanged += new System.EventHandler(this.PROBEProperties_CheckedStateChanged);
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnApply
            // 
            this.btnApply.AccessibleDescription = null;
            this.btnApply.AccessibleName = null;
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.BackgroundImage = null;
            this.btnApply.Font = null;
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // ProbeProperties
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.tabPROBEProperties);
            this.Icon = null;
            this.Name = "ProbeProperties";
            this.Load += new System.EventHandler(this.PROBETestForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PROBEProperties_FormClosing);
            this.tabPROBEProperties.ResumeLayout(false);
            this.probeFileMatching.ResumeLayout(false);
            this.probeFileMatching.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
