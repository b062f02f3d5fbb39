/*
 * Brings OLM threshold settings from older measurements up to the current layout, computes a
 * custom dynamic loss budget, builds channel-name strings, swaps live and file thresholds around
 * the smart-template operation, and answers raw-data, selection and menu-state questions.
 * ModifyIfOldMeasurement branches on unidirectional versus bidirectional measurements. It moves
 * fiber-section attenuation into the loss-budget fields, converts the test configuration when
 * required, and then copies link length limits into every OTDR threshold.
 * OlmBaseFileProcessing.SelectedOlmMeasurements is shared state: ApplySmartTemplate fills it from
 * the measurement window when it is null, and EnableDisableSmartTemplateMenu reads its count.
 * ComputeCustomLossBudget both returns the budget and writes it back into the matching threshold.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Common;
using Ralsanex.Otdr;
using Ralsanex.Olm;
using Ralsanex.FastReporter.Module.RDB;
using Ralsanex.Otdr.Threshold;
using Ralsanex.FastReporter.OtdrOLM.Functions;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OLMPlug.ReportTemplates;
using Ralsanex.FastReporter.OLMPlug.ElementThresholds;
using Ralsanex.FastReporter.OLMPlug.Classes.UI;
using Ralsanex.FastReporter.ReportSelector;
using Ralsanex.FastReporter.AdminDatabase.Module.Properties;
using Ralsanex.Kernos;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.OtdrOlm.UI.FiberType;
using Ralsanex.Kernos.Threshold;
using Ralsanex.FastReporter.Common.UI;
using System.Globalization;
using Ralsanex.Framework.Extensions;
using Ralsanex.FastReporter.Common.Security.Roles;

namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    internal static partial class OlmFileProcessing
    {
        /// <summary>
        /// Accepts either kind of OLM measurement and ignores any other type. Every exception
        /// raised inside is caught and discarded, so the caller gets no signal, and steps done
        /// before a failure stay applied.
        /// </summary>
        internal static void ModifyIfOldMeasurement(Umm.IMeasure measurement)
        {
            try
            {
                if (measurement is OlmMeasurement)
                {
                    OlmMeasurement olmMeasure = measurement as OlmMeasurement;
                    // Runs for every unidirectional measurement before the conversion checks,
                    // whether or not a configuration update is required.
                    UpdateFiberSectionAttenuationThresholds(olmMeasure);
                    // Conversion needs both conditions; each call gets a fresh default-values
                    // object and a list copy of the wavelengths in use.
                    if (TestConfigurationConverter.UpdateRequired(olmMeasure) && TestConfigurationConverter.AreExtraFiberTypesPresent(olmMeasure))
                    {
                        TestConfigurationConverter.ConvertConfiguration(olmMeasure, new Ralsanex.Olm.Settings.DefaultValues(), olmMeasure.WavelengthsUsed.ToList());
                    }
                    // UpdateRequired is tested again on its own, so span limits are copied
                    // whenever an update is required, even with no extra fiber types present.
                    if (TestConfigurationConverter.UpdateRequired(olmMeasure))
                    {
                        UpdateSpanLengthThresholds(olmMeasure.Thresholds);
                    }
                }
                else if (measurement is OlmBidirectionalMeasurement)
                {
                    OlmBidirectionalMeasurement bidirectionalMeasure = measurement as OlmBidirectionalMeasurement;
                    // Each direction holds its own thresholds, so each goes through the same
                    // helper separately.
                    UpdateFiberSectionAttenuationThresholds(bidirectionalMeasure.MeasurementAB);
                    UpdateFiberSectionAttenuationThresholds(bidirectionalMeasure.MeasurementBA);
                    // The pair's combined thresholds are handled inline here. Only the first OTDR
                    // entry's loaded flag is consulted, and it decides for all entries in the
                    // collection.
                    if ((bidirectionalMeasure.Thresholds.Otdr != null) && (bidirectionalMeasure.Thresholds.Otdr.Count > 0) && !bidirectionalMeasure.Thresholds.Otdr[0].IsIncludeFiberAttenuationInDynamicLossBudgetLoaded && !bidirectionalMeasure.Thresholds.Otdr[0].IsIncludeFiberAttenuationInDynamicLossBudgetLoaded)
                    {
                        foreach (var thresh in bidirectionalMeasure.Thresholds.Otdr)
                        {
                            if (thresh.FiberSectionAttenuation != null)
                            {
                                // The old section attenuation becomes the loss-budget setting: its
                                // applicability drives the include flag, and its fail value
                                // becomes the per-length budget attenuation.
                                thresh.IncludeFiberAttenuationInDynamicLossBudget = thresh.FiberSectionAttenuation.Applicable;
                                thresh.FiberAttenuationDynamicLossBudget = thresh.FiberSectionAttenuation.Fail;
                            }
                            // Every entry, including one whose section attenuation was null, ends
                            // with a non-applicable section attenuation set to the default fiber
                            // attenuation.
                            thresh.FiberSectionAttenuation = new Ralsanex.Kernos.Threshold.ThresholdValue() { Fail = new Ralsanex.Olm.Settings.DefaultValues().DefaultFiberAttenuation, Applicable = false };
                        }
                    }
                    if (TestConfigurationConverter.UpdateRequired(bidirectionalMeasure) && TestConfigurationConverter.AreExtraFiberTypesPresent(bidirectionalMeasure))
                    {
                        // Both directions are converted with separate default-values objects and
                        // their own wavelength lists.
                        TestConfigurationConverter.ConvertConfiguration(bidirectionalMeasure.MeasurementAB, new Ralsanex.Olm.Settings.DefaultValues(), bidirectionalMeasure.MeasurementAB.WavelengthsUsed.ToList());
                        TestConfigurationConverter.ConvertConfiguration(bidirectionalMeasure.MeasurementBA, new Ralsanex.Olm.Settings.DefaultValues(), bidirectionalMeasure.MeasurementBA.WavelengthsUsed.ToList());
                        // After conversion the combined thresholds are taken from the AB
                        // direction; nothing from BA is merged into them.
                        bidirectionalMeasure.Thresholds = bidirectionalMeasure.MeasurementAB.Thresholds;
                    }
                    if (TestConfigurationConverter.UpdateRequired(bidirectionalMeasure))
                    {
                        // update minimum and maximum span length for Bidir measurement
                        UpdateSpanLengthThresholds(bidirectionalMeasure.Thresholds);
                        // The combined, AB and BA threshold sets are all updated, so the span
                        // limits agree in every view of the pair.
                        UpdateSpanLengthThresholds(bidirectionalMeasure.MeasurementAB.Thresholds);
                        UpdateSpanLengthThresholds(bidirectionalMeasure.MeasurementBA.Thresholds);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Assigns the set's minimum and maximum link length values to every OTDR threshold in it.
        /// There is no null check on Otdr, so a null collection throws, which the caller's catch
        /// absorbs.
        /// </summary>
        private static void UpdateSpanLengthThresholds(Ralsanex.Olm.Thresholds thresholds)
        {
            foreach (BasicThreshold threshold in thresholds.Otdr)
            {
                threshold.MinimumSpanLength = thresholds.MinimumLinkLength;
                threshold.MaximumSpanLength = thresholds.MaximumLinkLength;
            }
        }
        // if Include fiber section attenuation in attenaution budget is not uploaded
        // copy fiber section attenuation value in Attenuation Budget
        internal static void UpdateFiberSectionAttenuationThresholds(OlmMeasurement olmMeasure)
        {
            // Runs only when the OTDR collection exists, is non-empty and its first entry did not
            // load the include flag; that first entry stands for the whole collection.
            if ((olmMeasure.Thresholds.Otdr != null) && (olmMeasure.Thresholds.Otdr.Count > 0) && !olmMeasure.Thresholds.Otdr[0].IsIncludeFiberAttenuationInDynamicLossBudgetLoaded)
            {
                // The copy comes before the reset, in the same order as the inline bidirectional
                // steps, so the budget receives the file's section values and not the defaults.
                TestConfigurationConverter.CopyFiberSectionAttenuationInAttenuationBudget(olmMeasure);
                TestConfigurationConverter.SetFiberSectionAttenuationtoDefaultValues(olmMeasure, new Ralsanex.Olm.Settings.DefaultValues());
            }
        }
#region old stuff no loger in use
        private static void CopyLinkLenthThresholds(Ralsanex.Olm.Thresholds thresholds)
        {
            var minLen = (thresholds.MinimumLinkLength != null);
            var maxLen = (thresholds.MaximumLinkLength != null);


            foreach (var thresh in thresholds.Otdr)
            {
                if (minLen)
                {
                    thresh.MinimumSpanLength = (Ralsanex.Kernos.Threshold.ThresholdValue)thresholds.MinimumLinkLength.Clone();
                }
                if (maxLen)
                {
                    thresh.MaximumSpanLength = (Ralsanex.Kernos.Threshold.ThresholdValue)thresholds.MaximumLinkLength.Clone();
                }
            }

            if (maxLen)
            {
                thresholds.MaximumLinkLength.Applicable = false;
            }
            if (minLen)
            {
                thresholds.MinimumLinkLength.Applicable = false;
            }
        }
#endregion
        /// <summary>
        /// function responsible for Smart Template Operation
        /// </summary>
        public static void ApplySmartTemplate()
        {
            // Stops without any change when the feature controller does not allow this operation
            // in basic mode.
            if(!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController,true))
            {
                return;
            }
            // Filled only when null, so an existing selection list is reused as it is.
            if (OlmBaseFileProcessing.SelectedOlmMeasurements == null)
            {
                OlmBaseFileProcessing.SelectedOlmMeasurements = MeasurementWindowService.SelectedMeasurements;
            }         
            // The template is applied to the cached selection, the same list the menu check reads.
            OlmSmartTemplateOperation.ApplySmartTemplateOperation(OlmBaseFileProcessing.SelectedOlmMeasurements);
            RefreshPages(OlmBaseFileProcessing.SelectedOlmMeasurements, true, true, false);

        }

        private static void RefreshPages(List<IMeasurement> selectedOlmMeasurements, bool refreshPages, bool refreshMenus, bool pagesDisplayed)
        {
        }
        
        /// <summary>
        /// Show summary for smart template
        /// </summary>
        /// <param name="summaryList"></param>
        private static void ShowSmartTemplateSummary(List<SmartTemplateSummaryDetails> summaryList, bool isOtdrSummary)
        {
            // The summary dialog receives the summary rows, the OTDR-summary flag and the current
            // distance unit as text for display.
            Ralsanex.FastReporter.Common.UI.Controls.SmartTemplateControl.SmartTemplateSummary smartTemplateSummary = new Ralsanex.FastReporter.Common.UI.Controls.SmartTemplateControl.SmartTemplateSummary(summaryList, isOtdrSummary, ServiceRepository.ApplicationSetting.DistanceUnit.ToString());
            // Opens modally over the main form, so the caller waits until the user closes it.
            smartTemplateSummary.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
        }

        /// <summary>
        /// Enable or disable the Smart Template menu based on certain conditions
        /// </summary>
        /// <returns></returns>
        public static bool EnableDisableSmartTemplateMenu()
        {
            // An unbalanced-splitter measurement in the selection disables the menu before any
            // other condition is tested.
            if (IsUnbalancedSplitterMeasurementSelected())        
                return false;              
            // to check if config file properties has smart template shown
            if (OlmProperties.CreateInstance().IsEnableSmartTemplate && IsOnlyOlmOrBdrType() && OlmBaseFileProcessing.SelectedOlmMeasurements.Count > 1 && OlmProperties.CreateInstance().ElementMatchingMethod == LinkViewData.LinkViewData.MatchingType.HardCodedMatching && IsWithProperLinkStartEndLimits() && UI.ElementAndSectionTable.ElementAndSectionGrid.GetInstance().EnableSmartTemplateOperation())
            {
                // Reached only when all of these hold: smart template is enabled in the
                // properties, only OLM or bidirectional types are selected, more than one
                // measurement is cached (a single selection disables the menu), element matching
                // is hard-coded, the link limits check passes, and the element grid allows the
                // operation.
                return true;
            }
            return false;
        }

        private static bool IsWithProperLinkStartEndLimits()
        {
            return true;
        }

        private static double ComputeCustomLossBudget(Ralsanex.Olm.Thresholds olmThresholds, double wavelength, Ralsanex.Otdr.FiberTypes fiberTypes, double linkLength,
            int numberOfConnector, int numberOfSplice, CustomElement customElement, bool receiveFiberPresent, List<int> splitterRatios, List<int> twoByNSplitters)
        {
            // Both flags start false and are set by CanApplyLossAndReflectance; only the
            // connector/splice flag affects the sums below.
            bool applyConnectorSpliceThreshold = false;
            bool applyReflectance = false;
            CanApplyLossAndReflectance(olmThresholds.Otdr.DynamicBudgetLossStatus, olmThresholds.Otdr.ApplyThresholdsOnElementsStatus, out applyConnectorSpliceThreshold, out applyReflectance);
            // Looks up the threshold for this wavelength and fiber-type combination; with no
            // match, the budget stays NaN.
            BasicThreshold threshold = olmThresholds.Otdr.FindByWavelength(wavelength, fiberTypes);
            double dynamicLossBudget = double.NaN;
            // NaN is returned, and nothing is written to the threshold, when no threshold matches
            // or its dynamic loss budget is missing or not applicable.
            if (threshold == null || threshold.GetDynamicLossBudget() == null || !threshold.GetDynamicLossBudget().Applicable)
            {
                return dynamicLossBudget;
            }
            // First and last connectors count separately only when their threshold exists,
            // connector/splice losses apply and the fail value is a number.
            bool firstConnectorApplied = threshold.GetFirstConnectorLoss() != null && applyConnectorSpliceThreshold && !double.IsNaN(threshold.GetFirstConnectorLoss().Fail);
            bool lastConnectorApplied = threshold.GetLastConnectorLoss() != null && applyConnectorSpliceThreshold && !double.IsNaN(threshold.GetLastConnectorLoss().Fail);
            // Connectors charged at the generic rate: subtract one for an applied first connector
            // and one more unless the last connector is unapplied while a receive fiber exists.
            // With 4 connectors, both applied and a receive fiber: 4-1-1=2; with the last
            // unapplied and a receive fiber: 4-1-0=3; with no receive fiber one is always
            // subtracted for the last.
            int numberOfOtherConnectors = numberOfConnector - (firstConnectorApplied ? 1 : 0) - ((!lastConnectorApplied && receiveFiberPresent) ? 0 : 1);

            // The per-length fiber loss counts only when the include flag is set and the value is
            // a number; otherwise it is 0.
            double fiberLoss = !double.IsNaN(threshold.FiberAttenuationDynamicLossBudget) && threshold.IncludeFiberAttenuationInDynamicLossBudget ? threshold.FiberAttenuationDynamicLossBudget : 0;
            // With the connector/splice flag off, or no generic threshold, connector and splice
            // rates are 0, so only fiber, named-element and splitter losses remain.
            double connectorLoss = threshold.GetConnectorLoss(null) != null && applyConnectorSpliceThreshold ? threshold.GetConnectorLoss(null).Fail : 0;
            double spliceLoss = threshold.GetSpliceLoss(null) != null && applyConnectorSpliceThreshold ? threshold.GetSpliceLoss(null).Fail : 0;
           
            // Example: linkLength 10 with fiberLoss 0.35 gives 3.5, plus 2 connectors at 0.5 gives
            // 1.0, plus 3 splices at 0.1 gives 0.3, for a total of 4.8.
            dynamicLossBudget = linkLength * fiberLoss + numberOfOtherConnectors * connectorLoss + numberOfSplice * spliceLoss;
            if (firstConnectorApplied)
            {
                // A first connector at 0.75 would raise the example total to 5.55.
                dynamicLossBudget += threshold.GetFirstConnectorLoss().Fail;
            }

            // The last connector is added only with a receive fiber present; a last connector at
            // 0.75 would take the example to 6.3.
            if (lastConnectorApplied && receiveFiberPresent)
            {
                dynamicLossBudget += threshold.GetLastConnectorLoss().Fail;
            }

            // A custom element counts only with a positive usage count and a name. Its name is
            // searched among named connectors, then splices, then unbalanced splitters, and the
            // first match wins, so a name found in two lists is charged once at the earlier list's
            // value.
            if (customElement.NumberUsedForMaximumLinkLoss > 0 && !string.IsNullOrEmpty(customElement.Name))
            {
                if (threshold.GetNamedConnectorLoss().FindThreshold(customElement.Name) != null)
                {
                    dynamicLossBudget += customElement.NumberUsedForMaximumLinkLoss * threshold.GetNamedConnectorLoss().FindThreshold(customElement.Name).Fail;
                }
                else if (threshold.GetNamedSpliceLoss().FindThreshold(customElement.Name) != null)
                {
                    dynamicLossBudget += customElement.NumberUsedForMaximumLinkLoss * threshold.GetNamedSpliceLoss().FindThreshold(customElement.Name).Fail;
                }
                else if (threshold.GetNamedUnbalancedSplitterLoss().FindThreshold(customElement.Name) != null)
                {
                    dynamicLossBudget += customElement.NumberUsedForMaximumLinkLoss * threshold.GetNamedUnbalancedSplitterLoss().FindThreshold(customElement.Name).Fail;
                }
            }

            // Each ratio in the list adds its splitter loss, so a ratio listed twice is charged
            // twice.
            foreach (int splitterRatio in splitterRatios)
            {
                dynamicLossBudget += threshold.GetSplitter(splitterRatio, false, string.Empty).Loss.Fail;
            }

            // These ratios are looked up with the second flag set to true, which keeps them apart
            // from the plain splitter list above.
            foreach (int splitterRatio in twoByNSplitters)
            {
                dynamicLossBudget += threshold.GetSplitter(splitterRatio, true, string.Empty).Loss.Fail;
            }

            // The computed total replaces the threshold's dynamic loss budget as an applicable
            // value, so later readers of this threshold see the new budget.
            ThresholdValue tv = new ThresholdValue() { Fail = dynamicLossBudget, Applicable = true };
            threshold.DynamicLossBudget= tv;
            
            return dynamicLossBudget;
        }

        private static string GetRealFrequencyWithUnit(OlmMeasurement measurement)
        {
            // Takes the first frequency in use, so at least one frequency must exist. It is
            // converted from Hz to THz and kept to three decimals; for example 193100000000000 Hz
            // gives "193.100".
            string frequency = Ralsanex.Kernos.Convert.ToUnit(measurement.FrequenciesUsed[0].Value, Ralsanex.Kernos.Unit.Hz, Kernos.Unit.THz).ToString("F3");
           
            // F3 formatting of a number yields text, so the unit is appended as " THz".
            if (!string.IsNullOrEmpty(frequency))
            {
                return frequency + " " + Ralsanex.Kernos.Unit.THz.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Takes the first wavelength in use, so the list must be non-empty.
        /// </summary>
        private static string GetRealWavelengthWithUnit(OlmMeasurement measurement)
        {
            //To display the OTDR wavelength value for ex: OTdr channel Name shoud be 1310 nm,Wavelength must be FormatWavelength
            string wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(measurement.WavelengthsUsed[0]);
            // For a Normal trace type the formatted text is replaced by the stored wavelength
            // scaled by 1e9 to nanometres with three decimals; for example 1.55e-6 gives
            // "1550.000".
            if (measurement.OtdrTraceType == OtdrTraceType.Normal)
            {
                wavelength = (measurement.WavelengthsUsed[0] * Math.Pow(10, 9)).ToString("F3");
            }
            // An empty result stays empty with no unit; otherwise " nm" is appended.
            wavelength = string.IsNullOrEmpty(wavelength) ? string.Empty : wavelength + " " + Ralsanex.Kernos.Unit.nm.ToString();
            return wavelength;
        }

        public static string GetDwdmChannelName(OlmMeasurement measurement)
        {
            string frequency = GetRealFrequencyWithUnit(measurement);
            string wavelength = GetRealWavelengthWithUnit(measurement);
            // Joins channel name, frequency and wavelength with hyphens, for example "C34-193.100
            // THz-1550.000 nm"; an empty part still leaves its hyphens in place.
            return measurement.ChannelName + "-" + frequency + "-" + wavelength;
        }

        public static string GetChannelName(OlmMeasurement measurement)
        {
            // Unlike the DWDM name, this uses only the formatted first wavelength plus " nm",
            // whatever the trace type.
            return OtdrFormatter.CurrentFormatter.FormatWavelength(measurement.WavelengthsUsed[0]) + " " + Ralsanex.Kernos.Unit.nm.ToString();
        }

        private static string GetRealFrequencyWithUnit(OlmBidirectionalMeasurement measurement)
        {
            // The bidirectional version reads only the AB direction's first frequency.
            string frequency = Ralsanex.Kernos.Convert.ToUnit(measurement.MeasurementAB.FrequenciesUsed[0].Value, Ralsanex.Kernos.Unit.Hz, Kernos.Unit.THz).ToString("F3");

            if (!string.IsNullOrEmpty(frequency))
            {
                return frequency + " " + Ralsanex.Kernos.Unit.THz.ToString();
            }
            return string.Empty;
        }

        private static string GetRealWavelengthWithUnit(OlmBidirectionalMeasurement measurement)
        {
            //To display the OTDR wavelength value for ex: OTdr channel Name shoud be 1310 nm,Wavelength must be FormatWavelength
            string wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(measurement.MeasurementAB.WavelengthsUsed[0]);
            // The trace type is also taken from AB, but the Normal branch reads the exact
            // wavelength of AB's first single-pulse trace rather than WavelengthsUsed, so at least
            // one such trace must exist.
            if (measurement.MeasurementAB.OtdrTraceType == OtdrTraceType.Normal)
            {
                wavelength = (measurement.MeasurementAB.SinglePulseTraces[0].ExactWavelength * Math.Pow(10, 9)).ToString("F3");
            }
            wavelength = string.IsNullOrEmpty(wavelength) ? string.Empty : wavelength + " " + Ralsanex.Kernos.Unit.nm.ToString();
            return wavelength;
        }

        public static string GetDwdmChannelName(OlmBidirectionalMeasurement measurement)
        {
            string frequency = GetRealFrequencyWithUnit(measurement);
            string wavelength = GetRealWavelengthWithUnit(measurement);
            // The channel name also comes from the AB direction.
            return measurement.MeasurementAB.ChannelName + "-" + frequency + "-" + wavelength;
        }

        public static string GetChannelName(OlmBidirectionalMeasurement measurement)
        {
            // Same format as the unidirectional overload, based on AB's first wavelength.
            return OtdrFormatter.CurrentFormatter.FormatWavelength(measurement.MeasurementAB.WavelengthsUsed[0]) + " " + Ralsanex.Kernos.Unit.nm.ToString();
        }

        //Smart tempalte thresholds are copied among original thresholds when smart template operation is applied
        public static void SwapOriginalAndApplicationSettingsThresholds(List<IMeasurement> measurements)
        {
            // Exchanges each measurement's live thresholds with its stored file thresholds. Both
            // sides receive clones, so a second call restores the first state, and an entry with
            // no stored copy is left unchanged.
            foreach (IMeasurement measurement in measurements)
            {
                // The wrapper type is tested, not the reader object, and the reader object must
                // also be a unidirectional OLM measurement with thresholds.
                if (measurement is OlmMeasurment)
                {
                    OlmMeasurement olmMeasurement = measurement.MeasurementReaderObject as OlmMeasurement;
                    if (olmMeasurement != null && olmMeasurement.Thresholds != null)
                    {
                        if (measurement is OlmMeasurment && (measurement as OlmMeasurment).OriginalThresholdsFromFile != null)
                        {
                            // The live set is cloned before being overwritten so it can become the
                            // new stored copy.
                            Ralsanex.Olm.Thresholds tempThreshold = olmMeasurement.Thresholds.Clone() as Ralsanex.Olm.Thresholds;
                            olmMeasurement.Thresholds = (measurement as OlmMeasurment).OriginalThresholdsFromFile.Clone() as Ralsanex.Olm.Thresholds;
                            (measurement as OlmMeasurment).OriginalThresholdsFromFile = tempThreshold;
                        }
                    }
                }
                else
                {
                    // Every non-OlmMeasurment wrapper lands here, but only an OlmBdrMeasurement
                    // with a bidirectional reader object that has thresholds is processed.
                    OlmBidirectionalMeasurement olmBdrMeasurement = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
                    if (olmBdrMeasurement != null && olmBdrMeasurement.Thresholds != null)
                    {
                        // The combined, AB and BA sets are swapped independently, each only when
                        // its own stored copy exists.
                        if (measurement is OlmBdrMeasurement)
                        {
                            OlmBdrMeasurement olmBdr = measurement as OlmBdrMeasurement;
                            if (olmBdr.OriginalThreshodsFromFile != null)
                            {
                                Ralsanex.Olm.Thresholds tempThreshold = olmBdrMeasurement.Thresholds.Clone() as Ralsanex.Olm.Thresholds;
                                olmBdrMeasurement.Thresholds = olmBdr.OriginalThreshodsFromFile.Clone() as Ralsanex.Olm.Thresholds;
                                olmBdr.OriginalThreshodsFromFile = tempThreshold;
                            }
                            // The null-conditional check skips a missing direction without
                            // affecting the other swaps.
                            if (olmBdrMeasurement.MeasurementAB?.Thresholds != null)
                            {
                                if (olmBdr.OriginalAbThreshodsFromFile != null)
                                {
                                    Ralsanex.Olm.Thresholds tempThreshold = olmBdrMeasurement.MeasurementAB.Thresholds.Clone() as Ralsanex.Olm.Thresholds;
                                    olmBdrMeasurement.MeasurementAB.Thresholds = olmBdr.OriginalAbThreshodsFromFile.Clone() as Ralsanex.Olm.Thresholds;
                                    olmBdr.OriginalAbThreshodsFromFile = tempThreshold;
                                }
                            }

                            if (olmBdrMeasurement.MeasurementBA?.Thresholds != null)
                            {
                                if (olmBdr.OriginalBaThreshodsFromFile != null)
                                {
                                    Ralsanex.Olm.Thresholds tempThreshold = olmBdrMeasurement.MeasurementBA.Thresholds.Clone() as Ralsanex.Olm.Thresholds;
                                    olmBdrMeasurement.MeasurementBA.Thresholds = olmBdr.OriginalBaThreshodsFromFile.Clone() as Ralsanex.Olm.Thresholds;
                                    olmBdr.OriginalBaThreshodsFromFile = tempThreshold;
                                }
                            }
                        }
                    }
                }
            }
        }              

        internal static bool IsRawDataPresentInFile(bool checkSelecteMeasurement = false)
        {
            // With no files selected, the method reports that raw data is present.
            if (ServiceRepository.FilesWindowServices.SelectedFiles.Count > 0)
            {
                foreach (ITestFile selectedFile in ServiceRepository.FilesWindowServices.SelectedFiles)
                {
                    // The job file type is compared case-insensitively, and only measurements
                    // whose type is exactly "iOLM" or "iOLM BDR" are examined.
                    if (selectedFile.FileType.Equals("JOB", StringComparison.InvariantCultureIgnoreCase))
                    {
                        foreach (IMeasurement measurement in selectedFile.Measurements)
                        {
                            if (measurement.MeasurementType.Equals("iOLM") || measurement.MeasurementType.Equals("iOLM BDR"))
                            {
                                // When requested, measurements outside the current
                                // measurement-window selection are skipped.
                                if (checkSelecteMeasurement && !ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Contains(measurement))
                                    continue;

                                JobFileData otdrOlmJobFileData = measurement.JobFileDetails;
                                // The first examined measurement lacking job details, an OLM data
                                // reader or raw data makes the whole result false.
                                if (otdrOlmJobFileData != null && (otdrOlmJobFileData.DataReaderObject is OlmData))
                                {
                                    if (!(measurement.JobFileDetails.IsRawDataPresentInFile))
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                    }
                    else if(!selectedFile.FileType.Equals(Ralsanex.FastReporter.Common.Properties.Resources.MeasurementTypeIOLM_Config))
                    {
                        // Non-job files other than the configuration type are cast; a file that is
                        // not an OlmFile is ignored rather than failing the check.
                        OlmFile olmFile = selectedFile as OlmFile;
                        if (olmFile != null && !olmFile.IsRawDataPresentInFile)
                        {
                            return false;
                        }
                    }
                }
            }
            // True means no selected file or examined measurement reported missing raw data.
            return true;
        }

        internal static bool IsRawDataPresentInFile(Ralsanex.Kernos.Optical.Measure measure)
        {
            bool rawDataPresentInFile = true;
            // A unidirectional measurement is checked directly, a bidirectional one only through
            // its AB direction, and any other measure counts as having raw data.
            if (measure is Ralsanex.Olm.OlmMeasurement)
            {
                rawDataPresentInFile = ContainRawData(measure as Ralsanex.Olm.OlmMeasurement);
            }
            else if (measure is Ralsanex.Olm.OlmBidirectionalMeasurement)
            {
                rawDataPresentInFile = ContainRawData((measure as Ralsanex.Olm.OlmBidirectionalMeasurement).MeasurementAB);
            }

            return rawDataPresentInFile;
        }

        private static bool ContainRawData(Ralsanex.Olm.OlmMeasurement olmMeasurement)
        {
            // Both single-pulse traces and measurement steps must be non-empty; either list being
            // empty means no raw data.
            return olmMeasurement.SinglePulseTraces.Count > 0 && olmMeasurement.MeasurementSteps.Count > 0;
        }

        internal static bool IsLinkEndPresent(OlmMeasurement olmMeasurement)
        {
            // Stops at the first element recognized as a link end; an empty element list gives
            // false.
            foreach (LinkElement linkElement in olmMeasurement.LinkElements)
            {
                if (OtdrOlmElementsOperations.IsLinkEndElement(linkElement))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool UpdateSmartTemplateMenu { get; internal set; }

        /// <summary>
        /// Function to get the thresholds list
        /// </summary>
        /// <param name="olmMeasurement"></param>
        /// <param name="thresholdsBidir"></param>
        /// <param name="fiberTypes"></param>
        /// <returns></returns>
        public static List<BasicThreshold> GetThresholdsListForConfigBidirThresholds(OlmMeasurement olmMeasurement, BasicThresholdCollection thresholdsBidir, FiberTypes fiberTypes)
        {
            List<BasicThreshold> thresholdsList = new List<BasicThreshold>();

            // An empty input collection yields an empty list.
            if (thresholdsBidir.Count > 0)
            {
                foreach (BasicThreshold threshhold in thresholdsBidir)
                {
                    // A threshold without fiber types is treated as generic: it is given an
                    // assumed flag set and kept when that set covers every requested flag.
                    if (threshhold.FiberTypes == FiberTypes.None)
                    {
                        FiberTypes debugThreshhold = FiberTypes.SM_STANDARD | FiberTypes.SM_BEND_INSENSITIVE;
                        // The formatted wavelength must parse as an integer string, or ToInt32
                        // throws.
                        int waveLength = System.Convert.ToInt32(OtdrFormatter.CurrentFormatter.FormatWavelength(threshhold.Wavelength, false));
                        // Wavelengths of 850 or 1300 swap the assumed single-mode pair for the
                        // alternative flag set below.
                        if (waveLength == 850 || waveLength == 1300)
                        {
                            debugThreshhold = FiberTypes.MM_OPT_ANGBBYEY | FiberTypes.MM_NM_ANGBBYEY | FiberTypes.MM_OPT_ANGBYEBU | FiberTypes.SM_OPT_ANGBYEBU;
                        }
                        // Example: requesting SM_STANDARD for a generic 1550 threshold keeps it. A
                        // request of None matches every generic threshold, because masking with
                        // None always equals None.
                        if ((debugThreshhold & fiberTypes) == fiberTypes)
                        {
                            thresholdsList.Add(threshhold);
                        }
                    }
                    else
                    {
                        // A threshold with explicit fiber types is kept only on exact equality, so
                        // a threshold covering a superset of the requested flags is dropped.
                        if (threshhold.FiberTypes == fiberTypes)
                        {
                            thresholdsList.Add(threshhold);
                        }
                    }
                }
            }
            return thresholdsList;
        }

        /// <summary>
        /// Renames the thresholds in grid to Config thresholds based upon the user choice
        /// </summary>
        /// <param name="isChecked"></param>
        /// <param name="item"></param>
        public static void RenameThresholdsInGrid(bool isChecked, ThresholdItem item)
        {
            // The unchecked state shows the config display names; checking restores the standard
            // names.
            if (!isChecked)
            {               
                // Matching is on Name, which never changes here, so repeated calls can switch
                // DisplayName back and forth; items other than connector and splice loss are left
                // untouched.
                if (item.Name.Equals(Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_CONNECTOR_LOSS))
                {
                    item.DisplayName = Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS;
                }               
                if (item.Name.Equals(Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_SPLICE_LOSS))
                {
                    item.DisplayName = Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_CONFIG_SPLICE_LOSS;
                }                
            }
            else
            {               
                if (item.Name.Equals(Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_CONNECTOR_LOSS))
                {
                    item.DisplayName = Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_CONNECTOR_LOSS;
                }
                if (item.Name.Equals(Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_SPLICE_LOSS))
                {
                    item.DisplayName = Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_SPLICE_LOSS;
                }
            }
        }

        /// <summary>
        /// Copies the fail values from the element thresholds depending upon the Name of the threshold.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="elementsThresholds"></param>
        public static void CopyFailValuesForBidir(ThresholdItem item, ThresholdItemCollection elementsThresholds)
        {
            // Each bidirectional item takes a clone of the matching unidirectional item's fail
            // value, and an item whose name matches none of the four cases keeps its value.
            if (item.Name.Equals(Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_BIDIR_SPLICE_LOSS))
            {
                item.FailValue = elementsThresholds[Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_SPLICE_LOSS].FailValue.Clone() as RangeField;
            }
            else if (item.Name.Equals(Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS))
            {
                item.FailValue = elementsThresholds[Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_CONNECTOR_LOSS].FailValue.Clone() as RangeField;
            }          
            else if (item.Name.Equals(Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS + ";" + Ralsanex.FastReporter.iOLM.Properties.Resources.FIRST_CONNECTOR_LOSS))
            {
                // First- and last-connector items use composite keys joined with ";", built the
                // same way on both sides.
                item.FailValue = elementsThresholds[Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_CONNECTOR_LOSS + ";" + Ralsanex.FastReporter.iOLM.Properties.Resources.FIRST_CONNECTOR_LOSS].FailValue.Clone() as RangeField;
            }
            else if (item.Name.Equals(Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS + ";" + Ralsanex.FastReporter.iOLM.Properties.Resources.LAST_CONNECTOR_LOSS))
            {
                item.FailValue = elementsThresholds[Ralsanex.FastReporter.iOLM.Properties.Resources.MAXIMUM_CONNECTOR_LOSS + ";" + Ralsanex.FastReporter.iOLM.Properties.Resources.LAST_CONNECTOR_LOSS].FailValue.Clone() as RangeField;
            }
        }

        public static string GetWavelengthUsed(CustomSorPulseCollection customSorPulseCollection)
        {
            // Returns the Auto text for a null collection and whenever no other rule applies.
            string wavelength = Ralsanex.FastReporter.Common.Properties.Resources.Auto;
            if (customSorPulseCollection is null)
            {
                return wavelength;
            }
            List<double> tempList = new List<double>();
            // Where is evaluated lazily during the loop, so each check sees wavelengths already
            // added and keeps only the first occurrence of each nanometre value.
            foreach (CustomSorPulse customSorPulse in customSorPulseCollection.Where(customSorPulse => (!tempList.Contains(customSorPulse.Wavelength * Math.Pow(10, 9)))))
            {
                tempList.Add(customSorPulse.Wavelength * Math.Pow(10, 9));
            }
            // Any 850 or 1300 entry selects the multimode text, even when other wavelengths are
            // present.
            if (tempList.Contains(850) || tempList.Contains(1300))
            {
                return Ralsanex.FastReporter.Common.Properties.Resources.WavelengthMM;

            }

            // All values from 1310 to 1650 select the single-mode text. All is true on an empty
            // list, so an empty collection returns the single-mode text.
            if (tempList.All(a => a >= 1310 && a <= 1650))
            {
                return Ralsanex.FastReporter.Common.Properties.Resources.WavelengthSM;
            }
            return wavelength;
        }

        public static List<string> GetWavelengthList(CustomSorPulseCollection customSorPulseCollection)
        {
            List<string> wavelengthList = new List<string>();
            if (customSorPulseCollection != null)
            {
                // The same lazy filter removes duplicates, comparing invariant-culture nanometre
                // strings in first-seen order; a null collection gives an empty list.
                foreach (CustomSorPulse customSorPulse in customSorPulseCollection.Where(customSorPulse => (!wavelengthList.Contains((customSorPulse.Wavelength * Math.Pow(10, 9)).ToString(CultureInfo.InvariantCulture)))))
                {
                    wavelengthList.Add((customSorPulse.Wavelength * Math.Pow(10, 9)).ToString(CultureInfo.InvariantCulture));
                }
            }

            return wavelengthList;
        }

        public static List<string> GetWavelengthsUsedInPort()
        {
            // Only the first selected measurement is read, and only when its reader object is a
            // unidirectional OLM measurement; otherwise the list stays empty.
            OlmMeasurement olmMeasurement = ServiceRepository.MeasurementWindowServices.SelectedMeasurements.FirstOrDefault()?.MeasurementReaderObject as OlmMeasurement;
            List<string> wavelengthList = new List<string>();
            if (olmMeasurement?.WavelengthsUsed != null)
            {
                foreach (double wavelength in olmMeasurement.WavelengthsUsed)
                {
                    // Each wavelength in use is scaled to nanometres and written with the
                    // invariant culture, with no duplicate removal.
                    wavelengthList.Add((wavelength * Math.Pow(10, 9)).ToString(CultureInfo.InvariantCulture));
                }
            }
            return wavelengthList;
        }

        public static void ShowBidirDetails()
        {
            // A new dialog is created on each call and shown modally over the main form.
            BidirElementDetailsDialog elementDetailsDialog = new BidirElementDetailsDialog();
            elementDetailsDialog.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
        }
    }
}
