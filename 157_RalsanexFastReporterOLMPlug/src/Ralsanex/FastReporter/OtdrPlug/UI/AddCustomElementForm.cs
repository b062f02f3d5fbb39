/*
 * A dialog that collects a custom element definition: a name of at most 12 characters, a basic
 * type from a drop-down, and an icon shown in a picture box. The type list is built on load. It
 * includes the unbalanced splitter only when the current measurement selection allows it or the
 * form serves a job validator. Choosing a type loads its stock icon, and Browse can load another
 * image without closing the dialog. When OK passes the name checks, the name, type, icon data and
 * icon location are exposed through properties for the caller.
 */
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.iOLM;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.OLMPlug;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.Olm;
using Ralsanex.Umm;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common;


namespace Ralsanex.FastReporter.OtdrPlug.UI {
    internal sealed class AddCustomElementForm : BaseForm {
        /// <summary>
        /// Set once by the constructor; when true, the unbalanced splitter type is offered whatever
        /// the selection.
        /// </summary>
        private readonly bool isJobValidatorOperation;
        private IContainer components;
        private TextBox txtElemenName;
        private Label lblBasicType;
        private Label lblElementName;
        private Button btnCancel;
        private Button btnOK;
        private ComboBox comboBoxBasicType;
        private Label lblIcon;
        private PictureBox picIcon;
        private Button btnBrowse;

        public AddCustomElementForm(bool isJobValidator) {
            InitializeComponent();
            this.txtElemenName.Focus();
            this.txtElemenName.MaxLength = 12;
            this.SetDpi(this);
            // The closing handler is what keeps the dialog open after Browse, whose button carries
            // a Cancel dialog result of its own.
            this.FormClosing += AddCustomElementForm_FormClosing;
            this.isJobValidatorOperation = isJobValidator;
        }

        /// <summary>
        /// Cancels the close when the result is Abort. Browse carries DialogResult.Cancel, which
        /// would close the form, and its click handler replaces that with Abort, so picking an icon
        /// leaves the dialog open.
        /// </summary>
        void AddCustomElementForm_FormClosing(object sender, FormClosingEventArgs e) {
            if (this.DialogResult == System.Windows.Forms.DialogResult.Abort) {
                e.Cancel = true;
            }

        }
        /// <summary>
        /// Set only by an accepted OK, from the raw text box contents, so it keeps the case and
        /// spaces that the name checks ignored.
        /// </summary>
        internal string ElementName {
            get;
            private set;
        }

        internal string BasicType {
            get;
            private set;
        }

        /// <summary>
        /// Built from the picture box image at OK time, whether that image is a stock icon or a
        /// browsed one.
        /// </summary>
        internal CustomElementDataCollection CustomElementData {
            get;
            private set;
        }

        internal string ElementIconLocation {
            get;
            set;
        }
        /// <summary>
        /// Checks a trimmed, lower-cased copy of the name. Empty or all-space input and the six
        /// built-in type names are rejected with a message, and the box is cleared. Since both
        /// sides are lower-cased, a built-in name typed in any case or with surrounding spaces is
        /// refused.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            string elementName = this.txtElemenName.Text.ToLower().Trim();

