/*
 * Keeps the OLM validator's threshold model and the threshold grid in step.
 * UpdateCustomElementThresholds prunes thresholds belonging to custom elements that no longer
 * exist. BuildThresholdData turns OlmJobValidator.Thresholds into the element collection and
 * control state the grid shows, with the grid's handlers detached while it refreshes.
 * EnableDisableBidirThresholds, helped by CreateElementsThresholds and the bidir factory methods,
 * adds or drops bidirectional loss rows per wavelength from the unidir/bidir checkbox state, and
 * stores the built collection in elementsThresholdsForReferenceFile for the next build. The grid
 * handlers write user changes back to the model, rebuild on a fiber type change and raise
 * OnFieldModified.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.OLMPlug.Classes.JobValidator;
using Ralsanex.FastReporter.OtdrOlm.UI.User_Control;
using Ralsanex.FastReporter.ContractLayer.Enums;
using C1.Win.C1FlexGrid;


using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using UIUserControl = System.Windows.Forms.UserControl;
using Thresholds = Ralsanex.FastReporter.OLMPlug.Classes.JobValidator.Thresholds;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI.UserControls
{
    using Common;

    /// <summary>
    /// User control used to display the content of the Validator tab
    /// </summary>
    internal partial class JobValidatorOlmTab : UIUserControl
    {
        #region Private members

        /// <summary>
        /// Removes thresholds for custom elements whose name no longer appears in
        /// OlmJobValidator.CustomElementCollection. It works on three places: the per-scenario
        /// custom element lists, the flat ElementThresholds list and each fiber type's
        /// ElementsThresholds.
        /// </summary>
        private void UpdateCustomElementThresholds()
        {
            // Both collections must exist for the first pass; otherwise the scenario lists are
            // left untouched and only the later passes run.
            if (OlmJobValidator.Thresholds?.CustomElementThresholds != null && OlmJobValidator.CustomElementCollection != null)
            {
                foreach (var fiberTypeScenario in OlmJobValidator.Thresholds.CustomElementThresholds)
                {
                    foreach (var customElements in fiberTypeScenario.Value)
                    {
                        for (var l = 0; l < customElements.Value.Count; l++)
                        {
                            // An item survives only if some custom element carries exactly its
                            // Name. With an empty CustomElementCollection, All returns true, so
                            // every item is removed.
                            if (OlmJobValidator.CustomElementCollection.All(a => a.Name != customElements.Value[l].Name))
                            {
                                _ = customElements.Value.Remove(customElements.Value.ElementAt(l));
                                // Removal shifts later items down one index, so the index steps
                                // back to test the item now at position l. Example: with [A, B, C]
                                // and A removed, l goes back to 0 so B is not skipped.
                                l--;
                            }
                        }
                    }
                }
            }

            Thresholds thresholds = OlmJobValidator.Thresholds;
            if (thresholds != null)
            {
                for (var l = 0; l < thresholds.ElementThresholds.Count; l++)
                {
                    var thrItem = thresholds.ElementThresholds[l];
                    // Treats a display name indented by three spaces as a custom-element row and
                    // matches it by its trimmed text. The rows listed in
                    // IsNotDefaultCustomThreshold are never removed, even when indented. If
                    // CustomElementCollection is null, the null-conditional yields null, "== true"
                    // is false and nothing is removed.
                    if (!IsNotDefaultCustomThreshold(thrItem) && thrItem.DisplayName.StartsWith("   ", StringComparison.Ordinal) && OlmJobValidator.CustomElementCollection?.All(w => w.Name != thrItem.DisplayName.Trim()) == true)
                    {
                        _ = thresholds.ElementThresholds.Remove(thrItem);
                        // Steps back after a removal for the same reason as in the first pass.
                        l--;
                    }
                }

                // Only the inner collections change and no keys are added or removed, so
                // enumerating Keys while removing items is allowed.
                foreach (var key in thresholds.CurrentOlmThresholds.Keys)
                {
                    for (var l = 0; l < thresholds.CurrentOlmThresholds[key].ElementsThresholds.Count; l++)
                    {
                        var thrItem = thresholds.CurrentOlmThresholds[key].ElementsThresholds[l];
                        if (!IsNotDefaultCustomThreshold(thrItem) && thrItem.DisplayName.StartsWith("   ", StringComparison.Ordinal) && OlmJobValidator.CustomElementCollection?.All(w => w.Name != thrItem.DisplayName.Trim()) == true)
                        {
                            _ = thresholds.CurrentOlmThresholds[key].ElementsThresholds.Remove(thrItem);
                            l--;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true for the first/last connector reflectance, connector loss and config
        /// connector loss rows, whose names join two resource strings with ";", and for any name
        /// containing the unbalanced loss text. UpdateCustomElementThresholds uses it to keep these
        /// rows when it prunes.
        /// </summary>
        private static bool IsNotDefaultCustomThreshold(ThresholdItem thrItem)
        {
            return thrItem.Name == Resources.MAXIMUM_CONNECTOR_REFLECTANCE + ";" + Resources.FIRST_CONNECTOR_REFLECTANCE
                        || thrItem.Name == Resources.MAXIMUM_CONNECTOR_REFLECTANCE + ";" + Resources.LAST_CONNECTOR_REFLECTANCE
                        || thrItem.Name == Resources.MAXIMUM_CONNECTOR_LOSS + ";" + Resources.FIRST_CONNECTOR_LOSS
                        || thrItem.Name == Resources.MAXIMUM_CONNECTOR_LOSS + ";" + Resources.LAST_CONNECTOR_LOSS
                        || thrItem.Name == Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS + ";" + Resources.FIRST_CONNECTOR_LOSS
                        || thrItem.Name == Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS + ";" + Resources.LAST_CONNECTOR_LOSS
                        || thrItem.Name.Contains(Resources.UnbalancedLossThreshold);
        }

        /// <summary>
        /// Refreshes the whole threshold grid from the given model. Every grid handler is detached
        /// first, so UpdateControl cannot raise events that would write half-built state back into
        /// OlmJobValidator.Thresholds or re-enter this method through
        /// grdThreshold_FiberTypeChanged. setFiberType is passed on to UpdateControl; the fiber
        /// type change handler passes false.
        /// </summary>
        private void BuildThresholdData(Thresholds thresholds, bool setFiberType = true)
        {
            grdThreshold.WavelengthSelectionChanged -= GrdThreshold_WavelengthSelectionChanged;
            grdThreshold.FiberTypeChanged -= grdThreshold_FiberTypeChanged;
            grdThreshold.WavelengthDependentThresholdItemChanged -= GrdThreshold_WavelengthDependentThresholdItemChanged;
            grdThreshold.WavelengthIndependentThresholdItemChanged -= GrdThreshold_WavelengthIndependentThresholdItemChanged;
            grdThreshold.ElementsThresholdItemChanged -= GrdThreshold_ElementsThresholdItemChanged;
            grdThreshold.StandardsAppliedUpdated -= GrdThreshold_StandardsAppliedUpdated;
            grdThreshold.CustomPfThresholdsSelectionChanged -= GrdThreshold_CustomPFThresholdsSelectionChanged;
            grdThreshold.FixedLossThresholdsSelectionChanged -= GrdThreshold_FixedLossThresholdsSelectionChanged;
            grdThreshold.DynamicLossBudgetSelectionChanged -= GrdThreshold_DynamicLossBudgetSelectionChanged;
            grdThreshold.ApplyElementThresholdsSelectionChanged -= GrdThreshold_ApplyElementThresholdsSelectionChanged;
            grdThreshold.ApplyUnidirBidirSelectionChanged -= GrdThreshold_ApplyUnidirBidirThresholdsSelectionChanged;
            grdThreshold.AdvanceBidirSettings -= GrdThreshold_AdvancedBidirSettings;
            grdThreshold.RevertedToDefaultSettings -= GrdThreshold_RevertedToDefaultSettings;
            // The checkbox is set before the grid update because its Checked and Enabled values
            // decide the enablement applied at the end.
            chkThresholds.Checked = thresholds.ValidateThresholds;
            var elementsThresholdItemCollection = EnableDisableBidirThresholds(thresholds);

            if (grdThreshold.FiberTypeSelected != null)
            {
                // Stores a clone of the built collection under the grid's selected fiber type, so
                // the entry is a different instance from the one handed to the grid. This writes
                // to OlmJobValidator.Thresholds, not to the thresholds argument.
                OlmJobValidator.Thresholds.CurrentOlmThresholds[grdThreshold.FiberTypeSelected].ElementsThresholds = elementsThresholdItemCollection.Clone() as ThresholdItemCollection;
            }

            // FRO-10539: Set wavelength dependent threshold in grid even if applyCustomThresholds is false
            var olmThreshold = new OlmThresholdsCollection
            {
                WavelengthDependentLinkThresholds = thresholds.WaveLengthDependentLinkThresholds,
                WavelengthIndependentLinkThresholds = thresholds.WaveLengthIndependentLinkThresholds,
                ElementsThresholds = elementsThresholdItemCollection,
                StandardInfoDetails = thresholds.StandardInfoDetails,
                StandardsPresentInMeasurements = thresholds.StandardsPresentInMeasurements
            };

            // Saved for the next EnableDisableBidirThresholds call, which reuses these rows for
            // any wavelength that lacks a bidir splice loss row.
            elementsThresholdsForReferenceFile = olmThreshold.ElementsThresholds;

            // Passes the model's apply flags on to the grid. The unidir/bidir checkbox is always
            // enabled here; only its visibility and states come from the model.
            var controlState = new ThresholdsControlState
            {
                ApplyCustomState = thresholds.ApplyCustomThresholds,
                ApplyFixedState = thresholds.ApplyFixedThresholds,
                IsIcert = thresholds.HasIcertMeasurements,
                ApplyDynamicState = thresholds.ApplyDynamicThresholds,
                ApplyElementsThresholdsState = thresholds.ApplyElementThresholds,
                ApplyUnidirBidirThresholdsCheckboxVisible = thresholds.ApplyUnidirBidirThresholdsVisible,
                ApplyUnidirBidirThresholdsCheckboxEnabled = true,
                ApplyUnidirBidirCheckboxState = thresholds.ApplyUnidirBidirThresholdsCheckBoxState,
                ApplyUnidirCheckboxState = thresholds.ApplyUnidirCheckState,
                IgnoreUnidirCheckboxState = thresholds.IgnoreUnidirCheckState
            };

            // The grid takes the fiber type list and the current selection from the model, plus
            // whether a template is loaded.
            grdThreshold.UpdateControl(olmThreshold, controlState, thresholds.FiberTypes, thresholds.SelectedFiberType, setFiberType, OlmJobValidator.IsTemplateLoaded);

            grdThreshold.FiberTypeChanged += grdThreshold_FiberTypeChanged;
            grdThreshold.WavelengthDependentThresholdItemChanged += GrdThreshold_WavelengthDependentThresholdItemChanged;
            grdThreshold.WavelengthIndependentThresholdItemChanged += GrdThreshold_WavelengthIndependentThresholdItemChanged;
            grdThreshold.ElementsThresholdItemChanged += GrdThreshold_ElementsThresholdItemChanged;
            grdThreshold.StandardsAppliedUpdated += GrdThreshold_StandardsAppliedUpdated;
            grdThreshold.CustomPfThresholdsSelectionChanged += GrdThreshold_CustomPFThresholdsSelectionChanged;
            grdThreshold.FixedLossThresholdsSelectionChanged += GrdThreshold_FixedLossThresholdsSelectionChanged;
            grdThreshold.DynamicLossBudgetSelectionChanged += GrdThreshold_DynamicLossBudgetSelectionChanged;
            grdThreshold.ApplyElementThresholdsSelectionChanged += GrdThreshold_ApplyElementThresholdsSelectionChanged;
            grdThreshold.ApplyUnidirBidirSelectionChanged += GrdThreshold_ApplyUnidirBidirThresholdsSelectionChanged;
            grdThreshold.AdvanceBidirSettings += GrdThreshold_AdvancedBidirSettings;
            grdThreshold.WavelengthSelectionChanged += GrdThreshold_WavelengthSelectionChanged;
            grdThreshold.RevertedToDefaultSettings += GrdThreshold_RevertedToDefaultSettings;
            // Controls are enabled only when thresholds are both checked and enabled. The second
            // argument is true when the checkbox itself is disabled.
            grdThreshold.EnableDisableControls(chkThresholds.Checked && chkThresholds.Enabled, !chkThresholds.Enabled);
            grdThreshold.SetNewSelectStandardsVisibleState = true;
            grdThreshold.SetNewDefaultButtonVisibleState = true;
        }

        /// <summary>
        /// Builds the element rows shown in the grid, grouped by wavelength. Bidir rows are kept or
        /// added only when the unidir/bidir checkbox is fully Checked; Indeterminate counts as not
        /// applied.
        /// </summary>
        private ThresholdItemCollection EnableDisableBidirThresholds(Thresholds thresholds)
        {
            bool isApply = thresholds.ApplyUnidirBidirThresholdsCheckBoxState == CheckState.Checked;
            ThresholdItemCollection tempElementsThreshold = new ThresholdItemCollection();

            var thresholdsElementThresholds = new List<ThresholdItem>();
            foreach (var thresholdItems in thresholds.ElementThresholds.GroupBy(item => item.WaveLength))
            {
                if (isApply)
                {
                    // A wavelength with no bidir splice loss row needs bidir rows supplied. The
                    // saved collection's rows for that wavelength are preferred; otherwise new
                    // ones are generated from this group.
                    if (thresholdItems.Any(m => m.Name.Equals(Resources.MAXIMUM_BIDIR_SPLICE_LOSS)) == false)
                    {
                        if (elementsThresholdsForReferenceFile != null && elementsThresholdsForReferenceFile.Any(item => item.WaveLength == thresholdItems.Key && item.Name.Equals(Resources.MAXIMUM_BIDIR_SPLICE_LOSS)))
                            thresholdsElementThresholds.AddRange(elementsThresholdsForReferenceFile.Where(item => item.WaveLength == thresholdItems.Key));
                        else
                            thresholdsElementThresholds.AddRange(CreateElementsThresholds(thresholdItems.ToList(), isApply));
                        // Skips the loop below so the group's own rows are not added a second
                        // time. The supplied rows are appended later.
                        continue;
                    }
                }

                foreach (var thresholdItem in thresholdItems)
                {
                    // When bidir is off, rows whose names contain the bidir splice or connector
                    // loss text are dropped. Every kept row is renamed according to the bidir
                    // state.
                    if (isApply || (!(thresholdItem.Name.Contains(Resources.MAXIMUM_BIDIR_SPLICE_LOSS)) && !(thresholdItem.Name.Contains(Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS))))
                    {
                        OlmFileProcessing.RenameThresholdsInGrid(isApply, thresholdItem);
                        tempElementsThreshold.Add(thresholdItem);
                    }
                }
            }

            // Supplied rows are cloned and appended after all directly added groups. Example: with
            // 1310 already holding bidir rows and 1550 not, the 1310 rows come first, then the
            // 1550 rows with their bidir additions.
            thresholdsElementThresholds.ForEach(item => tempElementsThreshold.Add(item.Clone()));

            return tempElementsThreshold;
        }

        /// <summary>
        /// Makes a bidir loss threshold from a unidir one, with the same wavelength and loss kind,
        /// cloned IsApply and FailValue fields, a GreaterThen comparator and Loss type. Each bidir
        /// row therefore starts with the unidir limits but edits to one do not reach the other's
        /// fields.
        /// </summary>
        private static ThresholdItem CreateBidirThreshold(string bidirThresholdName, ThresholdItem unidirThreshold)
        {
            return new ThresholdItem(bidirThresholdName, string.Empty,
                    unidirThreshold.IsApply.Clone() as Field, ((Field)unidirThreshold.FailValue).Clone() as RangeField, null, unidirThreshold.WaveLength,
                    ThresholdComparator.GreaterThen, ThresholdType.Loss, true)
            {
                // Copied so the bidir row keeps the same loss type as its unidir counterpart.
                ThresholdsTypeLoss = unidirThreshold.ThresholdsTypeLoss
            };
        }

        /// <summary>
        /// Copies the rows of one wavelength and inserts bidir rows directly after their unidir
        /// counterparts: one after the splice loss row, and three after the last connector loss
        /// row.
        /// </summary>
        private static ThresholdItemCollection CreateElementsThresholds(List<ThresholdItem> thresholdsElementThresholds, bool isBidirThresholdsApplied)
        {
            ThresholdItemCollection elementsThresholdItemCollection = new ThresholdItemCollection();
            foreach (var thresholdItem in thresholdsElementThresholds)
            {
                elementsThresholdItemCollection.Add(thresholdItem);

                if (thresholdItem.Name.Equals(Resources.MAXIMUM_SPLICE_LOSS))
                {
                    elementsThresholdItemCollection.Add(CreateBidirThreshold(Resources.MAXIMUM_BIDIR_SPLICE_LOSS, thresholdItem));
                }
                else if (thresholdItem.Name.Equals(Resources.MAXIMUM_CONNECTOR_LOSS + ";" + Resources.LAST_CONNECTOR_LOSS))
                {
                    // Needs the group to also hold the plain connector loss and first connector
                    // loss rows, because First throws when no row matches.
                    AddBidirConnectorLossThresholds(thresholdsElementThresholds, elementsThresholdItemCollection, thresholdItem.WaveLength);
                }

                // Renaming comes after the bidir copies are made, so the copies take the unidir
                // row's values as they were before the rename.
                OlmFileProcessing.RenameThresholdsInGrid(isBidirThresholdsApplied, thresholdItem);
            }

            return elementsThresholdItemCollection;
        }

        /// <summary>
        /// Adds the plain, first and last bidir connector loss rows in that order, each built from
        /// the matching unidir row of the same wavelength list.
        /// </summary>
        private static void AddBidirConnectorLossThresholds(List<ThresholdItem> thresholdsElementThresholds, ThresholdItemCollection elementsThresholdItemCollection, double? wavelength)
        {
            // Add Bidir_ConnectorLoss
            var unidirThreshold = thresholdsElementThresholds.First(item => item.Name.Equals(Resources.MAXIMUM_CONNECTOR_LOSS));
            var bidirThreshold = CreateBidirThreshold(Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS, unidirThreshold);
            elementsThresholdItemCollection.Add(bidirThreshold);

            // Add Bidir_ConnectorLoss_first
            string firstBidirItem = Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS + ";" + Resources.FIRST_CONNECTOR_LOSS;
            string firstItemName = Resources.MAXIMUM_CONNECTOR_LOSS + ";" + Resources.FIRST_CONNECTOR_LOSS;
            var firstItem = thresholdsElementThresholds.First(item => item.Name.Equals(firstItemName));
            var bidirFirstItem = CreateBidirThreshold(firstBidirItem, firstItem);
            // The first and last rows take the unidir row's display name, so the grid labels each
            // bidir row like its unidir counterpart.
            bidirFirstItem.DisplayName = firstItem.DisplayName;
            elementsThresholdItemCollection.Add(bidirFirstItem);

            // Add Bidir_ConnectorLoss_Last
            string lastBidirItem = Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS + ";" + Resources.LAST_CONNECTOR_LOSS;
            string lastItemName = Resources.MAXIMUM_CONNECTOR_LOSS + ";" + Resources.LAST_CONNECTOR_LOSS;
            var lastItem = thresholdsElementThresholds.First(item => item.Name.Equals(lastItemName));
            var bidirLastItem = CreateBidirThreshold(lastBidirItem, lastItem);
            bidirLastItem.DisplayName = lastItem.DisplayName;
            elementsThresholdItemCollection.Add(bidirLastItem);
        }

        // Wavelength changed
        private void GrdThreshold_WavelengthSelectionChanged()
        {
            // Reapplies the same enablement rule as BuildThresholdData after the grid switches
            // wavelength.
            grdThreshold.EnableDisableControls(chkThresholds.Checked && chkThresholds.Enabled, !chkThresholds.Enabled);
        }

        private void grdThreshold_FiberTypeChanged(object sender, System.EventArgs e)
        {
            // Acts only on a real change, so reselecting the current fiber type neither rebuilds
            // the grid nor marks the job modified.
            if (OlmJobValidator.Thresholds.SelectedFiberType != grdThreshold.FiberTypeSelected)
            {
                OlmJobValidator.Thresholds.SelectedFiberType = grdThreshold.FiberTypeSelected;
                // The model's thresholds are recomputed for the new fiber type before the rebuild
                // reads them. The rebuild passes false so the grid keeps the selection the user
                // just made.
                OlmJobValidator.Thresholds.UpdateThresholdsForFiberType(OlmJobValidator.WavelengthsList, false);
                BuildThresholdData(OlmJobValidator.Thresholds, false);

                // Raised after the rebuild so the change is reported once the grid reflects the
                // new fiber type.
                OnFieldModified(new System.EventArgs());
            }
        }

        /// <summary>
        /// Replaces both standard lists with fresh ones holding only the applied standards, with
        /// keys and names added in matching order. An empty or all-unapplied list leaves both lists
        /// empty.
        /// </summary>
        private void GrdThreshold_StandardsAppliedUpdated(List<StandardInfo> standards)
        {
            // Update the applied standards
            OlmJobValidator.Thresholds.ApplicationStandards = new List<string>();
            OlmJobValidator.Thresholds.StandardsPresentInMeasurements = new List<string>();

            foreach (StandardInfo standardInfo in standards.FindAll(c => c.Applied))
            {
                OlmJobValidator.Thresholds.ApplicationStandards.Add(standardInfo.StandardKey);
                OlmJobValidator.Thresholds.StandardsPresentInMeasurements.Add(standardInfo.StandardName);
            }

            OnFieldModified(new System.EventArgs());
        }
        #endregion
    }
}
