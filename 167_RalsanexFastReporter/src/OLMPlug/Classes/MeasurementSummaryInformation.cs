/*
 * Builds the grouped, field-based summary of an optical link measurement for display and editing:
 * result values, test parameters, test settings, link definition and an extra group. The
 * constructor builds every group once, in a fixed order, into one collection that GetSummaryGroups
 * hands out. Most builders branch on whether the measure is a single-direction OlmMeasurement or
 * an OlmBidirectionalMeasurement, and read the bidirectional case through its A-to-B measurement.
 * They also branch on whether a config file is being edited, which changes option lists and which
 * fields stay editable. The link definition builders share one field collection:
 * BuildLinkDefinitionInfo resets it, and later splitter stages read earlier stages back from it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlmPlugIn.Classes;
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using Ralsanex.Olm;
using Ralsanex.Olm.Settings;
using Ralsanex.Umm;
using Group = Ralsanex.FastReporter.ContractLayer.Group;
using System.Text;
using Ralsanex.FastReporter.iOLM.Classes.SummaryTestParameterInformation;
using Ralsanex.FastReporter.iOLM.Converters;
using MeasurementSummaryTestParameterInformation = Ralsanex.FastReporter.iOLM.Classes.MeasurementSummaryTestParameterInformation;
using SplitterSequence = Ralsanex.FastReporter.Common.SplitterSequence;
using FiberType = Ralsanex.Otdr.FiberTypes;
using Ralsanex.Olm.Topology.Ui;

using FiberCode = Ralsanex.Kernos.Optical.FiberCode;
using Accuracy = Ralsanex.Otdr.Value.ValueAccuracy;
namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    /// <summary>
    /// The MeasurementSummaryInformation class is used for providing the information of summary content
    /// </summary>
    internal sealed class MeasurementSummaryInformation
    {
        #region Properties
        /// <summary>
        /// Upper bound on the splitter stages shown in the standard link definition. Elements
        /// beyond it are dropped, and missing ones are padded with empty stages, so the table
        /// always gets exactly this many stage fields.
        /// </summary>
        private const int StagesCount = 3;
        /// <summary>
        /// Holds the groups in the order the constructor adds them; it is filled once per instance
        /// and handed out by reference.
        /// </summary>
        private readonly GroupCollection summaryGroupCollection = new GroupCollection();
        /// <summary>
        /// Working collection for the link definition group. BuildLinkDefinitionInfo replaces it
        /// with a fresh collection, then the splitter helpers append to it and
        /// GetLinkDefinitionTableSplitter looks up earlier stages in it by key, so those helpers
        /// depend on that reset having happened first.
        /// </summary>
        private FieldCollection linkDefinitionTableContentList = new FieldCollection();
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="MeasurementSummaryInformation" /> class.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        /// <param name="measure">The measure.</param>
        /// <param name="isConfigFile">To check whether it is config file or not.</param>
        /// <param name="isEmptyUnbalancedSplitterSequence">To check whether unbalanced splitter sequence is empty</param>
        public MeasurementSummaryInformation(IMeasurement measurement, IMeasure measure, bool isConfigFile, bool iCert, string selectedCustomElement = "", bool isEmptyUnbalancedSplitterSequence = false)
        {
            // Config files carry no acquisition, so the Results group is left out and the
            // collection starts with the test parameters. For a measurement file the order is
            // Results, test parameters, test settings, link definition, additional content.
            if (!isConfigFile)
            {
                summaryGroupCollection.Add(BuildResultInfo(measure));
            }

            // Test parameter fields come from a separate static builder that also receives the
            // iCert flag.
            summaryGroupCollection.Add(MeasurementSummaryTestParameterInformation.BuildTestParameterInfo(measurement, measure,
                isConfigFile, iCert));

            summaryGroupCollection.Add(BuildTestSettingsInfo(measure, isConfigFile, isEmptyUnbalancedSplitterSequence));

            // The link definition must be built through this call, because it resets the shared
            // link definition field collection before the splitter stages are added to it.
            summaryGroupCollection.Add(BuildLinkDefinitionInfo(measure, isConfigFile, selectedCustomElement, iCert, isEmptyUnbalancedSplitterSequence));

            // The additional group goes last and holds only the two-by-N splitter flag.
            summaryGroupCollection.Add(BuildAdditionalInfo(measure));
        }
        #endregion

        /// <summary>
        /// Only an OlmMeasurement carries the two-by-N flag; any other measure gets false. The
        /// field is read-only exactly when its value is false, so it can be edited only for a
        /// two-by-N measurement.
        /// </summary>
        private static Field Get2NSplitter(IMeasure measure)
        {
            Field result;
            OlmMeasurement meas = measure as OlmMeasurement;
            if (meas != null)
            {
                result = new Field("IsTwoByNSplitter", meas.IsTwoByNSplitter);
            }
            else
            {
                result = new Field("IsTwoByNSplitter", false);
            }
            result.IsReadOnly = !(bool)result.Value;
            return result;
        }

        /// <summary>
        /// Wraps the two-by-N splitter field in the group keyed AdditionalContent; the group holds
        /// that single field.
        /// </summary>
        private static Group BuildAdditionalInfo(IMeasure measure)
        {
            FieldCollection fields = new FieldCollection();
            fields.Add(Get2NSplitter(measure));
            
            FieldCollection splitterFields = fields;
            return new Group("AdditionalContent", splitterFields);
        }

        #region Build Result Info Summary

        /// <summary>
        /// Builds the result information for summary tab.
        /// </summary>
        /// <param name="measure">The olm measurement.</param>
        /// <returns>Returns the group of result information.</returns>
        private Group BuildResultInfo(IMeasure measure)
        {
            // NotDone is kept for a measure that is neither single-direction nor bidirectional; in
            // that case both result collections stay null and the empty result rows are used.
            CompletionStatus completionStatus = CompletionStatus.NotDone;
            LinkResultCollection linkResults = null;
            BidirectionalResultCollection bdrLinkResults = null;
            // The helper fills at most one of the two collections: linkResults for an
            // OlmMeasurement, bdrLinkResults for a bidirectional one.
            completionStatus = GetLinkResultAndCompletionStatus(measure, completionStatus, ref linkResults, ref bdrLinkResults);

            FieldCollection resultFields = new FieldCollection();
            // Link length, acquisition status and analysis version are added before any
            // per-wavelength rows, so they lead the Results group in that order.
            resultFields.Add(GetResultTableLinkLength(measure));
            // The status caption and text come from the completion status found above; the row is
            // never editable.
            resultFields.Add(new Field("Acquisition status", Resources.OLM_COMPLETION_STATUS, OtdrOlmStatusCalculation.GetAcquisitionStatus(completionStatus)) { IsReadOnly = true });
            resultFields.Add(OtdrOlmSummaryInformation.GetResultTableAnalysisVersion(measure));

            // Bidirectional results get loss and ORL rows built in this class, one pair per
            // wavelength in collection order, plus a propagation delay row when the measurement is
            // multimode.
            if (bdrLinkResults != null)
            {
                foreach (BidirectionalResult bdrLinkResult in bdrLinkResults)
                {
                    resultFields.Add(GetResultTableLinkLoss(measure, bdrLinkResult));
                    resultFields.Add(GetResultTableLinkOrl(measure, bdrLinkResult));
                    if (OtdrOlmConversionHelper.IsMultiModeMeasurement(measure))
                    {
                        resultFields.Add(GetResultTablePropagationDelay(bdrLinkResult, measure));
                    }
                }
            }
            else if (linkResults != null)
            {
                // Single-direction results are turned into rows by the shared OTDR/OLM helper,
                // which appends to the same field collection.
                OtdrOlmSummaryInformation.AddWavelengthSpecificResultInformation(measure, linkResults, resultFields);
            }
            else
            {
                // With no results of either kind, only placeholder rows are appended.
                OtdrOlmSummaryInformation.AddEmptyResultInformation(resultFields);
            }
            return new Group("Results", resultFields);
        }
        /// <summary>
        /// Returns the status passed in unchanged for a measure of neither type. A bidirectional
        /// measure is always reported as Completed, while a single-direction one reports its own
        /// CompletionStatus.
        /// </summary>
        private static CompletionStatus GetLinkResultAndCompletionStatus(IMeasure measure, CompletionStatus status, ref LinkResultCollection linkResults, ref BidirectionalResultCollection bdrLinkResults)
        {
            if (measure is OlmMeasurement)
            {
                OlmMeasurement olmMeasurement = (OlmMeasurement)measure;
                status = olmMeasurement.CompletionStatus;
                linkResults = olmMeasurement.LinkResults;
            }
            else if (measure is OlmBidirectionalMeasurement)
            {
                OlmBidirectionalMeasurement bdrMeasurement = (OlmBidirectionalMeasurement)measure;
                status = CompletionStatus.Completed;
                bdrLinkResults = bdrMeasurement.BidirectionalResults;
            }
            return status;
        }
        /// <summary>
        /// Builds a placeholder propagation delay row whose value is always the current-culture
        /// text of NaN, in microseconds. The key and caption carry the wavelength, so rows for
        /// several wavelengths stay distinct. Returns null when no result is given.
        /// </summary>
        private Field GetResultTablePropagationDelay(BidirectionalResult bdrLinkResult, IMeasure measure = null)
        {
            Field resultsPropagationDelay = null;
            if (bdrLinkResult != null)
            {
                string wavelengthValue = OtdrFormatter.CurrentFormatter.FormatWavelength(bdrLinkResult.Wavelength);
                // For DWDM the formatter is bypassed: the wavelength, held in metres, is scaled to
                // nanometres with three decimals, so 1.55012e-6 m becomes 1550.120.
                if (measure != null && Ralsanex.FastReporter.OtdrOlm.OtdrOlmSummaryInformation.IsDwdmMeasure(measure))
                {
                    wavelengthValue = (bdrLinkResult.Wavelength * Math.Pow(10, 9)).ToString("F3");
                }

                resultsPropagationDelay = new Field(string.Concat("PropagationDelay", wavelengthValue),
                    Resources.Propagation_Delay + " (" + wavelengthValue + " " + OtdrOlmConstants.WavelengthUnit + ")", Double.NaN.ToString(CultureInfo.CurrentCulture), "µs") { IsReadOnly = true };
            }
            return resultsPropagationDelay;
        }
        #endregion

        #region Build Test Setting Info Summary

        /// <summary>
        /// Builds the test setting info.
        /// </summary>
        /// <param name="measure">The olm measurement.</param>
        /// <param name="isConfigFile">To check whether it is config file or not.</param>
        /// <param name="isEmptyUnbalancedSplitterSequence">To check whether unbalanced splitter sequence is empty</param>
        /// <returns>Returns group of test settings information.</returns>
        private Group BuildTestSettingsInfo(IMeasure measure, bool isConfigFile, bool isEmptyUnbalancedSplitterSequence)
        {
            FieldCollection testSettingsFields = new FieldCollection();
            // True when the flag is set, or when the flag is clear and the single-direction
            // topology holds at least one link element. Traced: flag true gives true; flag false
            // with three topology elements gives true; flag false with no topology, or with a
            // bidirectional measure, gives false. The result locks several test settings and adds
            // the grouping distance field.
            bool isUnbalancedSplitter = (measure as OlmMeasurement)?.Topology?.LinkElements?.Count > 0 && !isEmptyUnbalancedSplitterSequence ? true : isEmptyUnbalancedSplitterSequence;

            string iorCaption, iorValue;
            double wavelengthFixedValue;
            // Measurement files show a single IOR and backscatter pair at a fixed wavelength
            // chosen by fiber mode: 850 nm for multimode, 1550 nm otherwise. The number is in
            // nanometres, converted to metres only for the caption, and passed on unchanged to
            // match OTDR parameter sets.
            if (OtdrOlmConversionHelper.IsMultiModeMeasurement(measure) && !isConfigFile)
            {
                wavelengthFixedValue = 850;
                iorCaption = Resources.IOR_Caption + " (" + OtdrFormatter.CurrentFormatter.FormatWavelength(Kernos.Convert.ToUnit(wavelengthFixedValue, Unit.nm, Unit.m)) + " " + OtdrOlmConstants.WavelengthUnit + ")";
                // The value strings become field keys, so the multimode and single-mode pairs are
                // stored under different keys.
                iorValue = "IOR850";
                string backscatterCaption = Resources.Backscatter_Caption + " (" + OtdrFormatter.CurrentFormatter.FormatWavelength(Kernos.Convert.ToUnit(wavelengthFixedValue, Unit.nm, Unit.m)) + " " + OtdrOlmConstants.WavelengthUnit + ")";
                string backscatterValue = "Backscatter850";
                testSettingsFields.Add(GetTestSettingsIor(measure, iorCaption, iorValue, wavelengthFixedValue, isUnbalancedSplitter));
                testSettingsFields.Add(GetTestSettingsBackScatter(measure, backscatterCaption, backscatterValue, wavelengthFixedValue, isUnbalancedSplitter));
            }
            else if (!OtdrOlmConversionHelper.IsMultiModeMeasurement(measure) && !isConfigFile)
            {
                wavelengthFixedValue = 1550;
                iorCaption = Resources.IOR_Caption + " (" + OtdrFormatter.CurrentFormatter.FormatWavelength(Kernos.Convert.ToUnit(wavelengthFixedValue, Unit.nm, Unit.m)) + " " + OtdrOlmConstants.WavelengthUnit + ")";
                iorValue = "IOR1550";
                string backscatterCaption = Resources.Backscatter_Caption + " (" + OtdrFormatter.CurrentFormatter.FormatWavelength(Kernos.Convert.ToUnit(wavelengthFixedValue, Unit.nm, Unit.m)) + " " + OtdrOlmConstants.WavelengthUnit + ")";
                string backscatterValue = "Backscatter1550";
                testSettingsFields.Add(GetTestSettingsIor(measure, iorCaption, iorValue, wavelengthFixedValue, isUnbalancedSplitter));
                testSettingsFields.Add(GetTestSettingsBackScatter(measure, backscatterCaption, backscatterValue, wavelengthFixedValue, isUnbalancedSplitter));
            }
            // In a config file the fiber size field is built first, because its selected text
            // decides which IOR and backscatter pairs follow.
            if (isConfigFile)
            {
                OptionField configFileFiberSize = BuildFiberSize(measure, true);
                testSettingsFields.Add(configFileFiberSize);

                // Config files add one IOR/backscatter pair per OTDR parameter set, highest
                // wavelength first. Single-mode (9 µm) keeps only the 1550 nm set. Other
                // sizes add an 850 nm pair for every set, so several sets give repeated 850 pairs.
                foreach (OtdrParameters otdrParam in ((OlmMeasurement)measure).OtdrParameters.ToList().OrderByDescending(a => a.Wavelength))
                {
                    // Wavelengths are held in metres, so multiplying by 1e9 and rounding gives
                    // whole nanometres; 1.55e-6 m gives 1550.
                    if (Math.Round(otdrParam.Wavelength * 1e9) == 1550 && configFileFiberSize.Value.ToString() == "9 µm")
                    {
                        string saveIor1550Caption = Resources.IOR_Caption + " (" + OtdrFormatter.CurrentFormatter.FormatWavelength(Kernos.Convert.ToUnit(1550, Unit.nm, Unit.m)) + " " + OtdrOlmConstants.WavelengthUnit + ")";
                        string saveBakBackScatter1550 = Resources.Backscatter_Caption + " (" + OtdrFormatter.CurrentFormatter.FormatWavelength(Kernos.Convert.ToUnit(1550, Unit.nm, Unit.m)) + " " + OtdrOlmConstants.WavelengthUnit + ")";
                        // The trailing true switches the IOR and backscatter builders to their
                        // config-file lookups and locking rules.
                        testSettingsFields.Add(GetTestSettingsIor(measure, saveIor1550Caption, "IOR1550", 1550, isUnbalancedSplitter, true));
                        testSettingsFields.Add(GetTestSettingsBackScatter(measure, saveBakBackScatter1550, "Backscatter1550", 1550, isUnbalancedSplitter, true));
                    }
                    else if (configFileFiberSize.Value.ToString() != "9 µm")
                    {
                        string saveIor850Caption = Resources.IOR_Caption + " (" + OtdrFormatter.CurrentFormatter.FormatWavelength(Kernos.Convert.ToUnit(850, Unit.nm, Unit.m)) + " " + OtdrOlmConstants.WavelengthUnit + ")";
                        string saveBakBackScatter850 = Resources.Backscatter_Caption + " (" + OtdrFormatter.CurrentFormatter.FormatWavelength(Kernos.Convert.ToUnit(850, Unit.nm, Unit.m)) + " " + OtdrOlmConstants.WavelengthUnit + ")";
                        testSettingsFields.Add(GetTestSettingsIor(measure, saveIor850Caption, "IOR850", 850, isUnbalancedSplitter, true));
                        testSettingsFields.Add(GetTestSettingsBackScatter(measure, saveBakBackScatter850, "Backscatter850", 850, isUnbalancedSplitter, true));
                    }
                }
            }

            // Launch, receive and fiber size fields exist only for measurement files; config files
            // already got their fiber size above.
            if (!isConfigFile)
            {
                testSettingsFields.Add(GetTestSettingsTableLaunchFiberLength(measure, isUnbalancedSplitter));
                testSettingsFields.Add(GetTestSettingsTableReceiveFiberLength(measure, isUnbalancedSplitter));
                testSettingsFields.Add(BuildFiberSize(measure, false));
            }
            // Macrobend threshold and test method are added for both file kinds, and the grouping
            // distance only for unbalanced splitters, after all other test settings.
            testSettingsFields.Add(GetTestSettingMacrobendDetectionThreshold(measure, isUnbalancedSplitter));
            testSettingsFields.Add(GetTestSettingsLoopBackTestMethod(measure));
            if (isUnbalancedSplitter)
            {
                testSettingsFields.Add(AutomaticGroupingDistance.GetTestSettingAutomaticGroupDistance(measure));
            }

            return new Group("Test Settings", testSettingsFields);
        }

        /// <summary>
        /// Gets all the information regarding the test setting Macrobend detection threshold.
        /// </summary>
        /// <param name="measure">Measurement from olm.</param>
        /// <param name="isUnbalancedSplitter">The is unbalanced splitter.</param>
        /// <returns>Returns field containing all the information related to calibration setting.</returns>
        private Field GetTestSettingMacrobendDetectionThreshold(IMeasure measure, bool isUnbalancedSplitter)
        {
            // Starts from 0.5 dB, which is kept for a null measure or one of neither type. A
            // single-direction measure supplies its own threshold, and a bidirectional one reads
            // it from its A-to-B measurement. The field becomes read-only when that measurement
            // uses loopback extraction or when an unbalanced splitter is present.
            double macrobendValue = 0.5;
            bool isReadOnly = false;
            // The digit count comes from the loss format, since the threshold is a value in dB.
            ushort significantBackscatter = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
            if (measure != null)
            {
                if (measure is OlmMeasurement)
                {
                    isReadOnly = !TryParseMacrobendValue((OlmMeasurement)measure, out macrobendValue);
                }
                else if (measure is OlmBidirectionalMeasurement)
                {
                    // A bidirectional measure defers to its A-to-B measurement; if that is null
                    // the helper keeps 0.5 and reports the field as editable.
                    isReadOnly = !TryParseMacrobendValue(((OlmBidirectionalMeasurement)measure).MeasurementAB, out macrobendValue);
                }
            }
            // Range arguments 0, 20 and 0.5 are passed alongside the loss digit count.
            RangeField result = new RangeField("MacrobendDetectionThreshold", Common.Properties.Resources.Macrobend_detetction_threshold, macrobendValue, "dB", significantBackscatter, 0, 20, 0.5)
            {
                IsReadOnly = isReadOnly || isUnbalancedSplitter
            };
            return result;
        }

        /// <summary>
        /// Gets the LoopBack test method.
        /// </summary>
        /// <param name="measure">Measurement from olm.</param>
        /// <returns>Loopack test method</returns>
        private Field GetTestSettingsLoopBackTestMethod(IMeasure measure)
        {
            // The text is Standard or Loopback from the measurement's loopback flag, or empty when
            // no flag can be read; the field is always read-only.
            string strLoopBack = GetLoopbackTestMethod(measure);
            Field loopBackFiled = new Field("TestMethod", Resources.TEST_METHOD, strLoopBack) { IsReadOnly = true };
            return loopBackFiled;
        }

        /// <summary>
        /// Returns false, meaning the threshold is not editable, when the measurement uses loopback
        /// extraction; returns true for null or for a standard measurement. The out value is the
        /// measurement's threshold, or 0.5 for null.
        /// </summary>
        private bool TryParseMacrobendValue(OlmMeasurement measurement, out double macrobendValue)
        {
            macrobendValue = 0.5;
            if (measurement != null)
            {
                macrobendValue = measurement.MacrobendDetectionThreshold;
            }

            if (measurement != null && measurement.LoopbackExtract)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Bidirectional measures take the method from their A-to-B measurement; a missing A-to-B
        /// measurement or any other measure type gives an empty string.
        /// </summary>
        private static string GetLoopbackTestMethod(IMeasure measure)
        {
            if (measure is OlmMeasurement olmMeaure)
            {
                if (!olmMeaure.LoopbackExtract)
                {
                    return Resources.STANDARD;
                }

                return Resources.LOOPBACK;
            }

            if (measure is OlmBidirectionalMeasurement bdrMeasurement)
            {
                var olmMeaure2 = bdrMeasurement.MeasurementAB;
                if (olmMeaure2 != null)
                {
                    if (!olmMeaure2.LoopbackExtract)
                    {
                        return Resources.STANDARD;
                    }

                    return Resources.LOOPBACK;
                }

                return string.Empty;
            }

            return string.Empty;
        }

        /// <summary>
        /// Builds the Fiber size.
        /// </summary>
        /// <param name="measure">Moeasure</param>
        /// <param name="isConfigFile">the is config file.</param>
        /// <returns>Returns the instance of option field.</returns>
        private static OptionField BuildFiberSize(IMeasure measure, bool isConfigFile)
        {
            // Options depend on file kind: config files offer 9, 50 and 62.5 µm, while measurement
            // files offer only 50 and 62.5 µm.
            List<string> fiberSizeList = new List<string>();
            FillFiberSize(fiberSizeList, isConfigFile);
            OptionField fiberSizeField = new OptionField(fiberSizeList, "FiberSize", Resources.FiberSize);
            // A measure of neither supported type gets a locked, empty field.
            if (measure is OlmMeasurement || measure is OlmBidirectionalMeasurement)
            {
                if (isConfigFile)
                {
                    string fiberSizeHelper;
                    // In a config file the value comes from the measure's fiber code through this
                    // switch; codes not listed fall to 62.5 µm. The selected text is compared
                    // later against "9 µm" to pick the IOR and backscatter pairs.
                    switch (measure.FiberInformation.Code)
                    {
                        case FiberCode.MultiMode62_5:
                        case FiberCode.SingleMode:
                            fiberSizeHelper = "9 µm";
                            break;
                        case FiberCode.G654:
                            fiberSizeHelper = "50 µm";
                            break;
                        default:
                            fiberSizeHelper = "62.5 µm";
                            break;
                    }
                    fiberSizeField.Value = fiberSizeHelper;
                }
                else
                {
                    // For a measurement file each OTDR parameter set is visited in order, and each
                    // later set overwrites the value, so the last set decides. Single-mode sets
                    // lock the field with their size; a set with no size text clears the value to
                    // null; a multimode set sets the value and leaves it editable. With no
                    // parameter sets the value is empty.
                    OtdrParametersCollection otdrParametersCollection = GetOtdrParametersCollection(measure, null);
                    if (otdrParametersCollection != null && otdrParametersCollection.Count > 0)
                    {
                        foreach (OtdrParameters otdrSettings in otdrParametersCollection)
                        {
                            string fiberSizeHelper = OtdrOlmSummaryInformation.StrFiberSizeValue(otdrSettings.FirstPhysicalFiberCharacteristics);
                            if (((PhysicalFiberCharacteristicsCollection)otdrSettings.PhysicalFiberCharacteristics)[0].IsMonoMode)
                            {
                                fiberSizeField.Value = fiberSizeHelper;
                                fiberSizeField.IsReadOnly = true;
                            }
                            else if (fiberSizeHelper.Equals(string.Empty))
                            {
                                fiberSizeField.Value = null;
                            }
                            else if ((((PhysicalFiberCharacteristicsCollection)otdrSettings.PhysicalFiberCharacteristics)[0].IsMultiMode) && ((PhysicalFiberCharacteristicsCollection)otdrSettings.PhysicalFiberCharacteristics).Count > 0)
                            {
                                fiberSizeField.Value = fiberSizeHelper;
                            }
                        }
                    }
                    else
                    {
                        fiberSizeField.Value = string.Empty;
                    }
                }
            }
            else
            {
                fiberSizeField.IsReadOnly = true;
                fiberSizeField.Value = string.Empty;
            }

            return fiberSizeField;
        }

        /// <summary>
        /// Fills the fiber size.
        /// </summary>
        /// <param name="fiberSizeList">the fiber size list.</param>
        /// <param name="isConfigFile">the is config file.</param>
        private static void FillFiberSize(List<string> fiberSizeList, bool isConfigFile)
        {
            // The config list has the extra 9 µm entry first, so config values taken from the
            // fiber code always have a matching option.
            if (isConfigFile)
            {
                fiberSizeList.Add("9 µm");
                fiberSizeList.Add("50 µm");
                fiberSizeList.Add("62.5 µm");
            }
            else
            {
                fiberSizeList.Add("50 µm");
                fiberSizeList.Add("62.5 µm");
            }
        }

        #endregion

        /// <summary>
        /// Builds the link definition info.
        /// </summary>
        /// <param name="measure">The olm measurement.</param>
        /// <param name="isConfigFile">To check whether it is config file or not.</param>
        /// /// <param name="isIcert">To check whether it is icert or not.</param>
        /// <returns>Returns the instance of group.</returns>
        private Group BuildLinkDefinitionInfo(IMeasure measure, bool isConfigFile, string selectedCustomElement, bool isIcert, bool isEmptyUnbalancedSplitterSequence)
        {
            // Builds the link definition group: fiber type, connection and splice counts, custom
            // elements, a splitter type choice for config files, then either standard splitter
            // stages or an unbalanced splitter summary. Field locking follows the iCert flag: the
            // measurement's own flag for measurement files, the passed flag for config files.
            LinkElementCollection linkElementCollection = new LinkElementCollection();
            LinkElementCollection expectedLinkElements = new LinkElementCollection();

            OlmMeasurement olmMeasurement = null;
            CustomElementCollection customElementCollection = null;
            string splitterType = Common.Properties.Resources.StandardSplitterType;

            // Only a single-direction measure supplies expected link elements. A bidirectional one
            // keeps the empty collection, so it always gets default stages, and every other value
            // is read from its A-to-B measurement.
            if (measure is OlmMeasurement)
            {
                olmMeasurement = (OlmMeasurement)measure;
                expectedLinkElements = olmMeasurement.ExpectedLinkElements;
                customElementCollection = olmMeasurement.CustomElements;
            }
            else if (measure is OlmBidirectionalMeasurement)
            {
                OlmBidirectionalMeasurement bdrMeasurement = (OlmBidirectionalMeasurement)measure;
                olmMeasurement = bdrMeasurement.MeasurementAB;
                linkElementCollection = new LinkElementCollection();
                customElementCollection = bdrMeasurement.CustomElements;
            }

            // The unbalanced type needs a non-empty topology and a clear empty-sequence flag;
            // otherwise the standard type stays selected.
            if (!isEmptyUnbalancedSplitterSequence && olmMeasurement?.Topology?.LinkElements?.Count > 0)
            {
                splitterType = Common.Properties.Resources.UnbalancedSplitterType;
            }

            if (expectedLinkElements != null && expectedLinkElements.Count > 0)
            {
                // Traverse Downward as the expected link elements are in reverse order
                for (int i = expectedLinkElements.Count; i > 0; i--)
                {
                    // Expected elements [A, B, C] are copied as [C, B, A], so stage 1 gets the
                    // last stored element.
                    linkElementCollection.Add(expectedLinkElements[i - 1]);
                }
            }

            // Reset here so every call starts with an empty table; the splitter helpers below add
            // to this same collection.
            linkDefinitionTableContentList = new FieldCollection();
            List<string> fiberTypeList = new List<string>();

            FiberTypes fiberType;
            // The fiber type is taken from the first OTDR parameter set's first fiber
            // characteristics when any set exists, else from the measurement itself, else None.
            if (olmMeasurement != null && olmMeasurement.OtdrParameters.Count > 0)
            {
                fiberType = olmMeasurement.OtdrParameters[0].FirstPhysicalFiberCharacteristics.FiberTypes;
            }
            else
            {
                fiberType = olmMeasurement?.FiberTypes ?? FiberTypes.None;
            }
            if (fiberType == FiberTypes.None)
            {
                // A None result is resolved by the base measurement helper, which is given the
                // measurement, possibly null, and the config flag.
                fiberType = OtdrOlmBaseMeasurement.GetFiberTypeForNone(olmMeasurement, isConfigFile);
            }

            // A config file always builds the option list from None, which falls to the default
            // case with every type; a measurement file narrows the list to its own mode family.
            FillFiberType(fiberTypeList, isConfigFile ? FiberTypes.None.ToString() : fiberType.ToString());

            // The selected text is built with the same format strings as the option entries, so it
            // can match one of them.
            OptionField fiberTypeField = new OptionField(fiberTypeList, "FiberType", Common.Properties.Resources.FiberType)
            {
                Value = GetFiberTypeAsString(fiberType)
            };
            linkDefinitionTableContentList.Add(fiberTypeField);

            // Assign default value to Number of connections and splices, if it is null
            ushort numberOfConnections = (ushort)(olmMeasurement?.NumberOfConnectorsUsedForMaximumLinkLoss ?? 0);
            // The count is cast to ushort and is 0 when no measurement is present; minimum,
            // maximum and default come from DefaultValues.
            RangeField numberOfConnectionsRangeField = new RangeField("NumberOfConnections", Common.Properties.Resources.NumberOfConnections, numberOfConnections, string.Empty, 0,
                DefaultValues.MinimumConnectionsCount, DefaultValues.MaximumConnectionsCount, DefaultValues.DefaultConnectionsCount);
            linkDefinitionTableContentList.Add(numberOfConnectionsRangeField);

            ushort numberOfSplices = (ushort)(olmMeasurement?.NumberOfSplicesUsedForMaximumLinkLoss ?? 0);
            // Splices follow the same pattern as connections, with their own limits from
            // DefaultValues.
            RangeField numberOfSplicesRangeField = new RangeField("NumberOfSplice", Common.Properties.Resources.NumberOfSplice, numberOfSplices, string.Empty, 0,
                DefaultValues.MinimumSplicesCount, DefaultValues.MaximumSplicesCount, DefaultValues.DefaultSplicesCount);
            linkDefinitionTableContentList.Add(numberOfSplicesRangeField);

            // The custom element list always begins with the no-custom entry, then every element
            // name in collection order.
            string selectedCustom = Resources.NoCustomElement;
            ushort numberOfCustom = 0;
            List<string> customOptions = new List<string>();
            customOptions.Add(Resources.NoCustomElement);
            if (customElementCollection != null)
            {
                // With no name passed in, the last element whose count used for maximum link loss
                // is above zero becomes the selection and supplies the count; with none above
                // zero, the no-custom entry and 0 stay. Example: counts 0, 2, 1 for X, Y, Z select
                // Z with 1.
                if (string.IsNullOrEmpty(selectedCustomElement))
                {
                    foreach (CustomElement ce in customElementCollection)
                    {
                        customOptions.Add(ce.Name);
                        if (ce.NumberUsedForMaximumLinkLoss > 0)
                        {
                            selectedCustom = ce.Name;
                            numberOfCustom = (ushort)ce.NumberUsedForMaximumLinkLoss;
                        }
                    }
                }
                else
                {
                    // A passed name is used as given; the count still comes from the last element
                    // with a count above zero, whatever its name.
                    selectedCustom = selectedCustomElement;
                    foreach (CustomElement ce in customElementCollection)
                    {
                        customOptions.Add(ce.Name);
                        if (ce.NumberUsedForMaximumLinkLoss > 0)
                        {
                            numberOfCustom = (ushort)ce.NumberUsedForMaximumLinkLoss;
                        }
                    }
                }
            }

            // The custom count reuses the splice limits from DefaultValues.
            NameEditableField numberOfCustomField = new NameEditableField("NumberOfCustom", selectedCustom, numberOfCustom, string.Empty, 0,
            DefaultValues.MinimumSplicesCount, DefaultValues.MaximumSplicesCount, DefaultValues.DefaultSplicesCount)
            {
                NameOptions = customOptions
            };
            // Locked whenever the caption is the no-custom entry, while the name itself stays
            // editable through AllowNameEdit.
            numberOfCustomField.IsReadOnly = numberOfCustomField.Caption == Resources.NoCustomElement;
            numberOfCustomField.AllowNameEdit = true;
            linkDefinitionTableContentList.Add(numberOfCustomField);

            // Without iCert, the fiber type, connection, splice and custom fields are all locked
            // and blanked: empty text, NaN counts, no name editing and a custom value of 0.
            // Measurement files check the measurement's IsiCERT; config files check the passed
            // flag.
            if (!isConfigFile)
            {
                if (!olmMeasurement.IsiCERT)
                {
                    fiberTypeField.IsReadOnly = true;
                    fiberTypeField.Value = string.Empty;
                    numberOfConnectionsRangeField.IsReadOnly = true;
                    numberOfConnectionsRangeField.Value = Double.NaN;
                    numberOfSplicesRangeField.IsReadOnly = true;
                    numberOfSplicesRangeField.Value = Double.NaN;
                    numberOfCustomField.AllowNameEdit = false;
                    numberOfCustomField.IsReadOnly = true;
                    numberOfCustomField.Value = "0";
                }
            }
            else
            {
                if (!isIcert)
                {
                    fiberTypeField.IsReadOnly = true;
                    fiberTypeField.Value = string.Empty;
                    numberOfConnectionsRangeField.IsReadOnly = true;
                    numberOfConnectionsRangeField.Value = Double.NaN;
                    numberOfSplicesRangeField.IsReadOnly = true;
                    numberOfSplicesRangeField.Value = Double.NaN;
                    numberOfCustomField.AllowNameEdit = false;
                    numberOfCustomField.IsReadOnly = true;
                    numberOfCustomField.Value = "0";
                }
            }

            if (isConfigFile)
            {
                // Only config files offer the splitter type choice, preset to the type worked out
                // above.
                OptionField splitterTypeOptionField = new OptionField(new List<string>() { Common.Properties.Resources.StandardSplitterType, Common.Properties.Resources.UnbalancedSplitterType }, "SplitterType", Common.Properties.Resources.SplitterType) { Value = splitterType };
                linkDefinitionTableContentList.Add(splitterTypeOptionField);
            }

            // Exactly one splitter section follows, chosen by comparing against the resource text
            // of each type.
            if (splitterType == Common.Properties.Resources.StandardSplitterType)
            {
                AddStandardSplitterStages(isConfigFile, linkElementCollection);
            }
            else if (splitterType == Common.Properties.Resources.UnbalancedSplitterType)
            {
                // Tags are shown instead of percentages when the measurement has any edited
                // unbalanced splitters.
                AddUnbalancedSplitterSummary(olmMeasurement.Topology?.LinkElements, olmMeasurement.EditedUnbalancedSplitters?.Count > 0);
            }

            return new Group("Link Defintion", linkDefinitionTableContentList);
        }

        /// <summary>
        /// Builds one read-only line listing each splitter in topology order, joined by " | ".
        /// Standard splitters read "Stand.-" and the ratio; unbalanced ones read either the tag or
        /// the percentage, then the ratio. Example: a standard 8-way, then an unbalanced element
        /// with Ratio 0.25 and SplitterRatio 2 without edits gives "Stand.-8 | 25-2". Other element
        /// types are skipped, and a null collection adds no field.
        /// </summary>
        private void AddUnbalancedSplitterSummary(LinkElementCollection linkElementCollection, bool isEditableUnbalancedSplitterPresent)
        {
            string unbalancedSplitterResult = string.Empty;
            if (linkElementCollection == null)
            {
                return;
            }

            foreach (LinkElement linkElement in linkElementCollection)
            {
                if (linkElement.Type == LinkElementType.Splitter)
                {
                    // The separator goes in only once something is already written, so the line
                    // never starts with " | ".
                    if (!string.IsNullOrEmpty(unbalancedSplitterResult))
                    {
                        unbalancedSplitterResult += " | ";
                    }
                    unbalancedSplitterResult += string.Format("Stand.-{0}", linkElement.SplitterRatio);
                }
                else if (linkElement.Type == LinkElementType.UnbalancedSplitter)
                {
                    if (!string.IsNullOrEmpty(unbalancedSplitterResult))
                    {
                        unbalancedSplitterResult += " | ";
                    }
                    unbalancedSplitterResult += isEditableUnbalancedSplitterPresent ? string.Format("{0}-{1}", linkElement.Tag, linkElement.SplitterRatio) : string.Format("{0}-{1}", linkElement.Ratio * 100, linkElement.SplitterRatio);
                }
            }
            Field unbalancedSplitterValue = new Field("UnbalancedSplitters", Common.Properties.Resources.UnbalancedSplitters, unbalancedSplitterResult) { IsReadOnly = true };
            linkDefinitionTableContentList.Add(unbalancedSplitterValue);
        }

        /// <summary>
        /// Fills exactly three stage fields, in order 1 to 3: stages from the given elements up to
        /// StagesCount, then empty stages. With one element, stage 1 comes from it and stages 2 and
        /// 3 are empty; with five, only the first three are used. Order matters because later
        /// stages look up earlier ones.
        /// </summary>
        private void AddStandardSplitterStages(bool isConfigFile, LinkElementCollection linElementCollection)
        {
            if (linElementCollection.Count > 0)
            {
                // Loop to add selected link elements in link definition table
                for (int i = 0; i < linElementCollection.Count; i++)
                {
                    // Number of stages is finite, overflow can occur if collection contains more elements.
                    if (i >= StagesCount)
                    {
                        break;
                    }

                    linkDefinitionTableContentList.Add(GetLinkDefinitionTableSplitter(linElementCollection[i], i + 1, isConfigFile));
                }

                // Loop to add default link elements in link definition table
                if (linElementCollection.Count < StagesCount)
                {
                    for (int j = linElementCollection.Count; j < StagesCount; j++)
                    {
                        linkDefinitionTableContentList.Add(GetLinkDefinitionTableSplitter(null, j + 1, isConfigFile));
                    }
                }
            }
            else
            {
                // Loop to add default link elements in link definition table
                for (int j = 0; j < StagesCount; j++)
                {
                    linkDefinitionTableContentList.Add(GetLinkDefinitionTableSplitter(null, j + 1, isConfigFile));
                }
            }
        }

        /// <summary>
        /// Picks the fiber type option list from the type's enum name: OM1 to OM4 give the four
        /// multimode entries, OS1 and OS2 give the two single-mode entries, and anything else, None
        /// included, gives Unspecified followed by the single-mode and then the multimode entries.
        /// </summary>
        private static void FillFiberType(List<string> fiberTypeList, string fiberType)
        {
            switch (fiberType)
            {
                case "OM1":
                case "OM2":
                case "OM3":
                case "OM4":
                    AddMultiModeFiberTypes(fiberTypeList);
                    break;
                case "OS1":
                case "OS2":
                    AddSingleModeFiberTypes(fiberTypeList);
                    break;
                default:
                    fiberTypeList.Add(string.Format(Common.Properties.Resources.Unspecified, "Unspecified"));
                    AddSingleModeFiberTypes(fiberTypeList);
                    AddMultiModeFiberTypes(fiberTypeList);
                    break;
            }
        }
        private static void AddMultiModeFiberTypes(List<string> fiberTypeList)
        {
            // Each multimode entry pairs the type with its core size: 62.5 µm for OM1, and 50 µm
            // for OM2 to OM4.
            fiberTypeList.Add(string.Format(Common.Properties.Resources.MultimodeString, FiberType.OM1, "62.5 µm"));
            fiberTypeList.Add(string.Format(Common.Properties.Resources.MultimodeString, FiberType.OM2, "50 µm"));
            fiberTypeList.Add(string.Format(Common.Properties.Resources.MultimodeString, FiberType.OM3, "50 µm"));
            fiberTypeList.Add(string.Format(Common.Properties.Resources.MultimodeString, FiberType.OM4, "50 µm"));
        }

        private static void AddSingleModeFiberTypes(List<string> fiberTypeList)
        {
            fiberTypeList.Add(string.Format(Common.Properties.Resources.SinglemodeString, FiberType.OS1));
            fiberTypeList.Add(string.Format(Common.Properties.Resources.SinglemodeString, FiberType.OS2));
        }
        #region Methods related to link definition table
        /// <summary>
        /// Formats the selected fiber type the same way the option lists do, so the text can match
        /// an entry. None uses its own resource with the word None; any value outside the listed
        /// cases falls back to DefaultValues.DefaultFiberType as text.
        /// </summary>
        private static string GetFiberTypeAsString(FiberTypes fiberEnum)
        {
            string fiberString;
            switch (fiberEnum)
            {
                case FiberTypes.Unspecified:
                    fiberString = string.Format(Common.Properties.Resources.Unspecified);
                    break;
                case FiberTypes.OM1:
                    fiberString = string.Format(Common.Properties.Resources.MultimodeString, FiberType.OM1, "62.5 µm");
                    break;
                case FiberTypes.OM2:
                    fiberString = string.Format(Common.Properties.Resources.MultimodeString, FiberType.OM2, "50 µm");
                    break;
                case FiberTypes.OM3:
                    fiberString = string.Format(Common.Properties.Resources.MultimodeString, FiberType.OM3, "50 µm");
                    break;
                case FiberTypes.OM4:
                    fiberString = string.Format(Common.Properties.Resources.MultimodeString, FiberType.OM4, "50 µm");
                    break;
                case FiberTypes.OS1:
                    fiberString = string.Format(Common.Properties.Resources.SinglemodeString, FiberType.OS1);
                    break;
                case FiberTypes.OS2:
                    fiberString = string.Format(Common.Properties.Resources.SinglemodeString, FiberType.OS2);
                    break;
                case FiberTypes.None:
                    fiberString = string.Format(Common.Properties.Resources.None, "None");
                    break;
                default:
                    fiberString = DefaultValues.DefaultFiberType.ToString();
                    break;
            }
            return fiberString;
        }

        #region Methods for Result tab 

        /// <summary>
        /// Gets the result table link length field.
        /// </summary>
        /// <param name="measure">The measurement.</param>
        /// <returns>Returns result field.</returns>
        private static Field GetResultTableLinkLength(IMeasure measure)
        {
            // A single-direction measure defers to the shared helper. Any other measure is cast to
            // bidirectional, so this method expects one of the two types.
            if (measure is OlmMeasurement)
            {
                return OtdrOlmSummaryInformation.GetResultTableLinkLength(
                  (OlmMeasurement)measure, BaseServiceRepository.ReportSettings);
            }
            else
            {
                OlmBidirectionalMeasurement bdrMeasurement = (OlmBidirectionalMeasurement)measure;
                string linkLengthUnit = OtdrOlmConversionHelper.GetLinkLengthUnit(BaseServiceRepository.ReportSettings.DistanceUnit);
                // Sets the current formatter's distance unit to the report setting before
                // formatting; the change stays on that formatter for the calls that follow.
                OtdrFormatter.CurrentFormatter.DistanceUnit = BaseServiceRepository.ReportSettings.DistanceUnit;
                string linkLength = OtdrFormatter.CurrentFormatter.FormatDistance(bdrMeasurement.LinkLength, false);
                ushort significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Distance);

                Field resultsLinkLength = new Field("LinkLength",
                     Resources.LinkLength, linkLength, linkLengthUnit, significantDigits);

                // The validator gets NaN as wavelength because link length is checked for the
                // whole link; its verdict marks the field.
                ThresholdsValidator thresholdsValidator = new ThresholdsValidator(bdrMeasurement.Thresholds, Double.NaN, bdrMeasurement, true);
                thresholdsValidator.BidirectionalMeasurement = bdrMeasurement;
                resultsLinkLength.SetVerdict(OtdrOlmStatusCalculation.GetVerdictFromMeasureState(thresholdsValidator.ValidateLinkLength(bdrMeasurement.LinkLength)));
                resultsLinkLength.IsReadOnly = true;
                return resultsLinkLength;
            }
        }

        /// <summary>
        /// Gets result table link loss.
        /// </summary>
        /// <param name="measure">The measurement.</param>
        /// <param name="linkResult">The link result.</param>
        /// <returns>Returns the result field.</returns>
        private static Field GetResultTableLinkLoss(IMeasure measure, BidirectionalResult linkResult)
        {
            // Builds one loss row for a bidirectional result, keyed and captioned by its
            // wavelength. A NaN loss gives a row without a verdict, holding the invariant text of
            // NaN. Otherwise the loss is formatted, marked uncertain when its accuracy is
            // uncertain, and checked against the measurement's thresholds at that wavelength.
            Field resultsLinkLoss = null;

            // Called only from the bidirectional branch of BuildResultInfo, which the cast depends
            // on.
            OlmBidirectionalMeasurement bidirectionalMeasurement = (OlmBidirectionalMeasurement)measure;
            ThresholdsValidator thresholdsValidator = new ThresholdsValidator(bidirectionalMeasurement.Thresholds, linkResult.Wavelength, bidirectionalMeasurement, true);
            if (linkResult != null)
            {
                // Ideally we should use wavelength unit from preferences, but as Olm dwdm is under development we are using hard coded nm unit for dwdm
                string wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength);
                // DWDM wavelengths are written in nanometres with three decimals, as in the
                // propagation delay row, so keys from both rows agree.
                if (Ralsanex.FastReporter.OtdrOlm.OtdrOlmSummaryInformation.IsDwdmMeasure(measure))
                {
                    wavelength = (linkResult.Wavelength * Math.Pow(10, 9)).ToString("F3");
                }

                if (!double.IsNaN(linkResult.Loss))
                {
                    string linkLoss = OtdrFormatter.CurrentFormatter.FormatLoss(linkResult.Loss, linkResult.LossAccuracy == Accuracy.Uncertain ? EventStatus.Uncertain : EventStatus.None);
                    ushort significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
                    resultsLinkLoss = new Field("LinkLoss" + wavelength, Resources.LinkLoss + " (" + wavelength + " " + OtdrOlmConstants.WavelengthUnit + ")", linkLoss, "dB", significantDigits);
                    resultsLinkLoss.SetVerdict(OtdrOlmStatusCalculation.GetVerdictFromMeasureState(thresholdsValidator.ValidateLinkLoss(linkResult.Loss, linkResult.LossAccuracy == Accuracy.Uncertain)));
                }
                else
                {
                    resultsLinkLoss = new Field("LinkLoss" + wavelength, Resources.LinkLoss + " (" + wavelength + " " + OtdrOlmConstants.WavelengthUnit + ")", double.NaN.ToString(CultureInfo.InvariantCulture), "dB");
                }
            }
            resultsLinkLoss.IsReadOnly = true;
            return resultsLinkLoss;
        }

        /// <summary>
        /// Gets result table link ORL.
        /// </summary>
        /// <param name="olmMeasure">The Olm measurement.</param>
        /// <param name="linkResult">The link result.</param>
        /// <returns>Returns result field.</returns>
        private static Field GetResultTableLinkOrl(IMeasure olmMeasure, BidirectionalResult linkResult)
        {
            // The ORL row is built like the loss row, but the value is passed as a number rather
            // than preformatted text. A null result gives an unlabelled, empty ORL row, and a
            // non-bidirectional measure leaves the result null, which is why the read-only step is
            // guarded.
            Field resultsLinkOrl = null;

            if (linkResult != null)
            { 
                string wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength);
                if(Ralsanex.FastReporter.OtdrOlm.OtdrOlmSummaryInformation.IsDwdmMeasure(olmMeasure))
                {
                    wavelength = (linkResult.Wavelength * Math.Pow(10, 9)).ToString("F3");
                }

                OlmBidirectionalMeasurement bidirectionalMeasurement = olmMeasure as OlmBidirectionalMeasurement;
                if (bidirectionalMeasurement != null)
                {
                    ThresholdsValidator thresholdsValidator = new ThresholdsValidator(bidirectionalMeasurement.Thresholds, linkResult.Wavelength, bidirectionalMeasurement, true);
                    if (!double.IsNaN(linkResult.Orl))
                    {
                        ushort significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Orl);
                        resultsLinkOrl = new Field("LinkORL" + wavelength, Resources.LinkOrl + " (" + wavelength + " " + OtdrOlmConstants.WavelengthUnit + ")", linkResult.Orl, "dB", significantDigits);
                        resultsLinkOrl.SetVerdict(OtdrOlmStatusCalculation.GetVerdictFromMeasureState(thresholdsValidator.ValidateLinkOrl(linkResult.Orl)));
                    }
                    else
                    {
                        resultsLinkOrl = new Field("LinkORL" + wavelength, Resources.LinkOrl + " (" + wavelength + " " + OtdrOlmConstants.WavelengthUnit + ")", double.NaN, "dB");
                    }
                }
            }
            else
            {
                resultsLinkOrl = new Field("LinkORL", Resources.LinkOrl, string.Empty, "dB");
            }
            if(resultsLinkOrl != null)
            {
                resultsLinkOrl.IsReadOnly = true;
            }
            return resultsLinkOrl;
        }

        #endregion

        #region Methods for Test Settings tab

        /// <summary>
        /// Gets the test setting table launch fiber length.
        /// </summary>
        /// <param name="measure">The measurement.</param>
        /// <param name="isUnbalancedSplitter">if set to <c>true</c> [is Unbalanced splitter].</param>
        /// <returns>Launch fields</returns>
        private static Field GetTestSettingsTableLaunchFiberLength(IMeasure measure, bool isUnbalancedSplitter)
        {
            // Builds the launch fiber length range field. Its upper bound is made from formatted
            // lengths parsed back to numbers and stays NaN when no link-start element exists. A
            // NaN launch length returns null for both measure types, and any other measure type
            // gets a locked NaN field.
            string value;
            double maxValue = Double.NaN;
            RangeField launch = null;
            string resultinglinkLength, launchFiberLength;
            string unit = OtdrOlmConversionHelper.GetLinkLengthUnit(BaseServiceRepository.ReportSettings.DistanceUnit);
            ushort significant = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Distance);

            if (measure is OlmMeasurement)
            {
                OlmMeasurement olmMeasurement = (OlmMeasurement)measure;

                resultinglinkLength = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasurement.LinkLength, false);
                launchFiberLength = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasurement.LaunchFiberLength, false);

                // With no measured link length, the bound is the launch length plus the position
                // of the last link element; otherwise it is link length plus launch length. Both
                // need a link-start element somewhere in the list.
                if (double.IsNaN(olmMeasurement.LinkLength))
                {
                    foreach (LinkElement link in olmMeasurement.LinkElements)
                    {
                        if (OtdrOlmSummaryInformation.IsLinkStartElement(link))
                        {
                            maxValue = System.Convert.ToDouble(launchFiberLength)
                                + System.Convert.ToDouble(OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasurement.LinkElements[olmMeasurement.LinkElements.Count - 1].Position, false));
                            break;
                        }
                    }
                }
                else
                {
                    if (olmMeasurement.LinkElements.Any(f => OtdrOlmSummaryInformation.IsLinkStartElement(f)))
                    {
                        maxValue = System.Convert.ToDouble(resultinglinkLength) + System.Convert.ToDouble(launchFiberLength);
                    }
                }

                Unit distanceUnit = BaseServiceRepository.ReportSettings.DistanceUnit;
                // The bound is capped at 5 km in the report unit. Example in km: link 3.2 plus
                // launch 2.5 gives 5.7, capped to 5. A NaN bound fails the comparison and stays
                // NaN.
                if (maxValue > Kernos.Convert.ToUnit(5, Unit.km, distanceUnit))
                {
                    maxValue = Kernos.Convert.ToUnit(5, Unit.km, distanceUnit);
                }
                ushort significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Distance);
                ushort significantDigitsLink = OtdrOlmConversionHelper.GetSignificantDigitForLinkLength(System.Convert.ToDouble(launchFiberLength));
                if (!double.IsNaN(olmMeasurement.LaunchFiberLength))
                {
                    value = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasurement.LaunchFiberLength, false);
                    launch = new RangeField("LaunchFiberLength", Common.Properties.Resources.LaunchFiber, value, unit, significant, 0, maxValue, 0.0, significantDigitsLink, significantDigits);
                }

                // Editable only for a standard, non-MPO measurement without unbalanced splitters.
                if ((olmMeasurement.LoopbackExtract || olmMeasurement.IsMPO || isUnbalancedSplitter) && launch != null)
                {
                    launch.IsReadOnly = true;
                }
            }
            else if (measure is OlmBidirectionalMeasurement)
            {
                OlmBidirectionalMeasurement areaMeasurement = (OlmBidirectionalMeasurement)measure;
                resultinglinkLength = OtdrFormatter.CurrentFormatter.FormatDistance(areaMeasurement.LinkLength, false);
                launchFiberLength = OtdrFormatter.CurrentFormatter.FormatDistance(areaMeasurement.MeasurementAB.LaunchFiberLength, false);

                if (double.IsNaN(areaMeasurement.LinkLength))
                {
                    foreach (LinkElement link in areaMeasurement.LinkElements)
                    {
                        if (OtdrOlmSummaryInformation.IsLinkStartElement(link))
                        {
                            maxValue = System.Convert.ToDouble(launchFiberLength)
                                + System.Convert.ToDouble(OtdrFormatter.CurrentFormatter.FormatDistance(areaMeasurement.LinkElements[areaMeasurement.LinkElements.Count - 1].Position, false));
                            break;
                        }
                    }
                }
                else
                {
                    foreach (LinkElement link in areaMeasurement.LinkElements)
                    {
                        if (OtdrOlmSummaryInformation.IsLinkStartElement(link))
                        {
                            maxValue = System.Convert.ToDouble(resultinglinkLength) + System.Convert.ToDouble(launchFiberLength);
                            break;
                        }
                    }
                }
                Unit distanceUnit = BaseServiceRepository.ReportSettings.DistanceUnit;
                if (maxValue > Kernos.Convert.ToUnit(5, Unit.km, distanceUnit))
                {
                    maxValue = Kernos.Convert.ToUnit(5, Unit.km, distanceUnit);
                }

                ushort significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Distance);
                ushort significantDigitsLink = OtdrOlmConversionHelper.GetSignificantDigitForLinkLength(System.Convert.ToDouble(launchFiberLength));
                if (!double.IsNaN(areaMeasurement.MeasurementAB.LaunchFiberLength))
                {
                    value = OtdrFormatter.CurrentFormatter.FormatDistance(areaMeasurement.MeasurementAB.LaunchFiberLength, false);
                    launch = new RangeField("LaunchFiberLength", Common.Properties.Resources.LaunchFiber, value, unit, significant, 0, maxValue, 0.0, significantDigitsLink, significantDigits);
                }

                // Bidirectional launch length is always read-only.
                if (launch != null)
                {
                    launch.IsReadOnly = true;
                }
            }
            else
            {
                launch = new RangeField("LaunchFiberLength", Common.Properties.Resources.LaunchFiber, double.NaN, unit, significant, 0, maxValue, 0.0) { IsReadOnly = true };
            }
            return launch;
        }

        /// <summary>
        /// Gets the test setting table receive fiber length.
        /// </summary>
        /// <param name="measure">The measurement.</param>
        /// <param name="isUnbalancedSplitter">is unbalanced splitter</param>
        /// <returns>Receive field</returns>
        private static Field GetTestSettingsTableReceiveFiberLength(IMeasure measure, bool isUnbalancedSplitter)
        {
            // Receive fiber length is built like the launch field, except that with no link length
            // the bound is only the receive length, the cap is 500 km, and the link digit count is
            // taken from the link length text.
            RangeField receive = null;
            RangeField fReceive;
            double maxValue = Double.NaN;
            string resultinglinkLength, linkLength, value;
            var significant = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Distance);
            string unit = OtdrOlmConversionHelper.GetLinkLengthUnit(BaseServiceRepository.ReportSettings.DistanceUnit);

            if (measure is OlmMeasurement)
            {
                OlmMeasurement olm = (OlmMeasurement)measure;
                resultinglinkLength = OtdrFormatter.CurrentFormatter.FormatDistance(olm.LinkLength, false);
                linkLength = OtdrFormatter.CurrentFormatter.FormatDistance(olm.ReceiveFiberLength, false);
                if (double.IsNaN(olm.LinkLength))
                {
                    foreach (LinkElement link in olm.LinkElements)
                    {
                        if (OtdrOlmSummaryInformation.IsLinkStartElement(link))
                        {
                            maxValue = System.Convert.ToDouble(linkLength);
                            break;
                        }
                    }
                }
                else
                {
                    foreach (LinkElement link in olm.LinkElements)
                    {
                        if (OtdrOlmSummaryInformation.IsLinkStartElement(link))
                        {
                            maxValue = System.Convert.ToDouble(resultinglinkLength) + System.Convert.ToDouble(linkLength);
                            break;
                        }
                    }
                }

                Unit distanceUnit = BaseServiceRepository.ReportSettings.DistanceUnit;
                // Example in km: link 320 plus receive 250 gives 570, capped to 500.
                if (maxValue > Kernos.Convert.ToUnit(500, Unit.km, distanceUnit))
                {
                    maxValue = Kernos.Convert.ToUnit(500, Unit.km, distanceUnit);
                }
                ushort significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Distance);
                ushort significantDigitsLink = OtdrOlmConversionHelper.GetSignificantDigitForLinkLength(System.Convert.ToDouble(resultinglinkLength));
                if (!double.IsNaN(olm.ReceiveFiberLength))
                {
                    value = OtdrFormatter.CurrentFormatter.FormatDistance(olm.ReceiveFiberLength, false);
                    receive = new RangeField("ReceiveFiberLength", Common.Properties.Resources.ReceiveFiber, value, unit, significant, 0, maxValue, 0.0, significantDigitsLink, significantDigits);
                    // Link5km elements lock the field, as do a missing link length, loopback, MPO
                    // or an unbalanced splitter.
                    var link5 = olm.LinkElements.Where(element => element.Type == LinkElementType.Link5km).ToList();
                    if (((Double.IsNaN(olm.LinkLength)) || olm.LoopbackExtract || olm.IsMPO || (link5.Count > 0)) || isUnbalancedSplitter)
                    {
                        receive.IsReadOnly = true;
                    }
                }

                // A field that is still editable is locked for a two-by-N splitter measurement.
                if (receive?.IsReadOnly == false)
                {
                    receive.IsReadOnly = olm.IsTwoByNSplitter;
                }
            }
            else if (measure is OlmBidirectionalMeasurement)
            {
                OlmBidirectionalMeasurement areaMeasurement = (OlmBidirectionalMeasurement)measure;
                resultinglinkLength = OtdrFormatter.CurrentFormatter.FormatDistance(areaMeasurement.LinkLength, false);
                linkLength = OtdrFormatter.CurrentFormatter.FormatDistance(areaMeasurement.MeasurementAB.ReceiveFiberLength, false);
                if (double.IsNaN(areaMeasurement.LinkLength))
                {
                    if (areaMeasurement.LinkElements.Any(f => OtdrOlmSummaryInformation.IsLinkStartElement(f)))
                    {
                        maxValue = System.Convert.ToDouble(linkLength);
                    }
                }
                else
                {
                    if (areaMeasurement.LinkElements.Any(f => OtdrOlmSummaryInformation.IsLinkStartElement(f)))
                    {
                        maxValue = System.Convert.ToDouble(resultinglinkLength) + System.Convert.ToDouble(linkLength);
                    }
                }
                Unit distanceUnit = BaseServiceRepository.ReportSettings.DistanceUnit;
                if (maxValue > Kernos.Convert.ToUnit(500, Unit.km, distanceUnit))
                {
                    maxValue = Kernos.Convert.ToUnit(500, Unit.km, distanceUnit);
                }

                ushort significantDigits = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Distance);
                ushort significantDigitsLink = OtdrOlmConversionHelper.GetSignificantDigitForLinkLength(System.Convert.ToDouble(resultinglinkLength));
                if (!double.IsNaN(areaMeasurement.MeasurementAB.ReceiveFiberLength))
                {
                    value = OtdrFormatter.CurrentFormatter.FormatDistance(areaMeasurement.MeasurementAB.ReceiveFiberLength, false);
                    fReceive = new RangeField("ReceiveFiberLength", Common.Properties.Resources.ReceiveFiber, value, unit, significant, 0, maxValue, 0.0, significantDigitsLink, significantDigits);
                    receive = fReceive;
                }
                // Bidirectional receive length is always read-only.
                if (receive != null)
                {
                    receive.IsReadOnly = true;
                }
            }
            else
            {
                // Any other measure type gets a locked NaN field with a NaN bound.
                receive = new RangeField("ReceiveFiberLength", Common.Properties.Resources.ReceiveFiber, double.NaN, unit, significant, 0, maxValue, 0.0) { IsReadOnly = true };
            }
            return receive;
        }

        /// <summary>
        /// Gets the test settings ior.
        /// </summary>
        /// <param name="measure">The measurement.</param>
        /// <param name="iorCaption">The ior caption.</param>
        /// <param name="iorValue">The ior value.</param>
        /// <param name="wavelengthFixedValue">The wavelength fixed value.</param>
        /// <param name="unbalancedSplitter">if set to <c>true</c> [is unbalanced splitter].</param>
        /// <param name="isConfig">the is config parameter.</param>
        /// <returns>Field.</returns>
        private Field GetTestSettingsIor(IMeasure measure, string iorCaption, string iorValue, double wavelengthFixedValue, bool unbalancedSplitter, bool isConfig = false)
        {
            // Builds the IOR range field at one fixed wavelength, with range arguments 1, 2 and 1.
            // A single-direction measure takes the value from a matching OTDR parameter set,
            // falling back to the first set; a bidirectional one joins its two directions' values
            // as text and is always locked. Returns null when a single-direction measure has
            // parameter sets but no usable IOR.
            RangeField ior = null;
            var significant = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Ior);
            if (measure is OlmMeasurement)
            {
                OlmMeasurement olmMeasurement = (OlmMeasurement)measure;
                if (olmMeasurement.OtdrParameters.Count > 0)
                {

                    // Sets match when wavelength in metres times 1e9, rounded to 4 places, equals
                    // the fixed value, so 8.5e-7 m matches 850; sets without fiber characteristics
                    // are skipped. Each match overwrites the previous one, so the last match wins.
                    foreach (OtdrParameters parameters in olmMeasurement.OtdrParameters.Where(otdrParam => Math.Round((Math.Pow(10, 9) * otdrParam.Wavelength), 4) == wavelengthFixedValue)
                        .Where(otdrParam => otdrParam.PhysicalFiberCharacteristics.Count > 0))
                    {
                        if (isConfig)
                        {
                            // In a config file the first characteristics hold the IOR at 1550 nm
                            // and for the fiber codes listed here; otherwise the second
                            // characteristics are used when they exist.
                            if (wavelengthFixedValue == 1550
                                || measure.FiberInformation.Code == FiberCode.MultiMode62_5
                                || measure.FiberInformation.Code == FiberCode.SingleMode
                                || (wavelengthFixedValue == 850 && measure.FiberInformation.Code == FiberCode.G654))
                            {

                                if (!double.IsNaN(parameters.PhysicalFiberCharacteristics[0].Ior))
                                {                                 
                                    ior = new RangeField(iorValue, iorCaption, parameters.PhysicalFiberCharacteristics[0].Ior, string.Empty, significant, 1, 2, 1);
                                }
                            }
                            else if (parameters.PhysicalFiberCharacteristics.Count > 1)
                            {
                                if (!double.IsNaN(parameters.PhysicalFiberCharacteristics[1].Ior))
                                {
                                    ior = new RangeField(iorValue, iorCaption, parameters.PhysicalFiberCharacteristics[1].Ior, string.Empty, significant, 1, 2, 1);
                                }
                            }
                        }
                        else
                        {
                            if (!double.IsNaN(parameters.PhysicalFiberCharacteristics[0].Ior))
                            {
                                ior = new RangeField(iorValue, iorCaption, parameters.PhysicalFiberCharacteristics[0].Ior, string.Empty, significant, 1, 2, 1);
                            }
                        }
                    }

                    // With no match, or only NaN values, the value falls back to the first
                    // parameter set's first characteristics.
                    if (ior == null)
                    {
                        OtdrParameters olmParameter = olmMeasurement.OtdrParameters[0];
                        if (olmParameter.PhysicalFiberCharacteristics.Count > 0)
                        {
                            if (!double.IsNaN(olmParameter.PhysicalFiberCharacteristics[0].Ior))
                            {
                                ior = new RangeField(iorValue, iorCaption, olmParameter.PhysicalFiberCharacteristics[0].Ior, string.Empty, significant, 1, 2, 1);
                            }
                        }
                    }
                }
                else
                {
                    // With no parameter sets at all, the field holds NaN with 6 digits.
                    ior = new RangeField(iorValue, iorCaption, double.NaN, String.Empty, 6, 1, 2, 1);
                }

                if (ior != null)
                {
                    // An unbalanced splitter locks the field; otherwise it stays editable.
                    ior.IsReadOnly = unbalancedSplitter;
                }

                // Config files also lock the field for the wavelength and fiber code pairs listed
                // in the condition.
                if (isConfig)
                {
                    if (((wavelengthFixedValue == 1550 && (measure.FiberInformation.Code == FiberCode.MultiMode50 || measure.FiberInformation.Code == FiberCode.G654))
                    || (wavelengthFixedValue == 850 && (measure.FiberInformation.Code == FiberCode.MultiMode62_5 || measure.FiberInformation.Code == FiberCode.SingleMode)))
                        && ior != null)
                    {
                        ior.IsReadOnly = true;
                    }
                }
            }
            else if (measure is OlmBidirectionalMeasurement)
            {
                OlmBidirectionalMeasurement olmMeasurement = (OlmBidirectionalMeasurement)measure;
                OlmMeasurement measurementAB = olmMeasurement.MeasurementAB;
                OlmMeasurement measurementBA = olmMeasurement.MeasurementBA;

                StringBuilder iorStr = new StringBuilder();
                string valueAB = string.Empty;
                string valueBA = string.Empty;

                // Each direction uses its first parameter set: the first characteristics when
                // present and not NaN, otherwise the first entry of the collection. The number is
                // formatted with the IOR digit count.
                if (measurementAB.OtdrParameters.Count > 0)
                {
                    if (measurementAB.OtdrParameters[0].FirstPhysicalFiberCharacteristics != null)
                    {
                        if (!double.IsNaN(measurementAB.OtdrParameters[0].FirstPhysicalFiberCharacteristics.Ior))
                        {
                            valueAB = measurementAB.OtdrParameters[0].FirstPhysicalFiberCharacteristics.Ior.ToString("F" + significant.ToString());
                        }
                    }
                    else
                    {
                        PhysicalFiberCharacteristicsCollection physicalFiberCharacteristics = measurementAB.OtdrParameters[0].PhysicalFiberCharacteristics;
                        if (physicalFiberCharacteristics != null && physicalFiberCharacteristics.Count > 0)
                        {
                            valueAB = measurementAB.OtdrParameters[0].PhysicalFiberCharacteristics[0].Ior.ToString("F" + significant.ToString());
                        }
                    }
                }

                if (measurementBA.OtdrParameters.Count > 0)
                {
                    if (measurementBA.OtdrParameters[0].FirstPhysicalFiberCharacteristics != null)
                    {
                        if (!double.IsNaN(measurementBA.OtdrParameters[0].FirstPhysicalFiberCharacteristics.Ior))
                        {
                            valueBA = measurementBA.OtdrParameters[0].FirstPhysicalFiberCharacteristics.Ior.ToString("F" + significant.ToString());
                        }
                    }
                    else if (measurementBA.OtdrParameters[0].PhysicalFiberCharacteristics != null && measurementBA.OtdrParameters[0].PhysicalFiberCharacteristics.Count > 0)
                    {
                        valueBA = measurementBA.OtdrParameters[0].PhysicalFiberCharacteristics[0].Ior.ToString("F" + significant.ToString());
                    }
                }

                // Equal texts show once; different ones are joined as "AB; BA". Example: 1.4682
                // and 1.4685 give "1.4682; 1.4685", and if only BA has a value the text starts
                // with "; ".
                if (!string.IsNullOrEmpty(valueAB) || !string.IsNullOrEmpty(valueBA))
                {
                    if (valueAB.Equals(valueBA))
                    {
                        iorStr = new StringBuilder(valueAB);
                    }
                    else
                    {
                        iorStr.Append(valueAB);
                        iorStr.Append(";");
                        iorStr.Append(" ");
                        iorStr.Append(valueBA);
                    }
                    ior = new RangeField(iorValue, iorCaption, iorStr.ToString(), string.Empty, significant, 1, 2, 1);
                }
                else
                {
                    // With neither direction readable, a NaN field with 6 digits stands in.
                    ior = new RangeField(iorValue, iorCaption, double.NaN, string.Empty, 6, 1, 2, 1);
                }
                ior.IsReadOnly = true;
            }
            return ior;
        }

        /// <summary>
        /// Returns the parameter sets to read: for an ExFast trace only the first set, wrapped in a
        /// new collection; otherwise the measurement's own collection. Bidirectional measures use
        /// their A-to-B measurement. For any other measure the second argument comes back
        /// unchanged.
        /// </summary>
        private static OtdrParametersCollection GetOtdrParametersCollection(IMeasure olmMeasure, OtdrParametersCollection otdrParametersCollection)
        {
            if (olmMeasure is OlmMeasurement)
            {
                OlmMeasurement olmMeasurement = (OlmMeasurement)olmMeasure;
                if (olmMeasurement.OtdrTraceType == OtdrTraceType.ExFast)
                {
                    OtdrParametersCollection otdrParamColl = new OtdrParametersCollection();
                    // The ExFast case takes set 0, so it expects at least one set.
                    otdrParamColl.Add(olmMeasurement.OtdrParameters[0]);
                    otdrParametersCollection = otdrParamColl;
                }
                else
                {
                    otdrParametersCollection = olmMeasurement.OtdrParameters;
                }
            }
            else if (olmMeasure is OlmBidirectionalMeasurement tmpAreaMeasurement)
            {
                if (tmpAreaMeasurement.MeasurementAB.OtdrTraceType == OtdrTraceType.ExFast)
                {
                    OtdrParametersCollection otdrParamColl = new OtdrParametersCollection();
                    otdrParamColl.Add(tmpAreaMeasurement.MeasurementAB.OtdrParameters[0]);
                    otdrParametersCollection = otdrParamColl;
                }
                else
                {
                    otdrParametersCollection = tmpAreaMeasurement.MeasurementAB.OtdrParameters;
                }
            }

            return otdrParametersCollection;
        }

        /// <summary>
        /// Gets the test settings back scatter.
        /// </summary>
        /// <param name="measure">The measurement.</param>
        /// <param name="backscatterCaption">The backscatter caption.</param>
        /// <param name="backscatterValue">The backscatter value.</param>
        /// <param name="wavelengthFixedValue">The wavelength fixed value.</param>
        /// <param name="isUnbalancedSplitter">if set to <c>true</c> [is unbalanced splitter].</param>
        /// <param name="isConfig">the is config parameter.</param>
        /// <returns>Returns field.</returns>
        private static Field GetTestSettingsBackScatter(IMeasure measure, string backscatterCaption, string backscatterValue, double wavelengthFixedValue, bool isUnbalancedSplitter, bool isConfig = false)
        {
            // Builds the backscatter range field in dB. A measurement file reads the first
            // parameter set's first characteristics, whatever the wavelength argument; a config
            // file looks up the first set matching the wavelength. An empty or missing collection
            // gives a NaN field with 2 digits, and a found set without a usable value returns
            // null.
            RangeField backScatter = null;
            ushort significant = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Rbs);

            OtdrParametersCollection otdrParametersCollection = GetOtdrParametersCollection(measure, null);

            if (otdrParametersCollection != null && otdrParametersCollection.Count > 0)
            {
                OtdrParameters otdrParameters;

                if (isConfig)
                {
                    // Like the IOR lookup, this compares metres times 1e9 rounded to 4 places.
                    otdrParameters = otdrParametersCollection.FirstOrDefault(w => Math.Round(w.Wavelength * Math.Pow(10, 9), 4) == wavelengthFixedValue);
                    if (otdrParameters != null)
                    {
                        // At 1550 nm the first characteristics are used with the range arguments
                        // -91.87, -71.87 and -81.87. At other wavelengths the listed fiber codes
                        // read the first characteristics and MultiMode50 reads the second, each
                        // with its own range arguments.
                        if (wavelengthFixedValue == 1550)
                        {
                            if ((otdrParameters.PhysicalFiberCharacteristics.Count > 0)
                            && !double.IsNaN(otdrParameters.PhysicalFiberCharacteristics[0].Rbs))
                            {
                                backScatter = new RangeField(backscatterValue, backscatterCaption, otdrParameters.PhysicalFiberCharacteristics[0].Rbs, "dB", significant, -91.87, -71.87, -81.87);
                            }
                        }
                        else
                        {
                            if ((measure.FiberInformation.Code == FiberCode.MultiMode62_5 || measure.FiberInformation.Code == FiberCode.SingleMode
                            || measure.FiberInformation.Code == FiberCode.G654)
                            && (otdrParameters.PhysicalFiberCharacteristics.Count > 0)
                            && !double.IsNaN(otdrParameters.PhysicalFiberCharacteristics[0].Rbs))
                            {
                                backScatter = new RangeField(backscatterValue, backscatterCaption, otdrParameters.PhysicalFiberCharacteristics[0].Rbs, "dB", significant, -76.30, -56.30, -91);
                            }
                            else if (measure.FiberInformation.Code == FiberCode.MultiMode50 && otdrParameters.PhysicalFiberCharacteristics.Count > 1
                                && !double.IsNaN(otdrParameters.PhysicalFiberCharacteristics[1].Rbs))
                            {
                                backScatter = new RangeField(backscatterValue, backscatterCaption, otdrParameters.PhysicalFiberCharacteristics[1].Rbs, "dB", significant, -73.10, -53.10, -91);
                            }
                        }
                    }

                }
                else
                {
                    // Measurement files read only the first set returned, which for ExFast is the
                    // only one.
                    otdrParameters = otdrParametersCollection[0];
                    if (otdrParameters.PhysicalFiberCharacteristics.Count > 0 && !double.IsNaN(otdrParameters.PhysicalFiberCharacteristics[0].Rbs))
                    {
                        backScatter = new RangeField(backscatterValue, backscatterCaption, otdrParameters.PhysicalFiberCharacteristics[0].Rbs, "dB", significant, -91.87, -71.87, -81.87);
                    }
                }
            }
            else
            {
                backScatter = new RangeField(backscatterValue, backscatterCaption, double.NaN, "dB", 2, -91.87, -71.87, -81.87);
            }

            if (backScatter != null)
            {
                // Backscatter stays editable only for a single-direction measure without
                // unbalanced splitters.
                backScatter.IsReadOnly = !(measure is OlmMeasurement) || isUnbalancedSplitter;
            }

            // Config files lock the same wavelength and fiber code pairs as the IOR field.
            if (isConfig)
            {
                if (((wavelengthFixedValue == 1550 && (measure.FiberInformation.Code == FiberCode.MultiMode50 || measure.FiberInformation.Code == FiberCode.G654))
                    || (wavelengthFixedValue == 850 && (measure.FiberInformation.Code == FiberCode.MultiMode62_5 || measure.FiberInformation.Code == FiberCode.SingleMode)))
                    && backScatter != null)
                {
                    backScatter.IsReadOnly = true;
                }
            }

            return backScatter;
        }

        #endregion

        #region Methods for Link Definition tab
        /// <summary>
        /// A ratio of 0 selects entry 7 of the splitter ratio list; any other ratio N is shown as
        /// "1:N", so 32 gives "1:32".
        /// </summary>
        private static void SetOneByNOptionValue(LinkElement linkElement, OptionField splitterRatioType)
        {
            if (linkElement.SplitterRatio == 0)
            {
                splitterRatioType.Value = OlmConstants.SplitterRatiosWithUnknownAndNone[7];
            }
            else
            {
                splitterRatioType.Value = "1:" + linkElement.SplitterRatio.ToString();
            }
        }

        /// <summary>
        /// Gets the link definition table splitter.
        /// </summary>
        /// <param name="linkElement">The link element.</param>
        /// <param name="splitterRatioCounter">The splitter ratio counter.</param>
        /// <param name="isConfigFile">the is config file.</param>
        /// <returns>Returns instance of option field.</returns>
        private Field GetLinkDefinitionTableSplitter(LinkElement linkElement, int splitterRatioCounter, bool isConfigFile)
        {
            // Builds the option field for one splitter stage, keyed "Splitter ratio stage" plus
            // the stage number. Stage 1 of a two-by-N element uses the two-by-N ratios and shows
            // "2:N"; other elements use the one-by-N list; no element shows None.
            OptionField splitterRatioType;
            List<string> sSplitterTypes = new List<string>(OlmConstants.SplitterRatiosWithUnknownAndNone);
            if (linkElement != null)
            {
                if (linkElement.TwoByNSplitter && splitterRatioCounter == 1)
                {
                    sSplitterTypes = new List<string>(OlmConstants.TwoBynSplitterRatios);

                    splitterRatioType = new OptionField(sSplitterTypes, "Splitter ratio stage" + splitterRatioCounter.ToString(), string.Format(Resources.Splitter_Ratio_Stage_NEW, splitterRatioCounter));
                    // A two-by-N first stage with ratio 0 has its element's ratio set to 2 and
                    // shows the first two-by-N entry; this writes back to the element passed in.
                    if (linkElement.SplitterRatio == 0)
                    {
                        linkElement.SplitterRatio = 2;
                        splitterRatioType.Value = OlmConstants.TwoBynSplitterRatios[0];
                    }
                    else
                    {
                        splitterRatioType.Value = "2:" + linkElement.SplitterRatio.ToString();
                    }
                }
                else
                {
                    splitterRatioType = new OptionField(sSplitterTypes, "Splitter ratio stage" + splitterRatioCounter.ToString(), string.Format(Resources.Splitter_Ratio_Stage_NEW, splitterRatioCounter));
                    SetOneByNOptionValue(linkElement, splitterRatioType);
                }
            }
            else
            {
                splitterRatioType = new OptionField(sSplitterTypes, "Splitter ratio stage" + splitterRatioCounter.ToString(), string.Format(Resources.Splitter_Ratio_Stage_NEW, splitterRatioCounter)) { Value = Resources.None };
            }

            // This code lock the splitter field, if last seleted splitter type is none only for stage.
            if (splitterRatioCounter == 1)
            {
                // Stage 1 always starts editable; only the file-kind rule below can lock it.
                splitterRatioType.IsReadOnly = false;
            }

            // Stage 2 locks when stage 1 shows None; stage 3 locks when stage 1 or stage 2 does.
            // These lookups expect the earlier stages to be in the link definition table already,
            // so stages must be added in order.
            if (splitterRatioCounter == 2)
            {
                splitterRatioType.IsReadOnly = linkDefinitionTableContentList[string.Concat("Splitter ratio stage", 1)].DisplayValue == Resources.None;
            }
            else if (splitterRatioCounter == 3)
            {
                if (linkDefinitionTableContentList[string.Concat("Splitter ratio stage", 1)].DisplayValue == Resources.None)
                {
                    splitterRatioType.IsReadOnly = true;
                }
                else
                {
                    splitterRatioType.IsReadOnly = linkDefinitionTableContentList[string.Concat("Splitter ratio stage", 2)].DisplayValue == Resources.None;
                }
            }

            // Outside config files every stage is locked, overriding the rules above.
            if (!isConfigFile)
            {
                splitterRatioType.IsReadOnly = true;
            }

            return splitterRatioType;
        }
        #endregion
        #endregion
        /// <summary>
        /// Gets the read only summary group collection.
        /// </summary>
        /// <returns>Returns read only group collection.</returns>
        public GroupCollection GetSummaryGroups()
        {
            // Returns the collection built by the constructor. It is the same instance on every
            // call, so changes made by a caller appear in later calls.
            return summaryGroupCollection;
        }
    }
}
