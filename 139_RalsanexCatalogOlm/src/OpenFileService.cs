/*
 * Loads a measurement file and accepts it only if every threshold standard key it names is known
 * to StandardsRepository. Before that check, the first measurement gets a root test name if it has
 * none. After the check passes, per-section OTDR fiber attenuation thresholds move into the
 * dynamic loss budget fields. The data then goes to the measurement service, and the save path may
 * be pointed at the file's folder. The three services are resolved from Context once, in the
 * constructor. Validation runs before migration and before the measurement service or preferences
 * are touched, so a rejected file leaves both unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using Ralsanex.Catalog.Olm.Utilities;
using Ralsanex.Olm.Settings;
using Ralsanex.Olm;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Otdr.Threshold.Standard;

namespace Ralsanex.Catalog.Olm
{
    public class OpenFileService : IOpenFileService
    {
        /// <summary>
        /// Resolved once from Context in the constructor, so these services must be registered
        /// before this class is created.
        /// </summary>
        private readonly IOlmMeasurementService measurementSvc;
        private readonly IOlmStorageService storageSvc;
        private readonly IOlmPreferencesService preferencesService;

        public OpenFileService()
        {
            storageSvc = Context.Get<IOlmStorageService>();
            preferencesService = Context.Get<IOlmPreferencesService>();
            measurementSvc = Context.Get<IOlmMeasurementService>();

            // Defaults to true, so opening a file makes its folder the new save location unless
            // the caller turns this off.
            ChangeSavePreferencesAfterOpening = true;
        }

        /// <summary>
        /// Gets or sets a value indicating where to indicate the save path to be the open path.
        /// </summary>
        /// <value>
        /// <c>true</c> to indicate the save path to be the open path; otherwise, <c>false</c>.
        /// </value>
        public bool ChangeSavePreferencesAfterOpening
        {
            get;
            set;
        }

        /// <summary>
        /// On success, message is the empty string and true is returned. If any standard key is
        /// unknown, it returns false with a formatted message naming only the file's name, not its
        /// directory.
        /// </summary>
        public bool LoadOlmData(string filename, OlmStorage.PartialMode loadMode, out string message)
        {
            OlmData olmData = FileHelper.Load(filename, loadMode);

            // Runs before validation, so the root test name is set in memory even when the file is
            // then rejected.
            SetDefaultTestConfigIfEmpty(olmData);

            bool ok = ValidateCertificationStandards(olmData, filename, out message);

            if (ok)
            {
                // Migrate old format (before 1.1.0) to new format (1.1.0 or higher), where OTDR FiberAttenuation is a global setting (not per section)
                MoveMeasurementsFiberAttenuationThresholds(olmData);

                // now olmData can be loaded into the measurementService

                SaveOlmToMeasurementService(olmData, filename);

                ChangeSavePreferences(filename);
            }

            return ok;
        }

        /// <summary>
        /// Picks the first single-direction measurement, or else the A-to-B half of the first
        /// bidirectional one. One of the two lists must hold at least one entry. Only that one
        /// measurement can get "DefaultSetup"; all others keep their names.
        /// </summary>
        static OlmMeasurement SetDefaultTestConfigIfEmpty(OlmData olmData)
        {
            OlmMeasurement olmMesurement;

            if (olmData.OlmMeasures != null && olmData.OlmMeasures.Count > 0)
            {
                olmMesurement = olmData.OlmMeasures[0];
            }
            else
            {
                olmMesurement = olmData.OlmBidirectionalMeasures[0].MeasurementAB;
            }
            
            if (String.IsNullOrEmpty(olmMesurement.RootTestName))
            {
                olmMesurement.RootTestName = "DefaultSetup";
            }

            return olmMesurement;
        }

        void SaveOlmToMeasurementService(OlmData olmData, string filename)
        {
            // Replaces whatever the service held with a one-element list pairing the data with the
            // path it came from.
            measurementSvc.SetOlmData(new List<OlmDataFile>() { new OlmDataFile(olmData, filename) });
            // Cleared because the freshly loaded data matches the file on disk.
            measurementSvc.MeasurementModified = false;
        }

        /// <summary>
        /// Changes the save preferences.
        /// </summary>
        /// <param name="filename">The filename.</param>
        void ChangeSavePreferences(string filename)
        {
            if (ChangeSavePreferencesAfterOpening)
            {
                storageSvc.ForceSaveAs = false;
                // Path.GetDirectoryName keeps only the folder, for example "C:\data\run1.olm"
                // gives "C:\data".
                Preferences.FileOpenAndSaveAsPath = Path.GetDirectoryName(filename);
            }
        }

        /// <summary>
        /// Checks single-direction measurements first, then bidirectional ones, and stops at the
        /// first unknown key. Measurements whose Thresholds or Names are null are skipped rather
        /// than rejected.
        /// </summary>
        bool ValidateCertificationStandards(OlmData olmData, string fileName, out string message)
        {
            message = string.Empty;

            if (olmData.HasOlmResult)
            {
                foreach (OlmMeasurement measurement in olmData.OlmMeasures)
                {
                    if (measurement.Thresholds != null && measurement.Thresholds.Names != null) //1.1.0 beta versions did not create Thresholds if there is a problem
                    {
                        foreach (string stdKey in measurement.Thresholds.Names)
                        {
                            if (!StandardsRepository.Instance.StandardKeyExists(stdKey))
                            {
                                message = String.Format(Ralsanex.Otdr.Globalization.Properties.Resources.MSG_MEASUREMENT_CANNOT_LOAD_BAD_STANDARDS, Path.GetFileName(fileName));
                                return false;
                            }
                        }
                    }
                }
            }

            if (olmData.HasBidirResult)
            {
                foreach (OlmBidirectionalMeasurement bidirMeasurement in olmData.OlmBidirectionalMeasures)
                {
                    // The pair's own thresholds and each non-null A-to-B and B-to-A half are
                    // checked. Null thresholds count as valid through StandardsExist.
                    if (!StandardsExist(bidirMeasurement.Thresholds)
                        || (bidirMeasurement.MeasurementAB != null && !StandardsExist(bidirMeasurement.MeasurementAB.Thresholds))
                        || (bidirMeasurement.MeasurementBA != null && !StandardsExist(bidirMeasurement.MeasurementBA.Thresholds)))
                    {
                        message = String.Format(Ralsanex.Otdr.Globalization.Properties.Resources.MSG_MEASUREMENT_CANNOT_LOAD_BAD_STANDARDS, Path.GetFileName(fileName));
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true for null thresholds or null names, so missing threshold data never rejects
        /// a file.
        /// </summary>
        private static bool StandardsExist(Thresholds thresholds)
        {
            if (thresholds == null || thresholds.Names == null)
            {
                return true;
            }

            foreach (string stdKey in thresholds.Names)
            {
                if (!StandardsRepository.Instance.StandardKeyExists(stdKey))
                {
                    return false;
                }
            }

            return true;
        }

        void MoveMeasurementsFiberAttenuationThresholds(OlmData olmData)
        {
            if (olmData.HasOlmResult)
            {
                foreach (OlmMeasurement measurement in olmData.OlmMeasures)
                {
                    if (measurement.Thresholds != null)
                    {
                        MoveFiberAttenuationThresholds(measurement.Thresholds);
                    }
                }
            }

            if (olmData.HasBidirResult)
            {
                foreach (OlmBidirectionalMeasurement bidirMeasurement in olmData.OlmBidirectionalMeasures)
                {
                    if (bidirMeasurement.Thresholds != null)
                    {
                        MoveFiberAttenuationThresholds(bidirMeasurement.Thresholds);
                    }

                    if (bidirMeasurement.MeasurementAB != null && bidirMeasurement.MeasurementAB.Thresholds != null)
                    {
                        MoveFiberAttenuationThresholds(bidirMeasurement.MeasurementAB.Thresholds);
                    }

                    if (bidirMeasurement.MeasurementBA != null && bidirMeasurement.MeasurementBA.Thresholds != null)
                    {
                        MoveFiberAttenuationThresholds(bidirMeasurement.MeasurementBA.Thresholds);
                    }
                }
            }
        }

        /// <summary>
        /// Only touches thresholds where the include flag was not read from the file. For those,
        /// the section attenuation settings are copied into the dynamic loss budget, and then the
        /// section setting is disabled and reset. Example: Applicable true and Fail 0.4 become
        /// Include true and budget 0.4, then Applicable false and Fail set to the configured
        /// default.
        /// </summary>
        void MoveFiberAttenuationThresholds(Thresholds thresholds)
        {
            DefaultValues defaultValues = Context.Get<IOlmTestConfigurationService>().DefaultValues;

            foreach (BasicThreshold bt in thresholds.Otdr)
            {
                if (bt.FiberSectionAttenuation != null && !bt.IsIncludeFiberAttenuationInDynamicLossBudgetLoaded)
                {
                    bt.IncludeFiberAttenuationInDynamicLossBudget = bt.FiberSectionAttenuation.Applicable;
                    bt.FiberAttenuationDynamicLossBudget = bt.FiberSectionAttenuation.Fail;
                    bt.FiberSectionAttenuation.Applicable = false;
                    bt.FiberSectionAttenuation.Fail = defaultValues.DefaultFiberAttenuation;
                }
            }
        }

        /// <summary>
        /// Read through the service on each access, so it always reflects the service's current
        /// preferences object.
        /// </summary>
        OlmPreferences Preferences
        {
            get { return preferencesService.Preferences; }
        }
    }
}