            if (string.IsNullOrEmpty(elementName)) {
                MessageBox.Show(
                                ServiceRepository.MainformService,
                                Ralsanex.FastReporter.iOLM.Properties.Resources.ElementNameEmpty_Message,
                                Application.ProductName,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                                MessageBoxDefaultButton.Button1);
                this.txtElemenName.Text = string.Empty;
                this.txtElemenName.Focus();
                return;
            } else if (elementName.Equals(Ralsanex.FastReporter.iOLM.Properties.Resources.ElementType_Connector.ToLower()) ||
                       elementName.Equals(Ralsanex.FastReporter.iOLM.Properties.Resources.ElementType_Splice.ToLower()) ||
                       elementName.Equals(Ralsanex.FastReporter.iOLM.Properties.Resources.Coupler.ToLower()) ||
                       elementName.Equals(Ralsanex.FastReporter.iOLM.Properties.Resources.ElementType_OutOfRange.ToLower()) ||
                       elementName.Equals(Ralsanex.FastReporter.iOLM.Properties.Resources.ElementType_Splitter.ToLower()) ||
                       elementName.Equals(Ralsanex.FastReporter.iOLM.Properties.Resources.ELEMENTTYPE_MICROBEND.ToLower())) {
                MessageBox.Show(
                            ServiceRepository.MainformService,
                            Ralsanex.FastReporter.iOLM.Properties.Resources.StandardElementName_Message,
                            Application.ProductName,
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.txtElemenName.Text = string.Empty;
                return;
            }

            // OK has no dialog result of its own, so the form closes only when this branch sets
            // DialogResult.OK; a rejected name leaves it open.
            if (this.txtElemenName.Text != null && this.comboBoxBasicType != null) {
                this.DialogResult = DialogResult.OK;
                this.ElementName = txtElemenName.Text;
                this.BasicType = this.comboBoxBasicType.Text;
                // Icon data and location are read from the picture box as it is now, so they
                // follow the last image loaded.
                this.CustomElementData = CustomElementDataUtility.CustomElementsDataFromImage(this.picIcon.Image);
                this.ElementIconLocation = picIcon.ImageLocation;
            }
        }

        private void txtElementName_KeyPress(object sender, KeyPressEventArgs e) {
            // The asterisk can never be typed into the name.
            if (e.KeyChar == '*') {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Escape cancels from the text box, and Enter runs the same checks as clicking OK.
        /// </summary>
        private void txtElementName_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape) {
                this.DialogResult = DialogResult.Cancel;
            } else if (e.KeyCode == Keys.Enter) {
                btnOK_Click(this.btnOK, e);
            }
        }

        private void AddCustomElementForm_Shown(object sender, EventArgs e) {
            this.txtElemenName.Focus();
        }

        /// <summary>
        /// Starts from four basic types; the unbalanced splitter is appended when the caller passes
        /// true or the form serves a job validator.
        /// </summary>
        private List<string> GetComboListElements(bool supportUnbalancedSplitter) {

            List<string> typeList = new List<string> { Ralsanex.FastReporter.iOLM.Properties.Resources.ElementType_Connector,
                                                        Ralsanex.FastReporter.iOLM.Properties.Resources.ElementType_Splice,
                                                        Ralsanex.FastReporter.iOLM.Properties.Resources.Coupler,
                                                        Ralsanex.FastReporter.iOLM.Properties.Resources.ElementType_Splitter
            };

            if (supportUnbalancedSplitter || this.isJobValidatorOperation) {
                typeList.Add(Ralsanex.FastReporter.iOLM.Properties.Resources.UnbalancedSplitter);
            }

            return typeList;
        }

        private void AddCustomElementForm_Load(object sender, EventArgs e) {

            List<string> listElementType = this.GetComboListElements(SupportCustomUnbalancedSplitter());
            this.comboBoxBasicType.Items.Clear();
            // The list of strings is bound with no value member, so SelectedValue in the selection
            // handler is the type text itself.
            this.comboBoxBasicType.DataSource = listElementType;
        }

        /// <summary>
        /// Decides from the current selection whether the unbalanced splitter type may be offered.
        /// A measurement type containing BDR, or a selected unbalanced splitter measurement, blocks
        /// it. If any selected measurement has the OLM config type, that block alone decides.
        /// Otherwise the type is offered only when no selected reader is multimode. For example,
        /// one config measurement and no BDR gives true, while one multimode non-config measurement
        /// gives false.
        /// </summary>
        public static bool SupportCustomUnbalancedSplitter() {
            bool isOlmBdrMeasurementSelected = ((IMeasurementSelectionService)ServiceRepository.MeasurementWindowServices).SelectedMeasurements
                                                            .Where(measurement => measurement.MeasurementType.Contains("BDR")).Count() > 0 || OlmFileProcessing.IsUnbalancedSplitterMeasurementSelected();

            if (((IMeasurementSelectionService)ServiceRepository.MeasurementWindowServices).SelectedMeasurements
                                                            .Where(measurement => measurement.MeasurementType.Equals(Resources.MeasurementTypeIOLM_Config)).Count() > 0) {
                return !isOlmBdrMeasurementSelected;
            }

            if (!isOlmBdrMeasurementSelected) {
                bool isUssSupported = !((IMeasurementSelectionService)ServiceRepository.MeasurementWindowServices).SelectedMeasurements
                                                                .Select(measurement => measurement.MeasurementReaderObject as IMeasure)
                                                                .Any(OtdrOlmConversionHelper.IsMultiModeMeasurement);
                return isUssSupported;
            }
            return false;
        }

