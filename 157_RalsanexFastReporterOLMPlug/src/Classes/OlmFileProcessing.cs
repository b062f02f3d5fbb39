/*
 * Static helpers for OLM measurement files, used by the plug-in's views and reports. They list a
 * measurement's wavelengths, filter link elements, fold per-measurement statuses into one verdict,
 * format distances and dates, convert units and run the change-element dialog. The static
 * constructor runs once, before first use, and subscribes to property and reference-file events so
 * the graph, link view and FTTx columns follow setting changes. The members share no per-call
 * state; they read and write application-wide singletons such as ServiceRepository, OlmProperties,
 * the graph factory and the selection model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.OLMPlug.Classes.UI;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;
using Ralsanex.FastReporter.OtdrOlm.UI;
using Ralsanex.FastReporter.OtdrPlug.Classes.Ha;
using Ralsanex.FastReporter.OlmPlug.Properties;
using Ralsanex.Kernos;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Kernos.Optical;
using Ralsanex.Umm;
using LinkResult = Ralsanex.Olm.LinkResult;

namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    internal static partial class OlmFileProcessing
    {
        /// <summary>
        /// Measurement window service, read from ServiceRepository once when the type is
        /// initialised.
        /// </summary>
        private static readonly IMeasurementWindowServices MeasurementWindowService = ServiceRepository.MeasurementWindowServices;
        private const int CERTIFICATION_DEFAULT_COLUMNS_COUNT = 5;

        private static ActivityBar activityBar;
        /// <summary>
        /// Graph-flavoured context menu instance, fetched once from its factory method.
        /// </summary>
        private static readonly OlmCommonViewContextMenu ContextMenu = OlmCommonViewContextMenu.GetOlmGraphInstance();

        private static bool continueAnalysis = true;
        public static bool IsVirtualBdrMsgDisplay { get; set; } = false;


        /// <summary>
        /// Runs once per application domain, before any static member is used. Handlers added here
        /// are never removed, so they stay subscribed for the process lifetime.
        /// </summary>
        static OlmFileProcessing()
        {
            // The reference-file subscription happens only if the HA view controller service
            // already exists when this type initialises; a service set later is not subscribed.
            if(ServiceRepository.HaViewControllerService != null)
            {
                ServiceRepository.HaViewControllerService.ReferenceFileChanged += ElementGrid_ReferenceFileChanged;
            }
            OlmProperties.CreateInstance().ElementMatchingMethodModified += OlmFileProcessing_ElementMatchingMethodModified;
            OlmProperties.CreateInstance().FtTxModesModified += OlmFileProcessing_FTTxModesModified;

        }

        /// <summary>
        /// Called when the FTTx mode options change. Turning the mode off clears the saved FTTx
        /// view flag, unchecks the matching menu item and hides the FTTx column in both the
        /// measurement and identifier windows. The graph is redrawn whether the mode was turned on
        /// or off.
        /// </summary>
        private static void OlmFileProcessing_FTTxModesModified(object sender, EventArgs e)
        {
            if (!OlmProperties.CreateInstance().EnableFtTxMode)
            {
				Ralsanex.FastReporter.OlmPlug.Properties.Settings.Default.FTTxView = false;
                OlmCommonViewContextMenu.GetOlmGraphInstance().FttxView.Checked = Ralsanex.FastReporter.OlmPlug.Properties.Settings.Default.FTTxView;
                ServiceRepository.MeasurementWindowServices.HideColumn("FTTx");
                ServiceRepository.IdentifierWindowServices.HideColumn("FTTx");
            }
            ServiceRepository.HaViewControllerService.UpdateGraph(false);
        }

        /// <summary>
        /// Rebuilds the link view of the current graph with the currently selected OLM measurements
        /// so it uses the new element matching method. Nothing happens if the current graph is not
        /// an IOlmGraph.
        /// </summary>
        private static void OlmFileProcessing_ElementMatchingMethodModified(object sender, EventArgs e)
        {
            (OlmGraphFactory.GetInstance().GetGraph() as IOlmGraph)?.UpdateLinkView(iOLM.Classes.OlmBaseFileProcessing.SelectedOlmMeasurements);
        }
			
        /// <summary>
        /// Builds the display list of wavelengths for a measurement, sorted ascending by numeric
        /// wavelength through the SortedDictionary key. If nothing is found it returns the single
        /// entry "1310".
        /// </summary>
        internal static List<string> GetWavelength(IMeasurement measurement)
        {
            SortedDictionary<double, string> wavelengths = new SortedDictionary<double, string>();
            // Config measurements take their wavelengths from WavelengthsUsed. Each value is
            // scaled by 1e9 for the sort key, and the original value is passed to the formatter
            // for the text.
            if (measurement.MeasurementType == Common.Properties.Resources.MeasurementTypeIOLM_Config)
            {
                OlmMeasurement olmMeasurement = measurement.MeasurementReaderObject as OlmMeasurement;
                if (olmMeasurement.WavelengthsUsed != null && olmMeasurement.WavelengthsUsed.Any())
                {
                    foreach (var waveLen in olmMeasurement.WavelengthsUsed.ToList())
                    {
                        // SortedDictionary.Add throws ArgumentException on a repeated key, so each
                        // wavelength must appear only once in the source collection.
                        wavelengths.Add(waveLen * Math.Pow(10, 9), OtdrFormatter.CurrentFormatter.FormatWavelength(waveLen));
                    }
                }
            }
            else
            {
                OtdrParametersCollection otdrParametersCollection = null;

                LinkResultCollection linkResultCollection = null;

                if (measurement.MeasurementReaderObject is OlmBidirectionalMeasurement)
                {
                    OlmBidirectionalMeasurement olmBiMeasurement = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
                    OlmMeasurement measurement1 = olmBiMeasurement.MeasurementAB;
                    OlmMeasurement measurement2 = olmBiMeasurement.MeasurementBA;

                    // Bidirectional measurements use OTDR parameters only when both directions are
                    // Normal traces; otherwise they use link results. In both cases the A→B
                    // collection is kept, and only when both directions hold at least one entry.
                    if (olmBiMeasurement.MeasurementAB.OtdrTraceType == OtdrTraceType.Normal && olmBiMeasurement.MeasurementBA.OtdrTraceType == OtdrTraceType.Normal)
                    {
                        if ((measurement1.OtdrParameters != null) && measurement1.OtdrParameters.Count > 0 &&
                         (measurement2.OtdrParameters != null) && measurement2.OtdrParameters.Count > 0)
                        {
                            otdrParametersCollection = measurement1.OtdrParameters;
                            var commonWavelen = otdrParametersCollection.Intersect(measurement2.OtdrParameters);
                        }
                    }
                    else
                    {
                        if ((measurement1.LinkResults != null) && measurement1.LinkResults.Count > 0 &&
                         (measurement2.LinkResults != null) && measurement2.LinkResults.Count > 0)
                        {
                            linkResultCollection = measurement1.LinkResults;
                            var commonWavelen = linkResultCollection.Intersect(measurement2.LinkResults);
                        }
                    }
                }
                else
                {
                    OlmMeasurement measurement1 = measurement.MeasurementReaderObject as OlmMeasurement;

                    if (measurement1.OtdrTraceType == OtdrTraceType.Normal)
                    {
                        otdrParametersCollection = measurement1.OtdrParameters;
                    }
                    else
                    {
                        linkResultCollection = measurement1.LinkResults;
                    }
                }

                // Link results win over OTDR parameters. Every link result adds its wavelength,
                // but only the first OTDR parameter entry adds one.
                if (linkResultCollection != null)
                {
                    foreach (LinkResult result in linkResultCollection)
                    {
                        wavelengths.Add(result.Wavelength, OtdrFormatter.CurrentFormatter.FormatWavelength((result.Wavelength)));
                    }
                }
                else if (otdrParametersCollection != null)
                {
                    wavelengths.Add(otdrParametersCollection[0].Wavelength, OtdrFormatter.CurrentFormatter.FormatWavelength((otdrParametersCollection[0].Wavelength)));
                }
            }
            // Example: a Normal unidirectional trace whose OtdrParameters is null leaves the
            // dictionary empty, so the method returns the "1310" fallback.
            if (wavelengths.Values.ToList().Count == 0)
            {
                return new List<string>() { "1310" };
            }
            return wavelengths.Values.ToList();
        }

        /// <summary>
        /// Returns visible, non-custom elements of the given type from an OLM or bidirectional
        /// measurement's element collection.
        /// </summary>
        internal static List<BaseLinkElement> GetElementByType(Measure olmMeasurement, LinkElementType elementType)
        {
            return GetElementByType(GetLinkElementCollection(olmMeasurement), elementType);
        }

        /// <summary>
        /// Walks top-level elements and skips any that are hidden. For an element with
        /// sub-elements, only the sub-elements are tested and the parent itself is never added.
        /// Elements with a custom name are always left out, so the result holds only standard
        /// elements of the requested type.
        /// </summary>
        private static List<BaseLinkElement> GetElementByType(LinkElementCollection elementCollection, LinkElementType elementType)
        {
            List<BaseLinkElement> otdrOlmLinkElement = new List<BaseLinkElement>();
            foreach (LinkElement linkElement in elementCollection)
            {
                if (!linkElement.Hidden)
                {
                    if (linkElement.SubLinkElements.Count > 0)
                    {
                        foreach (BaseLinkElement subLinkElement in linkElement.SubLinkElements)
                        {
                            if ((!subLinkElement.Hidden) && (subLinkElement.Type == elementType) && (string.IsNullOrEmpty(subLinkElement.CustomElementName)))
                            {
                                otdrOlmLinkElement.Add(subLinkElement);
                            }
                        }
                    }
                    else
                        if ((linkElement.Type == elementType) && (string.IsNullOrEmpty(linkElement.CustomElementName)))
                        {
                            otdrOlmLinkElement.Add(linkElement);
                        }
                }
            }
            return otdrOlmLinkElement;
        }


        /// <summary>
        /// Returns the LinkElements of a unidirectional or bidirectional OLM measurement. For any
        /// other measure type, or null, it returns null.
        /// </summary>
        public static LinkElementCollection GetLinkElementCollection(Measure olmMeasurement)
        {
            LinkElementCollection linkElementCollection = null;
            if (olmMeasurement is OlmMeasurement)
            {
                linkElementCollection = ((OlmMeasurement)olmMeasurement).LinkElements;
            }
            else if (olmMeasurement is OlmBidirectionalMeasurement)
            {
                linkElementCollection = ((OlmBidirectionalMeasurement)olmMeasurement).LinkElements ;
            }

            return linkElementCollection;
        }

        /// <summary>
        /// Maps an acquisition completion status to its localised text. A status not listed here
        /// yields an empty string.
        /// </summary>
        public static string GetAquisitionStatus(CompletionStatus completionStatus)
        {
            String status = String.Empty;
            switch(completionStatus)
            {
                case CompletionStatus.Aborted:
                    status = iOLM.Properties.Resources.StoppedByUser;
                    break;
                case CompletionStatus.Completed:
                    status = iOLM.Properties.Resources.Completed;
                    break;
                case CompletionStatus.HardwareError:
                    status = iOLM.Properties.Resources.HardwareError;
                    break;
                case CompletionStatus.LiveFiber:
                    status = iOLM.Properties.Resources.LiveFiberNotDetected;
                    break;
                case CompletionStatus.NotDone:
                    status = iOLM.Properties.Resources.NotCompleted;
                    break;
            }
            return status;
        }

        /// <summary>
        /// Formats a distance according to the application distance unit. Metre and foot values use
        /// more digits, while km, kft and mi use five digits below 100000. Any other unit returns
        /// an empty string.
        /// </summary>
        public static string DisplayValueDigits(double value)
        {
            string returnValue = String.Empty;
            // m/ft ranges: below 10000 the value gets one decimal (F1); from 10000 to 99999 it is
            // cut to 5 characters; from 100000 to 999999 to 6 characters; from 1000000 up it is
            // shown as a whole number. Example: 12345.678 gives DigitsLimiter(…, 5), which returns
            // "12345".
            if (ServiceRepository.ApplicationSetting.DistanceUnit.ToString() == "m" || ServiceRepository.ApplicationSetting.DistanceUnit.ToString() == "ft")
            {
                if (value >= 10000 && value < 100000)
                {
                    returnValue = DigitsLimiter(value, 5);
                }

                if (value >= 100000 && value < 1000000)
                {
                    returnValue = DigitsLimiter(value, 6);
                }
                // From one million up, a value that prints with a '.' is rounded to the nearest
                // integer through Int64. Example: 1234567.8 gives "1234568".
                if (value >= 1000000 && (!value.ToString().Contains('.')))
                {
                    returnValue = value.ToString();
                }
                else if ((value >= 1000000 && value.ToString().Contains('.')))
                {
                    returnValue = System.Convert.ToInt64(Math.Round(value)).ToString();
                }


                // This range check runs last but does not overlap the earlier ones, so values
                // below 10000, negatives included, always end as F1 text.
                if (value < 10000)
                {
                    returnValue = value.ToString("F" + 1.ToString());
                }


            }

            // km/kft/mi: below 100000 the value is limited to 5 characters. Example: 1.23456 gives
            // "1.2346" and 3 gives "3.0000". From 100000 up it is shown as a whole number, rounded
            // if it has a fractional part.
            if ((ServiceRepository.ApplicationSetting.DistanceUnit.ToString() == "km") || ServiceRepository.ApplicationSetting.DistanceUnit.ToString() == "kft" || ServiceRepository.ApplicationSetting.DistanceUnit.ToString() == "mi")
            {
                if (value < 100000)
                {
                    returnValue = DigitsLimiter(value, 5);
                }

                if (value >= 100000 && (!value.ToString().Contains('.')))
                {
                    returnValue = value.ToString();
                }
                else if ((value >= 100000 && value.ToString().Contains('.')))
                {
                    returnValue = System.Convert.ToInt64(Math.Round(value)).ToString();
                }

            }
            return returnValue;
        }

        /// <summary>
        /// Returns the value's text at a fixed width of displayLength digits. The decimal separator
        /// is found with the current culture's NumberDecimalSeparator, so the split follows the
        /// same culture ToString used.
        /// </summary>
        public static string DigitsLimiter(double value, int displayLength)
        {
            string str = value.ToString();
            int length = str.IndexOf(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, StringComparison.Ordinal);
            // No separator (whole number): an integer part too long is cut, not rounded, to
            // displayLength characters. A shorter one gets a separator and zero padding to
            // displayLength+1 characters. Example: 42 with width 5 gives "42.000".
            if (length < 0)
            {
                if (str.Length >= displayLength)
                {
                    str = str.Substring(0, displayLength);
                }
                else
                {
                    str += ".";
                    str = str.PadRight(displayLength + 1, '0');
                }
            }
            else if (length >= displayLength)
            {
                str = str.Substring(0, displayLength);
            }
            else
            {
                // Otherwise the remaining width sets the fraction digits, and ToString("F…")
                // rounds. Example: 12.3456 with width 5 has the separator at index 2, so it gives
                // F3, "12.346".
                int numDigits = displayLength - length;
                if (numDigits > 0)
                {
                    str = value.ToString("F" + numDigits.ToString());
                }
            }
            return str;
        }

        /// <summary>
        /// Returns the OTDR parameters of a unidirectional measure, or of the A→B direction of a
        /// bidirectional one. For any other measure the passed-in collection comes back unchanged.
        /// </summary>
        private static OtdrParametersCollection GetOtdrParametersCollection(IMeasure olmMeasure, OtdrParametersCollection otdrParametersCollection)
        {
            OlmMeasurement olmMeasurement = olmMeasure as OlmMeasurement;

            if (olmMeasurement != null)
            {
                otdrParametersCollection = olmMeasurement.OtdrParameters;
            }
            else
            {
                OlmBidirectionalMeasurement olmBiMeasurement = olmMeasure as OlmBidirectionalMeasurement;
                if (olmBiMeasurement != null)
                {
                    otdrParametersCollection = olmBiMeasurement.MeasurementAB.OtdrParameters;
                }
            }
            return otdrParametersCollection;
        }


        /// <summary>
        /// Reports whether any supported measurement holds an element with the custom element's
        /// name and type. Elements with sub-elements are matched only through their sub-elements.
        /// Unlike GetElementByType, hidden elements are not skipped. The search stops at the first
        /// match.
        /// </summary>
        internal static bool CheckIfElementExist(OlmCustomElement custom)
        {
            bool isElementExists = false;
            foreach (IMeasurement measurements in custom.SupportedMeasurements)
            {
                LinkElementCollection linkElements = null;
                if (measurements.MeasurementReaderObject is OlmMeasurement)
                {
                    linkElements = ((OlmMeasurement)measurements.MeasurementReaderObject).LinkElements;
                }
                else if (measurements.MeasurementReaderObject is OlmBidirectionalMeasurement)
                {
                    linkElements = ((OlmBidirectionalMeasurement)measurements.MeasurementReaderObject).LinkElements;
                }
                if (linkElements != null)
                {
                    foreach (LinkElement singleLinkElement in linkElements)
                    {
                        if (singleLinkElement.SubLinkElements.Count > 0)
                        {
                            foreach (SubLinkElement subLinkElement in singleLinkElement.SubLinkElements)
                            {
                                if (subLinkElement.CustomElementName == custom.Name && subLinkElement.Type == custom.Type)
                                {
                                    isElementExists = true;
                                    break;
                                }
                            }
                            // Leaves the element loop once a sub-element matched; the outer check
                            // below then ends the measurement loop too.
                            if (isElementExists)
                            {
                                break;
                            }
                        }
                        else
                        {
                            if (singleLinkElement.CustomElementName == custom.Name && singleLinkElement.Type == custom.Type)
                            {
                                isElementExists = true;
                                break;
                            }
                        }
                    }
                }
                if (isElementExists)
                {
                    break;
                }
            }
            return isElementExists;
        }

        /// <summary>
        /// Folds measurement statuses into one file status. Any Fail ends the loop with Fail, a
        /// Pass sets Pass, and Unknown does not downgrade an earlier Pass. A list that is empty or
        /// holds only Unknown stays Unknown. Example: Pass, Unknown gives Pass; Unknown, Pass, Fail
        /// gives Fail. Other verdict values leave the running status unchanged.
        /// </summary>
        public static Verdict SetFileStatus(List<IMeasurement> measurements)
        {
            Verdict fileStatus = Verdict.Unknown;
            foreach (IMeasurement measurement in measurements)
            {
                if (measurement.Status == Verdict.Unknown)
                {
                    fileStatus = fileStatus == Verdict.Pass ? Verdict.Pass : Verdict.Unknown;
                }
                if (measurement.Status == Verdict.Fail)
                {
                    fileStatus = Verdict.Fail;
                    break;
                }
                else if (measurement.Status == Verdict.Pass)
                {
                    fileStatus = Verdict.Pass;
                }

            }
            return fileStatus;
        }

        /// <summary>
        /// Combines two measure states so that Fail is sticky. A Fail in either input gives Fail,
        /// and a Pass in either with no Fail gives Pass. Incomplete with a state other than Pass or
        /// Fail gives Incomplete. Any current state other than Incomplete, Fail or Pass gives
        /// Incomplete.
        /// </summary>
        public static MeasureState GetConsolidatedMeasureStatus(MeasureState previousStatus, MeasureState currentStatus)
        {
            MeasureState overAllStatus = MeasureState.Incomplete;

            if (currentStatus == MeasureState.Incomplete)
            {
                if (previousStatus == MeasureState.Pass)
                {
                    overAllStatus = MeasureState.Pass;
                }
                else if (previousStatus == MeasureState.Fail)
                {
                    overAllStatus = MeasureState.Fail;
                }
                else
                {
                    overAllStatus = MeasureState.Incomplete;
                }
            }
            else if (currentStatus == MeasureState.Fail)
            {
                overAllStatus = MeasureState.Fail;
            }
            else if (currentStatus == MeasureState.Pass)
            {
                if (previousStatus == MeasureState.Pass)
                {
                    overAllStatus = MeasureState.Pass;
                }
                else if (previousStatus == MeasureState.Fail)
                {
                    overAllStatus = MeasureState.Fail;
                }
                else
                {
                    overAllStatus = MeasureState.Pass;
                }
            }

            return overAllStatus;
        }

        /// <summary>
        /// Localised pass/fail text. Unknown and any other verdict, Warning included, give the
        /// Unknown text.
        /// </summary>
        public static string GetStatus(Verdict status)
        {
            switch (status)
            {
                case Verdict.Pass:
                    return iOLM.Properties.Resources.StatusPass;

                case Verdict.Fail:
                    return iOLM.Properties.Resources.StatusFail;

                case Verdict.Unknown:
                default:
                    return iOLM.Properties.Resources.Unknown;
            }
        }

        /// <summary>
        /// Converts a value in metres into the given unit through Kernos unit conversion.
        /// </summary>
        public static double TransformValueByMeters(double currentValue, Unit unit)
        {
            return Ralsanex.Kernos.Convert.ToUnit(currentValue, (int)Unit.m, (int)unit);
        }

        /// <summary>
        /// Inverse of TransformValueByMeters: converts from the given unit into metres.
        /// </summary>
        public static double TransformValueToMeters(double currentValue, Unit unit)
        {
            return Ralsanex.Kernos.Convert.ToUnit(currentValue, (int)unit, (int)Unit.m);
        }

        /// <summary>
        /// Unit abbreviation for link lengths. Units not listed here fall back to "km".
        /// </summary>
        public static string GetLinkLengthUnit(Unit unit)
        {
            switch (unit)
            {
                case Unit.km:
                    return "km";

                case Unit.m:
                    return "m";

                case Unit.mi:
                    return "mi";

                case Unit.ft:
                    return "ft";

                case Unit.kft:
                    return "kft";
            }
            return "km";
        }

        #region Date Time Formatting methods

        public static string GetDate(DateTime dateTime)
        {
            return GetdateFormatForDateFile(dateTime);
        }

        /// <summary>
        /// Chooses local or universal date text from the report time setting. A TimeFormat value
        /// other than these two returns an empty string.
        /// </summary>
        private static string GetdateFormatForDateFile(DateTime dateTime)
        {
            string dateFormat = string.Empty;
            switch (ServiceRepository.ReportSettings.TimeFormat)
            {
                case TimeFormat.LocalTime:
                    dateFormat = GetLocalDateFormatForOlmFile(dateTime);
                    break;
                case TimeFormat.UniversalTime:
                    dateFormat = GetUniversalDateFormatForOlmFile(dateTime);
                    break;
            }
            return dateFormat;
        }

        /// <summary>
        /// Short date in the current culture after DateTime.ToLocalTime, which leaves Local values
        /// as they are and treats Unspecified values as UTC.
        /// </summary>
        private static string GetLocalDateFormatForOlmFile(DateTime dateTime)
        {
            return dateTime.ToLocalTime().ToShortDateString();
        }

        #endregion

        /// <summary>
        /// In trial mode, acting on more than one selected measurement shows the feature activation
        /// message and stops before the dialog opens. Otherwise the change-element dialog runs
        /// modally, owned by the main form, and the graph regains focus only when the user confirms
        /// with OK.
        /// </summary>
        internal static void ChangeElementType()
        {
            if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.ProductEditionMode.TrialState && ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count > 1)
            {
                ActivateFeaturesMessageDialog activateFeaturesMessageDialog = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
                activateFeaturesMessageDialog.ShowMessage();
                return;
            }
            System.Windows.Forms.Form frmChangeElement = new UI.ChangeElement();
            frmChangeElement.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
            if (frmChangeElement.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                SetFocusToGraph();
            }
            // The form is disposed after ShowDialog returns, because a modal form is not disposed
            // when it closes.
            frmChangeElement.Dispose();
        }

        /// <summary>
        /// If the current graph is an available fiber view, it only takes focus. Otherwise the
        /// graph is redrawn and the first selected element is selected again by position. This path
        /// needs at least one selected element.
        /// </summary>
        private static void SetFocusToGraph()
        {
            var Parentform = OlmGraphFactory.GetInstance().GetGraph() as IOlmGraph;
            if (Parentform is OlmFiberView && Parentform.IsGraphAvailable)
            {
                Parentform.SetFocus();
            }
            else
            {
                // The position is read before UpdateGraph runs, so the reselection uses the
                // element that was selected before the redraw.
                var position = ElementSectionManagementModel.CreateInstance().
                SelectionDetails.SelectedElementList[0].Position.Value;
                ServiceRepository.HaViewControllerService.UpdateGraph(true);
                if (Parentform != null)
                    Parentform.SelectElementFromGraphByPosition(-1, position,
                    ElementSectionManagementModel.CreateInstance().SelectionZone);
            }
        }
        /// <summary>
        /// Maps a link view status to a verdict: BadQuality becomes Warning, and NotVerified or an
        /// unlisted status becomes Unknown.
        /// </summary>
        internal static Verdict GetVerdictFromStatus(LinkViewData.LinkViewData.Status status)
        {
            Verdict verdict = Verdict.Unknown;

            switch (status)
            {
                case LinkViewData.LinkViewData.Status.Fail:
                    verdict = Verdict.Fail;
                    break;
                case LinkViewData.LinkViewData.Status.Pass:
                    verdict = Verdict.Pass;
                    break;
                case LinkViewData.LinkViewData.Status.NotVerified:
                    verdict = Verdict.Unknown;
                    break;
                case LinkViewData.LinkViewData.Status.BadQuality:
                    verdict = Verdict.Warning;
                    break;
                default:
                    verdict = Verdict.Unknown;
                    break;
            }

            return verdict;
        }

        /// <summary>
        /// Pass and a value within its limits (207's ExceedThresholdWarning) map to Pass, and Incomplete or an unlisted state maps to Unknown. BadQuality,
        /// PassWithWarning and NotAcquired all count as Fail here.
        /// </summary>
        public static Verdict GetVerdictFromMeasureState(MeasureState measureState)
        {
            Verdict verdict = Verdict.Unknown;

            // Only Pass and ExceedThresholdWarning give Pass. Every fail-like, risk or not-tested
            // state gives Fail, and Incomplete or an unlisted state gives Unknown.
            switch (measureState)
            {
                case MeasureState.ExceedThresholdFail:
                case MeasureState.Fail:
                    verdict = Verdict.Fail;
                    break;
                case MeasureState.BadPerformed:
                    verdict = Verdict.Fail;
                    break;
                case MeasureState.Incomplete:
                    verdict = Verdict.Unknown;
                    break;
                case MeasureState.ExceedThresholdWarning:
                case MeasureState.Pass:
                    verdict = Verdict.Pass;
                    break;
                case MeasureState.PassWithRisk:
                    verdict = Verdict.Fail;
                    break;
                case MeasureState.NotTested:
                    verdict = Verdict.Fail;
                    break;
                default:
                    verdict = Verdict.Unknown;
                    break;
            }

            return verdict;
        }

        /// <summary>
        /// Derives a verdict from a measurement's detailed per-item statuses. A null measurement, a
        /// measure of another type, or an empty status dictionary gives Unknown.
        /// </summary>
        public static Verdict GetVerdictFromOlmMeasurement(Measure measurement)
        {
            Verdict verdict = Verdict.Unknown;
            // Starts as Pass, so a dictionary whose entries are all Pass, or are states other than
            // Fail and Incomplete, counts as Pass.
            MeasureState measureState = MeasureState.Pass;
            Dictionary<string, MeasureState> measurementStatus = new Dictionary<string, MeasureState>();
            if (measurement != null)
            {
                if(measurement is OlmMeasurement olmMeasurement)
                {
                    measurementStatus = olmMeasurement.GetDetailedStatus();
                }
                else if(measurement is OlmBidirectionalMeasurement olmBidirectionalMeasurement)
                {
                    measurementStatus = olmBidirectionalMeasurement.GetDetailedStatus();
                }
                if (measurementStatus.Count > 0)
                {
                    foreach (KeyValuePair<string, MeasureState> keyVal in measurementStatus)
                    {
                        // The first Fail ends the scan. An Incomplete entry lowers the result to
                        // Incomplete, but a later Fail still overrides it. Example: Pass,
                        // Incomplete, Fail gives Fail.
                        if (keyVal.Value == MeasureState.Fail)
                        {
                            measureState = MeasureState.Fail;
                            break;
                        }
                        else if (keyVal.Value == MeasureState.Incomplete && measureState != MeasureState.Fail)
                        {
                            measureState = MeasureState.Incomplete;
                            continue;
                        }
                    }
                    // The combined state is then turned into the returned verdict.
                    verdict = GetVerdictFromStatus(measureState);
                }
            }
            return verdict;
        }

        /// <summary>
        /// Used when the report time setting is universal time. The value is converted to local
        /// time and then back to universal time, and the short date is formatted in the current
        /// culture.
        /// </summary>
        private static string GetUniversalDateFormatForOlmFile(DateTime dateTime)
        {
            DateTime.SpecifyKind(dateTime, DateTimeKind.Utc);
            dateTime = dateTime.ToLocalTime();

            return dateTime.ToUniversalTime().ToShortDateString();
        }

    }
}
