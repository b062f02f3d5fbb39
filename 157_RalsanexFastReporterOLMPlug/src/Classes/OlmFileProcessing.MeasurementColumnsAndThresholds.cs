/*
 * Helpers for the OLM plug: they describe fibers, fill per-measurement statistics columns,
 * re-apply application thresholds to open files, and select OTDR thresholds by wavelength and
 * fiber type. BuildOtherColumnsForMeasurementWindow registers named fields, and
 * UpdateMeasurementWindowOptionalColumnsValue later fills those same fields by name. The fill
 * walks the link elements through GetStatisctics and GetMinMax, which share min/max accumulators
 * and span flags passed by reference. Positive infinity marks "no value yet", and AppendUnit turns
 * that marker into an empty cell. The threshold lookups resolve an unspecified fiber type from the
 * measurement's mono-mode or multimode flags before searching the threshold set.
 */
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.Pages;
using Ralsanex.FastReporter.OLMPlug.UI;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Otdr.Value;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Field = Ralsanex.FastReporter.ContractLayer.Field;
using OlmBaseFileProcessing = Ralsanex.FastReporter.iOLM.Classes.OlmBaseFileProcessing;
using Resources = Ralsanex.FastReporter.iOLM.Properties.Resources;
using SummaryPage = Ralsanex.FastReporter.OLMPlug.UI.OlmSummaryTabPage;
using Convert = System.Convert;

namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    internal static partial class OlmFileProcessing
    {
        /// <summary>
        /// Returns Fiber Size value
        /// </summary>
        internal static string StrFiberSizeValue(OtdrParameters otdrParam)
        {
            // Stays empty when the first fiber characteristic is null or its code is not a defined
            // FiberCode value, so callers must accept an empty string.
            string fiberSizeValue = string.Empty;
            // Only the first physical fiber characteristic is consulted; indexing happens before
            // the null check.
            PhysicalFiberCharacteristics fc = otdrParam.PhysicalFiberCharacteristics[0];
            if (fc != null && Enum.IsDefined(typeof(FiberCode), fc.FiberCode))
            {
                switch (fc.FiberCode)
                {
                    case FiberCode.SingleMode:
                    case FiberCode.Graded_9:
                        fiberSizeValue = "9 µm";
                        break;
                    case FiberCode.MultiMode50:
                        fiberSizeValue = "50 µm";
                        break;
                    case FiberCode.MultiMode62_5:
                    case FiberCode.StepIndex_125:
                    case FiberCode.PCF:
                        fiberSizeValue = "62.5 µm";
                        break;
                    // Any defined code not listed above, for example a newly added enum member, is
                    // reported as the 9 µm single-mode size.
                    default:
                        fiberSizeValue = "9 µm";
                        break;
                }
            }
            return fiberSizeValue;
        }

        /// <summary>
        /// Determines the Link Start
        /// </summary>
        internal static bool IsLinkStartElement(BaseLinkElement element)
        {
            // Bit test on the status flags: the element may carry other flags as well and still
            // count as a link start.
            return (element.Status & Ralsanex.Olm.LinkElementStatus.LinkStart) != 0;
        }

        internal static void SetAnalysisVersion(OlmBidirectionalMeasurement olMmeasure)
        {
            // The product name and version are stamped on the bidirectional measurement; the
            // Version constructor throws if GetVersion returns text that is not in dotted numeric
            // form.
            AssemblyInformation product = new AssemblyInformation();
            product.AssemblyName = ServiceRepository.FeatureController.ProductName;
            product.FileVersion = new Version(GetVersion());
            olMmeasure.SetProductVersion(product);
        }

        internal static void SetAnalysisVersion(OlmMeasurement olMmeasure)
        {
            AssemblyInformation product = new AssemblyInformation();
            product.AssemblyName = ServiceRepository.FeatureController.ProductName;
            product.FileVersion = new Version(GetVersion());
            olMmeasure.SetProductVersion(product);
        }

        /// <summary>
        /// The two ref flags carry state across a series of calls. Once the user picks "OK to all",
        /// isOkToAll stays true and later calls show nothing. updateCertConfig is set only when the
        /// dialog was shown, and it is never cleared here.
        /// </summary>
        internal static void DisplayWrongConfigMessage(ref bool isOkToAll, ref bool updateCertConfig, double wavelength)
        {
            if (!isOkToAll)
            {
                MessageDialog messageBox = new MessageDialog(System.Drawing.SystemIcons.Warning,
                                                     System.Windows.Forms.Application.ProductName,
                                                     Resources.CertificationConfigError,
                                                     Resources.Ok,
                                                     new string[] { Resources.Ok, Resources.OkToAll });

                messageBox.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);

                // Comparing the localized button text ties this check to the same resource string
                // used when the button was created.
                if (messageBox.SelectedButtonText == Resources.OkToAll)
                {
                    isOkToAll = true;
                }

                // Set for both buttons, so the configuration update happens whether or not the
                // user chose to suppress further warnings.
                updateCertConfig = true;
            }
        }
        /// <summary>
        /// Registers twelve empty fields whose keys are looked up by string in
        /// UpdateMeasurementWindowOptionalColumnsValue. This must run on a measurement before that
        /// update, and a key renamed here must be renamed there too.
        /// </summary>
        internal static void BuildOtherColumnsForMeasurementWindow(IMeasurement meas)
        {
            Field r = new Field("ConfigurationCertificationName", Ralsanex.FastReporter.Common.Properties.Resources.ConfigurationCertificationName, string.Empty);
            meas.MeasurementWindowInfo.PlugSpecificFields.Add(r);

            Field t = new Field("ElementsCount", Ralsanex.FastReporter.Common.Properties.Resources.ElementsCount, string.Empty);
            meas.MeasurementWindowInfo.PlugSpecificFields.Add(t);

            Field u = new Field("MinSpliceLoss", Ralsanex.FastReporter.Common.Properties.Resources.MinSpliceLoss, string.Empty);
            meas.MeasurementWindowInfo.PlugSpecificFields.Add(u);

            Field v = new Field("MaxSpliceLoss", Ralsanex.FastReporter.Common.Properties.Resources.MaxSpliceLoss, string.Empty);
            meas.MeasurementWindowInfo.PlugSpecificFields.Add(v);

            Field w = new Field("MinConnectorLoss", Ralsanex.FastReporter.Common.Properties.Resources.MinConnectorLoss, string.Empty);
            meas.MeasurementWindowInfo.PlugSpecificFields.Add(w);

            Field x = new Field("MaxConnectorLoss", Ralsanex.FastReporter.Common.Properties.Resources.MaxConnectorLoss, string.Empty);
            meas.MeasurementWindowInfo.PlugSpecificFields.Add(x);

            Field y = new Field("MinConnectorReflectance", Ralsanex.FastReporter.Common.Properties.Resources.MinConnectorReflectance, string.Empty);
            meas.MeasurementWindowInfo.PlugSpecificFields.Add(y);

            Field z = new Field("MaxConnectorReflectance", Ralsanex.FastReporter.Common.Properties.Resources.MaxConnectorReflectance, string.Empty);
            meas.MeasurementWindowInfo.PlugSpecificFields.Add(z);

            Field u1 = new Field("MinSplitterLoss", Ralsanex.FastReporter.Common.Properties.Resources.MinSplitterLoss, string.Empty);
            meas.MeasurementWindowInfo.PlugSpecificFields.Add(u1);

            Field x1 = new Field("MaxSplitterLoss", Ralsanex.FastReporter.Common.Properties.Resources.MaxSplitterLoss, string.Empty);
            meas.MeasurementWindowInfo.PlugSpecificFields.Add(x1);

            Field y1 = new Field("MinSplitterReflectance", Ralsanex.FastReporter.Common.Properties.Resources.MinSplitterReflectance, string.Empty);
            meas.MeasurementWindowInfo.PlugSpecificFields.Add(y1);

            Field z1 = new Field("MaxSplitterReflectance", Ralsanex.FastReporter.Common.Properties.Resources.MaxSplitterReflectance, string.Empty);
            meas.MeasurementWindowInfo.PlugSpecificFields.Add(z1);
        }

        internal static void UpdateMeasurementWindowOptionalColumnsValue(IMeasurement measurement, string certificationName, LinkElementCollection elementCollection)
        {
            // The indexer lookups here and below depend on the fields having been added
            // beforehand.
            measurement.MeasurementWindowInfo.PlugSpecificFields["ConfigurationCertificationName"].Value = certificationName;
            // Positive infinity is the "nothing seen yet" marker for both minimums and maximums.
            // GetMinMax replaces it with the first finite value, and any field still infinite at
            // the end is shown as empty.
            double minEventSpliceLoss = double.PositiveInfinity;
            double maxEventSpliceLoss = double.PositiveInfinity;
            double minEventConnectorLoss = double.PositiveInfinity;
            double maxEventConnectorLoss = double.PositiveInfinity;
            double minEventConnectorReflectance = double.PositiveInfinity;
            double maxEventConnectorReflectance = double.PositiveInfinity;
            double minEventSplitterLoss = double.PositiveInfinity;
            double maxEventSplitterLoss = double.PositiveInfinity;
            double minEventSplitterReflectance = double.PositiveInfinity;
            double maxEventSplitterReflectance = double.PositiveInfinity;
            int elementCount = 0;
            // The span flags persist across every GetStatisctics call in this loop, so only
            // elements from the link start through the link end are counted, including nested
            // sub-elements in order.
            bool spanStartFound = false;
            bool spanEndFound = false;
            // Set for any visible splitter, top-level or nested, whether or not it lies inside the
            // link span.
            bool isTTx = false;
            foreach (LinkElement element in elementCollection)
            {
                if (element.Hidden == false)
                {
                    // An element with sub-elements contributes only through those sub-elements;
                    // its own events are not gathered.
                    if (element.SubLinkElements.Count == 0)
                    {
                        GetStatisctics(element, ref spanStartFound, ref spanEndFound, ref minEventSpliceLoss, ref maxEventSpliceLoss, ref minEventConnectorLoss, ref maxEventConnectorLoss,
                                                ref minEventConnectorReflectance, ref maxEventConnectorReflectance, ref minEventSplitterLoss, ref maxEventSplitterLoss,
                                                ref  minEventSplitterReflectance, ref maxEventSplitterReflectance, ref  elementCount);
                        if (element.Type.Equals(LinkElementType.Splitter))
                        {
                            isTTx = true;
                        }
                    }
                    else
                    {
                        foreach (SubLinkElement sle in element.SubLinkElements)
                        {
                            GetStatisctics(sle, ref spanStartFound, ref spanEndFound, ref minEventSpliceLoss, ref maxEventSpliceLoss, ref minEventConnectorLoss, ref maxEventConnectorLoss,
                                                    ref minEventConnectorReflectance, ref maxEventConnectorReflectance, ref minEventSplitterLoss, ref maxEventSplitterLoss,
                                                    ref  minEventSplitterReflectance, ref maxEventSplitterReflectance, ref  elementCount);
                            if (sle.Type.Equals(LinkElementType.Splitter))
                            {
                                isTTx = true;
                            }
                        }
                    }
                }
            }
            // An infinite accumulator becomes an empty string, which AppendUnit cannot parse, so
            // the cell stays empty. A finite value is formatted and then suffixed, e.g. 0.32 gives
            // "0.32 dB".
            measurement.MeasurementWindowInfo.PlugSpecificFields["MinSpliceLoss"].Value = AppendUnit(double.IsInfinity(minEventSpliceLoss) ? string.Empty : OtdrFormatter.CurrentFormatter.FormatLoss(minEventSpliceLoss));
            measurement.MeasurementWindowInfo.PlugSpecificFields["MaxSpliceLoss"].Value = AppendUnit(double.IsInfinity(maxEventSpliceLoss) ? string.Empty : OtdrFormatter.CurrentFormatter.FormatLoss(maxEventSpliceLoss));
            measurement.MeasurementWindowInfo.PlugSpecificFields["MinConnectorLoss"].Value = AppendUnit(double.IsInfinity(minEventConnectorLoss) ? string.Empty : OtdrFormatter.CurrentFormatter.FormatLoss(minEventConnectorLoss));
            measurement.MeasurementWindowInfo.PlugSpecificFields["MaxConnectorLoss"].Value = AppendUnit(double.IsInfinity(maxEventConnectorLoss) ? string.Empty : OtdrFormatter.CurrentFormatter.FormatLoss(maxEventConnectorLoss));
            // Reflectance values get the same " dB" suffix through AppendUnit.
            measurement.MeasurementWindowInfo.PlugSpecificFields["MinConnectorReflectance"].Value = AppendUnit(double.IsInfinity(minEventConnectorReflectance) ? string.Empty : OtdrFormatter.CurrentFormatter.FormatReflectance(minEventConnectorReflectance, EventStatus.Reflective));
            measurement.MeasurementWindowInfo.PlugSpecificFields["MaxConnectorReflectance"].Value = AppendUnit(double.IsInfinity(maxEventConnectorReflectance) ? string.Empty : OtdrFormatter.CurrentFormatter.FormatReflectance(maxEventConnectorReflectance, EventStatus.Reflective));
            measurement.MeasurementWindowInfo.PlugSpecificFields["MinSplitterLoss"].Value = AppendUnit(double.IsInfinity(minEventSplitterLoss) ? string.Empty : OtdrFormatter.CurrentFormatter.FormatLoss(minEventSplitterLoss));
            measurement.MeasurementWindowInfo.PlugSpecificFields["MaxSplitterLoss"].Value = AppendUnit(double.IsInfinity(maxEventSplitterLoss) ? string.Empty : OtdrFormatter.CurrentFormatter.FormatLoss(maxEventSplitterLoss));
            measurement.MeasurementWindowInfo.PlugSpecificFields["MinSplitterReflectance"].Value = AppendUnit(double.IsInfinity(minEventSplitterReflectance) ? string.Empty : OtdrFormatter.CurrentFormatter.FormatReflectance(minEventSplitterReflectance, EventStatus.Reflective));
            measurement.MeasurementWindowInfo.PlugSpecificFields["MaxSplitterReflectance"].Value = AppendUnit(double.IsInfinity(maxEventSplitterReflectance) ? string.Empty : OtdrFormatter.CurrentFormatter.FormatReflectance(maxEventSplitterReflectance, EventStatus.Reflective));
            // Stored as an int, not as a formatted string like the loss columns.
            measurement.MeasurementWindowInfo.PlugSpecificFields["ElementsCount"].Value = elementCount;

            // The FTTx flag is written only for this measurement type, so the "FTTx" field must
            // exist on such measurements.
            if (measurement is OlmMeasurment)
            {
                measurement.MeasurementWindowInfo.PlugSpecificFields["FTTx"].Value = isTTx;
            }
        }

        /// <summary>
        /// Re-parses an already formatted value using the current culture. A finite number gets "
        /// dB" appended. NaN or negative infinity is returned unchanged. Positive infinity and any
        /// text that does not parse, including an empty string, become empty.
        /// </summary>
        private static string AppendUnit(string value)
        {
            double doubleValue = 0;
            if (double.TryParse(value, out doubleValue))
            {
                if (!double.IsNaN(doubleValue) && !double.IsInfinity(doubleValue))
                {
                    return value + " dB";
                }

                if (doubleValue != double.PositiveInfinity)
                {
                    return value;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Updates the shared accumulators for one element. The start flag is checked before
        /// counting and the end flag after, so both the link-start and link-end elements are
        /// included. For A, B(start), C, D(end), E, the count is 3 (B, C, D).
        /// </summary>
        private static void GetStatisctics(BaseLinkElement element, ref bool spanStartFound, ref bool spanEndFound,
                                         ref double minEventSpliceLoss, ref double maxEventSpliceLoss,
                                         ref double minEventConnectorLoss, ref double maxEventConnectorLoss,
                                         ref double minEventConnectorReflectance, ref double maxEventConnectorReflectance,
                                         ref double minEventSplitterLoss, ref double maxEventSplitterLoss,
                                         ref double minEventSplitterReflectance, ref double maxEventSplitterReflectance,
                                         ref int elementCount)
        {
            // Once the start flag is set, this test is skipped; a later element carrying a start
            // flag has no further effect.
            if (!spanStartFound && (element.Status & Ralsanex.Olm.LinkElementStatus.LinkStart) == Ralsanex.Olm.LinkElementStatus.LinkStart)
            {
                spanStartFound = true;
            }

            if (!element.Hidden)
            {
                // After the end flag is set, nothing more is counted even if later elements are
                // visible.
                if (spanStartFound && !spanEndFound)
                {
                    // Loop-start elements are still counted below, but their event losses and
                    // reflectances stay out of the min/max statistics.
                    if ((element.Status & Ralsanex.Olm.LinkElementStatus.LoopStart) != Ralsanex.Olm.LinkElementStatus.LoopStart)
                    {
                        foreach (OlmPhysicalEvent events in element.PhysicalEvents)
                        {
                            // Values go through strings so GetMinMax can strip a ">" marker and
                            // parse them in one place.
                            string loss = Convert.ToString(events.PhysicalEvent.Loss);
                            string reflectance = Convert.ToString(events.PhysicalEvent.Reflectance);

                            if (element.Type.Equals(LinkElementType.Connector))
                            {
                                GetMinMax(ref minEventConnectorLoss, ref maxEventConnectorLoss, loss);
                                GetMinMax(ref minEventConnectorReflectance, ref maxEventConnectorReflectance, reflectance);
                            }
                            else if (element.Type.Equals(LinkElementType.Splitter))
                            {
                                GetMinMax(ref minEventSplitterLoss, ref maxEventSplitterLoss, loss);
                                GetMinMax(ref minEventSplitterReflectance, ref maxEventSplitterReflectance, reflectance);
                            }
                            else if (element.Type.Equals(LinkElementType.Splice))
                            {
                                GetMinMax(ref minEventSpliceLoss, ref maxEventSpliceLoss, loss);
                            }
                        }
                    }
                    // Counted once per visible element inside the span, regardless of how many
                    // physical events it has or whether its type matched.
                    elementCount++;
                }
            }

            if (!spanEndFound && (element.Status & Ralsanex.Olm.LinkElementStatus.LinkEnd) == Ralsanex.Olm.LinkElementStatus.LinkEnd)
            {
                spanEndFound = true;
            }
        }

        /// <summary>
        /// For bidirectional measurements the A-to-B direction decides. The reader object must
        /// actually be the expected type; otherwise the as-cast yields null and the property access
        /// below throws.
        /// </summary>
        internal static FiberTypes GetFiberForNone(IMeasurement measurement)
        {
            FiberTypes fiberType = FiberTypes.AllFibers;
            OlmMeasurement olmMeasureAB = null;
            if (measurement is OlmBdrMeasurement)
            {
                olmMeasureAB = (measurement.MeasurementReaderObject as OlmBidirectionalMeasurement).MeasurementAB;
            }
            else
            {
                olmMeasureAB = (measurement.MeasurementReaderObject as OlmMeasurement);
            }

            // When both flags are set, or neither, the result stays AllFibers.
            if (olmMeasureAB.IsMonoMode && olmMeasureAB.IsMultiMode)
            {
                fiberType = FiberTypes.AllFibers;
            }
            else if (olmMeasureAB.IsMonoMode)
            {
                fiberType = FiberTypes.SingleMode;
            }
            else if (olmMeasureAB.IsMultiMode)
            {
                fiberType = FiberTypes.MultiMode;
            }
            return fiberType;
        }

        /// <summary>
        /// Folds one textual value into a running min/max pair. Text that does not parse, or that
        /// parses to infinity, is ignored. Example: starting from (+∞, +∞), "0.2" gives (0.2, 0.2);
        /// then "&gt;0.5" is stripped to 0.5, giving (0.2, 0.5).
        /// </summary>
        private static void GetMinMax(ref double minValue, ref double maxValue, string value)
        {
            double pValue = Double.NaN;
            if (Double.TryParse(value.Replace(">", string.Empty), out pValue))
            {
                if (!Double.IsInfinity(pValue))
                {
                    // Both bounds start at positive infinity, so the first value must be assigned
                    // directly; otherwise the max comparison would never succeed.
                    if (Double.IsInfinity(minValue))
                    {
                        minValue = pValue;
                    }
                    else if (minValue > pValue)
                    {
                        minValue = pValue;
                    }

                    if (Double.IsInfinity(maxValue))
                    {
                        maxValue = pValue;
                    }
                    else if (maxValue < pValue)
                    {
                        maxValue = pValue;
                    }
                }
            }
        }

        /// <summary>
        /// Pushes an "ApplicationThreshold" update to OLM measurements and then refreshes the
        /// views. Selected measurements of the four accepted file types come first. Opened files
        /// not already handled then have their iOLM and iOLM BDR measurements updated;
        /// configuration and JOB files outside the selection are not touched.
        /// </summary>
        public static void PerfromAppThresholdChange()
        {
            List<string> files = new List<string>();
            foreach (Ralsanex.FastReporter.ContractLayer.IMeasurement measurement in OlmBaseFileProcessing.SelectedOlmMeasurements)
            {
                // The JOB comparison ignores case, while the other file-type comparisons are
                // exact.
                if ((measurement.TestFile.FileType == "iOLM" || measurement.TestFile.FileType == "iOLM BDR" || measurement.TestFile.FileType == Ralsanex.FastReporter.iOLM.Properties.Resources.MeasurementTypeIOLM_Config || measurement.TestFile.FileType.Equals("JOB",StringComparison.InvariantCultureIgnoreCase)))
                {
                    Field field = new Field("ApplicationThreshold", "ApplicationThreshold");

                    measurement.UpdateMeasurements(field);
                    // The file names gathered here keep the second pass from updating the same
                    // files again.
                    if (!files.Contains(measurement.TestFile.FileName))
                    {
                        files.Add(measurement.TestFile.FileName);
                    }
                }
            }

            foreach (ITestFile file in ServiceRepository.FilesWindowServices.OpenedFileList)
            {
                if (!files.Contains(file.FileName))
                {
                    foreach (IMeasurement measurement in file.Measurements)
                    {
                        if (measurement.TestFile.FileType == "iOLM" || measurement.TestFile.FileType == "iOLM BDR")
                        {
                            Field field = new Field("ApplicationThreshold", "ApplicationThreshold");

                            measurement.UpdateMeasurements(field);
                        }
                    }
                }
            }

            // The tabs are refreshed only when something is selected. The file window below is
            // refreshed in every case.
            if (OlmBaseFileProcessing.SelectedOlmMeasurements.Count > 0)
            {
                IResultWindowServices resultServices = ServiceRepository.GetService<IResultWindowServices>();
                //Refreshing summary grids
                SummaryPage summaryPage = (SummaryPage)ServiceRepository.ResultWindowServices.GetTabPage("Summary");
                // The page is cast directly, so a tab registered under "Summary" with a different
                // type would throw; a missing tab gives null and is skipped.
                if (summaryPage != null && IsOnlyOlmOrBdrType())
                {
                    summaryPage.UpdateTabPage(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
                }

                //Refreshing Threshold Tab Pages
                ThresholdsTabPage tabPage = (ThresholdsTabPage)resultServices.GetTabPage("OLM ThresholdTabPage");
                if (tabPage != null)
                {
                    // The threshold tab is also refreshed when the selected type is the iOLM
                    // configuration type, not just for pure OLM/BDR selections.
                    if (IsOnlyOlmOrBdrType() || MeasurementWindowService.SelectedType == Resources.MeasurementTypeIOLM_Config)
                    {
                        tabPage.UpdateTabPage(MeasurementWindowService.SelectedMeasurements);
                        tabPage.RefreshSelPages();
                    }
                }

            }
            ServiceRepository.FilesWindowServices.UpdateFileWindowInfo(ServiceRepository.FilesWindowServices.OpenedFileList);
        }

        /// <summary>
        /// Rebuilds the localized display strings from resource formats and matches the input
        /// exactly, using ordinal comparison that is case-sensitive. Null or any unmatched text
        /// gives Unspecified. The localized "unspecified" text maps to AllFibers, and OS1 text maps
        /// to SingleMode.
        /// </summary>
        public static FiberTypes GetFiberTypeAsEnum(string fiberType)
        {
            FiberTypes fiberTypes = FiberTypes.Unspecified;
            string multi62_5_5 = string.Format(Ralsanex.FastReporter.Common.Properties.Resources.MultimodeString, @"OM1", "62.5 µm");
            string multi50_5 = string.Format(Ralsanex.FastReporter.Common.Properties.Resources.MultimodeString, @"OM2", "50 µm");
            string multi50_OM3 = string.Format(Ralsanex.FastReporter.Common.Properties.Resources.MultimodeString, @"OM3", "50 µm");
            string multi50_OM4 = string.Format(Ralsanex.FastReporter.Common.Properties.Resources.MultimodeString, @"OM4", "50 µm");
            string singlemode9 = string.Format(Ralsanex.FastReporter.Common.Properties.Resources.SinglemodeString, @"OS1");
            string singlemode_OS2 = string.Format(Ralsanex.FastReporter.Common.Properties.Resources.SinglemodeString, @"OS2");
            string unSpecified = Ralsanex.FastReporter.Common.Properties.Resources.Unspecified;

            if (multi62_5_5.Equals(fiberType))
            {
                fiberTypes = FiberTypes.OM1;
            }
            else if (multi50_5.Equals(fiberType))
            {
                fiberTypes = FiberTypes.OM2;
            }
            else if (multi50_OM3.Equals(fiberType))
            {
                fiberTypes = FiberTypes.OM3;
            }
            else if (multi50_OM4.Equals(fiberType))
            {
                fiberTypes = FiberTypes.OM4;
            }
            else if (singlemode9.Equals(fiberType))
            {
                fiberTypes = FiberTypes.SingleMode;
            }
            else if (singlemode_OS2.Equals(fiberType))
            {
                fiberTypes = FiberTypes.OS2;
            }
            else if (unSpecified.Equals(fiberType))
            {
                fiberTypes = FiberTypes.AllFibers;
            }

            return fiberTypes;
        }

        /// <summary>
        /// Wavelengths are compared with exact double equality, so 1310.0 matches only a threshold
        /// stored as exactly 1310.0. The loop checks every entry and reports true if any entry
        /// matches.
        /// </summary>
        public static bool IsThresholdPresentForWavelengthFiberType(Thresholds thresholds, double wavelength, FiberTypes fibertype)
        {
            bool isPresent = false;
            foreach (BasicThreshold td in thresholds.Otdr)
            {
                if (td.Wavelength == wavelength && td.FiberTypes.Equals(fibertype))
                {
                    isPresent = true;
                }
            }
            return isPresent;
        }

        private static BasicThreshold[] GetOtdrThresholdsNonICert(OlmMeasurement olmMeasure, Thresholds thresholds, double wavelength, FiberTypes fiberTypes)
        {
            List<BasicThreshold> thresholdBasic;
            // The double is cast to the Wavelength enum and compared with Any. When it equals Any,
            // the wavelengths the measurement actually used are searched instead of a single one.
            if ((Wavelength)wavelength != Wavelength.Any)
            {
                thresholdBasic = FindBasicThresholdsByWavelengthAndType(olmMeasure, thresholds, wavelength, fiberTypes);
            }
            else
            {
                thresholdBasic = FindBasicThresholdsByFiberTypes(olmMeasure, thresholds, fiberTypes);
            }

            return thresholdBasic.ToArray();
        }

        private static List<BasicThreshold> FindBasicThresholdsByFiberTypes(OlmMeasurement olmMeasure, Thresholds thresholds, FiberTypes fiberTypes)
        {
            List<BasicThreshold> thresholdBasic;
            // The measurement's used wavelengths bound the search, so thresholds for wavelengths
            // that were not measured are not returned.
            List<double> wavelength = olmMeasure.WavelengthsUsed.ToList();
            switch (fiberTypes)
            {
                // An unspecified or all-fibers request is narrowed using the measurement's
                // mono-mode flag: single mode if set, otherwise multimode.
                case FiberTypes.Unspecified:
                case FiberTypes.AllFibers:
                    {
                        thresholdBasic = thresholds.Otdr.FindAllSupportedThresholds(olmMeasure.IsMonoMode ? FiberTypes.SingleMode : FiberTypes.MultiMode, wavelength);
                        break;
                    }
                case FiberTypes.SingleMode:
                    thresholdBasic = thresholds.Otdr.FindAllSupportedThresholds(FiberTypes.SingleMode, wavelength);
                    break;
                case FiberTypes.MultiMode:
                    thresholdBasic = thresholds.Otdr.FindAllSupportedThresholds(FiberTypes.MultiMode, wavelength);
                    break;
                default:
                    thresholdBasic = thresholds.Otdr.FindAllSupportedThresholds(fiberTypes, wavelength);
                    break;
            }

            return thresholdBasic;
        }

        /// <summary>
        /// Always returns a one-item list containing whatever FindByWavelength gives for the
        /// resolved fiber type, using the same narrowing for Unspecified and AllFibers as the
        /// search without a wavelength.
        /// </summary>
        private static List<BasicThreshold> FindBasicThresholdsByWavelengthAndType(OlmMeasurement olmMeasure, Thresholds thresholds, double wavelength, FiberTypes fiberTypes)
        {
            switch (fiberTypes)
            {
                case FiberTypes.Unspecified:
                case FiberTypes.AllFibers:
                    return new List<BasicThreshold>
                    {
                        olmMeasure.IsMonoMode ? thresholds.Otdr.FindByWavelength(wavelength, FiberTypes.SingleMode): thresholds.Otdr.FindByWavelength(wavelength, FiberTypes.MultiMode)
                    };
                case FiberTypes.SingleMode:
                    return new List<BasicThreshold>
                    {
                        thresholds.Otdr.FindByWavelength(wavelength, FiberTypes.SingleMode)
                    };
                case FiberTypes.MultiMode:
                    return new List<BasicThreshold>
                    {
                        thresholds.Otdr.FindByWavelength(wavelength, FiberTypes.MultiMode)
                    };
                default:
                    return new List<BasicThreshold>
                    {
                        thresholds.Otdr.FindByWavelength(wavelength, fiberTypes)
                    };
            }
        }

        /// <summary>
        /// Flag containment test: true when every bit of the value lies inside the MultiMode mask,
        /// including a value with no bits set. A value with any other bit, such as a combined
        /// single-mode and multimode value, returns false.
        /// </summary>
        internal static bool IsMultiMode(FiberTypes fiberTypes)
        {
            return (fiberTypes & FiberTypes.MultiMode) == fiberTypes;
        }

        /// <summary>
        /// Loss thresholds apply when either dynamic or element thresholds are on, while
        /// reflectance thresholds depend only on element thresholds. For example, dynamic on and
        /// elements off gives loss true and reflectance false.
        /// </summary>
        internal static void CanApplyLossAndReflectance(bool isDynamicApplied, bool isElementsThresholdsApplied,out bool isLossApplied, out bool isReflectanceApplied)
        {
            isLossApplied = (isElementsThresholdsApplied || isDynamicApplied);
            isReflectanceApplied = isElementsThresholdsApplied;
        }

        /// <summary>
        /// For bidirectional measurements the dynamic setting plays no part; both outputs follow
        /// the element thresholds flag.
        /// </summary>
        internal static void CanApplyLossAndReflectanceForBidir(bool isElementsThresholdsApplied, out bool isLossApplied, out bool isReflectanceApplied)
        {
            isLossApplied = isElementsThresholdsApplied;
            isReflectanceApplied = isElementsThresholdsApplied;
        }
    }
}
