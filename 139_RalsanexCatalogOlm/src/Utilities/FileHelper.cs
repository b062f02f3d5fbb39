using System;
using Ralsanex.Catalog.Olm;
using Ralsanex.Catalog.Otdr;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Bellcore;
using Ralsanex.Otdr.Globalization.Properties;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Ralsanex.Kernos;
using Ralsanex.Olm;

namespace Ralsanex.Catalog.Olm.Utilities
{
    /// <summary>
    /// Supplies helper methods to save file in all supported formats
    /// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
	public static partial class FileHelper
    {
        /// <summary>
        /// Indicates that error occurs because of insufficient otdr data
        /// </summary>
        public const String ERRORTYPE_INSUFFICIENT_OTDR_DATA = "InsufficientData";

        /// <summary>
        /// Indicates that error occurs because of incomplete acquisition
        /// </summary>
        public const String ERRORTYPE_INCOMPLETE_ACQUISITION = "InCompleteAcquisition";

        /// <summary>
        /// Indicates that error occurs because of live fiber detected
        /// </summary>
        public const String ERRORTYPE_LIVE_FIBER_DETECTED = "LiveFiberDetected";

		

        /// <summary>
        /// Loads a file from the storage location.
        /// </summary>
        /// <param name="location">the location of the file to be loaded.</param>
        /// <exception cref="System.IO.IOException">Any I/O error that occurs when retrieving data.</exception>
        /// <exception cref="InvalidDataFormatException">Signals that the loaded data of the stream is not compatible with this object.</exception>
        /// <returns></returns>
        public static OlmData Load(string location)
        {
            return Load(location, OlmStorage.PartialMode.Full);
        }

        /// <summary>
        /// Loads a file from the storage location.
        /// </summary>
        /// <param name="location">the location of the file to be loaded.</param>
        /// <param name="OlmStoragePartialMode">indicates whether partial loading shall be performed.</param>
        /// <exception cref="System.IO.IOException">Any I/O error that occurs when retrieving data.</exception>
        /// <exception cref="InvalidDataFormatException">Signals that the loaded data of the stream is not compatible with this object.</exception>
        /// <returns>returns loaded <see cref="OlmData"/> instance.</returns>
        public static OlmData Load(string location, OlmStorage.PartialMode OlmStoragePartialMode)
        {
            BenchmarkUtil.Start("Open", Path.GetFileName(location));

            // The loaded data goes through the same shared checks as the stream overload.
            OlmData olmData = OlmStorage.Load(location, OlmStoragePartialMode);
            Load(olmData);  
            
            BenchmarkUtil.Stop("Open");
            return olmData;
        }


        /// <summary>
        /// Load the file under a serialization stream.
        /// </summary>
        /// <param name="stream">The stream to use for loading the file. Must support seek operation.</param> 
        /// <exception cref="InvalidDataFormatException">Signals that the loaded data of the stream is not compatible with this object.</exception>
        /// <returns>Returns OlmData containing loaded measurements.</returns>
        public static OlmData Load(Stream stream)
        {
            if (stream == null)
            {
                // A null stream is reported as a format error rather than an
                // ArgumentNullException, so callers only need one catch.
                throw new InvalidDataFormatException();
            }

            BenchmarkUtil.Start("Open", stream.ToString());

            OlmData olmData = OlmStorage.Load(stream);
            Load(olmData);

            BenchmarkUtil.Stop("Open");
            return olmData;
        }

        private static void Load(OlmData olmData)
        {
            // The splitter service must be initialized from this data before IsOlmDataValid is
            // read. Initializing happens even when the data then turns out to be invalid.
            Context.Get<IOlmAllowedSplittersService>().Initialize(olmData);
            
            if (!olmData.IsOlmDataValid)
            {
                throw new InvalidDataFormatException();
            }
        }