        private void btnBrowse_Click(object sender, EventArgs e) {
            // Replacing the button's Cancel result with Abort is what the closing handler keys on.
            this.DialogResult = DialogResult.Abort;
            string elementIconPath = CustomElementDataUtility.GetImagePath();

            // An empty path from the image picker leaves the current icon in place.
            if (!string.IsNullOrEmpty(elementIconPath)) {
                this.picIcon.Load(elementIconPath);
            }
        }

        private void comboBoxBasicType_SelectedIndexChanged(object sender, EventArgs e) {
            // When no icon file exists for the chosen type, the previous image stays in the
            // picture box.
            string fileName = CustomElementDataUtility.GetElementIcon((string)this.comboBoxBasicType.SelectedValue);

            if (File.Exists(fileName)) {
                this.picIcon.Load(fileName);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Cancel closes both through its dialog result and as the form's CancelButton. OK has no
        /// dialog result and relies on its click handler. Texts and positions come from the form's
        /// resources.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddCustomElementForm));
            this.txtElemenName = new TextBox();
            this.lblBasicType = new Label();
            this.lblElementName = new Label();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.comboBoxBasicType = new ComboBox();
            this.lblIcon = new Label();
            this.picIcon = new PictureBox();
            this.btnBrowse = new Button();
            ((ISupportInitialize)this.picIcon).BeginInit();
            this.SuspendLayout();
            // 
            // txtElemenName
            // 
            resources.ApplyResources(this.txtElemenName, "txtElemenName");
            this.txtElemenName.Name = "txtElemenName";
            this.txtElemenName.KeyDown += new KeyEventHandler(this.txtElementName_KeyDown);
            this.txtElemenName.KeyPress += new KeyPressEventHandler(this.txtElementName_KeyPress);
            // 
            // lblBasicType
            // 
            resources.ApplyResources(this.lblBasicType, "lblBasicType");
            this.lblBasicType.Name = "lblBasicType";
            // 
            // lblElementName
            // 
            resources.ApplyResources(this.lblElementName, "lblElementName");
            this.lblElementName.Name = "lblElementName";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // comboBoxBasicType
            // 
            resources.ApplyResources(this.comboBoxBasicType, "comboBoxBasicType");
            this.comboBoxBasicType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxBasicType.FormattingEnabled = true;
            this.comboBoxBasicType.Name = "comboBoxBasicType";
            this.comboBoxBasicType.SelectedIndexChanged += new EventHandler(this.comboBoxBasicType_SelectedIndexChanged);
            // 
            // lblIcon
            // 
            resources.ApplyResources(this.lblIcon, "lblIcon");
            this.lblIcon.Name = "lblIcon";
            // 
            // picIcon
            // 
            resources.ApplyResources(this.picIcon, "picIcon");
            this.picIcon.Name = "picIcon";
            this.picIcon.TabStop = false;
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.DialogResult = DialogResult.Cancel;
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            // 
            // AddCustomElementForm
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.picIcon);
            this.Controls.Add(this.lblIcon);
            this.Controls.Add(this.comboBoxBasicType);
            this.Controls.Add(this.txtElemenName);
            this.Controls.Add(this.lblBasicType);
            this.Controls.Add(this.lblElementName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Name = "AddCustomElementForm";
            this.Load += new EventHandler(this.AddCustomElementForm_Load);
            this.Shown += new EventHandler(this.AddCustomElementForm_Shown);
            ((ISupportInitialize)this.picIcon).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
