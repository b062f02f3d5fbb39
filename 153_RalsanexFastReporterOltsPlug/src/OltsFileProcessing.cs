/*
 * Static helpers for a reporting plug-in's OLTS-family measurements: they classify selected
 * measurement lists by type and reference unit, turn fiber types, reference methods and power
 * units into display strings and back, and read pass/fail verdicts and margins out of validator
 * fiber results. GetFiberResultRow is the shared lookup behind the loss, ORL and margin readers,
 * matching rows by wavelength and row group. Other methods validate OltsxMeasurement objects
 * through the shared OltsValidator.CurrentValidator, setting its distance unit first, and show the
 * outcome in modal bubble dialogs. UpdateFilesAndMeasurementsWindow and
 * UpdateCertificationInformation refresh the file and measurement windows through a service
 * resolved once in the static constructor, and GetMaxDynamicLoss builds a link loss budget from
 * threshold values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Olts;
using Ralsanex.FastReporter.OltsPlug.Classes;
using Ralsanex.FastReporter.OltsPlug.OPM;
using Ralsanex.FastReporter.OltsPlug.PPM1;
using Ralsanex.FastReporter.OltsPlug.Properties;
using Ralsanex.FastReporter.OltsPlug.Px;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.UI.WinForms;
using Ralsanex.Oltsx;
using Ralsanex.Oltsx.Thresholds;
using Ralsanex.Oltsx.UI.WinForms;
using Measure = Ralsanex.Kernos.Optical.Measure;
using SharedResources = Ralsanex.Oltsx.SharedResources;

namespace Ralsanex.FastReporter.OltsPlug
{
    /// <summary>
    /// Holds no instance state; apart from the shared validator used by several methods, its only
    /// state is the two static fields below.
    /// </summary>
    internal static class OltsFileProcessing
    {
        #region Members

        /// <summary>
        /// Resolved once by the static constructor and used by UpdateFilesAndMeasurementsWindow and
        /// UpdateCertificationInformation; other calls here reach the measurement window through
        /// ServiceRepository.MeasurementWindowService instead, so both paths are in use.
        /// </summary>
        private static readonly IMeasurementWindowServices MeasurementWindowService;
        /// <summary>
        /// Maps network standard names to a Min/Max pair, with several names sharing one pair, e.g.
        /// G-PON, E-PON and B-PON all give (10, 25). Only the field reference is readonly, so the
        /// entries themselves can still be changed by any code that reaches this internal
        /// dictionary.
        /// </summary>
        internal static readonly Dictionary<string, (double Min, double Max)> NetworkStandardDictionary = new Dictionary<string, (double Min, double Max)>
                                                                                                                  {
                                                                                                                      { "G-PON", (10, 25) },
                                                                                                                      { "E-PON", (10, 25) },
                                                                                                                      { "B-PON", (10, 25) },
                                                                                                                      { "XGS-PON", (14, 29) },
                                                                                                                      { "10G-EPON", (14, 29) },
                                                                                                                      { "RFvideo", (10, 26) },
                                                                                                                      { "RFoG", (10, 26) },
                                                                                                                      { "", (0, 2) }
                                                                                                                  };

        #endregion

        #region Constructors

        /// <summary>
        /// Runs once, before the first use of any static member, so MeasurementWindowService is set
        /// before any method here runs; ServiceRepository.FastReporterHaService must therefore be
        /// ready by that time.
        /// </summary>
        static OltsFileProcessing()
        {
            MeasurementWindowService = ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Get OLTS measurement unit from selected measurements list
        /// </summary>
        /// <param name="measurements">Selected measurements</param>
        /// <returns>Measurement unit result</returns>
        public static OltsMeasurementunit GetOltsMeasurementUnit(List<IMeasurement> measurements)
        {
            OltsMeasurementunit result = OltsMeasurementunit.None;
            // prev holds the unit of the first measurement and is never reassigned, so every
            // element is compared against the first, not its neighbour. The list must hold at
            // least one element: indexing [0] on an empty list throws ArgumentOutOfRangeException.
            OltsMeasurementunit prev = GetMeasurementReferenceUnit(measurements[0]);

            foreach (IMeasurement currentMeasurement in measurements)
            {
                // The first pass compares the first element with itself. Example: units X, X, Y
                // give X, X, then Both and the loop stops; X, X returns X. Unknown types all give
                // None, so a list of only unknown types returns None.
                result = prev == GetMeasurementReferenceUnit(currentMeasurement)
                             ? prev
                             : OltsMeasurementunit.Both;
                if (result == OltsMeasurementunit.Both)
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Enables create 24 fiber OPM file menu option
        /// </summary>
        /// <param name="isFiberMode">is fiber mode</param>
        internal static void EnableCreateOpm24FiberFileMenu(bool isFiberMode = false)
        {
            // The item is found by its key string; Visible and Enabled both follow the flag, so a
            // call without an argument hides and disables it.
            ServiceRepository.FilesWindowServices.DockWindowContextMenu.
                Items["Create 24 fiber loss file"].Visible = isFiberMode;
            ServiceRepository.FilesWindowServices.DockWindowContextMenu.
                Items["Create 24 fiber loss file"].Enabled = isFiberMode;
        }

        /// <summary>
        /// Get measurement reference unit
        /// </summary>
        /// <param name="measurement">query measurement</param>
        /// <returns>OLTS measurement unit</returns>
        private static OltsMeasurementunit GetMeasurementReferenceUnit(IMeasurement measurement)
        {
            // Each listed type exposes its own MeasurementReferenceUnit. Any other type gives
            // None, and GetOltsMeasurementUnit compares None like any other unit, so two unknown
            // measurements agree with each other.
            switch (measurement)
            {
                case OltsMeasurment oltsMeasurment:
                    return oltsMeasurment.MeasurementReferenceUnit;
                case PxLossMeasurement pxLoss:
                    return pxLoss.MeasurementReferenceUnit;
                case OpmLossMeasurement opmLoss:
                    return opmLoss.MeasurementReferenceUnit;
                case OpmLossBidirMeasurement opmLossBidir:
                    return opmLossBidir.MeasurementReferenceUnit;
                case Ppm1Measurement ppm1:
                    return ppm1.MeasurementReferenceUnit;
                default:
                    return OltsMeasurementunit.None;
            }
        }

        /// <summary>
        /// Builds display text from the resource templates: multimode grades fill the template with
        /// the grade and a core size (62.5 µm for OM1, 50 µm for OM2 to OM4), singlemode grades
        /// with the grade only. GetFiberTypeAsEnum rebuilds the same strings, so both must change
        /// together. None and any value without a case return an empty string.
        /// </summary>
        public static string GetFiberTypeAsString(FiberTypes fiberEnum)
        {
            var result = string.Empty;

            switch (fiberEnum)
            {
                case FiberTypes.OM1:
                    result = string.Format(Common.Properties.Resources.MultimodeString, "OM1", "62.5 µm");

                    break;
                case FiberTypes.OM2:
                    result = string.Format(Common.Properties.Resources.MultimodeString, "OM2", "50 µm");
                    break;
                case FiberTypes.OM3:
                    result = string.Format(Common.Properties.Resources.MultimodeString, "OM3", "50 µm");
                    break;
                case FiberTypes.OM4:
                    result = string.Format(Common.Properties.Resources.MultimodeString, "OM4", "50 µm");
                    break;
                case FiberTypes.OS1:
                    result = string.Format(Common.Properties.Resources.SinglemodeString, "OS1");
                    break;
                case FiberTypes.OS2:
                    result = string.Format(Common.Properties.Resources.SinglemodeString, "OS2");
                    break;
                case FiberTypes.Unspecified:
                    result = SharedResources.Unspecified;
                    break;
            }

            return result;
        }

        /// <summary>
        /// When both the OpmMfVirtualBidirMode and OpmMfFiberMode settings are off, the input list
        /// comes back unchanged together with an empty dictionary. Otherwise
        /// OpmMfBidirCreator.GetMatchedFiles builds the edited list and the add/remove mapping,
        /// which is passed out as received. The out parameter is assigned before either return.
        /// </summary>
        public static List<IMeasurement> GetOpmLossMfBidirMeasurement(List<IMeasurement> selectedMeasurements, out Dictionary<MeasurementInfo, List<MeasurementInfo>> addRemoveBidirMeasurement, bool showErrorMessages = true)
        {
            addRemoveBidirMeasurement = new Dictionary<MeasurementInfo, List<MeasurementInfo>>();
            if (!OLTSPlugSettings.Default.OpmMfVirtualBidirMode && !OLTSPlugSettings.Default.OpmMfFiberMode)
            {
                return selectedMeasurements;
            }

            Dictionary<MeasurementInfo, List<MeasurementInfo>> bidirList;
            var editMeasureList = OpmMfBidirCreator.GetMatchedFiles(selectedMeasurements, out bidirList, showErrorMessages);
            addRemoveBidirMeasurement = bidirList;
            return editMeasureList;
        }

        /// <summary>
        /// Convert string to fiber type enum
        /// </summary>
        /// <param name="fiberType">Fiber type string</param>
        /// <returns>Fiber type enum</returns>
        public static FiberTypes GetFiberTypeAsEnum(string fiberType)
        {
            // Reverse of GetFiberTypeAsString: candidate strings are rebuilt from the current
            // resources and compared with ==, which is ordinal and case-sensitive. The Unspecified
            // text, null, or anything else matches none of them and gives None.
            var result = FiberTypes.None;
            var ftOm1 = string.Format(Common.Properties.Resources.MultimodeString, "OM1", "62.5 µm");
            var ftOm2 = string.Format(Common.Properties.Resources.MultimodeString, "OM2", "50 µm");
            var ftOm3 = string.Format(Common.Properties.Resources.MultimodeString, "OM3", "50 µm");
            var ftOm4 = string.Format(Common.Properties.Resources.MultimodeString, "OM4", "50 µm");
            var ftSm1 = string.Format(Common.Properties.Resources.SinglemodeString, "OS1");
            var ftSm2 = string.Format(Common.Properties.Resources.SinglemodeString, "OS2");
            if (ftOm1 == fiberType)
            {
                result = FiberTypes.OM1;
            }
            else if (ftOm2 == fiberType)
            {
                result = FiberTypes.OM2;
            }
            else if (ftOm3 == fiberType)
            {
                result = FiberTypes.OM3;
            }
            else if (ftOm4 == fiberType)
            {
                result = FiberTypes.OM4;
            }
            else if (ftSm1 == fiberType)
            {
                result = FiberTypes.OS1;
            }
            else if (ftSm2 == fiberType)
            {
                result = FiberTypes.OS2;
            }

            return result;
        }

        /// <summary>
        /// Get selected measurements type - OLTSX or OLTS or Other
        /// </summary>
        /// <returns>SelectedMeasurementsType</returns>
        public static SelectedMeasurementsType GetSelectedMeasurementsType(List<IMeasurement> measurements)
        {
            // Returns None only for an empty list, since GetMeasurementType never yields None. The
            // first item fixes the type; the first item of a different type turns the result into
            // Other and ends the loop. Example: OLTS, OLTS gives OLTS; OLTS, iOLTS, OLTS gives
            // Other.
            SelectedMeasurementsType result = SelectedMeasurementsType.None;
            if (measurements.Count > 0)
            {
                foreach (var item in measurements)
                {
                    SelectedMeasurementsType type = GetMeasurementType(item);
                    if (result == SelectedMeasurementsType.None)
                    {
                        result = type;
                    }
                    else if (result != type)
                    {
                        result = SelectedMeasurementsType.Other;
                        break;
                    }
                }
            }

            return result;
        }

        private static SelectedMeasurementsType GetMeasurementType(IMeasurement item)
        {
            // OltsxMeasurement is tested first, so it maps to iOLTS even if it would also match a
            // later pattern. OpmLossMeasurement maps to OpmFasTest, and every type without a case
            // here gives Other.
            switch (item)
            {
                case OltsxMeasurement oltsxMeasurement:
                    return SelectedMeasurementsType.iOLTS;
                case OltsMeasurment _:
                case PxLossMeasurement _:
                case Ppm1Measurement _:
                    return SelectedMeasurementsType.OLTS;
                case OpmLossMeasurement _:
                    return SelectedMeasurementsType.OpmFasTest;
                default:
                    return SelectedMeasurementsType.Other;
            }
        }

        public static void UpdateFilesAndMeasurementsWindow()
        {
            // Refreshes the selected files' statuses first, then builds the measurement list and
            // certification fields, and only then redraws both windows, so the redraws see the new
            // statuses.
            var filesWindow = ServiceRepository.FastReporterHaService.GetService<IFileWindowServices>();
            List<ITestFile> fileList = filesWindow.SelectedFiles;
            var mdbOperation = new OltsThresholdOperations();

            foreach (ITestFile file in fileList)
            {
                // The generic status computed from the file's measurements is assigned first; for
                // BaseOltsFile and BaseJobFile their own SetFileStatus runs afterwards, so
                // whatever it sets takes effect last.
                file.Status = OltsProjectPropertiesSetting.SetFileStatus(file.Measurements);
                switch (file)
                {
                    case BaseOltsFile oltsFile:
                        oltsFile.SetFileStatus();
                        break;

                    case BaseJobFile baseJobFile:
                        baseJobFile.SetFileStatus();
                        break;
                }
            }

            // Starts from the selected measurements and adds, for each OltsxMeasurement, the
            // measurement linked to it by OltsThresholdOperations when one exists and is not
            // already selected, so the linked measurement is refreshed along with the selected
            // one.
            var measurements = new List<IMeasurement>();
            foreach (IMeasurement item in MeasurementWindowService.SelectedMeasurements)
            {
                measurements.Add(item);
                if (item is OltsxMeasurement oltsxMeasurement)
                {
                    OltsxMeasurement linkedMeasurement = mdbOperation.GetLinkedMeasurement(oltsxMeasurement);
                    if (!ServiceRepository.MeasurementWindowService.SelectedMeasurements.Contains(linkedMeasurement) && linkedMeasurement != null)
                    {
                        measurements.Add(linkedMeasurement);
                    }
                }
            }

            // Rebuilds certification columns over every opened measurement, not only the selected
            // ones, and passes false so that method does not redraw the windows itself; the redraw
            // happens on the next two lines.
            UpdateCertificationInformation(ServiceRepository.MeasurementWindowService.OpenedMeasurements, false);
            MeasurementWindowService.UpdateMeasurementWindowInfo(measurements, null);
            filesWindow.UpdateFileWindowInfo(fileList);
        }

        /// <summary>
        /// Maps a threshold result to a report verdict: Fail to Fail and UnderEstimated to Warning,
        /// while Pass, ValueMissing and any unlisted value all give None.
        /// </summary>
        public static Verdict GetPassFailStatus(PassFail pf)
        {
            var result = Verdict.None;

            switch (pf)
            {
                case PassFail.Fail:
                    result = Verdict.Fail;
                    break;

                case PassFail.UnderEstimated:
                    result = Verdict.Warning;
                    break;

                case PassFail.ValueMissing:
                    result = Verdict.None;
                    break;

                case PassFail.Pass:
                    result = Verdict.None;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Looks up the LinkLoss row for the wavelength, then reads the verdict by direction: AB
        /// uses ABMeterInfo, BA uses BAMeterInfo, and any other direction, Bidir included, uses the
        /// row's own PassFail. Pass is returned when the needed meter info is null or when anything
        /// throws, since the catch swallows every exception.
        /// </summary>
        public static PassFail GetLinkLossStatus(MeasurementDirection direction, Ralsanex.Oltsx.Thresholds.FiberResults results1, int waveLength)
        {
            var status = PassFail.Pass;

            try
            {
                FiberResultRow resultRow;
                ValueFormula lossFormula = results1.LossFormula;
                if (direction == MeasurementDirection.Bidir)
                {
                    resultRow = GetFiberResultRow(results1, waveLength, lossFormula == ValueFormula.DB ? RowGroup.LinkLoss : RowGroup.LinkLoss);
                }
                else
                {
                    resultRow = GetFiberResultRow(results1, waveLength, RowGroup.LinkLoss);
                }

                // GetFiberResultRow returns a newly constructed row instead of null when nothing
                // matches, so this check does not detect a missing row; the outcome then depends
                // on that row's default values.
                if (resultRow != null)
                {
                    if (direction == MeasurementDirection.AB)
                    {
                        if (resultRow.ABMeterInfo != null)
                        {
                            status = resultRow.ABMeterInfo.PassFail;
                        }
                    }
                    else if (direction == MeasurementDirection.BA)
                    {
                        if (resultRow.BAMeterInfo != null)
                        {
                            status = resultRow.BAMeterInfo.PassFail;
                        }
                    }
                    else
                    {
                        status = resultRow.PassFail;
                    }
                }
            }
            catch
            {
                // ignored
            }

            return status;
        }

        /// <summary>
        /// Same direction rules as GetLinkLossStatus, applied to the LinkORL row group; a null
        /// meter info or any exception also leaves the result at Pass.
        /// </summary>
        public static PassFail GetLinkOrlStatus(MeasurementDirection direction, Ralsanex.Oltsx.Thresholds.FiberResults results1, int waveLength)
        {
            var status = PassFail.Pass;

            try
            {
                FiberResultRow resultRow = GetFiberResultRow(results1, waveLength, RowGroup.LinkORL);

                if (resultRow != null)
                {
                    if (direction == MeasurementDirection.AB)
                    {
                        if (resultRow.ABMeterInfo != null)
                        {
                            status = resultRow.ABMeterInfo.PassFail;
                        }
                    }
                    else if (direction == MeasurementDirection.BA)
                    {
                        if (resultRow.BAMeterInfo != null)
                        {
                            status = resultRow.BAMeterInfo.PassFail;
                        }
                    }
                    else
                    {
                        status = resultRow.PassFail;
                    }
                }
            }
            catch
            {
                // ignored
            }

            return status;
        }

        /// <summary>
        /// Unlike the two status methods, nothing here is caught, so results1 must not be null: its
        /// LossFormula is read directly. Only the AB meter info is consulted whatever the
        /// direction; with no usable row or no AB info the result stays NaN.
        /// </summary>
        public static double GetMarginValueStatus(MeasurementDirection direction, Ralsanex.Oltsx.Thresholds.FiberResults results1, int waveLength)
        {
            var value = double.NaN;
            FiberResultRow resultRow;
            ValueFormula lossFormula = results1.LossFormula;
            if (direction == MeasurementDirection.Bidir)
            {
                resultRow = GetFiberResultRow(results1, waveLength, lossFormula == ValueFormula.DB ? RowGroup.LinkLoss : RowGroup.LinkLoss);
            }
            else
            {
                resultRow = GetFiberResultRow(results1, waveLength, RowGroup.LinkLoss);
            }

            if ((resultRow != null) && (resultRow.ABMeterInfo != null))
            {
                // When margin infos exist, only the first is used and it is cast to LossMeterInfo,
                // which throws InvalidCastException for another type. With both limits the smaller
                // margin wins, e.g. MarginValue 1.2 and MinMarginValue 0.8 give 0.8; only a max
                // limit gives MarginValue, only a min limit MinMarginValue, and no limit leaves
                // NaN.
                if ((resultRow.ABMeterInfo.MarginMeterInfos != null) && (resultRow.ABMeterInfo.MarginMeterInfos.Count > 0) && (resultRow.ABMeterInfo.MarginMeterInfos[0] != null))
                {
                    var loss = (LossMeterInfo)resultRow.ABMeterInfo.MarginMeterInfos[0];
                    if (loss.HasMaxLimit && loss.HasMinLimit)
                    {
                        value = loss.MarginValue < loss.MinMarginValue
                                    ? loss.MarginValue
                                    : loss.MinMarginValue;
                    }
                    else if (loss.HasMaxLimit)
                    {
                        value = loss.MarginValue;
                    }
                    else if (loss.HasMinLimit)
                    {
                        value = loss.MinMarginValue;
                    }
                }
                else
                {
                    // Without margin infos the meter info's own MarginValue is used.
                    value = resultRow.ABMeterInfo.MarginValue;
                }
            }

            return value;
        }

        internal static object GetFormattedLinkLength(double failValue)
        {
            double value = failValue;

            OltsFormatter formatter = OltsFormatter.CurrentFormatter;
            var displayMaxValue = Convert.ToDouble(formatter.FormatDistance(10000, false));
            // Decimal places come from how the formatter prints the raw value, e.g. output 1.234
            // gives precision 3.
            ushort precisionValue = GetSignificantDigitForLinkLength(failValue, formatter);
            if (!double.IsNaN(failValue))
            {
                value = Convert.ToDouble(formatter.FormatDistance(failValue, false));
            }

            var linkLengthField = new RangeField(Resource.MaximumLinkLength,
                                                 value,
                                                 ServiceRepository.ApplicationSetting.DistanceUnit.ToString(),
                                                 precisionValue,
                                                 Convert.ToDouble(formatter.FormatDistance(0, false)),
                                                 Convert.ToDouble(formatter.FormatDistance(300000, false)),
                                                 displayMaxValue);
            return linkLengthField.DisplayValue;
        }

        /// <summary>
        /// The input is multiplied by 1000 before display in dB/km, so 0.00035 is shown from 0.35;
        /// precision 3 and the fixed bounds are passed to RangeField unchanged.
        /// </summary>
        internal static string GetFormattedAttenuation(double failValue)
        {
            var fiberAttenuation = new RangeField(Resource.FiberAttenuation,
                                                  failValue * 1000,
                                                  "dB/km",
                                                  3,
                                                  0,
                                                  5,
                                                  0.4);
            return fiberAttenuation.DisplayValue;
        }

        /// <summary>
        /// Maps each reference method to its shared resource text; any value without a case returns
        /// an empty string.
        /// </summary>
        public static string GetReferenceMethodString(ReferenceMethod referenceMethod)
        {
            var result = string.Empty;

            switch (referenceMethod)
            {
                case ReferenceMethod.Unspecified:
                    result = SharedResources.Unspecified;
                    break;

                case ReferenceMethod.OneCord:
                    result = SharedResources.OneCord;
                    break;

                case ReferenceMethod.TwoCords:
                    result = SharedResources.TwoCords;
                    break;

                case ReferenceMethod.ThreeCords:
                    result = SharedResources.ThreeCords;
                    break;

                case ReferenceMethod.Loopback:
                    result = SharedResources.Loopback;
                    break;

                case ReferenceMethod.NoReference:
                    result = SharedResources.NoReference;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Matches GetReferenceMethodString except for OneCord, which uses the DorlerexOneCord text
        /// instead.
        /// </summary>
        public static string GetReferenceMethodStringForBdr(ReferenceMethod referenceMethod)
        {
            var result = string.Empty;

            switch (referenceMethod)
            {
                case ReferenceMethod.Unspecified:
                    result = SharedResources.Unspecified;
                    break;

                case ReferenceMethod.OneCord:
                    result = SharedResources.DorlerexOneCord;
                    break;

                case ReferenceMethod.TwoCords:
                    result = SharedResources.TwoCords;
                    break;

                case ReferenceMethod.ThreeCords:
                    result = SharedResources.ThreeCords;
                    break;

                case ReferenceMethod.Loopback:
                    result = SharedResources.Loopback;
                    break;

                case ReferenceMethod.NoReference:
                    result = SharedResources.NoReference;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns the first non-null row whose wavelength and group both match. Row wavelengths
        /// are multiplied by 10^9 and converted with Convert.ToInt32, which rounds to the nearest
        /// integer, so 1.31e-6 becomes 1310 and even a floating result such as 1309.9999999 still
        /// matches 1310. With null results, no rows or no match, a new empty FiberResultRow comes
        /// back, never null.
        /// </summary>
        internal static FiberResultRow GetFiberResultRow(Ralsanex.Oltsx.Thresholds.FiberResults results1, int waveLength, RowGroup groupName)
        {
            FiberResultRow fiberResultRow = new FiberResultRow();

            if ((results1 != null) && (results1.Rows != null) && (results1.Rows.Count > 0))
            {
                foreach (var resultRow in results1.Rows)
                {
                    int waveLengthLocal;
                    if (resultRow != null)
                    {
                        waveLengthLocal = Convert.ToInt32(resultRow.Wavelength.Value * Math.Pow(10, 9));
                        if (waveLength == waveLengthLocal)
                        {
                            if (resultRow.Group == groupName)
                            {
                                fiberResultRow = resultRow;
                                break;
                            }
                        }
                    }
                }
            }

            return fiberResultRow;
        }

        /// <summary>
        /// Shows the bitmap in a modal bubble owned by the main form at the given point and
        /// disposes the bitmap once the dialog closes, so callers must not use it afterwards; a
        /// null bitmap shows nothing.
        /// </summary>
        public static void ShowIOlmBubbleForm(System.Drawing.Bitmap result, System.Drawing.Point pointLoc)
        {
            if (result != null)
            {                
                using (var form = new BubbleMarginMeter(ServiceRepository.HaViewControllerService.MainForm, pointLoc, result))
                {
                    form.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                    result.Dispose();
                }
            }
        }

        public static void FillPassFailCollInformation(PassFailInfoCollection infoColl, IMeasurement item)
        {
            // The collection is cleared first. item must be an OltsxMeasurement: the direct cast
            // on the last line throws InvalidCastException for any other type, after the
            // collection has already been emptied.
            infoColl.Clear();
            var oltsxMeasurement = item as OltsxMeasurement;
            Ralsanex.Kernos.Optical.Measure duplexMeasurement = oltsxMeasurement?.DuplexMeasurement;
            OltsValidator validator = OltsValidator.CurrentValidator;
            // The validator is shared, so this distance unit stays set for every later caller as
            // well.
            validator.DistanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
            MeasureResults measureResult = validator.ValidateMeasure(duplexMeasurement, true);

            // Fiber2 results are used when the duplex direction is RemoteToMain, Fiber1 results
            // otherwise.
            infoColl.AddRange(((OltsxMeasurement)item).DuplexMeasurementDirection == DuplexDirection.RemoteToMain ? measureResult.Fiber2Results.PassFailInfos : measureResult.Fiber1Results.PassFailInfos);
        }

        /// <summary>
        /// Joins the non-empty Text of each line with \n and no trailing newline; a null or empty
        /// list gives an empty string. Example: texts A, empty, B give A\nB. The list items
        /// themselves must not be null.
        /// </summary>
        public static string GetDiagnostic(List<DiagnosticLine> objDiagnosticLines)
        {
            var lineValue = string.Empty;
            if (objDiagnosticLines != null && objDiagnosticLines.Count > 0)
            {
                foreach (var item in objDiagnosticLines)
                {
                    if (!string.IsNullOrEmpty(item.Text))
                    {
                        if (string.IsNullOrEmpty(lineValue))
                        {
                            lineValue = item.Text;
                        }
                        else
                        {
                            lineValue = lineValue + "\n" + item.Text;
                        }
                    }
                }
            }

            return lineValue;
        }

        /// <summary>
        /// Collects diagnostic lines for the direction the measurement was taken in (Fiber2 for
        /// RemoteToMain, else Fiber1) and shows them next to the selected row's Diagnostics cell.
        /// For an item that is not an OltsxMeasurement the list stays empty and
        /// DisplayDiagnosticForm shows nothing.
        /// </summary>
        public static void ShowDiagnosticsInformation(IMeasurement item)
        {
            var objDiagnosticLines = new List<DiagnosticLine>();
            var oltsxMeasurement = item as OltsxMeasurement;

            if (oltsxMeasurement != null)
            {
                Ralsanex.Kernos.Optical.Measure duplexMeasurement = oltsxMeasurement.DuplexMeasurement;
                OltsValidator validator = OltsValidator.CurrentValidator;
                validator.DistanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
                MeasureResults measureResult = validator.ValidateMeasure(duplexMeasurement, true);

                Ralsanex.Oltsx.Thresholds.FiberResults fiberResults = measureResult.Fiber1Results;
                if (oltsxMeasurement.DuplexMeasurementDirection == DuplexDirection.RemoteToMain)
                {
                    fiberResults = measureResult.Fiber2Results;
                }

                foreach (var diagnosticLine in fiberResults.DiagnosticLines)
                {                    
                    // A line is skipped when one with the same text or the same object is already
                    // collected, so a repeated message appears once.
                    if (objDiagnosticLines.Find(existingLine => existingLine.Text == diagnosticLine.Text) == null && !objDiagnosticLines.Contains(diagnosticLine))
                    {
                        objDiagnosticLines.Add(diagnosticLine);
                    }
                }
            }
            var point = ServiceRepository.MeasurementWindowService.GetSelectedRowLocationForColumn("Diagnostics");
            DisplayDiagnosticForm(objDiagnosticLines, point);
        }

        /// <summary>
        /// Renders the lines into bitmaps bounded by the main form's size minus 20 pixels each way,
        /// and shows only the first bitmap in a modal bubble, disposing it after the dialog closes.
        /// An empty list shows nothing.
        /// </summary>
        public static void DisplayDiagnosticForm(List<DiagnosticLine> objDiagnosticLines, System.Drawing.Point p)
        {
            if (objDiagnosticLines.Count > 0)
            {
                List<System.Drawing.Bitmap> results = BubbleCreation.FillDiagnostics(ServiceRepository.HaViewControllerService.MainForm, objDiagnosticLines.ToArray(), SharedResources.ListBullet, ServiceRepository.HaViewControllerService.MainForm.Width - 20, ServiceRepository.HaViewControllerService.MainForm.Height - 20, 0, true);
                if ((results != null) && (results.Count > 0))
                {
                    using (var form = new BubbleMarginMeter(ServiceRepository.HaViewControllerService.MainForm, p, results[0], 0, RalsanexColors.InfoBack))
                    {
                        form.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                        results[0].Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Collects the distinct LossFormula values from the Fiber1 results of each
        /// OltsxMeasurement in first-seen order and stops once two are found, e.g. DB, DB, X, Y
        /// gives DB, X. Other measurement types are skipped, and an empty list gives an empty
        /// result.
        /// </summary>
        public static List<ValueFormula> GetLossFormula(List<IMeasurement> oltsMeasurements)
        {
            var formulasInMessFile = new List<ValueFormula>();
            foreach (var iMeasurement in oltsMeasurements)
            {
                if (iMeasurement is OltsxMeasurement measurement)
                {
                    var oltsMeasurement = measurement.MeasurementReaderObject as OltsMeasurement;
                    // Set on the shared validator and never reset here, so it stays on for every
                    // later validation.
                    OltsValidator.CurrentValidator.AverageAndWorstLossEnabled = true;
                    OltsValidator validator = OltsValidator.CurrentValidator;
                    validator.DistanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
                    ValueFormula formula = validator.ValidateMeasure(oltsMeasurement, true).Fiber1Results.LossFormula;
                    if (!formulasInMessFile.Contains(formula))
                    {
                        formulasInMessFile.Add(formula);
                    }
                }
      
                if (formulasInMessFile.Count == 2)
                {
                    break;
                }
            }

            return formulasInMessFile;
        }
        /// <summary>
        /// Returns false at the first OltsxMeasurement whose reader object is an OltsMeasurement
        /// and either lacks user-requested ORL testing or has FiberTypes other than exactly OS1,
        /// OS2 or OS1|OS2; FiberTypes is combined as flags, so a set that also holds a multimode
        /// grade fails. Other items are ignored, so an empty list gives true.
        /// </summary>
        public static bool IsValidOrlMeasurement(List<IMeasurement> oltsMeasurements)
        {
            bool retValue = true;

            foreach (var iMeasurement in oltsMeasurements)
            {
                if (iMeasurement is OltsxMeasurement measurement)
                {
                    if (measurement.MeasurementReaderObject is OltsMeasurement oltsMeasurement)
                    {
                        if (!oltsMeasurement.HasOrlTestingRequestedByUser() ||
                            (oltsMeasurement.TestConfiguration.FiberTypes != (FiberTypes.OS1 | FiberTypes.OS2) &&
                             oltsMeasurement.TestConfiguration.FiberTypes != FiberTypes.OS1 &&
                             oltsMeasurement.TestConfiguration.FiberTypes != FiberTypes.OS2))
                        {
                            retValue = false;
                            break;
                        }
                    }
                }
            }

            return retValue;
        }

        /// <summary>
        /// Counts the characters after the current culture's decimal separator in the formatter's
        /// text, e.g. 12.345 gives 3 and 12 gives 0. The formatter must use that same separator;
        /// with any other one the split yields a single part and the count is 0.
        /// </summary>
        public static ushort GetSignificantDigitForLinkLength(double value, OltsFormatter pmFormatter)
        {
            ushort result = 0;
            string decimalSeparator = Application.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            string[] separator = { decimalSeparator };
            var splittedDistance = pmFormatter.FormatDistance(value, false).Split(separator, StringSplitOptions.None);
            if (splittedDistance.Length > 1)
            {
                result = (ushort)splittedDistance[1].Length;
            }

            return result;
        }

        /// <summary>
        /// True as soon as one OltsxMeasurement has an OltsDuplexMeasurement as its duplex
        /// measurement and the Bidir direction; false for an empty list or when none qualifies.
        /// </summary>
        public static bool ContainsDuplexMeasurement(List<IMeasurement> oltsMeasurements)
        {
            bool retValue = false;

            foreach (var iMeasurement in oltsMeasurements)
            {
                if (iMeasurement is OltsxMeasurement measurement)
                {
                    if (measurement.DuplexMeasurement is OltsDuplexMeasurement && measurement.Direction == MeasurementDirection.Bidir)
                    {
                        retValue = true;
                        break;
                    }
                }
            }

            return retValue;
        }

        /// <summary>
        /// For each measurement implementing IExtendedMeasurementForCertification, fields whose
        /// name contains Standard are removed and the applied certification fields are added back.
        /// At most seven distinct field names are admitted across all measurements together,
        /// tracked in dictFields. When none was admitted, the localized Certification filter is
        /// removed from both windows whether or not updateMeasurementWindow is set.
        /// </summary>
        public static void UpdateCertificationInformation(List<IMeasurement> measurements, bool updateMeasurementWindow)
        {
            var groupName = OltsProjectPropertiesSetting.CommonResourceManager.GetString("Certification");
            var extendedRowCount = 0;
            var dictFields = new Dictionary<string, string>();
            foreach (IMeasurement measurement in measurements)
            {
                if (measurement is IExtendedMeasurementForCertification extendedMeasurement)
                {
                    for (var i = 0; i < measurement.MeasurementWindowInfo.PlugSpecificFields.Count; i++)
                    {
                        var field = measurement.MeasurementWindowInfo.PlugSpecificFields[i];

                        if (field.Name.Contains("Standard"))
                        {
                            measurement.MeasurementWindowInfo.PlugSpecificFields.Remove(field);
                            // Decrementing i after Remove keeps the next field, which has shifted
                            // into this index, from being skipped.
                            i--;
                        }
                    }
                    // Any exception while reading or adding the applied fields is swallowed,
                    // leaving the fields added so far in place and moving on to the next
                    // measurement.
                    try
                    {
                        foreach (var field in extendedMeasurement.CertificationStandardFieldsApplied)
                        {
                            // Until seven distinct names are counted, every field is added and
                            // only new names raise the count; afterwards only fields with an
                            // already known name are added. Example: one measurement with fields A
                            // to H adds A to G and drops H, while a later measurement's A is still
                            // added.
                            if (extendedRowCount < 7)
                            {
                                measurement.MeasurementWindowInfo.PlugSpecificFields.Add(field);
                                if (!dictFields.ContainsKey(field.Name))
                                {
                                    dictFields.Add(field.Name, field.Caption);
                                    extendedRowCount++;
                                }
                            }
                            else
                            {
                                if (dictFields.ContainsKey(field.Name))
                                {
                                    measurement.MeasurementWindowInfo.PlugSpecificFields.Add(field);
                                }
                            }
                        }
                    }
                    // ReSharper disable once EmptyGeneralCatchClause
                    catch (Exception)
                    {
                    }
                }
            }

            // Both windows are refreshed only on request and only for a non-empty list.
            if (updateMeasurementWindow && measurements.Count > 0)
            {
                MeasurementWindowService.UpdateMeasurementWindowInfo(measurements, null);
                ServiceRepository.IdentifierWindowService.UpdateMeasurementWindowInfo(measurements, null);
            }

            if (dictFields.Count == 0)
            {
                MeasurementWindowService.RemoveFilter(groupName);
                ServiceRepository.IdentifierWindowService.RemoveFilter(groupName);
            }
        }

        /// <summary>
        /// Returns dB or dBm only when the properties' ReferenceUnit is exactly one of them; any
        /// other value, a case difference included, gives an empty string.
        /// </summary>
        public static string GetSelectedItemForLoss()
        {
            string selectedItem = string.Empty;
            switch (OltsProperties.CreateInstance().ReferenceUnit)
            {
                case "dB":
                    selectedItem = "dB";
                    break;
                case "dBm":
                    selectedItem = "dBm";
                    break;
            }

            return selectedItem;
        }
        /// <summary>
        /// Maps the strings dB and dBm to their Kernos.Unit values; any other text gives the enum
        /// value 0, whichever member that is.
        /// </summary>
        public static Kernos.Unit GetSelectedDisplayPowerUnit(string selectedPowerUnit)
        {
            Kernos.Unit selectedDisplayPowerUnit = 0;

            if (selectedPowerUnit == "dB")
            {
                selectedDisplayPowerUnit = Kernos.Unit.dB;
            }
            else if (selectedPowerUnit == "dBm")
            {
                selectedDisplayPowerUnit = Kernos.Unit.dBm;
            }

            return selectedDisplayPowerUnit;
        }

        /// <summary>
        /// Passes dBm or dB through exactly and turns anything else into an empty string, so only
        /// those two values or an empty string come back.
        /// </summary>
        public static string GetSelectedItemForPowerUnitComboBox(string referenceValue)
        {
            var selectedItem = string.Empty;
            switch (referenceValue)
            {
                case "dBm":
                    selectedItem = "dBm";
                    break;
                case "dB":
                    selectedItem = "dB";
                    break;
            }

            return selectedItem;
        }
        /// <summary>
        /// Prefers the ReferenceUnit from OltsProperties and falls back to the DisplayReferenceUnit
        /// setting only when it equals an empty string; CreateInstance is called once for the test
        /// and again for the value.
        /// </summary>
        public static string GetReferenceUnit()
        {
            var result = OltsProperties.CreateInstance().ReferenceUnit != string.Empty ? OltsProperties.CreateInstance().ReferenceUnit : OLTSPlugSettings.Default.DisplayReferenceUnit;


            return result;
        }

        /// <summary>
        /// Computes the maximum allowed link loss from threshold values for the measurement's fiber
        /// type and wavelength: connectors beyond two, splices, length times attenuation,
        /// reference-method terms and, for non-duplex measurements, a dynamic offset. Results pass
        /// through NormalizeLoss, except the early NaN returns. Without an OltsMeasurement reader
        /// object the result is NaN.
        /// </summary>
        public static double GetMaxDynamicLoss(OltsxMeasurement measurement, OltsThresholds thresholds, Wavelength wvl, double length)
        {
            var oltsMeasurement = measurement.MeasurementReaderObject as OltsMeasurement;
            bool isDuplex = measurement.DuplexMeasurement is OltsDuplexMeasurement;
            double result = double.NaN;
            double spliceLoss = double.NaN;

            if (oltsMeasurement != null)
            {
                OltsTestConfiguration testConfig = oltsMeasurement.TestConfiguration;
                ValueKind customDynamicLossKind = ValueKind.DynamicLinkLossOffset;
                ValueKind customSpliceLossKind = ValueKind.SpliceLoss;
                FiberTypes fiberType = testConfig.FiberTypes;

                // Custom kinds replace both the per-connector and the splice kind only when the
                // thresholds are custom and the test configuration applies custom thresholds with
                // custom dynamic link loss.
                if (thresholds.IsCustomThresholds() && testConfig.ApplyCustomThresholds && testConfig.CustomDynamicLinkLoss)
                {
                    customDynamicLossKind = ValueKind.CustomDynamicLinkLoss;
                    customSpliceLossKind = ValueKind.CustomMaximumSpliceLoss;
                }

                var fiToFiLossToUse = thresholds.Values.SelectFirst(customDynamicLossKind, fiberType, wvl);
                // In custom mode nothing replaces a missing value, so the result stays NaN.
                if (fiToFiLossToUse == null)
                {
                    // We display the static fi to fi loss when there is no value with dynamic loss.
                    if (customDynamicLossKind == ValueKind.DynamicLinkLossOffset)
                    {
                        fiToFiLossToUse = thresholds.Values.SelectFirst(ValueKind.LinkLoss, fiberType, wvl);
                        if (fiToFiLossToUse != null)
                        {
                            result = fiToFiLossToUse.Fail;
                        }
                    }
                }
                else
                {
                    if ((double.IsNaN(length)))
                    {
                        return double.NaN;
                    }

                    // The Fail value of whichever kind was found serves as the per-connector loss
                    // for the rest of the computation; a missing attenuation value leaves the
                    // result NaN.
                    double fiberConnectionLoss = fiToFiLossToUse.Fail;
                    var attenuationloss = thresholds.Values.SelectFirst(ValueKind.Attenuation, fiberType, wvl);
                    if (attenuationloss != null)
                    {
                        double maxFiberCableAttenuation = attenuationloss.Fail;
                        // With splices configured, a missing splice value returns NaN at once;
                        // with no splices the splice value is never needed.
                        if (testConfig.NbSplices > 0)
                        {
                            var spliceLossToUse = thresholds.Values.SelectFirst(customSpliceLossKind, fiberType, wvl);

                            if (spliceLossToUse != null)
                            {
                                spliceLoss = spliceLossToUse.Fail;
                            }

                            if (double.IsNaN(spliceLoss))
                            {
                                return double.NaN;
                            }
                        }
                        // Two connectors are left out of the count. Example: 4 connectors at 0.75
                        // give 1.5, 2 splices at 0.3 add 0.6, and length 2 at attenuation 0.35
                        // adds 0.7, for 2.8. A negative or zero length adds nothing.
                        result = ((testConfig.NbConnectors - 2) * fiberConnectionLoss);

                        if (testConfig.NbSplices > 0)
                        {
                            result += (testConfig.NbSplices * spliceLoss);
                        }

                        if (length.CompareTo(0) <= 0)
                        {
                            length = 0;
                        }
                        result += (length * maxFiberCableAttenuation);

                        ReferenceMethod referenceMethod = oltsMeasurement.GetReferenceMethod();

                        // For Standard thresholds the cord count comes from GetNbTestCords;
                        // refLead and refGrade default to the per-connector loss and take the
                        // reference-grade connector values only when the reference uses RefGrade.
                        // Continuing the example with TwoCords and no RefGrade: (3 - 2) × 0.75
                        // adds 0.75 and (2 - 1) × 0 adds nothing, giving 3.55.
                        if (thresholds is Standard)
                        {
                            var nbTestCords = GetNbTestCords(referenceMethod);

                            double refLead = fiberConnectionLoss;
                            double refGrade = fiberConnectionLoss;
                            if (oltsMeasurement.Reference.RefGrade)
                            {
                                var refLeadValue = thresholds.Values.SelectFirst(ValueKind.ConnectorLossRefToStd, fiberType);
                                if (refLeadValue != null)
                                {
                                    refLead = refLeadValue.Fail;
                                }

                                var refGradeValue = thresholds.Values.SelectFirst(ValueKind.ConnectorLossRefToRef, fiberType);
                                if (refGradeValue != null)
                                {
                                    refGrade = refGradeValue.Fail;
                                }
                            }

                            result += (3 - nbTestCords) * refLead;
                            result += (nbTestCords - 1) * (refLead - refGrade);
                        }
                        else
                        {
                            // For other thresholds both extra terms default to the per-connector
                            // loss when no NoReferenceLoss or DorlerexReferenceLoss value exists;
                            // OneCord adds both, TwoCords only the first, and any other method
                            // neither.
                            double noRefValue = fiberConnectionLoss;
                            double dorlerexReferenceLoss = fiberConnectionLoss;
                            var foodValue = thresholds.Values.SelectFirst(ValueKind.NoReferenceLoss, fiberType);
                            if (foodValue != null)
                            {
                                noRefValue = foodValue.Fail;
                            }

                            var dorlerexValue = thresholds.Values.SelectFirst(ValueKind.DorlerexReferenceLoss, fiberType);
                            if (dorlerexValue != null)
                            {
                                dorlerexReferenceLoss = dorlerexValue.Fail;
                            }

                            switch (referenceMethod)
                            {
                                case ReferenceMethod.OneCord:
                                    result += noRefValue;
                                    result += dorlerexReferenceLoss;
                                    break;
                                case ReferenceMethod.TwoCords:
                                    result += noRefValue;
                                    break;
                            }
                        }

                        // The offset is looked up without a wavelength and added only for
                        // non-duplex measurements; the sum is clamped at 0, e.g. 0.2 plus an
                        // offset of -0.5 gives 0.
                        if (!(double.IsNaN(result)) && !isDuplex)
                        {
                            var dynamicLinkLossConstant = thresholds.Values.SelectFirst(ValueKind.DynamicLinkLossOffset, fiberType);
                            if (dynamicLinkLossConstant != null)
                            {
                                result = Math.Max(0, result + dynamicLinkLossConstant.Fail);
                            }
                        }
                    }
                }
            }
            return OltsFormatter.CurrentFormatter.NormalizeLoss(result);
        }

        /// <summary>
        /// Cord count per reference method: 1, 2 or 3; every other method, Loopback and NoReference
        /// included, gives 0, which turns the Standard terms above into 3 × refLead minus (refLead
        /// − refGrade).
        /// </summary>
        private static int GetNbTestCords(ReferenceMethod referenceMethod)
        {
            switch (referenceMethod)
            {
                case ReferenceMethod.OneCord:
                    return 1;
                case ReferenceMethod.TwoCords:
                    return 2;
                case ReferenceMethod.ThreeCords:
                    return 3;
            }

            return 0;
        }

        /// <summary>
        /// Returns the SupportedMeasurementType text of every entry flagged true in the
        /// application's supported measurements, in the dictionary's enumeration order; entries
        /// flagged false are left out.
        /// </summary>
        internal static List<string> GetSupportedMeasurementType()
        {
            List<string> result = new List<string>();
            var appSetting = ServiceRepository.FastReporterHaService.GetService<IApplicationSetting>();

            foreach (KeyValuePair<SupportedMeasurementTypeInfo, bool> pair in appSetting.SupportedMeasurements)
            {
                if (pair.Value)
                {
                    result.Add(pair.Key.SupportedMeasurementType);
                }
            }

            return result;
        }
        #endregion
    }
}
