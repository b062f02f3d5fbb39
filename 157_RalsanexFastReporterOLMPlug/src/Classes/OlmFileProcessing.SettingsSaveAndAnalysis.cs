/*
 * Keeps iOLM-type measurements and their result pages in step with application settings. When the
 * distance unit, time format, time-difference display or file matching identifiers change, it
 * rebuilds or updates the data of the opened measurements. It refreshes the summary, thresholds
 * and element/section pages when a selected measurement qualifies. It also keeps "Standard"
 * certification fields on measurements, together with the certification filter that depends on
 * them. It saves OLM data either as JSON or in the native OLM format. Analysis runs on the
 * selected measurements inside a modal activity bar: its Shown handler drives the loop, and its
 * cancel button clears the shared continueAnalysis flag that the loop checks.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.iOLM;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.ElementAndSectionTable;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.Pages;
using Ralsanex.FastReporter.OLMPlug.UI;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using System.Globalization;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using static Ralsanex.Otdr.OtdrFormatter;
using Ralsanex.FastReporter.ContractLayer.ToFileConverter;
using Ralsanex.Otdr.Threshold;
using ThresholdsValidator = Ralsanex.Olm.ThresholdsValidator;
using MessageBox = System.Windows.Forms.MessageBox;
using Ralsanex.Otdr.Threshold.Standard;
using static Ralsanex.Olm.OlmStorage;
using static Ralsanex.Olm.OlmStorage.Json;
using Field = Ralsanex.FastReporter.ContractLayer.Field;
using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;
using Ralsanex.Olm.Cidm;
using Ralsanex.FastReporter.OLMPlug.Measurement;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer.ApplicationSettingEventArgs;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
#endregion

namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    internal static partial class OlmFileProcessing
    {
        /// <summary>
        /// Update the iOLM measurements and the result pages when the distance unit setting changes.
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        public static void ApplicationSetting_DistanceUnitChanged(object sender, SelectedDistanceUnitChangedEventArgs e)
        {
            // Becomes true only when at least one selected measurement is iOLM-type, and it gates
            // every page refresh below, so a change with only other types selected updates
            // measurement data but no pages.
            var isMeasurementValid = false;
            var resultWindowService = ServiceRepository.GetService<IResultWindowServices>();
            var notUpdatedMeasurements = new List<IMeasurement>();
            var updatedMeasurements = new List<IMeasurement>();
            // The formatter and the thresholds are switched to the new unit before any measurement
            // is rebuilt, so the rebuilt data is formatted in that unit.
            Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.DistanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
            Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
            OlmProperties.CreateInstance().UpdateThresholdsForDistanceUnitChanged();
            // The field name tells UpdateMeasurements which setting changed, so it can refresh
            // only the distance-dependent values.
            var field = new Field("DISTANCEUNIT", "DISTANCEUNIT");

            foreach (var measurement in MeasurementWindowService.OpenedMeasurements)
            {
                // "JOB" is matched case-insensitively here, while the other file types must match
                // exactly.
                if (measurement.TestFile.FileType == "iOLM" ||
                    measurement.TestFile.FileType == "iOLM BDR" ||
                    measurement.TestFile.FileType == Resources.MeasurementTypeIOLM_Config ||
                    measurement.TestFile.FileType.Equals("JOB", StringComparison.InvariantCultureIgnoreCase))
                {
                    // A measurement whose data was never built is built in full, which picks up
                    // the current settings; one with data gets only the changed field updated.
                    if (measurement.MeasurementData.Count == 0)
                    {
                        measurement.BuildMeasurementData();
                    }
                    else
                    {
                        measurement.UpdateMeasurements(field);
                    }
                    updatedMeasurements.Add(measurement);
                }
            }

            // Selected measurements are only checked to decide whether the pages need refreshing;
            // their data was already updated in the loop over opened measurements.
            foreach (var measurement in MeasurementWindowService.SelectedMeasurements)
            {
                if (measurement.TestFile.FileType == "iOLM" ||
                    measurement.TestFile.FileType == "iOLM BDR" ||
                    measurement.TestFile.FileType == Resources.MeasurementTypeIOLM_Config ||
                    measurement.TestFile.FileType.Equals("JOB", StringComparison.InvariantCultureIgnoreCase))
                {
                    notUpdatedMeasurements.Add(measurement);
                    isMeasurementValid = true;
                }
            }

            if (isMeasurementValid)
            {
                // A direct cast is used, so a page registered under this name with another type
                // would throw InvalidCastException.
                var thresholdsTabPage =
                    (ThresholdsTabPage) resultWindowService.GetTabPage("OLM ThresholdTabPage");

                if (thresholdsTabPage != null)
                {
                    // The pages are refreshed only when the selection holds just OLM/BDR
                    // measurements or the selected type is the iOLM configuration type.
                    if (IsOnlyOlmOrBdrType() ||
                        MeasurementWindowService.SelectedType == Resources.MeasurementTypeIOLM_Config)
                    {
                        thresholdsTabPage.UpdateTabPage(MeasurementWindowService.SelectedMeasurements);
                    }
                }

                var olmSummaryTabPage = (OlmSummaryTabPage) resultWindowService.GetTabPage("Summary");
                if (olmSummaryTabPage != null)
                {
                    if (IsOnlyOlmOrBdrType() ||
                        MeasurementWindowService.SelectedType == Resources.MeasurementTypeIOLM_Config)
                    {
                        olmSummaryTabPage.UpdateTabPage(MeasurementWindowService.SelectedMeasurements);
                    }
                }

                // The window info is refreshed for every opened measurement updated above, not
                // just the selected ones.
                ServiceRepository.MeasurementWindowServices.UpdateMeasurementWindowInfo(updatedMeasurements, null);
                ElementAndSectionTabManager.GetInstance().UpdateTabPage();
            }
        }

        /// <summary>
        /// Rebuilds the "Standard" fields of each measurement that supports certification, from its
        /// CertificationStandardFieldsApplied. At most seven distinct standard names are allowed
        /// across all measurements in one call. For example, if earlier measurements bring in seven
        /// distinct names, an eighth new name later in the list is dropped, while a field whose
        /// name was already counted is still added.
        /// </summary>
        public static void UpdateCertificationInformation(List<IMeasurement> measurements, bool updateMeasurementWindow)
        {
            var certificationFilterString = CommonResources.Certification;
            // The cap and the name dictionary are shared by all measurements in this call, not
            // reset per measurement.
            int maximumNumberOfStandardsAvailable = 7;
            int standardCount = 0;
            var addedStandardNames = new Dictionary<string, string>();

            foreach (var olmMeasurement in measurements)
            {
                var measurementForCertification = olmMeasurement as IExtendedMeasurementForCertification;
                if (measurementForCertification != null)
                {
                    
                    //Remove the existing Standard fields in the same measurements
                    for (int i = 0; i < olmMeasurement.MeasurementWindowInfo.PlugSpecificFields.Count; i++)
                    {
                        // Any field whose name contains "Standard" anywhere is removed, and i is
                        // stepped back so the element that shifts into slot i is not skipped.
                        Field field = olmMeasurement.MeasurementWindowInfo.PlugSpecificFields[i];
                        if (field.Name.Contains("Standard"))
                        {
                            olmMeasurement.MeasurementWindowInfo.PlugSpecificFields.Remove(field);
                            i--;
                        }
                    }
                    // An exception while adding stops that measurement's fields silently; fields
                    // already added stay, and processing goes on with the next measurement.
                    try
                    {
                        foreach (Field field in measurementForCertification.CertificationStandardFieldsApplied)
                        {
                            if (standardCount < maximumNumberOfStandardsAvailable)
                            {
                                olmMeasurement.MeasurementWindowInfo.PlugSpecificFields.Add(field);

                                // Only the first time a name is seen does it count toward the cap;
                                // the dictionary keeps the caption of that first occurrence.
                                if (!addedStandardNames.ContainsKey(field.Name))
                                {
                                    addedStandardNames.Add(field.Name, field.Caption);
                                    standardCount++;
                                }
                            }
                            else
                            {
                                if (addedStandardNames.ContainsKey(field.Name))
                                    olmMeasurement.MeasurementWindowInfo.PlugSpecificFields.Add(field);
                            }
                           
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            //Update the filter list and measurement window
            if (updateMeasurementWindow && measurements.Count > 0)
            {
                MeasurementWindowService?.UpdateMeasurementWindowInfo(measurements, null);
            }
            // No names added at all, which includes an empty list or no certification-capable
            // measurements, removes the certification filter from both the measurement and
            // identifier windows.
            if (addedStandardNames.Count == 0)
            {
                MeasurementWindowService?.RemoveFilter(certificationFilterString);
                ServiceRepository.IdentifierWindowServices?.RemoveFilter(certificationFilterString);
            }
        }

        /// <summary>
        /// The five base filter names; AddOrRemoveCertificationFilterFromFileInfo treats any entry
        /// beyond these five as a standard caption.
        /// </summary>
        public static List<string> InitCertificationFilterString()
        {
            return new List<string>
                       {
                           CommonResources.Status, CommonResources.Identifiers, CommonResources.Type, CommonResources.Direction,
                           CommonResources.TestDateTime
                       };
        }

        /// <summary>
        /// Adds the certification filter only when the list has more than the five base names, and
        /// removes it otherwise. An existing entry is kept as is and is not replaced with the new
        /// list.
        /// </summary>
        public static void AddOrRemoveCertificationFilterFromFileInfo(List<string> certificationFilterString,
                                                                      Dictionary<string, List<string>> filterInfo)
        {
            var containsCertificationFilter = filterInfo.ContainsKey(CommonResources.Certification);
            if (certificationFilterString.Count > 5)
            {
                if (!containsCertificationFilter)
                {
                    filterInfo.Add(CommonResources.Certification, certificationFilterString);
                }
            }
            else if (containsCertificationFilter)
            {
                filterInfo.Remove(CommonResources.Certification);
            }
        }

        /// <summary>
        /// Builds a name-to-verdict map from the thresholds. For iCert measurements it adds one
        /// "Standard"+name field per standard, whose prefix is what UpdateCertificationInformation
        /// later matches to remove it. New captions are also appended to the applied-fields list
        /// and the filter list.
        /// </summary>
        private static void AddStandardsWithPfStatus(FieldCollection measurementWinOlmFields,
                                                     List<Field> certificationStandardFieldsApplied
                                                     , List<string> certificationFilterString, bool isICert,
                                                     List<string> thresholds,
                                                     ThresholdsValidator thresholdsValidator)
        {
            Dictionary<string, MeasureState> thresholdIdsWithValidationStatus = new Dictionary<string, MeasureState>();
            var standardsRepository = StandardsRepository.Instance;
            
            foreach (var thresholdKey in thresholds)
            {
                // Hidden standards are left out, so they never get a field or a filter entry.
                var standard = standardsRepository.FindStandardByKey(thresholdKey);
                if (!standard.Hidden)
                {
                    // Dictionary.Add throws ArgumentException if two threshold keys resolve to
                    // standards with the same name.
                    thresholdIdsWithValidationStatus.Add(standard.Name,
                                                         thresholdsValidator.GetMeasureStateForSingleThreshold(
                                                             thresholdKey));
                }
            }
            // Fields are added only for iCert with a non-empty threshold list, and standards with
            // an empty name are skipped.
            if (thresholds != null && thresholds.Count > 0 && isICert)
                foreach (var thresholdName in thresholdIdsWithValidationStatus.Keys.Where(a => a!=string.Empty))
                {
                    var verdict = thresholdIdsWithValidationStatus[thresholdName];
                    var fieldFromResult = new Field("Standard" + thresholdName, thresholdName, GetVerdictFromStatus(verdict).ToString());
                    measurementWinOlmFields.Add(fieldFromResult);
                    //add the fields to the list that needs to be added to Identifier window magnify window
                    if (!certificationFilterString.Contains(fieldFromResult.Caption))
                    {
                        certificationStandardFieldsApplied.Add(fieldFromResult);
                        certificationFilterString.Add(fieldFromResult.Caption);

                    }
                }
        }

       
        /// <summary>
        /// Refreshes the summary page, and the thresholds page when asked, under the same
        /// OLM/BDR-or-configuration condition as the distance-unit handler. It then marks the
        /// selected files modified and refreshes the measurement window and the file window.
        /// </summary>
        public static void UpdatePages(bool updateThresholdsPage)
        {
            var resultWindowService = ServiceRepository.ResultWindowServices;
            var olmSummaryTabPage = (OlmSummaryTabPage) resultWindowService.GetTabPage("Summary");
            if (olmSummaryTabPage != null)
            {
                if (IsOnlyOlmOrBdrType() ||
                    MeasurementWindowService.SelectedType == Resources.MeasurementTypeIOLM_Config)
                {
                    olmSummaryTabPage.UpdateTabPage(ServiceRepository.MeasurementWindowServices.SelectedMeasurements);
                }
            }

            if (updateThresholdsPage)
            {
                var thresholdsTabPage =
                    (ThresholdsTabPage) resultWindowService.GetTabPage("OLM ThresholdTabPage");

                if (thresholdsTabPage != null)
                {
                    if (IsOnlyOlmOrBdrType() ||
                        MeasurementWindowService.SelectedType == Resources.MeasurementTypeIOLM_Config)
                    {
                        thresholdsTabPage.UpdateTabPage(MeasurementWindowService.SelectedMeasurements);
                    }
                }
            }
            var measurements = new List<IMeasurement>();
            foreach (var measurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
            {
                // This filter uses MeasurementType rather than TestFile.FileType, so configuration
                // and JOB measurements are not passed to UpdateMeasurementWindowInfo.
                if (measurement.MeasurementType == "iOLM" || measurement.MeasurementType == "iOLM BDR")
                {
                    measurements.Add(measurement);
                }
                // Every selected measurement's file is flagged modified, whatever its type.
                measurement.TestFile.IsModified = true;
            }

            ServiceRepository.MeasurementWindowServices.UpdateMeasurementWindowInfo(measurements, null);
            ServiceRepository.FilesWindowServices.UpdateFileWindowInfo(ServiceRepository.FilesWindowServices.SelectedFiles);
        }

        /// <summary>
        /// Follows the same build-or-update pattern as the distance-unit handler, but JOB files are
        /// not included and no page or window refresh follows.
        /// </summary>
        public static void applicationSetting_ShowTimeDiffrenceChanged(object sender,
                                                                       ShowTimeDifferenceChangedEventArgs e)
        {
            Field field = new Field("SHOWTIMEDIFFERENCE", "SHOWTIMEDIFFERENCE");
            foreach (var measurement in MeasurementWindowService.OpenedMeasurements)
            {
                if (measurement.TestFile.FileType == "iOLM" ||
                    measurement.TestFile.FileType == "iOLM BDR" ||
                    measurement.TestFile.FileType == Resources.MeasurementTypeIOLM_Config)
                {
                    if (measurement.MeasurementData.Count == 0)
                    {
                        measurement.BuildMeasurementData();
                    }
                    else
                    {
                        measurement.UpdateMeasurements(field);
                    }
                }
            }
        }

        /// <summary>
        /// The same build-or-update pattern, with "JOB" matched case-sensitively here and no page
        /// refresh afterward.
        /// </summary>
        public static void applicationSetting_TimeFormatChanged(object sender, SelectedTimeFormatChangedEventArgs e)
        {
            Field field = new Field("TIMEFORMAT", "TIMEFORMAT");
            foreach (var measurement in MeasurementWindowService.OpenedMeasurements)
            {
                if (measurement.TestFile.FileType == "iOLM" ||
                    measurement.TestFile.FileType == "iOLM BDR" ||
                    measurement.TestFile.FileType == Resources.MeasurementTypeIOLM_Config ||
                    measurement.TestFile.FileType == "JOB")
                {
                    if (measurement.MeasurementData.Count == 0)
                    {
                        measurement.BuildMeasurementData();
                    }
                    else
                    {
                        measurement.UpdateMeasurements(field);
                    }
                }
            }
        }

        #region MatchingIdentifiersChanged

        /// <summary>
        /// Only plain iOLM and iOLM BDR measurements re-match their identifiers; configuration and
        /// JOB files are left as they are.
        /// </summary>
        public static void ApplicationSetting_FileMatchingIdentifiersChanged(object sender, EventArgs e)
        {
            foreach (var measurement in MeasurementWindowService.OpenedMeasurements)
            {
                if (measurement.TestFile.FileType == "iOLM" ||
                    measurement.TestFile.FileType == "iOLM BDR")
                {
                    measurement.UpdateMatchingIdentifiers();
                }
            }
        }

        #endregion

        /// <summary>
        /// Counts the characters after the culture's decimal separator in the formatted distance.
        /// For example, if the formatter gives "1.250" and the separator is ".", the split yields
        /// "1" and "250", so the result is 3. A value formatted with no separator, or with a
        /// separator other than the culture's, gives 0.
        /// </summary>
        public static ushort GetSigificantDigitForLinkLength(double value)
        {
            ushort sigdig = 0;
            var numberDecimalSeparator = Application.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            var splitSeperatorList = new string[] {numberDecimalSeparator};
            // Only the part between the first and any second separator is measured, so any
            // trailing text in the formatted string counts toward the length.
            var formattedValue = Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.FormatDistance(value, false).Split(splitSeperatorList,
                                                                                            StringSplitOptions.None);
            if (formattedValue.Length > 1)
            {
                sigdig = (ushort) formattedValue[1].Length;
            }
            return sigdig;
        }


        #region SaveAs

        /// <summary>
        /// Returns the status from the directory check when the target directory is not usable, and
        /// saves nothing in that case. Otherwise it saves, and any exception from either step is
        /// turned into a status and message by HandleIoException.
        /// </summary>
        internal static FileSaveStatus SaveAs(Olm.OlmData olmData, string fileFullName, out string message)
        {
            message = string.Empty;
            FileSaveStatus fileSaveStatus;
            try
            {
                if (IoOperations.IsDirectoryExists(fileFullName, out message, out fileSaveStatus))
                {
                    // The extension check is case-sensitive, so a ".JSON" file is written with the
                    // native OLM storage instead.
                    if (Path.GetExtension(fileFullName) == ".json")
                    {
                        JsonStorage jsonStorage = new JsonStorage();
                        OpticalMeasurement om = Converter.ToOpticalMeasurement(olmData);
                        // File.Create overwrites an existing file; the using block closes the
                        // stream even if the JSON save throws.
                        using (var fileStream = File.Create(fileFullName))
                        {
                            jsonStorage.Save(fileStream, om);
                        }
                    }
                    else
                    {
                        OlmStorage.Save(olmData, fileFullName, true);
                    }
                }
            }
            catch (Exception ex)
            {
                fileSaveStatus = IoOperations.HandleIoException(ex, fileFullName, out message);
            }
            return fileSaveStatus;
        }

        #endregion SaveAs

        #region AnalyzeItem_Click

        /// <summary>
        /// Analysis is refused with a message when raw data is missing, and it also depends on the
        /// basic-mode permission for single versus multiple selection. With a selection, the work
        /// happens in activityBar_Shown while the modal bar is open.
        /// </summary>
        internal static void AnalyzeItem_Click(object sender, EventArgs e)
        {
            if (IsRawDataPresentInFile(true))
            {
                if (BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController,
                                                                  ServiceRepository.MeasurementWindowServices.
                                                                                    SelectedMeasurements.Count > 1))
                {
                    if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count >= 1)
                    {
                        Application.DoEvents();
                        // The bar runs from 0 to the number of selected measurements, and the
                        // Shown handler advances it by one per measurement, skipped ones included.
                        activityBar = new ActivityBar(Resources.ActivityBarMessage, 0,
                                                      ServiceRepository.MeasurementWindowServices.
                                                                        SelectedMeasurements.Count,
                                                      ServiceRepository.MainformService)
                                          {
                                              Owner = ServiceRepository.MainformService,
                                              SetMessage = Resources.Message_Analyzing,
                                              IsCancelSupported = true,TopMost = false
                                          };
                        activityBar.Shown += activityBar_Shown;
                        activityBar.CancelButtonClick += activityBar_CancelButtonClick;
                        // Reset before each run, because a cancel in an earlier run leaves the
                        // flag false.
                        continueAnalysis = true;
                        // ShowDialog blocks until the Shown handler finishes the loop and closes
                        // the bar.
                        activityBar.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);
                    }
                    else
                    {
                        var isOkToAll = false;
                        foreach (var olmMeasurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
                        {
                            AnalyzeMeasurement(olmMeasurement, ref isOkToAll);
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(ServiceRepository.MainformService, Resources.Message_RawDataNotPresent,
                                Application.ProductName, MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The flag is checked only at the start of each loop step, so the measurement being
        /// analyzed finishes. The reordering and page refresh after the loop still run.
        /// </summary>
        private static void activityBar_CancelButtonClick(object sender, EventArgs e)
        {
            continueAnalysis = false;
        }

        private static void activityBar_Shown(object sender, EventArgs e)
        {
            // Forces the bar to paint before the loop starts; the DoEvents calls inside the loop
            // let clicks on the cancel button be handled between measurements.
            activityBar.Update();
            var counter = 0;
            // isOkToAll suppresses further analysis-failure dialogs, and
            // isNotFieldUnitFileAnalyzed suppresses further loopback messages once the user picks
            // Ok To All.
            bool isOkToAll =false, isNotFieldUnitFileAnalyzed =false;
            Application.DoEvents();
            foreach (var olmMeasurement in ServiceRepository.MeasurementWindowServices.SelectedMeasurements)
            {
                if (!continueAnalysis)
                {
                    break;
                }

                // Loopback-generated measurements are never analyzed; the user is only told, with
                // a plain box for a single selection or a dialog offering Ok To All otherwise.
                if (LoopbackUtilities.IsLoopBackGeneratedMeasurement(olmMeasurement))
                {
                    var message = string.Format(Resources.Message_NotAllowAnalysis,
                                                   Path.GetFileName(olmMeasurement.TestFile.FileName));
                    if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count == 1)
                    {
                        MessageBox.Show(message, Application.ProductName,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                    }
                    else if(!isNotFieldUnitFileAnalyzed)
                    {
                        var messageDialogBox = new MessageDialog(SystemIcons.Information, Application.ProductName, message,
                                                   Resources.Ok, new[] {Resources.Ok, Resources.OkToAll});
                         messageDialogBox.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);

                        if (messageDialogBox.SelectedButtonText == Resources.OkToAll)
                        {
                            isNotFieldUnitFileAnalyzed = true;
                        }
                    }
                }
                else
                {
                    AnalyzeMeasurement(olmMeasurement, ref isOkToAll);
                }
                
                Application.DoEvents();
                activityBar.Value = ++counter;
                activityBar.Update();
                Application.DoEvents();
            }
            // Runs even after a cancel, so the measurements analyzed before cancelling are
            // reordered, redrawn and shown on refreshed pages, thresholds included.
            OlmBaseFileProcessing.GetOrderedMeasurements();

            ServiceRepository.HaViewControllerService.UpdateGraph(false);

            UpdatePages(true);
            if (activityBar != null)
            {
                activityBar.ForceFinish();
                activityBar.Close();
            }
        }

        /// <summary>
        /// Analyzes only iOLM, iOLM BDR and exactly "JOB" files; a null TestFile or another type is
        /// skipped with no message. On failure the message uses the measurement's "Identifiers"
        /// display value and shows a plain box for a single selection. With several selected it
        /// shows a dialog until Ok To All is chosen, and the ref flag carries that choice across
        /// calls in one run.
        /// </summary>
        private static void AnalyzeMeasurement(IMeasurement olmMeasurement, ref bool isOkToAll)
        {
            var testFile = olmMeasurement.TestFile;
            if (testFile != null &&
                (testFile.FileType == "iOLM" || testFile.FileType == "iOLM BDR" || testFile.FileType == "JOB"))
            {
                // The "Analyze" field with a null value is the request that makes
                // UpdateMeasurements run the analysis.
                var field = new Field("Analyze",
                                      "Analyze", null);
                try
                {
                    olmMeasurement.UpdateMeasurements(field);
                }
                catch (Exception)
                {
                    var message = string.Format(Resources.Message_MeasurementCanNotBeanalyzed,
                                                   olmMeasurement.MeasurementWindowInfo.MeasurementsIdFields[
                                                       "Identifiers"].DisplayValue);
                    if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count == 1)
                    {
                        MessageBox.Show(message, Application.ProductName,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                    }
                    else if (!isOkToAll)
                    {
                        var messageDialogBox = new MessageDialog(SystemIcons.Information, Application.ProductName, message,
                                                   Resources.Ok, new[] { Resources.Ok, Resources.OkToAll });
                        messageDialogBox.ShowDialog(ServiceRepository.HaViewControllerService.MainForm);

                        if (messageDialogBox.SelectedButtonText == Resources.OkToAll)
                        {
                            isOkToAll = true;
                        }
                    }
                }
            }
        }

        #endregion AnalyzeItem_Click

        internal static ushort GetSignificantDigit(IFormatProvider iFormatProvider)
        {
            // The checks are tried in this order, and any other provider, null included, falls
            // through to 1. For example, a CultureInfo whose NumberDecimalDigits is 2 returns 2.
            if (iFormatProvider is NumericFormatProviderBase)
            {
                return (ushort)(iFormatProvider as NumericFormatProviderBase).NumberFormat.NumberDecimalDigits;
            }
            if (iFormatProvider is CultureInfo)
            {
                return (ushort)(iFormatProvider as CultureInfo).NumberFormat.NumberDecimalDigits;
            }
            if (iFormatProvider is NumberFormatInfo)
            {
                return (ushort)(iFormatProvider as NumberFormatInfo).NumberDecimalDigits;
            }

            return 1;
        }

        /// <summary>
        /// Determines whether table list has tables
        /// </summary>
        /// <param name="tableList"> List of tables have to check</param>
        /// <param name="enumType"> Enum Type need to check the tables whether its available</param>
        /// <returns> Return true if atleast one table is available from the list</returns>
        internal static bool IsHasTables(List<string> tableList, Type enumType)
        {
            // Names are compared exactly and case-sensitively with the enum member names; an empty
            // list returns false.
            bool isHasTables = false;
            var enumValues = new List<string>(Enum.GetNames(enumType));
            foreach (var tablename in tableList)
            {
                if (enumValues.Contains(tablename))
                {
                    isHasTables = true;
                    break;
                }
            }
            return isHasTables;
        }

        /// <summary>
        /// Get the direction string based on the input direction value
        /// </summary>
        /// <param name="direction"> Direction value</param>
        /// <returns> Direction string</returns>
        internal static string GetDirectionString(string direction)
        {
            string value = string.Empty;
            // Only an exactly empty string maps to "Average"; null is returned unchanged as null.
            if (direction == string.Empty)
            {
                value = "Average";
            }
            else
            {
                value = direction;
            }
            return value;
        }
    }
}
