/*
 * Turns measurement files into ITestFile objects for the plug and reports each outcome as a
 * LoadFileResult instead of throwing. The path-based LoadFile reads an OlmData job from disk, or
 * reuses the job held by an existing test file, and wraps it in an OlmFile. The KeyValuePair
 * overload does the same for .tfjob jobs through OlmjobFile, merging into an existing test file
 * when one is passed. The new object comes back through the ref parameter, with PlugService
 * registered as its primary service. The other loaders always report RecognizedInvalid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.Interfaces;

using E = Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Config;
using Ralsanex.Olm;

using Ralsanex.FastReporter.iOLM.Classes;

namespace Ralsanex.FastReporter.OlmPlug.BL;

public sealed class FileServices : IFileServices
{
    /// <summary>
    /// Keeps the plug service that loaded test files are registered with and marked primary for.
    /// </summary>
    public FileServices(IPlugService plugService)
    {
        PlugService = plugService;
    }

    public IPlugService PlugService { get; }

    public E.LoadFileResult LoadFile(string filePath, E.MeasurementDirection fileDirection, ref ITestFile testFile)
    {
        OlmData? job;
        try
        {
            // A null testFile means a fresh load from filePath; otherwise the job already read
            // into the existing test file is reused and filePath is not read. On the early returns
            // below, testFile is left as the caller passed it.
            job = testFile == null
                      ? OlmStorage.Load(filePath)
                      : (OlmData)testFile.DataReaderObject;
        }
        catch (System.Runtime.InteropServices.COMException)
        {
            // Non valid xsd
            return E.LoadFileResult.RecognizedInvalid;
        }
        catch(UnauthorizedAccessException)
        {
            return E.LoadFileResult.InSufficientRightsToOpen;
        }
        catch
        {
            //Unreadable Xml file
            return E.LoadFileResult.RecognizedInvalid;
        }

        if (job == null)
        {
            return E.LoadFileResult.RecognizedInvalid;
        }

        try
        {
            bool hasPMMeasurements = job.PMMeasures.Count > 0;

            hasPMMeasurements = hasPMMeasurements && testFile == null;
            // From here the ref parameter is replaced, so an exception caught below can leave the
            // caller holding the new OlmFile rather than the original.
            testFile = testFile != null
                           ? new OlmFile(testFile)
                           : new OlmFile(job, filePath, fileDirection, false);
            ((IPartialLoad)testFile).RemoveRawData();

            // The caller gets null back, not the empty OlmFile, so no test file without
            // measurements is kept.
            if (testFile.Measurements.Count == 0)
            {
                // the file does not contains any measurements -> fail to load, even tough...
                testFile = null;
                return E.LoadFileResult.RecognizedInvalid;

            }

            if (TargetMeasurementUtility.CanCreateFtTx(BaseServiceRepository.OlmSettings,
                                                       OlmProperties.CreateInstance()))
            {
                //When create FTTX we always using forward when match bidirectional file and one file dand one directoty
                testFile.IsDirectionChangeSupported = false;
            }

            testFile.Service.Add(PlugService);
            testFile.PrimaryPlugService = PlugService;
            return hasPMMeasurements ? E.LoadFileResult.LoadedSuccessfully : E.LoadFileResult.LoadedSuccessfully;
        }
        catch
        {
            // some uncompliance measurement file
            return E.LoadFileResult.RecognizedInvalid;
        }
    }

    /// <summary>
    /// Never reloads: it returns RecognizedInvalid and leaves testFile as it was.
    /// </summary>
    public E.LoadFileResult ReloadFile(string filePath, E.MeasurementDirection fileDirection, ref ITestFile testFile)
    {
        // Not supported
        return E.LoadFileResult.RecognizedInvalid;
    }

    /// <summary>
    /// Loads a job only when filePath.Value ends in .tfjob, compared case-insensitively; the data
    /// itself is read from fileToAdd.Value.FilePath. Any other extension leaves job null and yields
    /// RecognizedInvalid.
    /// </summary>
    public E.LoadFileResult LoadFile(KeyValuePair<Guid, string> filePath,
                                     KeyValuePair<Guid, JobFileData> fileToAdd,
                                     E.MeasurementDirection fileDirection,
                                     ref ITestFile testFile)
    {
        // Starts as RecognizedInvalid so every path that does not set it reports an invalid file;
        // only the access error below survives the null-job branch.
        E.LoadFileResult loadResult = E.LoadFileResult.RecognizedInvalid;
        OlmData? job = null;

        // check file extension 
        try
        {
            if (string.Compare(Path.GetExtension(filePath.Value), ".tfjob", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                // load job
                job = OlmStorage.Load(fileToAdd.Value.FilePath);
            }
        }
        catch(UnauthorizedAccessException)
        {
            loadResult = E.LoadFileResult.InSufficientRightsToOpen;
        }
        catch
        {
            loadResult = E.LoadFileResult.RecognizedInvalid;
        }


        // Load file here
        if (job != null)
        {
            try
            {
                bool hasPMMeasurements = false;
                int measCount = 0;

                // Save how many measurements we have now before adding new ones
                if (job.PMMeasures.Count > 0)
                {
                    hasPMMeasurements = true;
                }

                hasPMMeasurements = hasPMMeasurements && testFile == null;

                if (testFile != null)
                {
                    // Count taken before merging, so an equal count afterwards means the job added
                    // nothing; with no existing test file it stays 0.
                    measCount = testFile.Measurements.Count;
                    testFile = new OlmjobFile(testFile, filePath.Key, fileToAdd, job);
                }
                else
                {
                    testFile = new OlmjobFile(job, filePath.Key, fileToAdd, filePath.Value, fileDirection);
                }
                
                // Example: 4 measurements before and 4 after are reported as loaded, but the FTTX
                // and plug-service steps are skipped; 4 before and 6 after take the else branch,
                // which runs them. A fresh load with any measurements always takes the else branch
                // because measCount is 0.
                if (testFile.Measurements.Count == 0)
                {
                    // the file does not contains any measurements -> fail to load, even tough...
                    testFile = null;
                    loadResult = E.LoadFileResult.RecognizedInvalid;
                }
                else if (testFile.Measurements.Count == measCount)
                {
                    // If the measurements match count did not change, it means that we didn't find any new matching one
                    loadResult = E.LoadFileResult.LoadedSuccessfully;
                }
                else
                {
                    loadResult = hasPMMeasurements ? E.LoadFileResult.LoadedSuccessfully : E.LoadFileResult.LoadedSuccessfully;
                    if (TargetMeasurementUtility.CanCreateFtTx(BaseServiceRepository.OlmSettings,
                                                               OlmProperties.CreateInstance()))
                    {
                        //When create FTTX we always using forward when match bidirectional file and one file dand one directoty
                        testFile.IsDirectionChangeSupported = false;
                    }

                    // Prevents adding the service twice when the test file already lists it.
                    if (!testFile.Service.Contains(PlugService))
                    {
                        testFile.Service.Add(PlugService);
                    }

                    testFile.PrimaryPlugService = PlugService;
                }
            }
            catch
            {
                // some uncompliance measurement file
                loadResult = E.LoadFileResult.RecognizedInvalid;
            }

        }
        else
        {
            // Keeps an access-denied result from the load attempt; every other null job, including
            // a wrong extension, becomes RecognizedInvalid.
            if (loadResult != E.LoadFileResult.InSufficientRightsToOpen)
            {
                loadResult = E.LoadFileResult.RecognizedInvalid;
            }
        }

        return loadResult;
    }

    /// <summary>
    /// Returns RecognizedInvalid for any input and never changes testFile.
    /// </summary>
    public E.LoadFileResult LoadFile(string jobPath, string jobId, string jobName, TestPointInformation testPointInformation, ref ITestFile testFile)
    {
        return E.LoadFileResult.RecognizedInvalid;
    }

    public void MergeMeasurements(List<IMeasurement> measurements)
    {}
}