        /// <summary>
        /// Save a bellcore extension file.
        /// </summary>
        /// <param name="olmDataFile">The olmDataFile located at Ralsanex.Catalog.Olm.OlmDataFile.</param>
        /// <returns>Returns true if file save successfully else false.</returns>
        /// <exception cref="ArgumentException">An empty string is not a valid file name</exception>
        /// <exception cref="System.UnauthorizedAccessException">The caller does not have the required permission.</exception>
        /// <exception cref="System.IO.IOException">An I/O error occurs.</exception>
        public static bool SaveBellcore(OlmDataFile olmDataFile, bool overwrite, LocationsDirection direction)
        {
            FileFormat fileFormat = FileFormat.DorlerexBellcore200;
            
            BenchmarkUtil.Start("Save", Path.GetFileName(olmDataFile.Filename), fileFormat.ToString());

            bool isSaved;
            // A null result, meaning no traces to export, makes the method return false without
            // writing anything.
            OtdrData otdrData = GetOtdrData(olmDataFile.OlmData,direction);
            if (otdrData != null)
            {
                BellcoreFile bellcoreFile = new BellcoreFile();
                // The sample proprietary block is stripped from every exported trace file.
                bellcoreFile.RemoveSamplesProprietaryBlock = true;

                if (overwrite)
                {
                    isSaved = SaveOtdrFile(olmDataFile.Filename, fileFormat, true, otdrData, bellcoreFile);
                }
                else
                {
                    // When overwrite is false, a free name is chosen from the wavelengths of the
                    // first unidirectional measure, or else of the first bidirectional measure. If
                    // neither has any, nothing is saved.
                    if (olmDataFile.OlmData.OlmMeasures.Count > 0 && olmDataFile.OlmData.OlmMeasures[0].WavelengthsUsed != null)
                    {
                        // The filename is cloned so that the lookup for a free name never works on
                        // the original file's name.
                        isSaved = SaveOtdrFile(ValidateFileName( (object) olmDataFile.Filename.Clone() as string, olmDataFile.OlmData.OlmMeasures[0].WavelengthsUsed), fileFormat, false, otdrData, bellcoreFile);
                    }
                    else if (olmDataFile.OlmData.OlmBidirectionalMeasures.Count > 0 && olmDataFile.OlmData.OlmBidirectionalMeasures[0].WavelengthsResults != null)
                    {
                        isSaved = SaveOtdrFile(ValidateFileName((object)olmDataFile.Filename.Clone() as string, olmDataFile.OlmData.OlmBidirectionalMeasures[0].WavelengthsResults), fileFormat, false, otdrData, bellcoreFile);
                    }
                    else
                    {
                        isSaved = false;
                    }    
                }
            }
            else
            {
                isSaved = false;
            }

            BenchmarkUtil.Stop("Save");
            return isSaved;
        }

        public static bool SaveBellCoreExactWavelength(OlmDataFile olmDataFile, LocationsDirection direction)
        {
            FileFormat fileFormat = FileFormat.DorlerexBellcore200;
            bool isSaved = false;
            OtdrData otdrData = GetOtdrData(olmDataFile.OlmData,direction);
            if (otdrData != null)
            {
                BellcoreFile bellcoreFile = new BellcoreFile();
                bellcoreFile.RemoveSamplesProprietaryBlock = true;
                // The file is always written in overwrite mode, and the save is reported as
                // successful unless an exception is thrown.
                bellcoreFile.SaveExactWavelength(otdrData, olmDataFile.Filename, fileFormat, true);

                isSaved = true;
            }

            return isSaved;
        }


        private static bool SaveOtdrFile(string filename, FileFormat fileFormat, bool overWriteExistingFile, OtdrData otdrData, BellcoreFile bellcoreFile)
        {
            // Failures arrive only as exceptions, so a return value of true just means no
            // exception occurred.
            bellcoreFile.Save(otdrData, filename, fileFormat, overWriteExistingFile);

            return true;
        }

        /// <summary>
        /// Get Bellcore filename extensions based on the OlmData
        /// <param name="olmData">the OlmData where the OTDR trace and wavelengths obtained.</param>
        /// </summary>
        /// <returns>returns the list of bellcore filename extensions.</returns>
        /// <exception cref="System.UnauthorizedAccessException">The caller does not have the required permission.</exception>
        public static List<string> GetBellcoreFilenameExtensions(OlmData olmData)
        {
            List<string> filenameExtensions = new List<string>();
            string bellcoreExtension = Resources.INVARIANT_OTDR_BELLCORE_EXTENSION_WITH_POINT;
            
            OtdrData otdrData = GetOtdrData(olmData, LocationsDirection.AToB);
            // A single pulse trace, or no trace at all, gives one plain extension. Several traces
            // give one suffixed extension per trace.
            if ((otdrData == null || otdrData.SinglePulseTraces.Count == 1))
            {
                filenameExtensions.Add(bellcoreExtension);
            }
            else
            {
                Dictionary<SinglePulseTrace, string> bellcoreFilenameSuffixes = BellcoreFile.GetBellcoreFilenameSuffix(otdrData.SinglePulseTraces);
                filenameExtensions.AddRange(bellcoreFilenameSuffixes.Values.Select(suffix => suffix + bellcoreExtension));
            }

            return filenameExtensions;
        }

        /// <summary>
        /// Tries the name as given first, then "name(2).sor", "name(3).sor" and so on, until no
        /// file for the given wavelengths exists. The loop has no upper limit.
        /// </summary>
        private static string ValidateFileName(string fileNameForValidation, double[] usedWavelength)
        {
            string path = "";
            for (int i = 1; ; i++)
            {
                if (i == 1)
                {
                    if (!BellcoreFile.ValidateFileExist(usedWavelength, fileNameForValidation))
                    {
                        path = fileNameForValidation;
                        break;
                    }
                    else
                    {
                        // Skipping ahead from i == 1 means the first numbered candidate is (2),
                        // never (1).
                        continue;
                    }
                }
                string filename = Path.ChangeExtension(fileNameForValidation, null);
                // The extension is always forced to .sor, whatever the original extension was.
                filename = string.Format(filename + "({0}).sor", i);
                if (!BellcoreFile.ValidateFileExist(usedWavelength, filename))
                {
                    path = filename;
                    break;
                }
            }

            return path;
        }

