/*
 * Builds a scrollable WinForms panel with one radio button per cabling standard, each with a gray
 * label under it showing the standard's text. The buttons are enabled or disabled from the given
 * fiber types. Clicking a button clears and recomputes the loss thresholds for every selected
 * measurement, then invokes DelegateHandler so the host can react.
 */
using Com.Dorlerex.Models.Core;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.HostApplication;
using Ralsanex.FastReporter.OltsPlug.OPM;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Common.Properties;


namespace Ralsanex.FastReporter.OltsPlug.UserInterface.Pages
{
    internal sealed class CertificationStandard : UserControl
    {
        public delegate void Handler();
        public Handler DelegateHandler;
        private IContainer components;

        internal CertificationStandard(Dictionary<string, string> cablingStandardsDictionary, List<string> cablingStandardList, 
            List<string> fiberTypesList, bool isNetworkApplicationThreshold = false)
        {
            InitializeComponent();
            // Zeroing the horizontal range before enabling AutoScroll is meant to keep scrolling
            // vertical only.
            HorizontalScroll.Maximum = 0;
            AutoScroll = true;
            FillCablingRadioButtons(cablingStandardsDictionary, cablingStandardList, fiberTypesList, isNetworkApplicationThreshold);
        }

        private void FillCablingRadioButtons(Dictionary<string, string> cablingStandardsDictionary, List<string> cablingStandardList,
            List<string> fiberTypesList, bool isNetworkApplicationThreshold)
        {
            // Labels start 25 px below their button, and both advance by the same step, so each
            // label stays under its button; on a physical PC the second button is at 60 and its
            // label at 85.
            var startingRadioButtonY = 5;
            var startingLabelY = 30;
            foreach (KeyValuePair<string, string> item in cablingStandardsDictionary)
            {
                var radioButton = new RadioButton
                {
                    Text = item.Key,
                    Location = new Point(10, startingRadioButtonY),
                    Font = new Font("Tahoma", 8, FontStyle.Bold),
                    Width = PlatformDetectionService.GetInstance().OnPhysicalPc ? 200 : 240
                };
                startingRadioButtonY += PlatformDetectionService.GetInstance().OnPhysicalPc ? 55 : 65;

                radioButton.Click += RadioButton_Click;

                // TrueForAll is true for an empty list, so then every button is checked; otherwise
                // a button is checked only when all entries equal its key.
                if (cablingStandardList.TrueForAll((a) => a.Equals(item.Key)))
                    radioButton.Checked = true;

                if (isNetworkApplicationThreshold)
                {
                    // For network application thresholds, a mix of OM and OS fiber types disables
                    // every button.
                    if (fiberTypesList.Any(f => f.Contains("OM")) &&
                        fiberTypesList.Any(f => f.Contains("OS")))
                        radioButton.Enabled = false;
                    else
                        radioButton.Enabled = IsRadioButtonEnable(item.Value, fiberTypesList);
                }
                else
                    radioButton.Enabled = IsRadioButtonEnable(item.Value, fiberTypesList);

                var standardLabel = new Label
                {
                    Text = item.Value,
                    Location = new Point(10, startingLabelY),
                    ForeColor = Color.Gray,
                    AutoSize = true
                };
                startingLabelY += PlatformDetectionService.GetInstance().OnPhysicalPc ? 55 : 65;
                standardLabel.BringToFront();
                Controls.Add(standardLabel);
                Controls.Add(radioButton);
            }
        }

        /// <summary>
        /// Substring test on the standard's text: a value containing "OM3, OM4" with fibers ["OM3"]
        /// is enabled, and an empty fiber list always enables.
        /// </summary>
        private bool IsRadioButtonEnable(string cablingStandard, List<string> fiberTypeList)
        {
            return fiberTypeList.All(cablingStandard.Contains);
        }

        private void RadioButton_Click(object sender, EventArgs e)
        {
            // The button text is the dictionary key, which is passed on as the cabling name.
            var cabling = ((RadioButton)sender).Text;
            var service = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>();
            foreach (var selectedMeasurement in service.SelectedMeasurements)
            {
                // Cleared first so the update below fills a fresh threshold list rather than
                // appending to old entries.
                selectedMeasurement.MeasurementThresholds.Clear();

                // The as cast yields null when the reader object is not an OpticalMeasurement;
                // that null is passed on unchanged.
                var measurement = selectedMeasurement.MeasurementReaderObject as OpticalMeasurement;
                // The key joins the measurement id's display value and the test file name.
                var uniqueFileIdentifier =
                    selectedMeasurement.MeasurementWindowInfo.MeasurementId.DisplayValue + 
                    selectedMeasurement.TestFile.FileName;

                OpmLossThresholdInformation.UpdateCablingAndNetworkThresholds(cabling,
                    measurement, uniqueFileIdentifier, selectedMeasurement.MeasurementThresholds);
                selectedMeasurement.UpdateMeasurements(new Field("Threshold", Resources.Thresholds));
            }
            // Raised once, after all selected measurements have been updated.
            DelegateHandler?.Invoke();
        }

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
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(210, 240);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
