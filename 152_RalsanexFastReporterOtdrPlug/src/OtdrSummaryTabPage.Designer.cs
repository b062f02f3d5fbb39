using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Common.UI.Controls;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using static Ralsanex.FastReporter.Common.Utilities;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.OtdrPlug.UI;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.Classes;
using Ralsanex.FastReporter.Otdr.Contracts;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrPlug.Supporting_Classes;
using Ralsanex.FastReporter.Otdr.AXS;
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.Otdr.Classes;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrPlug.Views;
using Ralsanex.Otdr;
using Ralsanex.Olm.UI.LinkView;
using Ralsanex.Otdr.Parsers.api;
using Ralsanex.Otdr.Parsers.Interfaces;
using Ralsanex.Olm.Enumerations;
using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
using Path = System.IO.Path;

namespace Ralsanex.FastReporter.OtdrPlug
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class OtdrSummaryTabPage : TabPage, ITabPage
    {
        /// <summary>
        /// stores the selected measurements
        /// </summary>
        public static List<IMeasurement> SelectedMeasurements { get; private set; } = new List<IMeasurement>();

        /// <summary>
        /// Gets or sets a value indicating whether this instance is update required.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is update required; otherwise, <c>false</c>.
        /// </value>
        public bool IsUpdateRequired { get; set; } = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="OtdrSummaryTabPage" /> class.
        /// </summary>
        /// <param name="measurements">The measurements.</param>
        public OtdrSummaryTabPage(List<IMeasurement> measurements)
        {
            InitializeComponent();

            //Larger button size when the revert button text is long
            btnRetrieveTestSettings.Size = Resource.ButtonText_RevertToFileTestSettings.Length > 29
                ? new Size(150, 35)
                : new Size(150, 23);

            if (btnRetrieveTestSettings.Size.Equals(new Size(150, 35)))
                btnFactorySettings.Size = new Size(150, 35);

            new DpiSettings().GetControlSettings(this);
            SetStateOfRevertFileTestSettingsButton(measurements);
        }
        
        /// <summary>
        /// Releases the unmanaged resources used by the Control and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the summary groups.
        /// </summary>
        private void BuildSummaryGroups(List<IMeasurement> measurements)
        {
            GroupCollection resultsGroupList = new GroupCollection();
            GroupCollection testParameterGroupList = new GroupCollection();
            GroupCollection testSettingsGroupList = new GroupCollection();

            FillSummaryGroups(measurements, resultsGroupList, testParameterGroupList, testSettingsGroupList);

            Groups resultsGroup = new Groups(Resource.Results, resultsGroupList);
            Groups testParameterGroup = new Groups(Resource.TestParameter, testParameterGroupList);
            Groups testSettingsGroup = new Groups(Resource.TestSettings, testSettingsGroupList);

            SetDataSource(resultsGroup, testParameterGroup, testSettingsGroup);
            BuildSplitterDetectionThresholds(measurements);
        }

        private void BuildSplitterDetectionThresholds(List<IMeasurement> measurements)
        {
            var isOtdrOnlyFiles = measurements.TrueForAll(m => m.MeasurementType == "OTDR");
            var isMultiModeFile = IsMultiMode(measurements);
            chkSplitterthresholds.Enabled = isOtdrOnlyFiles && !isMultiModeFile;
            chkSplitterthresholds.CheckState = SplitterDetection.BuildSplitterDetectionThresholdsCheckState(measurements) ?? CheckState.Unchecked;
            txtSplitterDetection.Enabled = this.chkSplitterthresholds.Enabled && this.chkSplitterthresholds.Checked;
            txtSplitterDetection.Text = BaseSplitterDetection.BuildSplitterDetectionThresholdsValue(measurements);
            txtSplitterDetection.Tag = new SplitterDetectionValues(txtSplitterDetection.Text, measurements);
        }

        private static bool IsMultiMode(List<IMeasurement> measurements)
        {
            var isMultiMode = false;
            foreach (var measurement in measurements)
            {
                var trace = measurement.MeasurementReaderObject as SinglePulseTrace;
                if (trace == null) continue;

                if (PhysicalFiberCharacteristics.IsMultiModeFiber(trace.FirstPhysicalFiberCharacteristics.FiberCode))
                {
                    isMultiMode = true;
                    break;
                }

            }
            return isMultiMode;
        }

        /// <summary>
        /// updates the data shown on the tabpage depends on the measurements selected
        /// </summary>
        /// <param name="measurement">Selected Measurements</param>
        public void UpdateTabPage(List<IMeasurement> measurement)
        {
            if (measurement.Any(axsMeasurement => axsMeasurement is AxsMeasurement))
            {
                this.grdResults.AutoScroll(ScrollPosition.Horizontal);
                this.grdTestSettings.AutoScroll(ScrollPosition.Horizontal);
                this.grdResults.PassColorStyle = ColorStyle.Normal;
                this.chkSplitterthresholds.Visible = false;
                this.pnlSplitterDetection.Visible = false;
            }
            else
            {
                this.grdResults.PassColorStyle = ColorStyle.Green;
                this.chkSplitterthresholds.Visible = true;
                this.pnlSplitterDetection.Visible = true;
            }

            this.AutoScroll = false;
            this.Update();
            InitTabPage(measurement);
            IsUpdateRequired = false;
            new DpiSettings().SetControlSettings(this);
            this.AutoScroll = true;
            SetStateOfRevertFileTestSettingsButton(measurement);
        }

        /// <summary>
        /// Updates the summary results and test parameters.
        /// </summary>
        /// <param name="measurements">The measurements.</param>
        public void UpdateSummaryResultsAndTestParameters(List<IMeasurement> measurements)
        {
            GroupCollection resultsGroupList = new GroupCollection();
            GroupCollection testParameterGroupList = new GroupCollection();
            GroupCollection testSettingsGroupList = new GroupCollection();

            foreach (IMeasurement measurement in measurements)
            {
                if (measurement.MeasurementData != null && measurement.MeasurementData[Resource.Summary] != null)
                {
                    resultsGroupList.Add(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results]);
                    testParameterGroupList.Add(FillTestParameterFieldList(measurement.MeasurementData[Resource.Summary].GroupsList[1].Fields));
                    testSettingsGroupList.Add(measurement.MeasurementData[Resource.Summary].GroupsList[2]);
                }
            }

            Groups resultsGroup = new Groups(Resource.Results, resultsGroupList);
            Groups testParameterGroup = new Groups(Resource.TestParameter, testParameterGroupList);
            Groups testSettingsGroup = new Groups(Resource.TestSettings, testSettingsGroupList);

            if (grdResults == null) return;

            grdResults.SetData(resultsGroup, MinimumRowCount, false, true);
            grdTestParameter.SetData(testParameterGroup, MinimumRowCount, false, false);
            grdTestSettings.SetData(testSettingsGroup, MinimumRowCount, makeReadOnlyIfLiteReporter(measurements), false);

        }

        /// <summary>
        /// Updates the results grid.
        /// </summary>
        /// <param name="measurements">Selected measurements.</param>
        public void UpdateResultsGrid(List<IMeasurement> measurements)
        {
            if (grdResults == null) return;

            GroupCollection resultsGroupList = new GroupCollection();

            foreach (IMeasurement measurement in measurements)
            {
                if (measurement.MeasurementData != null && measurement.MeasurementData[Resource.Summary] != null)
                {
                    resultsGroupList.Add(measurement.MeasurementData[Resource.Summary].GroupsList[Resource.Results]);
                }
            }

            Groups resultsGroup = new Groups(Resource.Results, resultsGroupList);
            grdResults.SetData(resultsGroup, MinimumRowCount, false, true);
        }

        #region Component Designer generated code

        /// <summary>
        /// Instantiate objects of summary grid to display items.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OtdrSummaryTabPage));
            this.grdResults = new BaseGrid();
            this.grdTestParameter = new BaseGrid();
            this.grdTestSettings = new BaseGrid();
            this.lblOtdr = new Label();
            this.tabLayoutPanel = new TableLayoutPanel();
            this.btnRetrieveTestSettings = new Button();
            this.chkSplitterthresholds = new CheckBox();
            this.txtSplitterDetection = new TextBox();
            this.pnlSplitterDetection = new Panel();
            btnFactorySettings = new Button();
            pnlSplitterDetection.SuspendLayout();
            SuspendLayout();
            // 
            // grdResults
            // 
            grdResults.Font = new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            grdResults.Location = new Point(11, 35);
            grdResults.Margin = new Padding(4);
            grdResults.Name = "grdResults";
            grdResults.Size = new Size(278, 165);
            grdResults.TabIndex = 3;
            // 
            // grdTestParameter
            // 
            grdTestParameter.Location = new Point(299, 35);
            grdTestParameter.Margin = new Padding(4);
            grdTestParameter.Name = "grdTestParameter";
            grdTestParameter.Size = new Size(213, 165);
            // 
            // grdTestSettings
            // 
            grdTestSettings.Location = new Point(522, 35);
            grdTestSettings.Margin = new Padding(4);
            grdTestSettings.Name = "grdTestSettings";
            grdTestSettings.Size = new Size(335, 165);
            grdTestSettings.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            grdTestSettings.FieldEdited += new UpdatedFieldsEventHandler(grdTestSettings_FieldEdited);
            grdTestSettings.CellButtonClick += grdTestSettings_CellButtonClick;
            // 
            // lblOtdr
            // 
            lblOtdr.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            lblOtdr.Location = new Point(9, 5);
            lblOtdr.Margin = new Padding(0, 3, 0, 3);
            lblOtdr.Name = "lblOtdr";
            lblOtdr.Size = new Size(100, 23);
            lblOtdr.TabIndex = 0;
            // 
            // tabLayoutPanel
            // 
            tabLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tabLayoutPanel.Dock = DockStyle.Fill;
            tabLayoutPanel.Location = new Point(0, 0);
            tabLayoutPanel.Name = "tabLayoutPanel";
            tabLayoutPanel.Size = new Size(880, 254);
            tabLayoutPanel.TabIndex = 4;
            // 
            // btnRetrieveTestSettings
            // 
            btnRetrieveTestSettings.Location = new Point(700, 216);
            btnRetrieveTestSettings.Name = "btnRetrieveTestSettings";
            btnRetrieveTestSettings.Size = new Size(229, 26);
            btnRetrieveTestSettings.TabIndex = 0;
            btnRetrieveTestSettings.Text = Resource.ButtonText_RevertToFileTestSettings;
            btnRetrieveTestSettings.UseVisualStyleBackColor = true;
            btnRetrieveTestSettings.Click += new EventHandler(BtnRetrieveTestSettingsClick);
            // 
            // chkSplitterthresholds
            // 
            this.chkSplitterthresholds.AutoSize = true;
            this.chkSplitterthresholds.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSplitterthresholds.Left = grdTestSettings.Left + 3;
            this.chkSplitterthresholds.Top = grdTestSettings.Top + (int) ((grdTestSettings.Height / (double) 9) * 5) + 2;
            this.chkSplitterthresholds.Name = "chkSplitterthresholds";
            this.chkSplitterthresholds.Size = new Size(193, 23);
            this.chkSplitterthresholds.TabIndex = 5;
            this.chkSplitterthresholds.UseVisualStyleBackColor = true;
            this.chkSplitterthresholds.AutoCheck = true;
            this.chkSplitterthresholds.BackColor = System.Drawing.Color.LightGray;
            this.chkSplitterthresholds.Click += new System.EventHandler(this.ChkSplitterThresholds_Click);
            // 
            // txtSplitterDetection
            // 
            this.txtSplitterDetection.Location = new System.Drawing.Point(3, 2);
            this.txtSplitterDetection.Name = "txtSplitterDetection";
            this.txtSplitterDetection.Size = new System.Drawing.Size(159, 17);
            this.txtSplitterDetection.TabIndex = 6;
            this.txtSplitterDetection.BorderStyle = BorderStyle.None;
            this.txtSplitterDetection.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.txtSplitterDetection.Validating += new System.ComponentModel.CancelEventHandler(this.TxtSplitterDetection_Validating);
            this.txtSplitterDetection.GotFocus += new System.EventHandler(this.TxtSplitterDetection_GotFocus);
            this.txtSplitterDetection.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtSplitterDetection_KeyPress);
            this.txtSplitterDetection.EnabledChanged += new System.EventHandler(this.TxtSplitterDetection_EnabledChanged);
            this.txtSplitterDetection.Click += new System.EventHandler(this.TxtSplitterDetection_Click);
            this.txtSplitterDetection.Enter += new System.EventHandler(this.TxtSplitterDetection_Enter);
            // 
            // pnlSplitterDetection
            // 
            this.pnlSplitterDetection.Controls.Add(this.txtSplitterDetection);
            this.pnlSplitterDetection.Name = "pnlSplitterDetection";
            this.pnlSplitterDetection.Location = new System.Drawing.Point(693, 126);
            this.pnlSplitterDetection.Size = new System.Drawing.Size(162, 17);
            // 
            // btnFactorySettings
            // 
            btnFactorySettings.Location = new Point(542, 216);
            btnFactorySettings.Name = "btnFactorySettings";
            btnFactorySettings.Size = new Size(150, 23);
            btnFactorySettings.TabIndex = 8;
            btnFactorySettings.Text = Resource.ButtonText_RevertToFactorySettings;
            btnFactorySettings.UseVisualStyleBackColor = true;
            btnFactorySettings.Click += new EventHandler(btnFactorySettings_Click);
            // 
            // OtdrSummaryTabPage
            // 
            resources.ApplyResources(this, "this");
            AutoScroll = true;
            Controls.Add(btnFactorySettings);
            Controls.Add(this.pnlSplitterDetection);
            Controls.Add(this.chkSplitterthresholds);
            Controls.Add(lblOtdr);
            Controls.Add(grdTestSettings);
            Controls.Add(grdTestParameter);
            Controls.Add(grdResults);
            Controls.Add(this.btnRetrieveTestSettings);
            Controls.Add(tabLayoutPanel);
            Size = new Size(880, 254);
            Name = "Summary";
            Padding = new Padding(0, 0, 0, 0);
            Margin = new Padding(3, 3, 3, 3);
            Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.pnlSplitterDetection.ResumeLayout(false);
            this.pnlSplitterDetection.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private void TxtSplitterDetection_Enter(object sender, EventArgs e)
        {
            var valueToBeRetain = string.Empty;
            var splitterDetectionValues = this.txtSplitterDetection.Tag as SplitterDetectionValues;
            if (splitterDetectionValues != null) valueToBeRetain = splitterDetectionValues.SplitterValue;

            if (ServiceRepository.FeatureController.Mode == 0 &&
                ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                var trialMessage = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                trialMessage.ShowMessage();
                this.txtSplitterDetection.Text = valueToBeRetain;
            }
        }

        private void TxtSplitterDetection_Click(object sender, EventArgs e)
        {
            var valueToBeRetain = string.Empty;
            var splitterDetectionValues = this.txtSplitterDetection.Tag as SplitterDetectionValues;
            if (splitterDetectionValues != null) valueToBeRetain = splitterDetectionValues.SplitterValue;

            if (ServiceRepository.FeatureController.Mode == 0 &&
                ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                var trialMessage = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                trialMessage.ShowMessage();
                this.txtSplitterDetection.Text = valueToBeRetain;
            }
        }

        private void TxtSplitterDetection_EnabledChanged(object sender, EventArgs e)
        {
            if (this.txtSplitterDetection.Enabled)
            {
                this.txtSplitterDetection.BackColor = Color.White;
                this.pnlSplitterDetection.BackColor = Color.White;
            }
            else
            {
                this.txtSplitterDetection.BackColor = Color.LightGray;
                this.pnlSplitterDetection.BackColor = Color.LightGray;
            }
        }

        private void TxtSplitterDetection_KeyPress(object sender, KeyPressEventArgs e)
        {
            var valueToBeRetained = string.Empty;
            var splitterDetectionValues = this.txtSplitterDetection.Tag as SplitterDetectionValues;
            if (splitterDetectionValues != null) valueToBeRetained = splitterDetectionValues.SplitterValue;

            if (ServiceRepository.FeatureController.Mode == 0 &&
                ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                var trialMessage = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                trialMessage.ShowMessage();
                this.txtSplitterDetection.Text = valueToBeRetained;
                e.Handled = true;
            }
            else
            {
                if (e.KeyChar == '\r')
                {
                    System.Windows.Forms.SendKeys.Send("{Tab}");
                }
                else if (e.KeyChar == ((char)27))
                {
                    var splitterDetectionValues1 = this.txtSplitterDetection.Tag as SplitterDetectionValues;
                    if (splitterDetectionValues1 != null) this.txtSplitterDetection.Text = splitterDetectionValues1.SplitterValue;

                    System.Windows.Forms.SendKeys.Send("{Tab}");
                }
            }
        }

        private void ChkSplitterThresholds_Click(object sender, EventArgs e)
        {
            if (ServiceRepository.FeatureController.Mode == 0 &&
                ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                UpdateTabPage(ServiceRepository.MeasurementWindowServices.SelectedMeasurements); //to make the checkbox state retain
                var trialMessage = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                trialMessage.ShowMessage();
            }
            else
            {
                this.txtSplitterDetection.Enabled = this.chkSplitterthresholds.CheckState == CheckState.Checked;
                UpdateMeasurements(new Field("SplitterDetectionThreshold", chkSplitterthresholds.Checked));
            }
        }

        private void TxtSplitterDetection_GotFocus(object sender, EventArgs e)
        {
            this.txtSplitterDetection.Text = this.txtSplitterDetection.Text.Contains(";")
                ? string.Empty
                : this.txtSplitterDetection.Text.TrimEnd("dB".ToCharArray()).Trim();
        }

        private void TxtSplitterDetection_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var textBox = sender as TextBox;
            if (textBox == null) return;

            var tagDetails = textBox.Tag as SplitterDetectionValues;
            if (tagDetails == null) return;

            if (tagDetails.SplitterValue == textBox.Text) return;

            if (string.IsNullOrEmpty(textBox.Text) && tagDetails.SplitterValue.Contains(";"))
            {
                textBox.Text = tagDetails.SplitterValue;
                return;
            }

            double newSplitterThresholdValue;
            string message;
            if (double.TryParse(textBox.Text, out newSplitterThresholdValue))
            {
                if (newSplitterThresholdValue >= tagDetails.MinValue && newSplitterThresholdValue <= tagDetails.MaxValue)
                {
                    if (newSplitterThresholdValue > tagDetails.MinEndOfFiberDetectionValue)
                    {
                        message = string.Format(Ralsanex.FastReporter.Common.Properties.Resources.MsgBox_ValueMustBeLessThan, Resource.SplitterLossDetection, Resource.End_Of_Fiber_Threshold,
                            tagDetails.MinEndOfFiberDetectionValue.ToString("F" + OtdrProperties.CreateInstance().LossPrecisionValue));
                    }
                    else if (newSplitterThresholdValue < tagDetails.MaxSpliceLossDetectionValue)
                    {
                        message = string.Format(Ralsanex.FastReporter.Common.Properties.Resources.MsgBox_ValueMustBeGraterThan, Resource.SplitterLossDetection, Resource.Splice_Loss_Threshold,
                            tagDetails.MaxSpliceLossDetectionValue.ToString("F" + OtdrProperties.CreateInstance().LossPrecisionValue));
                    }
                    else
                    {
                        textBox.Text = newSplitterThresholdValue.ToString("F" + OtdrProperties.CreateInstance().LossPrecisionValue);
                        UpdateMeasurements(new Field("Splitter Detection Threshold Value", newSplitterThresholdValue));
                        return;
                    }
                }
                else
                {
                    message = string.Format(Ralsanex.FastReporter.Common.Properties.Resources.InvalidRange_Message, Resource.SplitterLossDetection, tagDetails.MinValue.ToString("F" + OtdrProperties.CreateInstance().LossPrecisionValue),
                        tagDetails.MaxValue.ToString("F" + OtdrProperties.CreateInstance().LossPrecisionValue));
                }
            }
            else
            {
                message = Ralsanex.FastReporter.Common.Properties.Resources.InvalidValue;
            }

            MessageBox.Show(this, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            if (tagDetails.SplitterValue.Contains(";"))
            {
                textBox.Text = tagDetails.SplitterValue.Split(";".ToCharArray())[0];
                newSplitterThresholdValue = Convert.ToDouble(textBox.Text);
                textBox.Text = newSplitterThresholdValue.ToString("F" + OtdrProperties.CreateInstance().LossPrecisionValue);
                UpdateMeasurements(new Field("Splitter Detection Threshold Value", newSplitterThresholdValue));
            }
            else textBox.Text = tagDetails.SplitterValue;
        }

        private static void UpdateMeasurements(Field splitterField)
        {
            var updatedMeasurements = new List<IMeasurement>();
            foreach (var file in ServiceRepository.FilesWindowServices.SelectedFiles)
            {
                foreach (IMeasurement measurement in file.Measurements)
                {
                    measurement.UpdateMeasurements(splitterField);
                }
                updatedMeasurements.AddRange(file.Measurements);
            }
            OtdrFileProcessing.RefreshOtdrPages(updatedMeasurements, true, true, false);
        }

        /// <summary>
        /// Handles the CellButtonClick event of the grdTestSettings control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="C1.Win.C1FlexGrid.RowColEventArgs"/> instance containing the event data.</param>
        private static void grdTestSettings_CellButtonClick(object sender, RowColEventArgs e)
        {
            if (ServiceRepository.FeatureController.Mode == 0 && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                var trialMessage = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                trialMessage.ShowMessage();
                return;
            }

            SetIorByDistance setIorByDistanceView = new SetIorByDistance();
            setIorByDistanceView.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
        }
        

        /// <summary>
        /// Updates the measurements related to all the summary grids
        /// </summary>
        /// <param name="sender">measurement file passed from the navigator</param>
        /// <param name="e">updated field passed from the navigator</param>
        private static void grdTestSettings_FieldEdited(object sender, UpdatedFieldsEventArgs e)
        {
            List<ITestFile> updatedFiles = new List<ITestFile>();
            List<IMeasurement> updatedMeasurements = new List<IMeasurement>();
            IMeasurementWindowServices measurementWindowServices = ServiceRepository.GetService<IMeasurementWindowServices>();
            IFileWindowServices fileWindowServices = ServiceRepository.GetService<IFileWindowServices>();

            bool rearrangeSpanEnd = false;

            ActivityBar progressBar = null;
            if (measurementWindowServices.SelectedMeasurements.Count > 35)
                progressBar = new ActivityBar(Resource.ActivityBarMessage);

            MessageDialog message;
            if ((e.Fields[0].Name == "End-of-fiber threshold") &&
                (MessageBox.Show(Resource.Message_ResetSpanEndPositionForNewThreshold, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
                rearrangeSpanEnd = true;

            if (e.Fields[0].Name == "FiberSize") //Fiber Size
            {
                bool applyFiberRecommendations = (MessageBox.Show(Resource.Message_ApplyFiberSize + "\n\n" + Resource.Message_ApplyFiberRecommendations, Application.ProductName, MessageBoxButtons.YesNo) == DialogResult.Yes);
                bool isSingleFile = false;
                bool okToAll = false;
                if (fileWindowServices.SelectedFiles.Count == 1 && fileWindowServices.SelectedFiles[0].Measurements.Count == 1)
                    isSingleFile = true;
                foreach (ITestFile testFile in fileWindowServices.SelectedFiles)
                {
                    foreach (var measurement in testFile.Measurements)
                    {
                        try
                        {
                            OtdrMeasurement OtdrMeasurement = measurement as OtdrMeasurement;
                            if (OtdrMeasurement == null) continue;
                            OtdrMeasurement.UpdateMeasurements(e.Fields[0], applyFiberRecommendations);
                            updatedMeasurements.Add(OtdrMeasurement);
                        }
                        catch (Exception ex)
                        {
                            if (!okToAll)
                            {
                                string errMessage = string.Format(Resource.Message_ModifyFiberSizeError, Path.GetFileName(measurement.TestFile.FileName));
                                if (!isSingleFile)
                                    message = new MessageDialog(SystemIcons.Error, Application.ProductName, errMessage, Resource.OK
                                                , new string[] { Resource.OK, Resource.OkToAll });
                                else
                                    message = new MessageDialog(SystemIcons.Error, Application.ProductName, errMessage,
                                                Resource.OK, new string[] { Resource.OK });
                                if (message != null)
                                    message.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                                if (message.SelectedButtonText.Equals(Resource.OkToAll))
                                    okToAll = true;
                            }
                            continue;
                        }
                    }
                }

                OtdrFileProcessing.RefreshOtdrPages(updatedMeasurements, true, true, false);

            }
            else
            {
                foreach (IMeasurement measurement in SelectedMeasurements)
                {
                    if (e.Fields[0].Name == "End-of-fiber threshold")//End-of-fiber threshold
                    {
                        OtdrMeasurement OtdrMeasurement = measurement as OtdrMeasurement;
                        if (OtdrMeasurement != null)
                        {
                            OtdrMeasurement.UpdateMeasurements(e.Fields[0], rearrangeSpanEnd);

                            foreach (IMeasurement item in measurement.TestFile.Measurements)
                            {
                                if (!SelectedMeasurements.Contains(item))
                                {
                                    OtdrMeasurement OtdrMeas = item as OtdrMeasurement;
                                    if (OtdrMeas != null)
                                        OtdrMeas.UpdateMeasurements(e.Fields[0], rearrangeSpanEnd);
                                }
                            }
                        }
                        else
                        {
                            BidirectionalMeasurement bidiOtdrMeasurement = measurement as BidirectionalMeasurement;
                            if (bidiOtdrMeasurement != null)
                                bidiOtdrMeasurement.UpdateMeasurements(e.Fields[0], rearrangeSpanEnd);
                            else
                            {
                                var axsMeasurement = measurement as AxsMeasurement;
                                axsMeasurement?.UpdateMeasurements(e.Fields[0]);
                            }
                        }
                    }
                    else
                    {
                        measurement.UpdateMeasurements(e.Fields[0]);

                        if (e.Fields[0].Name == "Splice loss threshold" || e.Fields[0].Name == "Reflectance threshold")
                        {
                            foreach (IMeasurement item in measurement.TestFile.Measurements.Where(item =>
                                !SelectedMeasurements.Contains(item)))
                            {
                                item.UpdateMeasurements(e.Fields[0]);
                            }
                        }

                    }

                    updatedMeasurements.Add(measurement);
                    if (!updatedFiles.Contains(measurement.TestFile))
                        updatedFiles.Add(measurement.TestFile);
                }


                //faster for IOR bulk update
                if (e.Fields[0].Name == "IOR" || e.Fields[0].Name == "HelixFactor" || e.Fields[0].Name == "Backscatter")
                {
                    // ReSharper disable once AssignNullToNotNullAttribute
                    ServiceRepository.HaViewControllerService.Refresh(updatedMeasurements);
                }
                else
                {
                    OtdrFileProcessing.RefreshOtdrPages(updatedMeasurements, true, true, false);
                }
                
            }

            if (progressBar == null) return;
            progressBar.Close();
            progressBar.Dispose();
        }

        /// <summary>
        /// Fills the summary groups.
        /// </summary>
        /// <param name="measurements">The measurements.</param>
        /// <param name="resultsGroupList">The results group list.</param>
        /// <param name="testParameterGroupList">The test parameter group list.</param>
        /// <param name="testSettingsGroupList">The test settings group list.</param>
        private static void FillSummaryGroups(List<IMeasurement> measurements,
            GroupCollection resultsGroupList, GroupCollection testParameterGroupList, GroupCollection testSettingsGroupList)
        {
            foreach (IMeasurement measurement in measurements)
            {
                if (measurement.MeasurementData != null && measurement.MeasurementData[Resource.Summary] != null)
                {
                    resultsGroupList.Add(measurement.MeasurementData[Resource.Summary].GroupsList[0]);
                    testParameterGroupList.Add(FillTestParameterFieldList(measurement.MeasurementData[Resource.Summary].GroupsList[1].Fields));
                    testSettingsGroupList.Add(measurement.MeasurementData[Resource.Summary].GroupsList[2]);
                }
            }
        }

        private static Group FillTestParameterFieldList(FieldCollection testParameterFieldList)
        {
            FieldCollection fieldCollection = new FieldCollection();
            foreach (Field field in testParameterFieldList.Where(field => field.Name != "Wavelength" && field.Name != "ChannelName"))
            {
                fieldCollection.Add(field);
            }
            return new Group(Resource.TestParameter, fieldCollection);
        }

        /// <summary>
        /// Sets the datasource of summary grids using the grid control
        /// </summary>
        /// <param name="resultsGroup">summary results list </param>
        /// <param name="testParameterGroup">test parameter list</param>
        /// <param name="testSettingsGroup">test settings list</param>
        private void SetDataSource(Groups resultsGroup, Groups testParameterGroup, Groups testSettingsGroup)
        {
            grdResults.SetData(resultsGroup, MinimumRowCount, false, true);
            grdTestParameter.SetData(testParameterGroup, MinimumRowCount, false, false);
            grdTestSettings.SetData(testSettingsGroup, MinimumRowCount, makeReadOnlyIfLiteReporter(SelectedMeasurements), false);
        }

        private int GetSummaryTestParametersRowCount(Groups testParameterGroup)
        {
            int rowCount = MinimumRowCount;
            int wavelengthCount = 0;

            foreach (Group group in testParameterGroup.GroupsList.Where(item => item.Name == Resource.TestParameter
                                                                                    && MinimumRowCount != item.Fields.Count))
            {
                wavelengthCount = group.Fields.Count(field => field.Name.Contains("Wavelength"));
                rowCount = group.Fields.Count - wavelengthCount + 1;
                break;
            }

            return rowCount;
        }
        #endregion

        #region Event Handlers

        private static bool makeReadOnlyIfLiteReporter(List<IMeasurement> measurements)
        {
            bool makeIorReadOnly = true;
            if (measurements.Count > 1)
            {
                makeIorReadOnly = OtdrUtilities.IsSupportBatchProcessing(ServiceRepository.MeasurementWindowServices.SelectedMeasurements, ServiceRepository.MeasurementWindowServices.SelectedType);
            }
            return makeIorReadOnly;
        }

        /// <summary>
        /// Initializes the TabPage.
        /// </summary>
        /// <param name="measurements">List of measurements</param>
        private void InitTabPage(List<IMeasurement> measurements)
        {
            SelectedMeasurements = measurements;
            grdTestSettings.EditNotAllowedMessage = ServiceRepository.FeatureController.IstrialExpired.ToString();
            grdResults.EditNotAllowedMessage = ServiceRepository.FeatureController.IstrialExpired.ToString();
            grdTestParameter.EditNotAllowedMessage = ServiceRepository.FeatureController.IstrialExpired.ToString();
            grdTestSettings.SetColumnWidth(0, 500);
            lblOtdr.Text = "OTDR";
            BuildSummaryGroups(measurements);
        }

        /// <summary>
        /// get the display area of the tabpage 
        /// </summary>
        /// <param name="activeControl">activecontrol is tabpage</param>
        /// <returns>display area of the tabpage</returns>
        protected override System.Drawing.Point ScrollToControl(Control activeControl)
        {
            return DisplayRectangle.Location;
        }

        #endregion

        #region Private Members

        private const int MinimumRowCount = 8;

        private Label lblOtdr;

        readonly System.ComponentModel.IContainer components = null;

        private Button btnRetrieveTestSettings;

        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// Grid showing the summary results.
        /// </summary>
        private BaseGrid grdResults;

        private BaseGrid grdTestParameter;

        private BaseGrid grdTestSettings;

        
        private TableLayoutPanel tabLayoutPanel;

        private CheckBox chkSplitterthresholds;
        private TextBox txtSplitterDetection;
        private Panel pnlSplitterDetection;
        private Button btnFactorySettings;

        /// <summary>
        /// gets the tabpage id
        /// </summary>
        public string TabPageId => "Otdr SummaryTabPage";

        /// <summary>
        /// gets the tabposition
        /// </summary>
        public int TabPagePosition => 1;
        

        /// handler click event for btnRetrieveTestSettings
        /// <summary>
        /// Buttons the retrieve test settings click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Eventdata, if any</param>
        private static void BtnRetrieveTestSettingsClick(object sender, EventArgs e)
        {
            if (ServiceRepository.FeatureController.Mode == 0 &&
                ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                var trialMessage = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                trialMessage.ShowMessage();
                return;
            }

            if (MessageBox.Show(Resource.Message_RevertToFileTestSettingsValues, Application.ProductName,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

            RetrieveTestSettingsValuesOperation();
        }

        private static void RetrieveTestSettingsValuesOperation()
        {
            if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 100)
            {
                ActivityBar activityBar = new ActivityBar(Resource.ActivityBarMessage, 0, SelectedMeasurements.Count, ServiceRepository.MainFormService)
                {
                    IsCancelSupported = false,
                    TopMost = false,
                    ProgressBarStyle = BaseProgressBarStyle.Marquee
                };
                activityBar.Shown += delegate
                {
                    ResetTestSettings(activityBar);
                    activityBar.ForceFinish();
                    activityBar.Dispose();
                };
                activityBar.ShowDialog();
            }
            else
            {
                ResetTestSettings();
            }

            LogTelemetryOperation("Revert to file test settings", "OTDR");
        }

        private static void ResetTestSettings(ActivityBar activityBar = null)
        {
            var updatedFiles = new List<ITestFile>();
            var updatedMeasurements = new List<IMeasurement>();
            var progress = 0;
            Application.DoEvents();

            foreach (IMeasurement measurement in SelectedMeasurements)
            {
                if (measurement is BidirectionalMeasurement)
                {
                    Field field = new Field("RevertFileTestSettings", string.Empty);
                    (measurement as BidirectionalMeasurement)?.UpdateMeasurements(field);
                }
                else
                {
                    Field field = new Field("RevertFileTestSettings", string.Empty);
                    measurement.UpdateMeasurements(field);
                }
                updatedMeasurements.Add(measurement);
                if (!updatedFiles.Contains(measurement.TestFile))
                    updatedFiles.Add(measurement.TestFile);

                if (activityBar == null)
                    continue;
                Application.DoEvents();
                activityBar.Value = ++progress;
                activityBar.Update();
                Application.DoEvents();
            }

            OtdrFileProcessing.RefreshOtdrPages(updatedMeasurements, true, true, true);
        }

        private void SetStateOfRevertFileTestSettingsButton(List<IMeasurement> measurements)
        {
            if (measurements.TrueForAll(measurement => measurement is AxsMeasurement))
            {
                this.btnFactorySettings.Enabled = true;
                this.btnRetrieveTestSettings.Enabled = true;
                return;
            }

            bool isEditable = true;

            foreach (IMeasurement measurement in measurements)
            {
                bool isIolmGeneratedFile = OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(measurement.TestFile);

                if (measurement is OtdrMeasurement &&
                    !IsRevertChangesAllowed(measurement.MeasurementReaderObject as SinglePulseTrace) &&
                    !isIolmGeneratedFile)
                {
                    isEditable = false;
                    break;
                }
                if (measurement is BidirectionalMeasurement && !isIolmGeneratedFile)
                {
                    if (!(IsRevertChangesAllowed(((BidirectionalTrace)measurement.MeasurementReaderObject).TraceAB)))
                    {
                        isEditable = false;
                        break;
                    }
                }

            }
            this.btnFactorySettings.Enabled = isEditable;
            this.btnRetrieveTestSettings.Enabled = isEditable;
        }

        private static bool IsRevertChangesAllowed(Trace trace)
        {
            return ((trace.Permissions & TracePermission.EditEventTable) == TracePermission.EditEventTable ||
                    ((trace.Permissions & TracePermission.DeleteEvent) == TracePermission.DeleteEvent) ||
                    ((trace.Permissions & TracePermission.Annotation) == TracePermission.Annotation));
        }

        private static void btnFactorySettings_Click(object sender, EventArgs e)
        {
            if (ServiceRepository.FeatureController.Mode == 0 &&
                ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                var trialMessage = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                trialMessage.ShowMessage();
                return;
            }

            if (MessageBox.Show(Resource.Message_RevertToFactoryValues, Application.ProductName,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

            LogTelemetryOperation("Revert to factory settings", "OTDR");

            //Update progress in ActivityBar           
            if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 100)
            {
                ActivityBar activityBar = new ActivityBar(Resource.ActivityBarMessage, 0, SelectedMeasurements.Count, ServiceRepository.MainFormService)
                {
                    IsCancelSupported = false,
                    TopMost = false,
                    ProgressBarStyle = BaseProgressBarStyle.Marquee
                };
                activityBar.Shown += delegate
                {
                    ResetToDefaultFactoryValues(activityBar);
                    activityBar.ForceFinish();
                    activityBar.Dispose();
                };
                activityBar.ShowDialog();
            }
            else
            {
                ResetToDefaultFactoryValues();
            }
        }

        private static void ResetToDefaultFactoryValues(ActivityBar activityBar = null)
        {
            var updatedFiles = new List<ITestFile>();
            var updatedMeasurements = new List<IMeasurement>();
            var progress = 0;
            Application.DoEvents();

            foreach (IMeasurement measurement in SelectedMeasurements)
            {
                Field field = new Field("RevertFactorySettings", string.Empty);
                measurement.UpdateMeasurements(field);
                updatedMeasurements.Add(measurement);
                if (!updatedFiles.Contains(measurement.TestFile))
                    updatedFiles.Add(measurement.TestFile);

                if (activityBar == null)
                    continue;
                Application.DoEvents();
                activityBar.Value = ++progress;
                activityBar.Update();
                Application.DoEvents();
            }
            OtdrFileProcessing.RefreshOtdrPages(updatedMeasurements, true, true, true);
        }

        private static void LogTelemetryOperation(string operation, string measurementType)
        {
            var telemetryClient = ServiceRepository.GetService<ITelemetryClient>();
            var eventProperties = new Dictionary<string, string> { { "Measurement_Type", measurementType } };
            telemetryClient.TrackEvent(operation, eventProperties);
        }
        #endregion

        #region Resources

        internal OtdrSummaryTabPage()
        {
        }

        /// <summary>
        /// Gets the cached resource manager of this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("Ralsanex.FastReporter.OtdrPlug.UI.OtdrSummaryTabPage", typeof(OtdrSummaryTabPage).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Gets or sets the culture used for resource lookups.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string String
        {
            get { return ResourceManager.GetString("String", resourceCulture); }
        }

        #endregion
    }
}