        private static bool SaveOtdrFileWithExactWavelength(String filename, FileFormat fileFormat, bool overWriteExistingFile, OtdrData otdrData, BellcoreFile bellcoreFile)
        {

            bellcoreFile.SaveExactWavelength(otdrData, filename, fileFormat, overWriteExistingFile);

            return true;
        }

        /// <summary>
        /// Get OtdrData from the OlmData
        /// </summary>
        /// <returns>returns the otdr data.</returns>
        public static OtdrData GetOtdrData(OlmData olmData,LocationsDirection direction)
        {
            OtdrData otdrData = null;

            String reason;
            if (olmData != null && ContainsOtdrTraces(olmData, out reason))
            {
                if (olmData.OlmMeasures.Count > 0)
                {
                    // Unidirectional measures take precedence. Only the first measure is exported,
                    // and the direction argument is ignored in that case.
                    otdrData = olmData.OlmMeasures[0].ConvertToOtdrData(true);

                    foreach (PMMeasure p in olmData.PMMeasures)
                    {
                        // The PM measures are cloned so that changes to the exported data leave
                        // the source measurement untouched.
                        otdrData.PMMeasures.Add(p.Clone() as PMMeasure);
                    }
                }
                else if (olmData.OlmBidirectionalMeasures.Count > 0)
                {

                    otdrData = olmData.OlmBidirectionalMeasures[0].ConvertToOtdrData(direction);
                }   
            }

            //Remove the sum
            if (otdrData != null)
            {
                // Summed sample arrays are cleared on the converted copy, so they are not written
                // to the export.
                foreach (SinglePulseTrace singlePulseTrace in otdrData.SinglePulseTraces)
                {
                    foreach (AcquisitionData acquisitiondata in singlePulseTrace.AcquisitionDatas)
                    {
                       acquisitiondata.SummedOffsetSamples = null;
                       acquisitiondata.SummedSamples = null;
                       acquisitiondata.SummedAdditionalSamples = null;
                       acquisitiondata.SummedInternalSamples = null;
                    }
                }
            }

            return otdrData;
        }

       

        /// <summary>
        /// Whether the data holds OTDR traces to export: its first measure, or both directions of
        /// its first bidirectional measure, completed with reporting traces. Otherwise reason
        /// names the error type.
        /// </summary>
        public static bool ContainsOtdrTraces(OlmData olmData, out String reason)
        {
            reason = ERRORTYPE_INSUFFICIENT_OTDR_DATA;
            if (olmData.OlmMeasures.Count > 0)
            {
                reason = GetOlmMeassurmentErrorMessage(olmData.OlmMeasures[0]);
            }
            else if (olmData.OlmBidirectionalMeasures.Count > 0)
            {
                reason = GetOlmMeassurmentErrorMessage(olmData.OlmBidirectionalMeasures[0].MeasurementAB);
                if (reason.Length == 0)
                {
                    reason = GetOlmMeassurmentErrorMessage(olmData.OlmBidirectionalMeasures[0].MeasurementBA);
                }
            }
            return reason.Length == 0;
        }

        private static String GetOlmMeassurmentErrorMessage(OlmMeasurement olmMeasurement)
        {
			String errMessage = string.Empty;
			// The order sets precedence: a reflective event is reported as a live fiber before any
			// other incomplete status. An empty string means no error.
			if (olmMeasurement.CompletionStatus == CompletionStatus.ReflectiveEvent)
			{
				errMessage = ERRORTYPE_LIVE_FIBER_DETECTED;
			}
			else if(olmMeasurement.CompletionStatus != CompletionStatus.Completed)
			{
				errMessage = ERRORTYPE_INCOMPLETE_ACQUISITION;
			}
			else if (olmMeasurement.ReportingTraces.Count == 0)
			{
				errMessage = ERRORTYPE_INSUFFICIENT_OTDR_DATA;
			}
          
            return errMessage;
        }

        /// <summary>
        /// Get the default data path for current user. Create the directory if not exists
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultDataPath()
        {
            // The folder is created on demand, so the returned path always exists unless the
            // creation throws.
            String fileLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Constants.OLM_FOLDER);
            if (!Directory.Exists(fileLocation))
            {
                Directory.CreateDirectory(fileLocation);
            }

            return fileLocation;
        }

        /// <summary>
        /// Get the default custom element image path. Create the directory if not exists
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultCustomElementImagePath()
        {
            String fileLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), Constants.CUSTOM_IMAGE_FOLDER);
            if (!Directory.Exists(fileLocation))
            {
                Directory.CreateDirectory(fileLocation);
            }

            return fileLocation;
        }



    }
}
