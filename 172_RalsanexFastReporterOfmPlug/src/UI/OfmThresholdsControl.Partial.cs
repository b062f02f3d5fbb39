/*
 * Shows a pass/fail criteria label and up to four threshold grids (link, element, power,
 * demarcation), each made visible only when the caller's dictionary holds its key, and sends user
 * edits back out through OnThresholdsModified tagged with that same key. UpdateThresholdControl
 * fills the grids, sets edit permission and syncs the demarcation checkboxes.
 * LocationChangePowerThreshold then moves the power group and the default button and resizes the
 * control around them. The checkboxes are set from data with their handlers detached, so only user
 * clicks raise change events. Copy, Cut, Paste and Delete go to the focused child only when it
 * implements IEditFeatures; otherwise they do nothing.
 */
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Ofm.Thresholds;
using Ralsanex.FastReporter.OfmPlug.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.FastReporter.OfmPlug.UI
{
    using Common.UI.Controls.TrialStateMessageBox;
    using System.Windows.Forms;

    internal sealed partial class OfmThresholdsControl : UserControl, IEditFeatures
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OfmThresholdsControl"/> class.
        /// </summary>
        public OfmThresholdsControl()
        {
            // The grids only exist after InitializeComponent, so it must run first. The lines
            // after it replace the fixed English strings from the designer with resource strings.
            this.InitializeComponent();
            this.tgLinkThresholds.ThresholdTitle = Common.Properties.Resources.Description;
            this.tgElementThresholds.ThresholdTitle = Common.Properties.Resources.Description;
            this.tgPowerThresholds.ThresholdTitle = Common.Properties.Resources.Description;
            this.tgDemarcationThresholds.ThresholdTitle = Common.Properties.Resources.Description;
            this.tgLinkThresholds.OutOfRangeMessage = Common.Properties.Resources.InvalidRange_Message;
            this.tgElementThresholds.OutOfRangeMessage = Common.Properties.Resources.InvalidRange_Message;
            this.tgPowerThresholds.OutOfRangeMessage = Common.Properties.Resources.InvalidRange_Message;
            this.tgDemarcationThresholds.OutOfRangeMessage = Common.Properties.Resources.InvalidRange_Message;
        }

        /// <summary>
        /// Event which is fired when the customer criteria thresholds are modified
        /// </summary>
        public event EventHandler<ModifyThresholdsEventArgs> OnThresholdsModified;

        /// <summary>
        /// Call Copy function on the active control
        /// </summary>
        public void Copy()
        {
            (this.ActiveControl as IEditFeatures)?.Copy();
        }

        /// <summary>
        /// Call Cut function on the active control
        /// </summary>
        public void Cut()
        {
            (this.ActiveControl as IEditFeatures)?.Cut();
        }

        /// <summary>
        /// Call Paste function on the active control
        /// </summary>
        public void Paste()
        {
            (this.ActiveControl as IEditFeatures)?.Paste();
        }

        /// <summary>
        /// Call Delete function on the active control
        /// </summary>
        public void Delete()
        {
            (this.ActiveControl as IEditFeatures)?.Delete();
        }

        /// <summary>
        /// Defines the editable features.
        /// </summary>
        public Ralsanex.FastReporter.ContractLayer.Enums.EditableFeatureType EditableType { get; set; }

        /// <summary>
        /// Update Threshold Control
        /// </summary>
        /// <param name="passFailCriteria">The pass fail criteria.</param>
        /// <param name="thresholdsDictionary">The thresholds dictionary.</param>
        public void UpdateThresholdControl(string passFailCriteria, Dictionary<string, ThresholdItemCollection> thresholdsDictionary)
        {
            // Editing is locked only when the device is in Normal mode and more than one
            // measurement is selected. BtnDefault_Click checks the same condition. The demarcation
            // grid's AllowEdit is not touched here; it is made read-only further down instead.
            if (ServiceRepository.FeatureController.Mode == DeviceMode.Normal && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                this.tgElementThresholds.AllowEdit = false;
                this.tgLinkThresholds.AllowEdit = false;
                this.tgPowerThresholds.AllowEdit = false;
                this.tgPowerThresholds.EditNotAllowedMessage = this.tgLinkThresholds.EditNotAllowedMessage = this.tgElementThresholds.EditNotAllowedMessage = ServiceRepository.FeatureController.IstrialExpired.ToString();
            }
            else
            {
                this.tgElementThresholds.AllowEdit = true;
                this.tgLinkThresholds.AllowEdit = true;
                this.tgPowerThresholds.AllowEdit = true;
            }

            // The caption value is shown unchanged whether or not any grid becomes visible.
            this.lblPassFailCriteriaValue.Text = passFailCriteria;

            // This becomes true if any one of the four keys is found, and it decides whether the
            // outer group box is shown at all.
            bool atLeastOneThresholdGridsShowUp = false;

            // Each key string here matches the key that the matching ThresholdItemChanged handler
            // sends. A receiver can therefore route an edit back to the same dictionary entry.
            if (thresholdsDictionary.ContainsKey("OfmLinkThresholds"))
            {
                this.gbLinkThresholds.Visible = true;
                this.tgLinkThresholds.ThresholdItems = thresholdsDictionary["OfmLinkThresholds"];
                atLeastOneThresholdGridsShowUp = true;
            }
            else
            {
                this.gbLinkThresholds.Visible = false;
            }

            if (thresholdsDictionary.ContainsKey("OfmElementThresholds"))
            {
                this.gbElementThresholds.Visible = true;
                this.tgElementThresholds.ThresholdItems = thresholdsDictionary["OfmElementThresholds"];

                // HideColumn runs after ThresholdItems is assigned, so the column is hidden on the
                // grid that was just filled.
                this.tgElementThresholds.HideColumn(1);
                atLeastOneThresholdGridsShowUp = true;
            }
            else
            {
                this.gbElementThresholds.Visible = false;
            }

            if (thresholdsDictionary.ContainsKey("OfmPowerThresholds"))
            {
                this.gbPowerThresholds.Visible = true;
                this.tgPowerThresholds.ThresholdItems = thresholdsDictionary["OfmPowerThresholds"];
                atLeastOneThresholdGridsShowUp = true;
            }
            else
            {
                this.gbPowerThresholds.Visible = false;
            }

            if (thresholdsDictionary.ContainsKey("OfmDemarcationThresholds"))
            {
                this.gbDemarcationThresholds.Visible = true;
                this.chkBoxApplyForDemarcationThresholds.Visible = true;
                this.tgDemarcationThresholds.ThresholdItems = thresholdsDictionary["OfmDemarcationThresholds"];

                this.tgDemarcationThresholds.HideColumn(1);

                this.DemarcationGridUpdateReadOnly();

                // If the stored collection is not a DemarcationThresholdItemCollection, the cast
                // gives null. The null-conditional then passes null, and the allow-link checkbox
                // shows Indeterminate.
                DemarcationThresholdItemCollection demarcationThresholdGridItems = thresholdsDictionary["OfmDemarcationThresholds"] as DemarcationThresholdItemCollection;

                this.AllowLinkDemarcationThresholdUpdateCheckbox(demarcationThresholdGridItems?.AllowLinkDemarcationthreshold);
                atLeastOneThresholdGridsShowUp = true;
                this.gbDemarcationThresholds.Enabled = false; // need it as no Edits allowed
                this.chkBoxApplyForDemarcationThresholds.Enabled = false; // need it as no Edits allowed
                // Whatever read-only state DemarcationGridUpdateReadOnly chose, the demarcation
                // grid ends read-only once this branch has run.
                this.tgDemarcationThresholds.IsReadOnly = true;
            }
            else
            {
                this.chkBoxApplyForDemarcationThresholds.Visible = false;
                this.gbDemarcationThresholds.Visible = false;
            }

            // If the dictionary is empty or holds none of the four keys, the whole custom
            // thresholds box is hidden and only the criteria labels stay visible.
            this.gbCustomThresholds.Visible = atLeastOneThresholdGridsShowUp;
        }

        /// <summary>
        /// Location change power threshold
        /// </summary>
        /// <param name="passFailCriteria">The pass fail criteria.</param>
        /// <param name="powerThresholdsPresent">if set to <c>true</c> [power thresholds present].</param>
        public void LocationChangePowerThreshold(string passFailCriteria, bool powerThresholdsPresent)
        {
            // The layout depends on whether the criteria text equals the DorlerexAdvisor resource
            // string, which is compared exactly.
            if (passFailCriteria.Equals(Resources.DorlerexAdvisor))
            {
                // In this layout the power group takes the link group's column, and the default
                // button sits 5 pixels below the power group.
                this.gbPowerThresholds.Left = this.gbLinkThresholds.Left;
                this.btnDefault.Top = this.gbPowerThresholds.Bottom + 5;
                if (!powerThresholdsPresent)
                {
                    // With no power thresholds, the control is first shrunk to just fit the
                    // criteria label plus a 5 pixel margin.
                    this.Width = this.lblPassFailCriteriaValue.Right + 5;
                    this.Height = this.lblPassFailCriteriaValue.Bottom + 5;
                }
            }
            else
            {
                // In any other layout the power group takes the demarcation group's column, and
                // the button goes 5 pixels below the demarcation group.
                this.gbPowerThresholds.Left = this.gbDemarcationThresholds.Left;
                this.btnDefault.Top = this.gbDemarcationThresholds.Bottom + 5;
            }

            if (powerThresholdsPresent)
            {
                // The button's right edge lines up with the power group's right edge. For example,
                // a power group whose Right is 600 and a 75 pixel wide button give Left = 525.
                this.btnDefault.Left = this.gbPowerThresholds.Right - this.btnDefault.Width;
            }
            else
            {
                this.btnDefault.Left = this.gbDemarcationThresholds.Right - this.btnDefault.Width;
            }

            // The group box and the control are sized outward from the button. Continuing the
            // example, a button Right of 600 gives a group width of 610 with a 10 pixel margin,
            // and the control is then 5 pixels wider than the group's right edge.
            this.gbCustomThresholds.Width = this.btnDefault.Right + 10;
            this.gbCustomThresholds.Height = this.btnDefault.Bottom + 5;

            this.Width = this.gbCustomThresholds.Right + 5;
            this.Height = this.gbCustomThresholds.Bottom + 5;
        }

        /// <summary>
        /// Update Link Thresholds Callback
        /// </summary>
        /// <param name="sender">The sender of event.</param>
        /// <param name="e">Event arguments</param>
        private void TgLinkThresholds_ThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
        {
            // Only the grid's changed items are forwarded, under the key used in
            // UpdateThresholdControl. Nothing is raised when no handler is attached.
            this.OnThresholdsModified?.Invoke(this, new ModifyThresholdsEventArgs("OfmLinkThresholds", e.ThresholdItems));
        }

        /// <summary>
        /// Update Element Thresholds Callback
        /// </summary>
        /// <param name="sender">The sender of event.</param>
        /// <param name="e">Event arguments</param>
        private void TgElementThresholds_ThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
        {
            this.OnThresholdsModified?.Invoke(this, new ModifyThresholdsEventArgs("OfmElementThresholds", e.ThresholdItems));
        }

        /// <summary>
        /// Update Power Thresholds Callback
        /// </summary>
        /// <param name="sender">The sender of event.</param>
        /// <param name="e">Event arguments</param>
        private void TgPowerThresholds_ThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
        {
            this.OnThresholdsModified?.Invoke(this, new ModifyThresholdsEventArgs("OfmPowerThresholds", e.ThresholdItems));
        }

        /// <summary>
        /// Update Demarcation Thresholds Callback
        /// </summary>
        /// <param name="sender">The sender of event.</param>
        /// <param name="e">Event arguments</param>
        private void tgDemarcationThresholds_ThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
        {
            // Edits to the demarcation grid use the same key that the two demarcation checkbox
            // handlers use.
            this.OnThresholdsModified?.Invoke(this, new ModifyThresholdsEventArgs("OfmDemarcationThresholds", e.ThresholdItems));
        }

        /// <summary>
        /// Set Default Setting of Threshold Grid
        /// </summary>
        /// <param name="sender">The sender of event.</param>
        /// <param name="e">Event arguments</param>
        private void BtnDefault_Click(object sender, EventArgs e)
        {
            // This is the same multi-selection check as in UpdateThresholdControl. When it
            // matches, a message dialog is shown and the grids are not reset.
            if (ServiceRepository.FeatureController.Mode == DeviceMode.Normal && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
                return;
            }

            SetDefaultSettings();
        }

        /// <summary>
        /// On change in Applying Demarcation Thresholds
        /// </summary>
        /// <param name="sender">The sender of event.</param>
        /// <param name="e">Event arguments</param>
        private void ChkBoxApplyForDemarcationThresholds_CheckedStateChanged(object sender, EventArgs e)
        {
            // A new collection holds clones of only the DemarcationLoss items, so the event
            // carries copies rather than the grid's own items.
            ThresholdItemCollection thresholdItems = new ThresholdItemCollection();

            // IsApply is changed in place on the grid's own items before they are cloned. The grid
            // and the event therefore both show the new value. An Indeterminate state falls to the
            // else branch and sets false.
            foreach (ThresholdItem thresholdItem in this.tgDemarcationThresholds.ThresholdItems.Where(item => item.Name.Equals(Ralsanex.FastReporter.Common.Properties.Resources.DemarcationLoss)))
            {
                if (this.chkBoxApplyForDemarcationThresholds.CheckState == CheckState.Checked)
                {
                    thresholdItem.IsApply.Value = true;
                }
                else
                {
                    thresholdItem.IsApply.Value = false;
                }

                thresholdItems.Add((ThresholdItem)thresholdItem.Clone());
            }

            this.OnThresholdsModified?.Invoke(this, new ModifyThresholdsEventArgs("OfmDemarcationThresholds", thresholdItems));
        }

        /// <summary>
        /// Checkbox CheckedStateChanged event handler
        /// </summary>
        /// <param name="sender">The sender of event.</param>
        /// <param name="e">Event arguments</param>
        private void ChkBoxAllowLinkDemarcationLabel_CheckedStateChanged(object sender, EventArgs e)
        {
            // This collection carries no threshold items, only the allow-link flag. It is sent
            // under the demarcation key, so receivers get the flag separately from the item
            // values.
            DemarcationThresholdItemCollection demarcationThresholdItemCollection = new DemarcationThresholdItemCollection()
            {
                AllowLinkDemarcationthreshold = this.chkBoxallowLinkDemarcationLabel.CheckState == CheckState.Checked
            };
            
            this.OnThresholdsModified?.Invoke(this, new ModifyThresholdsEventArgs("OfmDemarcationThresholds", demarcationThresholdItemCollection));
        }

        /// <summary>
        /// Set Default settings for all grids
        /// </summary>
        private void SetDefaultSettings()
        {
            // A child control reports Visible as false when its group box is hidden. Only grids
            // that UpdateThresholdControl showed are reset.
            if (this.tgLinkThresholds.Visible)
            {
                this.tgLinkThresholds.SetToDefault();
            }

            if (this.tgElementThresholds.Visible)
            {
                this.tgElementThresholds.SetToDefault();
            }

            if (this.tgPowerThresholds.Visible)
            {
                this.tgPowerThresholds.SetToDefault();
            }

            // UpdateThresholdControl disables this group box whenever it shows the demarcation
            // grid. This reset therefore only runs if the box has been enabled since then.
            if (this.tgDemarcationThresholds.Visible && this.gbDemarcationThresholds.Enabled)
            {
                // These checkbox changes go through the attached handlers. Each one that actually
                // changes state raises OnThresholdsModified before the grid itself is reset.
                this.chkBoxallowLinkDemarcationLabel.CheckState = CheckState.Unchecked;
                this.chkBoxApplyForDemarcationThresholds.CheckState = CheckState.Unchecked;
                this.tgDemarcationThresholds.SetToDefault();
            }
        }

        private void DemarcationGridUpdateReadOnly()
        {
            // The handler is detached so that setting CheckState from data below does not send a
            // change back out as if the user had clicked. It is reattached at the end.
            this.chkBoxApplyForDemarcationThresholds.CheckStateChanged -= this.ChkBoxApplyForDemarcationThresholds_CheckedStateChanged;

            // A set of booleans keeps only the distinct IsApply values among the DemarcationLoss
            // items, so its count is 0, 1 or 2.
            HashSet<bool> thresholds = new HashSet<bool>();
            foreach (ThresholdItem thresholdItem in this.tgDemarcationThresholds.ThresholdItems.Where(item => item.Name.Equals(Ralsanex.FastReporter.Common.Properties.Resources.DemarcationLoss)))
            {
                thresholds.Add((bool)thresholdItem.IsApply.Value);
            }

            // Example: items true, true, true give {true}, so Checked, editable, with the
            // allow-link checkbox enabled. All false gives Unchecked and read-only. Items true,
            // false give {true, false}, and no matching items give an empty set; both go to the
            // else branch.
            if (thresholds.Count == 1)
            {
                this.chkBoxApplyForDemarcationThresholds.CheckState = thresholds.Contains(true) ? CheckState.Checked : CheckState.Unchecked;
                this.tgDemarcationThresholds.IsReadOnly = thresholds.Contains(false);

                this.chkBoxallowLinkDemarcationLabel.Enabled = thresholds.Contains(true);
            }
            else
            {
                // Mixed or missing values show Indeterminate and lock both the grid and the
                // allow-link checkbox.
                this.tgDemarcationThresholds.IsReadOnly = true;

                this.chkBoxallowLinkDemarcationLabel.Enabled = false;

                this.chkBoxApplyForDemarcationThresholds.CheckState = CheckState.Indeterminate;
            }

            this.chkBoxApplyForDemarcationThresholds.CheckStateChanged += this.ChkBoxApplyForDemarcationThresholds_CheckedStateChanged;
        }

        private void AllowLinkDemarcationThresholdUpdateCheckbox(bool? allowLinkDemarcationThreshold)
        {
            // The handler is detached for the same reason as in DemarcationGridUpdateReadOnly:
            // loading the stored flag must not raise OnThresholdsModified.
            this.chkBoxallowLinkDemarcationLabel.CheckStateChanged -= this.ChkBoxAllowLinkDemarcationLabel_CheckedStateChanged;

            if (allowLinkDemarcationThreshold.HasValue)
            {
                this.chkBoxallowLinkDemarcationLabel.CheckState = allowLinkDemarcationThreshold.Value ? CheckState.Checked : CheckState.Unchecked;
            }
            else
            {
                // A null flag, for example from a collection of another type, is shown as
                // Indeterminate rather than Unchecked.
                this.chkBoxallowLinkDemarcationLabel.CheckState = CheckState.Indeterminate;
            }

            this.chkBoxallowLinkDemarcationLabel.CheckStateChanged += this.ChkBoxAllowLinkDemarcationLabel_CheckedStateChanged;
        }
    }
}
