/*
 * Finds, creates and adjusts threshold items for custom link elements (connectors, couplers,
 * splices and splitters) in a ThresholdItemCollection. Items are matched by a name built from a
 * resource label, ";" and the element name, plus a wavelength. GetThresholdItemBaseOnElementType
 * sends each element to a per-type lookup that returns a (loss, reflectance) pair, with null where
 * nothing matches or no reflectance applies. Other helpers add placeholder rows with empty fail
 * values so a grid row exists, or build unbalanced splitter items with fixed ranges. The Validated
 * handlers copy combo box text into OlmJobValidator's link definition, and the default-wavelength
 * button resets wavelengths, test settings, fiber type and thresholds in a fixed order.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.OLMPlug.Classes.JobValidator;
using Ralsanex.FastReporter.OLMPlug.Classes.UI;
using Ralsanex.Olm;
using Ralsanex.Olm.Settings;
using Ralsanex.Otdr;
using DefaultValues = Ralsanex.Olm.Settings.DefaultValues;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI.UserControls
{
    internal partial class JobValidatorOlmTab : UserControl
    {
        /// <summary>
        /// Connector loss and reflectance threshold item based on element type.
        /// </summary>
        /// <param name="customElementName">Custom element name.</param>
        /// <param name="thresholdCollection">threshold collection.</param>
        /// <param name="wavelength">Wavelength.</param>
        private static (ThresholdItem, ThresholdItem) GetThresholdItemBaseOnElementType(OlmCustomElement customElementName, ThresholdItemCollection thresholdCollection, Wavelength wavelength)
        {
            ThresholdItem connectorLossProps = null;
            ThresholdItem connectorReflectanceProps = null;

            // Connector is tested on Type but coupler on OldType, so an element reaches the
            // coupler lookup when its OldType is Coupler and its Type is not Connector. Every
            // other element falls through to the splice/splitter lookup.
            if (customElementName.Type == LinkElementType.Connector)
            {
                (ThresholdItem, ThresholdItem) connectorThresholds = GetConnectorThresholds(customElementName, thresholdCollection, wavelength);
                connectorLossProps = connectorThresholds.Item1;
                connectorReflectanceProps = connectorThresholds.Item2;
            }
            else if (customElementName.OldType == LinkElementType.Coupler)
            {
                (ThresholdItem, ThresholdItem) coupleThresholds = GetCouplerThresholds(customElementName, thresholdCollection, wavelength);
                connectorLossProps = coupleThresholds.Item1;
                connectorReflectanceProps = coupleThresholds.Item2;
            }
            else
            {
                (ThresholdItem, ThresholdItem) spliceThresholds = GetSpliceOrSpitterThresholds(customElementName, thresholdCollection, wavelength);
                connectorLossProps = spliceThresholds.Item1;
                connectorReflectanceProps = spliceThresholds.Item2;
            }

            return new(connectorLossProps, connectorReflectanceProps);
        }

        /// <summary>
        /// Get splice or splitter threshold items.
        /// </summary>
        /// <param name="customElementName">Custom element name.</param>
        /// <param name="thresholdCollection">threshold collection.</param>
        /// <param name="wavelength">Wavelength.</param>
        private static (ThresholdItem, ThresholdItem) GetSpliceOrSpitterThresholds(OlmCustomElement customElementName, ThresholdItemCollection thresholdCollection, Wavelength wavelength)
        {
            ThresholdItem loss = null;
            ThresholdItem reflectance = null;

            // Splice sets only a loss item, so its reflectance stays null. Splitter looks up both
            // loss and reflectance. Any other type leaves both null.
            switch (customElementName.Type)
            {
                case LinkElementType.Splice:
                    // A match needs the item's numeric wavelength to equal the converted
                    // WavelengthValue and its name to be the label plus ";" plus the element name.
                    // For an element named "A" the name is MAXIMUM_CONFIG_SPLICE_LOSS + ";A".
                    // FirstOrDefault returns the first such item, or null.
                    loss = thresholdCollection.FirstOrDefault(w => w.WaveLength.Value == Convert.ToDouble(wavelength.WavelengthValue) && w.Name == Resources.MAXIMUM_CONFIG_SPLICE_LOSS + ";" + customElementName.Name);
                    break;
                case LinkElementType.Splitter:
                    loss = thresholdCollection.FirstOrDefault(w => w.WaveLength.Value == Convert.ToDouble(wavelength.WavelengthValue) && w.Name == Resources.MAXIMUM_SPLITTER_LOSS + ";" + customElementName.Name);
                    reflectance = thresholdCollection.FirstOrDefault(w => w.WaveLength.Value == Convert.ToDouble(wavelength.WavelengthValue) && w.Name == Resources.MAXIMUM_SPLITTER_REFLECTANCE + ";" + customElementName.Name);
                    break;
            }

            return new(loss, reflectance);
        }

        /// <summary>
        /// Get coupler threshold items.
        /// </summary>
        /// <param name="customElementName">Custom element name.</param>
        /// <param name="thresholdCollection">threshold collection.</param>
        /// <param name="wavelength">Wavelength.</param>
        private static (ThresholdItem, ThresholdItem) GetCouplerThresholds(OlmCustomElement customElementName, ThresholdItemCollection thresholdCollection, Wavelength wavelength)
        {
            // Coupler items use their own loss and reflectance labels with the same "label;name"
            // and wavelength match as the other lookups.
            ThresholdItem loss = thresholdCollection.FirstOrDefault(w => w.WaveLength.Value == Convert.ToDouble(wavelength.WavelengthValue) && w.Name == Resources.MAXIMUM_COUPLER_LOSS + ";" + customElementName.Name);
            ThresholdItem reflectance = thresholdCollection.FirstOrDefault(w => w.WaveLength.Value == Convert.ToDouble(wavelength.WavelengthValue) && w.Name == Resources.MAXIMUM_COUPLER_REFLECTANCE + ";" + customElementName.Name);

            return new(loss, reflectance);
        }

        /// <summary>
        /// Get connector threshold items.
        /// </summary>
        /// <param name="customElementName">Custom element name.</param>
        /// <param name="thresholdCollection">threshold collection.</param>
        /// <param name="wavelength">Wavelength.</param>
        private static (ThresholdItem, ThresholdItem) GetConnectorThresholds(OlmCustomElement customElementName, ThresholdItemCollection thresholdCollection, Wavelength wavelength)
        {
            // Connector loss uses the MAXIMUM_CONFIG_CONNECTOR_LOSS label, while reflectance uses
            // MAXIMUM_CONNECTOR_REFLECTANCE.
            ThresholdItem loss = thresholdCollection.FirstOrDefault(w => w.WaveLength.Value == Convert.ToDouble(wavelength.WavelengthValue) && w.Name == Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS + ";" + customElementName.Name);
            ThresholdItem reflectance = thresholdCollection.FirstOrDefault(w => w.WaveLength.Value == Convert.ToDouble(wavelength.WavelengthValue) && w.Name == Resources.MAXIMUM_CONNECTOR_REFLECTANCE + ";" + customElementName.Name);

            return new(loss, reflectance);
        }

        /// <summary>
        /// Update Loss data for grid.
        /// </summary>
        private static void GetCustomSplitterLossGrid(ThresholdItemCollection thresholdCollection, Wavelength wavelength, ThresholdItem thresholdItem)
        {
            // Looks for the plain, unsuffixed splitter loss row. It first tries an item whose
            // wavelength text equals WavelengthValue, then falls back to any wavelength.
            ThresholdItem lossThreshold = thresholdCollection.FirstOrDefault(t => t.Name == Resources.MAXIMUM_SPLITTER_LOSS && t.WaveLength.ToString() == wavelength.WavelengthValue);
            if (lossThreshold == null)
            {
                lossThreshold = thresholdCollection.FirstOrDefault(t => t.Name == Resources.MAXIMUM_SPLITTER_LOSS);
            }

            // When no splitter loss row exists, a placeholder is built with an empty fail field
            // and a NaN range. It copies wavelength, comparator, type, absolute flag and suffix
            // from thresholdItem.
            if (lossThreshold == null)
            {
                Field failedField = new Field(string.Empty, false, false);
                RangeField rangeField = new RangeField(string.Empty, string.Empty, string.Empty, 0, double.NaN, double.NaN, double.NaN);
                ThresholdItem thresholdItemSameName = new ThresholdItem(Resources.MAXIMUM_SPLITTER_LOSS, string.Empty, failedField, rangeField, null, thresholdItem.WaveLength, thresholdItem.ComparisonOperator, thresholdItem.ThresholdType, thresholdItem.IsAbsoluteComparision, thresholdItem.WaveLengthSuffix, Resources.MAXIMUM_SPLITTER_LOSS);
                ThresholdItem reflectanceItem = thresholdCollection.FirstOrDefault(t => t.Name == Resources.MAXIMUM_SPLITTER_REFLECTANCE && t.WaveLength.Value == thresholdItem.WaveLength.Value);
                int index = -1;
                if (reflectanceItem != null)
                {
                    index = thresholdCollection.Indexof(reflectanceItem);
                }

                // The placeholder goes just before the splitter reflectance item of the same
                // wavelength. When that item is missing, index stays -1, and when it sits at
                // position 0 the test also fails, so in both cases the placeholder is appended at
                // the end.
                if (index > 0)
                {
                    thresholdCollection.Insert(index, thresholdItemSameName);
                }
                else
                {
                    thresholdCollection.Add(thresholdItemSameName);
                }
            }
            else
            {
                // An existing plain splitter loss row keeps its place but has its fail value
                // cleared.
                lossThreshold.FailValue.Value = string.Empty;
            }

            ThresholdItem reflectanceThreshold = thresholdCollection.FirstOrDefault(t => t.Name == Resources.MAXIMUM_SPLITTER_REFLECTANCE && t.WaveLength.ToString() == wavelength.WavelengthValue);
            if (reflectanceThreshold == null)
            {
                reflectanceThreshold = thresholdCollection.FirstOrDefault(t => t.Name == Resources.MAXIMUM_SPLITTER_REFLECTANCE);
            }

            if (reflectanceThreshold == null)
            {
                // A missing reflectance row is created by the helper with a NaN value and the
                // "Splitter Reflectance" type label, then appended after any loss row added above.
                ThresholdItem maximumSplitterReflectance = AppThresholdHelperClass.CreateInstance().GetMaxSplitterReflectance(thresholdItem.WaveLength.Value, double.NaN, false);
                maximumSplitterReflectance.ThresholdsTypeLoss = "Splitter Reflectance";
                thresholdCollection.Add(maximumSplitterReflectance);
            }
            else
            {
                // An existing reflectance row is cleared only when some named splitter loss item
                // ("label;…") exists at this wavelength. Otherwise its value is kept.
                if (thresholdCollection.FirstOrDefault(t => t.Name.Contains(Resources.MAXIMUM_SPLITTER_LOSS + ";") && t.WaveLength.ToString() == wavelength.WavelengthValue) != default)
                {
                    reflectanceThreshold.FailValue.Value = string.Empty;
                }
            }
        }

        /// <summary>
        /// Build Named UnbalancedSplitterLoss.
        /// </summary>
        /// <param name="wavelength">Wavelength.</param>
        /// <param name="customElementName">Custom Element Name.</param>
        /// <returns>UnbalancedSplitterLoss Threshold Item.</returns>
        private static ThresholdItem BuildNamedUnbalancedSplitterLoss(double wavelength, string customElementName)
        {
            // Decimal digits come from the current loss formatter, so displayed precision follows
            // the active OTDR format.
            ushort commaDigit = OlmFileProcessing.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);

            Field failedField = new Field(string.Empty, true, true);
            // Uses the argument order seen in GetThresholdItem (default, unit, digits, minimum,
            // maximum, default value), which gives a 2 dB default limited to 0.2 to 26 dB.
            RangeField rangeField = new RangeField(string.Empty, string.Empty, 2d,
                                                 "dB", commaDigit,
                                                 0.2,
                                                 26d,
                                                 2d);
            // Named as the unbalanced-loss label plus ";" and the element name. The suffix is
            // three spaces before the element name, and the item uses a GreaterThenEqual interval
            // comparison with the absolute flag set.
            return new ThresholdItem(Resources.UnbalancedLossThreshold + ";" + customElementName, string.Empty, failedField, rangeField, null,
                                          wavelength, ThresholdComparator.GreaterThenEqual,
                                          ThresholdType.Interval, true, "   " + customElementName, "UnbalancedSplitterLoss");
        }

        /// <summary>
        /// Build NamedUnbalancedSplitterReflectance.
        /// </summary>
        /// <param name="wavelength">Wavelength.</param>
        /// <param name="customElementName">Custom Element Name.</param>
        /// <returns>UnbalancedSplitterReflectance Threshold item.</returns>
        private static ThresholdItem BuildNamedUnbalancedSplitterReflectance(double wavelength, string customElementName)
        {
            // Decimal digits come from the current reflectance formatter rather than the loss
            // formatter.
            ushort commaDigit = OlmFileProcessing.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Reflectance);

            Field failedField = new Field(string.Empty, true, true);
            // Default reflectance is -40 dB, allowed from -80 to 0 dB.
            RangeField rangeField = new RangeField(string.Empty, string.Empty, -40d,
                                                 "dB", commaDigit,
                                                 -80d,
                                                 0d,
                                                 -40d);
            return new ThresholdItem(Resources.UnbalancedThresholdReflectance + ";" + customElementName, string.Empty, failedField, rangeField, null,
                                          wavelength, ThresholdComparator.GreaterThenEqual, ThresholdType.Interval,
                                          true, "   " + customElementName, "UnbalancedSplitterReflectance");
        }

        /// <summary>
        /// Custom Element Loss Reflectance Grid.
        /// </summary>
        private void GetCustomElementLossReflectanceGrid(ThresholdItemCollection thresholdCollection, ThresholdItem thresholdItem, Wavelength wavelength, string elementDisplayName)
        {
            // Uses the same two-step lookup as the splitter grid: first the exact wavelength text,
            // then any wavelength under the same display name.
            var elementThresholdItem = thresholdCollection.FirstOrDefault(t => t.Name == elementDisplayName && t.WaveLength.ToString() == wavelength.WavelengthValue);
            if (elementThresholdItem == null)
            {
                elementThresholdItem = thresholdCollection.FirstOrDefault(t => t.Name == elementDisplayName);
            }

            // if the Element already exists in the list we can return
            if (elementThresholdItem != null)
            {
                return;
            }

            // A new element row gets an empty fail field and a NaN range and is always appended at
            // the end. Unlike the splitter method, existing rows are never cleared here.
            Field failedField = new Field(string.Empty, false, false);
            RangeField rangeField = new RangeField(string.Empty, string.Empty, string.Empty, 0, double.NaN, double.NaN, double.NaN);
            ThresholdItem thresholdItemSameName = new ThresholdItem(elementDisplayName, string.Empty, failedField, rangeField, null, thresholdItem.WaveLength, thresholdItem.ComparisonOperator, thresholdItem.ThresholdType, thresholdItem.IsAbsoluteComparision, thresholdItem.WaveLengthSuffix, elementDisplayName);
            thresholdCollection.Add(thresholdItemSameName);
        }

        /// <summary>
        /// Get Threshold Item for the given Element Name.
        /// </summary>
        /// <param name="elementName">Element Name.</param>
        /// <returns>A instance of ThresholdItem.</returns>
        private static ThresholdItem GetThresholdItem(string elementName)
        {
            // Coupler labels are searched under the matching connector labels. Afterwards the
            // matched connector item gets coupler default, minimum and maximum values.
            bool isMappingReqd = false;
            if (elementName == Resources.MAXIMUM_COUPLER_LOSS)
            {
                elementName = Resources.MAXIMUM_CONNECTOR_LOSS;
                isMappingReqd = true;
            }
            else if (elementName == Resources.MAXIMUM_COUPLER_REFLECTANCE)
            {
                elementName = Resources.MAXIMUM_CONNECTOR_REFLECTANCE;
                isMappingReqd = true;
            }

            // Always reads the single-mode application thresholds, whatever fiber type is in use.
            // If the clone is not an OlmThresholds, the `as` cast yields null and the method
            // returns null.
            var olmThresholds = OlmProperties.CreateInstance().ApplicationThresholds[FiberTypes.SingleMode.ToString()].Clone() as OlmThresholds;

            if (olmThresholds is null)
            {
                return null;
            }

            ThresholdItem thresholdItem = null;
            foreach (var item in olmThresholds.ElementsThresholds)
            {
                // Splitter loss also matches any element name that contains the label, such as
                // named "label;…" entries. The first match in list order wins and ends the loop.
                if (item.Name == elementName || (elementName == Resources.MAXIMUM_SPLITTER_LOSS && item.Name.Contains(elementName)))
                {
                    thresholdItem = item.Clone();

                    if (isMappingReqd)
                    {
                        DefaultValues defaultValues = new DefaultValues();
                        double defaultNumber = double.NaN;
                        double minimum = defaultNumber;
                        double maximum = defaultNumber;
                        double defaultValue = defaultNumber;
                        string formattedDefaultValue = string.Empty;
                        // Loss keeps 3 digits and F3 formatting, and reflectance switches to 1
                        // digit and F1. For example, a default of 0.5 becomes "0.500" for loss,
                        // while a default of -40 becomes "-40.0" for reflectance.
                        ushort significantDigit = 3;

                        if (elementName == Resources.MAXIMUM_CONNECTOR_LOSS)
                        {
                            defaultValue = defaultValues.DefaultCouplerLoss;
                            minimum = defaultValues.MinimumCouplerLoss;
                            maximum = defaultValues.MaximumCouplerLoss;
                            formattedDefaultValue = defaultValue.ToString("F3");
                        }

                        else if (elementName == Resources.MAXIMUM_CONNECTOR_REFLECTANCE)
                        {
                            defaultValue = defaultValues.DefaultCouplerReflectance;
                            minimum = defaultValues.MinimumCouplerReflectance;
                            maximum = defaultValues.MaximumCouplerReflectance;
                            significantDigit = 1;
                            formattedDefaultValue = defaultValue.ToString("F1");
                        }

                        // If any coupler default is NaN, the loop ends with the cloned connector
                        // item unchanged, still holding connector limits.
                        if (double.IsNaN(defaultValue) || double.IsNaN(minimum) || double.IsNaN(maximum))
                        {
                            break;
                        }

                        thresholdItem.FailValue = new RangeField(string.Empty, string.Empty, formattedDefaultValue, "dB", significantDigit, minimum, maximum, defaultValue);
                    }
                    break;
                }
            }

            // Null when no element threshold matches the name.
            return thresholdItem;
        }

        /// <summary>
        /// Reflects the custom element changes and QOT changes in Job validator grid.
        /// </summary>
        private void UpdateThresholdInfoIfExistInTemplate(OlmCustomElement customElementName, ThresholdItem thresholdItem, string? fiberType, bool isConnectorLoss = true)
        {
            // Any exception in the body, such as Enum.Parse failing on a null or unknown
            // fiberType, is swallowed by the empty catch and the method simply returns.
            try
            {
                if (OlmJobValidator.Thresholds.CustomElementThresholds is null)
                {
                    return;
                }

                var fiber = (FiberTypes)Enum.Parse(typeof(FiberTypes), fiberType);
                // The parsed fiber is only checked for presence. The search itself uses the entry
                // whose key text equals SelectedFiberType, and if none exists, the default entry's
                // null Value makes Any throw into the catch.
                if (OlmJobValidator.Thresholds.CustomElementThresholds.Keys.Contains(fiber))
                {
                    if (OlmJobValidator.Thresholds.CustomElementThresholds.FirstOrDefault(x => x.Key.ToString() == OlmJobValidator.Thresholds.SelectedFiberType).Value
                        .Any(x =>
                        {
                            // Items without a wavelength never match, so no update happens for
                            // them.
                            if (thresholdItem.WaveLength.HasValue)
                            {
                                if (x.Key == thresholdItem.WaveLength.Value)
                                {
                                    return x.Value.Any(a => a.Name == customElementName.Name && a.Type == customElementName.Type);
                                }
                            }
                            return false;
                        }))
                    {
                        // The update runs only when an element with the same name and type is
                        // already listed at the item's wavelength.
                        OlmJobValidator.Thresholds.UpdateThresholdItem(thresholdItem, customElementName.Name, customElementName.Type, isConnectorLoss);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies the combo text into the link definition when the control passes validation.
        /// </summary>
        private void LinkDefinitionFiberType_Validated(object sender, EventArgs e)
        {
            OlmJobValidator.OlmLinkDefinition.ICertParameter.FiberType.DisplayValue = LinkDefinitionFiberType.ComboBoxText;
        }

        private void LinkDefinitionConnections_Validated(object sender, EventArgs e)
        {
            OlmJobValidator.OlmLinkDefinition.ICertParameter.Connections.DisplayValue = LinkDefinitionConnections.ComboBoxText;
        }

        private void LinkDefinitionSplices_Validated(object sender, EventArgs e)
        {
            OlmJobValidator.OlmLinkDefinition.ICertParameter.Splices.DisplayValue = LinkDefinitionSplices.ComboBoxText;
        }

        /// <summary>
        /// Stages 3 and 2 rebuild splitter thresholds with false, while stage 1 passes true.
        /// </summary>
        private void LinkDefinitionSplitterRatio3_Validated(object sender, EventArgs e)
        {
            OlmJobValidator.OlmLinkDefinition.SplitterParameter.SplitterRatioStage3.DisplayValue = LinkDefinitionSplitterRatio3.ComboBoxText;
            BuildSplitterThresholds(LinkDefinitionSplitterRatio3.ComboBoxText, false);
        }

        private void LinkDefinitionSplitterRatio2_Validated(object sender, EventArgs e)
        {
            OlmJobValidator.OlmLinkDefinition.SplitterParameter.SplitterRatioStage2.DisplayValue = LinkDefinitionSplitterRatio2.ComboBoxText;
            BuildSplitterThresholds(LinkDefinitionSplitterRatio2.ComboBoxText, false);
        }

        private void LinkDefinitionSplitterRatio1_Validated(object sender, EventArgs e)
        {
            OlmJobValidator.OlmLinkDefinition.SplitterParameter.SplitterRatioStage1.DisplayValue = LinkDefinitionSplitterRatio1.ComboBoxText;
            // Stage 1 alone also copies the combo's job value list, not just the display text.
            OlmJobValidator.OlmLinkDefinition.SplitterParameter.SplitterRatioStage1.Values = LinkDefinitionSplitterRatio1.ComboTextBoxJobValues;
            BuildSplitterThresholds(LinkDefinitionSplitterRatio1.ComboBoxText, true);
        }

        /// <summary>
        /// gets or sets the value for count of the number of checkbox checked in TestParameter Group.
        /// </summary>
        private int TestParameterCheckCount
        {
            get
            {
                // The count is rebuilt from six checkboxes on every read, so it ranges from 0 to
                // 6. Any value given to the setter is overwritten on the next get.
                testParameterCheckCount = 0;
                testParameterCheckCount = TestParameterWavelengths.CheckBoxControlChecked ? testParameterCheckCount + 1 : testParameterCheckCount;
                testParameterCheckCount = TestParameterOptimode.CheckBoxControlChecked ? testParameterCheckCount + 1 : testParameterCheckCount;
                testParameterCheckCount = TestParameteriCert.CheckBoxControlChecked ? testParameterCheckCount + 1 : testParameterCheckCount;
                testParameterCheckCount = TestParameterConfigurationName.CheckBoxControlChecked ? testParameterCheckCount + 1 : testParameterCheckCount;
                testParameterCheckCount = TestSettingsLaunchFiberLength.CheckBoxControlChecked ? testParameterCheckCount + 1 : testParameterCheckCount;
                testParameterCheckCount = TestSettingsReceiveFiberLength.CheckBoxControlChecked ? testParameterCheckCount + 1 : testParameterCheckCount;
                return testParameterCheckCount;
            }

            set
            {
                testParameterCheckCount = value;
            }
        }

        private void btnWavelengthDefault_Click(object sender, EventArgs e)
        {
            // Default wavelengths are set before the panel is filled, so the panel shows the reset
            // list.
            OlmJobValidator.SetDefaultWavelength();
            FillWavelengthPanel(OlmJobValidator);
            LinkDefinitionFiberType.ComboTextBoxJobValues = GetFiberTypeList();
            // Test settings are reset and shown again after the fiber type list is refreshed.
            OlmJobValidator.SetDefaultTestSetting(false, false);
            FillTestSettingPanel(OlmJobValidator);
            // The first fiber type becomes selected before thresholds are rebuilt for the reset
            // wavelength list. First throws if FiberTypes is empty.
            OlmJobValidator.Thresholds.SelectedFiberType = OlmJobValidator.Thresholds.FiberTypes.First();
            OlmJobValidator.Thresholds.UpdateThresholdsForFiberType(OlmJobValidator.WavelengthsList, false);
            // The threshold validation flag follows the checkbox.
            OlmJobValidator.Thresholds.ValidateThresholds = chkThresholds.Checked;
            // Custom element rows are then added back for the new wavelengths, before their
            // thresholds are refreshed.
            UpdateCustomElementsInThresholds(OlmJobValidator.WavelengthsList, true);
            UpdateCustomElementThresholds();
        }
    }
}
