/*
 * Loads threshold settings from .iolmcfg files or from a named certification, checks them against
 * the wavelengths of an OLM measurement, and warns the user in a dialog when they do not fit.
 * GetThresholdsForCertification loads the file and copies the validated thresholds onto the
 * measurement's reader object. If that fails, it hands off to DisplayErrorForWrongConfig, which
 * either warns at once or runs a per-wavelength check through CheckAllConditionForConfigApply. The
 * by-ref flags isOkToAll and updateCertConfig carry state between calls, so callers that reuse the
 * same variables across many measurements see a single "OK to all" choice hold for all of them.
 */
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.Olm;
using System;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.iOLM.Winforms.Classes
{
    /// <summary>
    /// Holds only static helpers with no fields, so all state moves through ref parameters and the
    /// measurement objects.
    /// </summary>
    public class OlmServices
    {
        /// <summary>
        /// method that return thresholds and UpdateCertConfig for certification which includes iolmcfg file management
        /// </summary>
        /// <param name="thresholdFileName"></param>
        /// <param name="isOkToAll"></param>
        /// <param name="updateCertConfig"></param>
        /// <param name="measurement"></param>
        /// <param name="thresholds"></param>
        public static void GetThresholdsForCertification(string thresholdFileName,
            ref bool isOkToAll, ref bool updateCertConfig, IMeasurement measurement, Thresholds thresholds, ref bool updateMeasurements,
            ref OlmData olmData, double waveLength, string configurationFilePath)
        {
            try
            {
                // With configurationFilePath "C:\cfg" and thresholdFileName "A", this loads
                // "C:\cfg\iOLM\A.iolmcfg". A load failure, or an empty OlmMeasures list at the
                // next line, throws and lands in the catch below.
                olmData = OlmStorage.Load(configurationFilePath + "\\iOLM\\" + thresholdFileName + ".iolmcfg");

                // Only the thresholds of the first measure in the file are validated and used.
                ThresholdsValidator validator = new ThresholdsValidator(olmData.OlmMeasures[0].Thresholds, waveLength, olmData.OlmMeasures[0], false);
                // Any reader object that is not an OlmMeasurement is treated as bidirectional; the
                // as-cast gives null for other types, so nothing is assigned for them.
                if (measurement.MeasurementReaderObject is Ralsanex.Olm.OlmMeasurement)
                {
                    OlmMeasurement olm = measurement.MeasurementReaderObject as OlmMeasurement;
                    // The measurement's thresholds are replaced only when the validator yields at
                    // least one OTDR threshold. Otherwise the existing thresholds stay in place.
                    if (validator.Threshold != null && validator.Threshold.Otdr.Count > 0 && olm != null) { olm.Thresholds = validator.Threshold.Clone() as Ralsanex.Olm.Thresholds; }
                }
                else
                {
                    OlmBidirectionalMeasurement bidirectionalMeasurement = measurement.MeasurementReaderObject as Ralsanex.Olm.OlmBidirectionalMeasurement;
                    if (validator.Threshold != null && validator.Threshold.Otdr.Count > 0 && bidirectionalMeasurement != null)
                    { bidirectionalMeasurement.Thresholds = validator.Threshold.Clone() as Ralsanex.Olm.Thresholds; }
                }
            }
            catch (Exception)
            {
                // updateMeasurements is cleared only on failure; on success it keeps whatever
                // value the caller passed in.
                updateMeasurements = false;
                DisplayErrorForWrongConfig(thresholdFileName, ref isOkToAll, ref updateCertConfig, measurement, thresholds);
            }
            // Runs after both success and failure. The thresholds are labelled with the file name
            // only while no warning has set updateCertConfig, including warnings from earlier
            // calls that shared the flag.
            if (updateCertConfig == false)
            {
                if (measurement.MeasurementReaderObject is OlmMeasurement)
                {
                    var olmMeasurement = measurement.MeasurementReaderObject as OlmMeasurement;
                    if (olmMeasurement != null) { olmMeasurement.Thresholds.Name = thresholdFileName; }
                }
                else
                {
                    var bidirectionalMeasurement = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
                    if (bidirectionalMeasurement != null) { bidirectionalMeasurement.Thresholds.Name = thresholdFileName; }
                }
            }
        }

        /// <summary>
        /// method to display a warning when the certification config does not apply
        /// </summary>
        /// <param name="isOkToAll"></param>
        /// <param name="updateCertConfig"></param>
        /// <param name="wavelength"></param>
        internal static void DisplayWrongConfigMessage(ref bool isOkToAll, ref bool updateCertConfig, double wavelength)
        {
            // Once isOkToAll is true, no dialog appears and updateCertConfig is left as it was.
            if (!isOkToAll)
            {
                MessageDialog WarningDialog = new MessageDialog(System.Drawing.SystemIcons.Warning,
                        Application.ProductName, Ralsanex.FastReporter.iOLM.Properties.Resources.CertificationConfigError,
                        Ralsanex.FastReporter.iOLM.Properties.Resources.Ok, new string[] { Resources.Ok, Resources.OkToAll });
                WarningDialog.ShowDialog();

                // Choosing OkToAll silences every later call that shares the flag. Either button
                // marks updateCertConfig true.
                if (WarningDialog.SelectedButtonText== Ralsanex.FastReporter.iOLM.Properties.Resources.OkToAll) { isOkToAll = true; }
                updateCertConfig = true;
            }
        }

        /// <summary>
        /// Same flow as the overload above, but the message names the offending file through the
        /// format resource.
        /// </summary>
        internal static void DisplayWrongConfigMessage(ref bool isOkToAll, ref bool updateCertConfig, double wavelength, string fileName)
        {
            if (!isOkToAll)
            {
                MessageDialog WarningDialog = new MessageDialog(System.Drawing.SystemIcons.Warning,
                        Application.ProductName, string.Format(Ralsanex.FastReporter.iOLM.Properties.Resources.CertificationConfigErrorWithFileName, fileName),
                        Ralsanex.FastReporter.iOLM.Properties.Resources.Ok, new string[] { Resources.Ok, Resources.OkToAll });
                WarningDialog.ShowDialog();

                if (WarningDialog.SelectedButtonText== Ralsanex.FastReporter.iOLM.Properties.Resources.OkToAll) { isOkToAll = true; }
                updateCertConfig = true;
            }
        }

        /// <summary>
        /// method to Display message if TH file does not exist based on selected measurments
        /// </summary>
        /// <param name="thresholdFileName"></param>
        /// <param name="isOkToAll"></param>
        /// <param name="updateCertConfig"></param>
        /// <param name="measurement"></param>
        /// <param name="thresholds"></param>
        public static void DisplayErrorForWrongConfig(string thresholdFileName,
            ref bool isOkToAll, ref bool updateCertConfig, IMeasurement measurement, Thresholds thresholds)
        {
            // With no thresholds and a name other than the custom-thresholds resource, the user is
            // warned directly. A null thresholds object with the custom name reaches the check
            // below, which does nothing for null.
            if (thresholds == null && thresholdFileName != Ralsanex.FastReporter.iOLM.Properties.Resources.Customthresholds)
            {
                // NaN stands in because no single wavelength is at fault.
                DisplayWrongConfigMessage(ref isOkToAll, ref updateCertConfig, Double.NaN);
            }
            else
            {
                CheckAllConditionForConfigApply(ref isOkToAll, ref updateCertConfig, measurement, thresholds);
            }
        }

        /// <summary>
        /// method to validate all conditions based on selected mmeasurements to apply iolmconfig
        /// </summary>
        /// <param name="isOkToAll"></param>
        /// <param name="updateCertConfig"></param>
        /// <param name="measurement"></param>
        internal static void CheckAllConditionForConfigApply(ref bool isOkToAll, ref bool updateCertConfig, IMeasurement measurement, Thresholds thr)
        {
            if (thr != null)
            {
                // Collects the wavelength of each OTDR threshold so each measured wavelength can
                // be looked up in it.
                System.Collections.Generic.List<double> thWavelength = new System.Collections.Generic.List<double>();

                foreach (Ralsanex.Otdr.Threshold.OtdrThreshold otdrThreshold in thr.Otdr) { thWavelength.Add(otdrThreshold.Wavelength); }

                if (measurement.MeasurementReaderObject is OlmMeasurement)
                {
                    var olmMeasurement = measurement.MeasurementReaderObject as OlmMeasurement;
                    if (olmMeasurement != null)
                    {
                        foreach (double measWavelength in olmMeasurement.WavelengthsUsed)
                        {
                            // Single-direction checks are skipped when the thresholds list no
                            // wavelengths. The bidirectional branch has no such guard, so there an
                            // empty list makes every wavelength fail.
                            if (thWavelength.Count > 0)
                            {
                                // The measured wavelength is rounded to 9 decimals before the
                                // exact Contains match. For example, 1310.0000000001 becomes 1310
                                // and matches a threshold of 1310. An unnamed default config also
                                // triggers the warning, and it repeats for each bad wavelength
                                // until OkToAll is chosen.
                                if (string.IsNullOrEmpty(olmMeasurement.DefaultConfig.Thresholds.Name) || !thWavelength.Contains(Math.Round(measWavelength, 9)))
                                { DisplayWrongConfigMessage(ref isOkToAll, ref updateCertConfig, measWavelength); }
                            }
                        }
                    }
                }
                else
                {
                    var bidirectionalMeasurement = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
                    // Only the A-to-B direction's wavelengths and default config are examined.
                    if (bidirectionalMeasurement != null && bidirectionalMeasurement.MeasurementAB.WavelengthsUsed != null && bidirectionalMeasurement.MeasurementAB.WavelengthsUsed.Length > 0)
                    {
                        foreach (double measWavelength in bidirectionalMeasurement.MeasurementAB.WavelengthsUsed)
                        {
                            if (string.IsNullOrEmpty(bidirectionalMeasurement.MeasurementAB.DefaultConfig.Thresholds.Name) || !thWavelength.Contains(Math.Round(measWavelength, 9)))
                            { DisplayWrongConfigMessage(ref isOkToAll, ref updateCertConfig, measWavelength); }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method that return thresholds based on th filename
        /// </summary>
        /// <param name="certThresholdName"></param>
        /// <returns></returns>
        public static Thresholds GetThresholdsForCertName(string certThresholdName, string configurationFilePath)
        {
            Thresholds thresholds = null;
            // Looks up by certification name first. The file is consulted only if that returns
            // null.
            thresholds = ThresholdsValidator.GetSelectedCertifiedThresholds(certThresholdName);
            //add in thresholds to get te .iolmcfg file
            if (thresholds == null)
            {
                string configFilePath = configurationFilePath;
                // Unlike GetThresholdsForCertification, configurationFilePath is used here as the
                // full file path, with no iOLM subfolder or extension added.
                if (System.IO.File.Exists(configFilePath))
                {
                    OlmData olmData = OlmStorage.Load(configFilePath);
                    if (olmData != null && olmData.OlmMeasures != null && olmData.OlmMeasures.Count > 0)
                    {
                        // A fixed 1310 is passed as the wavelength when validating the first
                        // measure's thresholds.
                        ThresholdsValidator validator = new ThresholdsValidator(olmData.OlmMeasures[0].Thresholds, 1310, olmData.OlmMeasures[0], false);
                        if (validator.Threshold != null) { thresholds = validator.Threshold; }
                    }
                }
            }

            // Hands back a Clone rather than the instance that was looked up or loaded, and null
            // when neither source produced thresholds.
            return thresholds == null ? null : thresholds.Clone() as Thresholds;
        }
    }
}
