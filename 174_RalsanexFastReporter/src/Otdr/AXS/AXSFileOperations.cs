/*
 * Loads and saves AXS measurement files through OtdrOlmStorage, wrapping the loaded OlmData in an
 * AxsTestFile that the rest of the reporter works with. Loading either reuses the OlmData already
 * held by a given test file or reads one measurement from disk. It reports the outcome as a
 * LoadFileResult instead of throwing.
 */
using System;
using System.Collections.Generic;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.Olm;

namespace Ralsanex.FastReporter.Otdr.AXS
{
    public static class AxsFileOperations
    {
        /// <summary>
        /// The ref test file is replaced whenever the AxsTestFile constructor is reached, including
        /// when the result is RecognizedInvalid because it holds no measurements.
        /// </summary>
        internal static LoadFileResult LoadAxsFile(string fileName, MeasurementDirection fileDirection, ref ITestFile testFile)
        {
            try
            {
                OlmData olmData;
                if (testFile != null)
                {
                    // A test file whose reader object is not OlmData yields null here and is
                    // reported invalid below.
                    olmData = testFile.DataReaderObject as OlmData;
                }
                else
                {
                    OlmMeasurement newOlmData = new OtdrOlmStorage().Otdr.LoadOlmMeasurement(fileName);
                    if (newOlmData == null)
                    {
                        return LoadFileResult.RecognizedInvalid;
                    }
                    else
                    {
                        olmData = new OlmData();
                        olmData.OlmMeasures.Add(newOlmData);
                    }
                }

                if (olmData == null)
                {
                    return LoadFileResult.RecognizedInvalid;
                }

                testFile = new AxsTestFile(olmData, fileName);

                return testFile == null || testFile.Measurements.Count == 0 ? LoadFileResult.RecognizedInvalid : LoadFileResult.LoadedSuccessfully;
            }
            catch (System.UnauthorizedAccessException)
            {
                return LoadFileResult.InSufficientRightsToOpen;
            }
            catch
            {
                return LoadFileResult.RecognizedInvalid;
            }
        }

        /// <summary>
        /// Returns true only if the save call returns without throwing; any exception is swallowed
        /// and gives false.
        /// </summary>
        internal static bool SaveAsFile(string strNewFilePath, out List<string> saveAsFilesList, OlmMeasurement olmMeasurement)
        {
            bool isSaved = false;
            saveAsFilesList = new List<string>();

            try
            {
                OtdrOlmStorage otdrOlmStorage = new OtdrOlmStorage();
                otdrOlmStorage.Otdr.SaveOlmMeasurement(olmMeasurement, strNewFilePath, true);
                isSaved = true;
            }
            catch
            { }
            return isSaved;
        }

        /// <summary>
        /// Writes the first OlmMeasures entry back over the test file's own path, and exceptions
        /// reach the caller.
        /// </summary>
        public static void SaveAxsFile(ITestFile testFile)
        {
            new OtdrOlmStorage().Otdr.SaveOlmMeasurement(((OlmData)testFile.DataReaderObject).OlmMeasures[0], testFile.FileName, true);
        }

    }
}
