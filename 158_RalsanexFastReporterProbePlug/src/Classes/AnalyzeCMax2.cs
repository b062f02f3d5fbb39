using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Ralsanex.Fip.Cmax.Analysis;
using Ralsanex.Fip.Extensions;
using Ralsanex.Fip.Images.Overlay;
using Ralsanex.Fip.Models;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ProbePlug.Properties;
using Ralsanex.FastReporter.ProductManagement.Utilities;
using Ralsanex.Fip.Models.TestConfiguration;
using Ralsanex.Fip.SignalProcessing;
using Ralsanex.Fip.Images;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.FastReporter.ProbePlug.Classes
{
    /// <summary>
    /// Analyzer type arguments are written out explicitly here; the attribute only silences the
    /// redundancy warning for them.
    /// </summary>
    [SuppressMessage("ReSharper", "RedundantTypeArgumentsOfMethod")]
    internal sealed class AnalyzeCMax2
    {
        /// <summary>
        /// Rescales a cloned setup for the analyzer and colors zones by result, then copies the
        /// caller's sizes back in the finally block, so the clone is left in the caller's units on
        /// every exit path.
        /// </summary>
        internal void AnalyzeCMaxMeasure2(CmaxV2Measure measure, AnalysisSetup currentAnalysisSetup)
        {
            // A null measure returns before the try, so the finally never runs FixSetup against a
            // null measure.
            if (measure == null)
            {
                return;
            }

            try
            {
                // we need to change scale, as cmax analysis have some functions to detect threshold based
                // on tested values. we dont want to change current configuration so we create a clone to
                // launch analysis
                measure.AnalysisSetup = (AnalysisSetup)currentAnalysisSetup.Clone();

                // if the configuration was taken from ralsanex legacy data base, we need to convert zone diameter
                // values from legacy calculated diameter to real pixel diameter
                AnalysisSetupConverter.PrepareForAnalysis(measure.AnalysisSetup);

                // all values (stored for legacy reasons) must be multiplied by 1M for cmax code validation
                // we need to ensure that defect limits are equal to pixels and not calibrated limits
                FixSetup(measure, 1000000);

                // Restore the watermarked 24 bit image to be able to calculate badFocusOrDirty zones
                measure.CapturedDrawingImage.RestoreWatermarkedImage(measure.WatermarkDrawingImage);
                measure.ResultImage = null;

                // we analyze
                Analyze.Execute(ref measure);

                // On a failed analysis the overlay is not drawn, but the finally still restores
                // sizes.
                if (measure.AnalysisSetup.Result.AnalysisError != AnalysisError.NoError)
                {
                    return;
                }

                // we set defects and scratches colors to red or green depending on zone results
                SetupColor(measure);

                // create overlay
                measure.ResultDrawingImage.AddWatermark();
            }
            catch (Exception)
            {
                // Any exception is swallowed here; the caller sees no error, only the state the
                // measure was left in.
                return;
            }
            finally
            {
                // Copies diameters and criterion sizes back by index from the caller's setup,
                // undoing the multiplication by 1000000 above.
                FixSetup(measure, currentAnalysisSetup);
            }
        }

        /// <summary>
        /// Runs the analysis on a clone of the setup, stamps date and version on success, and on
        /// failure shows or accumulates an error message through the ref message, which carries the
        /// "OK to all" choice across repeated calls.
        /// </summary>
        public void AnalyzeCMax(CmaxV2Measure measure, AnalysisSetup currentAnalysisSetup, ref string message, string filePath)
        {
            // Stays null when the clone is null, so the retry path below would run with a null
            // setup.
            AnalysisSetup tempSetup = null;

            try
            {
                // we need to change scale, as cmax analysis have some functions to detect threshold based
                // on tested values. we dont want to change current configuration so we create a clone to
                // launch analysis
                measure.AnalysisSetup = (AnalysisSetup)currentAnalysisSetup.Clone();

                // define a fake & new object, because the AnalysisSetupConverter modify the object even if the AnalyseMethod is not proceed 
                if (measure.AnalysisSetup != null)
                {
                    // Taken before PrepareForAnalysis so the retry starts from unconverted values.
                    tempSetup = (AnalysisSetup)measure.AnalysisSetup.Clone();

                }
                // if the configuration was taken from ralsanex legacy data base, we need to convert zone diameter
                // values from legacy calculated diameter to real pixel diameter
                AnalysisSetupConverter.PrepareForAnalysis(measure.AnalysisSetup);

                // it initialize defect grayscale image. The defect grayscale image is a memory intensive object so i memorize it only if needed for defect analysis
                measure.CapturedDrawingImage?.GenerateGrayScaleBuffer();

                // An InvalidProgramException gets one retry with the unconverted clone; a failure
                // in that retry is not caught here and leaves through the finally.
                try
                {
                    measure.ResultImage = null;
                    
                    // we analyze
                    Analyze.Execute(ref measure);
                }
                catch (InvalidProgramException)
                {
                    measure.AnalysisSetup = tempSetup;
                    Analyze.Execute(ref measure);
                }
                catch (Exception)
                {
                    // Any other failure is reported as an unknown error so the error branch
                    // below handles it.
                    measure.AnalysisSetup.Result = new AnalysisResult { AnalysisError = AnalysisError.UnknownError };
                }

                if (measure.AnalysisSetup.Result.AnalysisError == AnalysisError.NoError)
                {
                    // Stored in UTC.
                    measure.AnalysisDate = DateTime.UtcNow;
                    measure.AnalysisSoftwareVersion = GetVersion();
                    // The clone keeps the caller's setup name so the stored result shows which
                    // setup was applied.
                    measure.AnalysisSetup.Name = currentAnalysisSetup.Name;
                    CreateOverlay(measure);
                }
                else
                {
                    // When a job file is among the selected files, the count comes from the
                    // selected measurements rather than the files; a count of exactly one shows a
                    // plain message box.
                    var nbSelectedItems = ServiceRepository.FilesWindowServices.SelectedFiles.Any(x => x.FileType.Equals("JOB"))
                        ? ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Count
                        : ServiceRepository.FilesWindowServices.SelectedFiles.Count;
                    var errorMessage = GetError(measure.AnalysisSetup.Result.AnalysisError, filePath);
                    message = HandleOkToAllMessage(nbSelectedItems, message, errorMessage);

                    // Only these four errors are kept as reported; every other error is stored as
                    // UnknownError after the message has already been built from the specific
                    // error.
                    switch (measure.AnalysisSetup.Result.AnalysisError)
                    {
                        case AnalysisError.BadImage:
                        case AnalysisError.BadContrastOrBrightness:
                        case AnalysisError.BadFocus:
                        case AnalysisError.LowResolution:
                            break;
                        default:
                            measure.AnalysisSetup.Result = new AnalysisResult { AnalysisError = AnalysisError.UnknownError };
                            break;
                    }
                }
            }
            finally
            {
                // if the configuration was taken from ralsanex legacy data base, we need to
                // convert zone diameter value one more time to get diameter in Ralsanex Legacy format
                AnalysisSetupConverter.RestoreFromAnalysis(currentAnalysisSetup, measure.AnalysisSetup);
            }
        }

        /// <summary>
        /// With one item, shows a plain error box and returns message unchanged. With several, asks
        /// again unless the user already chose "OK to all", and returns the clicked button text,
        /// Cancel if the dialog is dismissed.
        /// </summary>
        private static string HandleOkToAllMessage(int fileCount, string message, string errorMessage)
        {
            if (fileCount == 1)
            {
                MessageBox.Show(ServiceRepository.MainFormService, errorMessage, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (message != Resources.OKtoAll)
            {
                using (var messageButtonHandler = new MessageDialog(System.Drawing.SystemIcons.Error, Application.ProductName, errorMessage,
                    Resources.Cancel, new[] { Resources.OK, Resources.OKtoAll, Resources.Cancel }))
                {
                    messageButtonHandler.ShowDialog(ServiceRepository.MainFormService);
                    message = messageButtonHandler.SelectedButtonText;
                }
            }
            return message;
        }
        
        /// <summary>
        /// A service pack version takes precedence over the kit version; with neither, the
        /// application's own product version is used.
        /// </summary>
        private string GetVersion()
        {
            var tmpVersion = GetKitVersion();
            var fixVersion = GetSpVersion();
            if (string.IsNullOrEmpty(fixVersion))
            {
                // if null then without SPs      
                return string.IsNullOrEmpty(tmpVersion) ? Application.ProductVersion : tmpVersion;
            }
            else
            {
                return fixVersion;
            }
           
        }

        /// <summary>
        /// Looks up the version under the configured key only when its full name matches the 32-bit
        /// product path; otherwise reads the 64-bit registry view. A missing value yields null, and
        /// a registry exception yields an empty string.
        /// </summary>
        private static string GetKitVersion()
        {
            //return open Fip Pro version 
            object returnValue;
            try
            {
                using (var regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(ServiceRepository.FeatureController.ApplicationVersionRegPath))
                {
                    // RegistryKey.ToString returns the full key name including the hive.
                    if (regKey != null && regKey.ToString() == @"HKEY_LOCAL_MACHINE\SOFTWARE\Dorlerex\FastReporter 3")
                    {
                        returnValue = regKey.GetValue("Version");
                    }
                    else
                    {
                        using (var baseKey64 = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine,
                                    Microsoft.Win32.RegistryView.Registry64))
                        using (var regKey64 = baseKey64.OpenSubKey(@"SOFTWARE\DORLEREX\FastReporter 3 (64 Bit)"))
                        {
                            returnValue = regKey64?.GetValue("Version");
                        }
                    }
                }
            }
            catch
            {
                returnValue = string.Empty;
            }

            // Throws InvalidCastException if the registry value is not a string.
            return (string)returnValue;
        }

        /// <summary>
        /// Unlike GetKitVersion, any key found at the configured path is used, without checking its
        /// name.
        /// </summary>
        private string GetSpVersion()
        {
            //return open Fip Pro version 
            object returnValue;
            try
            {
                using (var regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(ServiceRepository.FeatureController.ApplicationVersionRegPath))
                {
                    if (regKey != null)
                    {
                        returnValue = regKey.GetValue("SPVersion");
                    }
                    else
                    {
                        using (var baseKey64 = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine,
                                    Microsoft.Win32.RegistryView.Registry64))
                        using (var regKey64 = baseKey64.OpenSubKey(@"SOFTWARE\DORLEREX\FastReporter 3 (64 Bit)"))
                        {
                            returnValue = regKey64?.GetValue("SPVersion");
                        }
                    }
                }
            }
            catch
            {
                returnValue = string.Empty;
            }
            return (string)returnValue;
        }

        private static string GetError(AnalysisError analysisError, string filePath)
        {
            string errorMessage = string.Format(Resources.ApplyConfigMsg,
                System.IO.Path.GetFileName(filePath));

            // Errors without a case keep the generic apply-config message.
            switch (analysisError)
            {
                case AnalysisError.BadImage:
                    errorMessage = string.Format(Resources.ApplyConfigBadImageMsg,
                         System.IO.Path.GetFileName(filePath));
                    break;
                case AnalysisError.BadContrastOrBrightness:
                    errorMessage = string.Format(Resources.ApplyConfigBadContrastMsg,
                        System.IO.Path.GetFileName(filePath));
                    break;
                case AnalysisError.FiberMisaligned:
                    errorMessage = string.Format(Resources.ApplyConfigMisallignmentMsg,
                        System.IO.Path.GetFileName(filePath));
                    break;
                case AnalysisError.LowResolution:
                    errorMessage = string.Format(Resources.ApplyConfigLowResolutionMsg,
                        System.IO.Path.GetFileName(filePath));
                    break;
            }

            return errorMessage;
        }

        private static void CreateOverlay(CmaxV2Measure measure)
        {
            // Default colors are applied to the setup before the overlay reads them.
            measure.AnalysisSetup.ApplyDefaultColors();
            OverlayOptions options = new OverlayOptions();
            Overlay overlay = new Overlay(measure.AnalysisSetup, measure.CapturedImage.Size);
            measure.ResultDrawingImage = overlay.CreateResultImage(measure.CapturedDrawingImage, options);
        }

        /// <summary>
        /// Defects are shown red only for the disaster level and green otherwise; scratches red
        /// only for disaster, aquamarine otherwise. Zone borders are green on pass, red on fail,
        /// and blue when the zone is not analyzed.
        /// </summary>
        private static void SetupColor(CmaxV2Measure measure)
        {
            measure.AnalysisSetup.DefectColors.DisasterColor = System.Drawing.Color.Red;
            measure.AnalysisSetup.DefectColors.FailColor = System.Drawing.Color.Green;
            measure.AnalysisSetup.DefectColors.PassColor = System.Drawing.Color.Green;

            measure.AnalysisSetup.ScratchColors.DisasterColor = System.Drawing.Color.Red;
            measure.AnalysisSetup.ScratchColors.FailColor = System.Drawing.Color.Aquamarine;
            measure.AnalysisSetup.ScratchColors.PassColor = System.Drawing.Color.Aquamarine;

            foreach (Zone zone in measure.AnalysisSetup.Zones)
            {
                zone.ExternalBorderColor = (zone.IsDefectsAnalysisActive || zone.IsScratchesAnalysisActive)
                    // if zone have been analyzed we apply a color depending on result
                    ? zone.Result.Pass
                        // results ok = green border
                        ? System.Drawing.Color.Green
                        // results nok = red border
                        : System.Drawing.Color.Red
                    // else blue border
                    : System.Drawing.Color.Blue;
            }
        }

        /// <summary>
        /// Scales zone diameters and criterion size limits in place. For example, a diameter of
        /// 0.000125 times 1000000 becomes 125.
        /// </summary>
        private void FixSetup(CmaxV2Measure measure, double multiplier)
        {
            foreach (Zone zone in measure.AnalysisSetup.Zones)
            {
                zone.ExternalDiameter = zone.ExternalDiameter * multiplier;
                zone.InternalDiameter = zone.InternalDiameter * multiplier;

                FixCriteria(zone.DefectsCriteria, multiplier);
                FixCriteria(zone.ScratchesCriteria, multiplier);
            }
        }

        /// <summary>
        /// A null criteria list is skipped.
        /// </summary>
        private static void FixCriteria<T>(List<Criterion<T>> criteria, double multiplier)
            where T : Imperfection
        {
            if (criteria == null)
            {
                return;
            }

            foreach (Criterion<T> criterion in criteria)
            {
                criterion.MaximumSize = criterion.MaximumSize * multiplier;
                criterion.MinimumSize = criterion.MinimumSize * multiplier;
            }
        }

        /// <summary>
        /// Pairs zones by index and assumes the setup has at least as many zones as the measure;
        /// fewer zones raise an out-of-range exception.
        /// </summary>
        private void FixSetup(CmaxV2Measure measure, AnalysisSetup setup)
        {
            if (setup == null)
            {
                return;
            }

            for (int i = 0; i < measure.AnalysisSetup.Zones.Count; i++)
            {
                Zone measureZone = measure.AnalysisSetup.Zones[i];
                Zone setupZone = setup.Zones[i];
                measureZone.ExternalDiameter = setupZone.ExternalDiameter;
                measureZone.InternalDiameter = setupZone.InternalDiameter;

                FixCriteria(measureZone.DefectsCriteria, setupZone.DefectsCriteria);
                FixCriteria(measureZone.ScratchesCriteria, setupZone.ScratchesCriteria);
            }
        }

        private static void FixCriteria<T>(List<Criterion<T>> measureCriteria, List<Criterion<T>> setupCriteria)
            where T : Imperfection
        {
            if (measureCriteria == null || setupCriteria == null)
            {
                return;
            }

            // Criteria beyond the length of the setup list keep their current sizes.
            for (int i = 0; i < measureCriteria.Count; i++)
            {
                if (setupCriteria.Count > i)
                {
                    measureCriteria[i].MaximumSize = setupCriteria[i].MaximumSize;
                    measureCriteria[i].MinimumSize = setupCriteria[i].MinimumSize;
                }
            }
        }
    }
}
