using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using static FastReporter.BL.HelperClasses.ExtensionMethods;
using static FastReporter.BL.HelperClasses.MimeDetect;
using static FastReporter.BL.PlugOperations.PlugOperationServices;

namespace FastReporter.BL.FileManager;

public static partial class FileOperations
{
    /// <summary>
    /// MIME types accepted by OpenFile. The generic binary and unknown types are included, so the
    /// plugs rather than detection decide most formats.
    /// </summary>
    private static readonly List<string>
        AllowedMimeTypes = new()
        {
            "application/octet-stream",
            "text/xml",
            "application/json",
            "text/plain",
            "application/x-zip-compressed",
            "application/x-gzip-compressed",
            "application/x-gzip",
            "unknown/unknown"
        };

    /// <summary>
    /// Opens the specified files
    /// </summary>
    /// <param name="filesDictionary">The files dictionary.</param>
    /// <param name="alreadyOpenFiles">The already open files.</param>
    /// <param name="shouldLoadWithOtherPlugs">if set to <c>true</c> [should load with other plugs].</param>
    /// <param name="allPlugs">All the available plugs.</param>
    /// <param name="cts">The cancellation Token source</param>
    /// <returns>The newly added test files.</returns>
    public static List<ITestFile> OpenFiles(Dictionary<string, MeasurementDirection> filesDictionary,
        List<string> alreadyOpenFiles, bool shouldLoadWithOtherPlugs, List<IPlugService> allPlugs,
        CancellationTokenSource cts)
    {
        var newFilesAdded = new List<ITestFile>();
        if (filesDictionary.Count == 0) return new List<ITestFile>();

        var possibleCancellation = new ParallelOptions
        {
            CancellationToken = cts.Token
        };

        try
        {
            // Parallel.ForEach throws OperationCanceledException on cancellation. The outer catch
            // then empties the result.
            Parallel.ForEach(filesDictionary, possibleCancellation, fileToOpen =>
            {
                try
                {
                    // Empty paths are skipped without producing any result entry.
                    if (string.IsNullOrEmpty(fileToOpen.Key)) return;
                    var testFileToAdd = OpenFile(fileToOpen.Key, fileToOpen.Value, alreadyOpenFiles,
                        shouldLoadWithOtherPlugs, allPlugs).testFile;
                    // After cancellation each worker clears the shared list under its lock.
                    // Workers that finish later may still find it emptied.
                    if (cts.IsCancellationRequested)
                    {
                        lock (newFilesAdded)
                            newFilesAdded.Clear();
                        return;
                    }

                    // Files that loaded with no measurements are not returned.
                    if (testFileToAdd?.Measurements.Count > 0)
                        lock (newFilesAdded)
                            newFilesAdded.Add(testFileToAdd);
                }
                catch
                {
                }
            });
        }
        catch
        {
            newFilesAdded.Clear();
        }

        return newFilesAdded;
    }

    /// <summary>
    /// Opens the files.
    /// </summary>
    /// <param name="listOfFiles">The list of files.</param>
    /// <param name="measurementDirection">The measurement direction.</param>
    /// <param name="alreadyOpenFiles">The already open files.</param>
    /// <param name="shouldLoadWithOtherPlugs">if set to <c>true</c> [should load with other plugs].</param>
    /// <param name="allPlugs">All the available plugs.</param>
    /// <param name="cts">The cancellation token source.</param>
    /// <returns>Returns the parsed files.</returns>
    public static (List<ITestFile> filesAdded, Dictionary<LoadFileResult, List<string>> loadFileResultsDictionary,
            Dictionary<string, List<string>> errorMessagesDictionary) OpenFiles(List<string> listOfFiles,
            MeasurementDirection measurementDirection, List<string> alreadyOpenFiles,
            bool shouldLoadWithOtherPlugs, List<IPlugService> allPlugs,
            CancellationTokenSource cts)
    {
        var newFilesAdded = new List<ITestFile>();
        var loadFileResultsDictionary = new Dictionary<LoadFileResult, List<string>>();
        var errorMessagesDictionary = new Dictionary<string, List<string>>();

        if (!listOfFiles.Any()) return (newFilesAdded, loadFileResultsDictionary, errorMessagesDictionary);

        var possibleCancellation = new ParallelOptions
        {
            CancellationToken = cts.Token
        };

        try
        {
            Parallel.ForEach(listOfFiles, possibleCancellation, fileName =>
            {
                try
                {
                    if (string.IsNullOrEmpty(fileName)) return;
                    var (testFileToAdd, loadFileResult, errorMessage) = OpenFile(fileName,
                        measurementDirection,
                        alreadyOpenFiles,
                        shouldLoadWithOtherPlugs, allPlugs);

                    if (cts.IsCancellationRequested)
                    {
                        lock (newFilesAdded)
                            newFilesAdded.Clear();
                        lock (loadFileResultsDictionary)
                            loadFileResultsDictionary.Clear();
                        lock (errorMessagesDictionary)
                            errorMessagesDictionary.Clear();

                        return;
                    }

                    // Each worker writes to a different shared dictionary, so each one has its own
                    // lock. An empty error message is still recorded as a key.
                    lock (loadFileResultsDictionary)
                        loadFileResultsDictionary.AddToValueList(loadFileResult, fileName);
                    lock (errorMessagesDictionary)
                        errorMessagesDictionary.AddToValueList(errorMessage, fileName);

                    if (testFileToAdd?.Measurements.Count > 0)
                        lock (newFilesAdded)
                            newFilesAdded.Add(testFileToAdd);
                }
                catch
                {
                    // Any exception inside a file's load marks only that file as failed, and the
                    // other files continue.
                    lock (loadFileResultsDictionary)
                        loadFileResultsDictionary.AddToValueList(LoadFileResult.UnrecognizedFile, fileName);
                }
            });
        }
        catch
        {
            newFilesAdded.Clear();
            loadFileResultsDictionary.Clear();
            errorMessagesDictionary.Clear();
            // A failure of the whole loop, including cancellation, reports every requested file as
            // LoadFailed.
            loadFileResultsDictionary.Add(LoadFileResult.UnrecognizedFile, listOfFiles);
        }

        return (newFilesAdded, loadFileResultsDictionary, errorMessagesDictionary);
    }

    /// <summary>
    /// Reloads the files.
    /// </summary>
    /// <param name="listOfFiles">The list of files.</param>
    /// <param name="measurementDirection">The measurement direction.</param>
    /// <param name="cts">The cancellation token source.</param>
    /// <returns>Returns the new test files added.</returns>
    public static List<ITestFile> ReloadFiles(List<ITestFile> listOfFiles, MeasurementDirection measurementDirection,
        CancellationTokenSource cts)
    {
        var newFilesAdded = new List<ITestFile>();
        if (!listOfFiles.Any()) return newFilesAdded;

        var possibleCancellation = new ParallelOptions
        {
            CancellationToken = cts.Token
        };

        try
        {
            Parallel.ForEach(listOfFiles, possibleCancellation, fileToReload =>
            {
                try
                {
                    if (fileToReload == null) return;
                    var testFile = ReloadFile(fileToReload, measurementDirection);
                    // A cancelled reload drops this file's result but keeps the files already
                    // collected.
                    if (cts.IsCancellationRequested) return;
                    if (testFile?.Measurements.Count > 0)
                        lock (newFilesAdded)
                            newFilesAdded.Add(testFile);
                }
                catch
                {
                }
            });
        }
        catch
        {
            newFilesAdded.Clear();
        }

        return newFilesAdded;
    }

    /// <summary>
    /// Opens the file.
    /// </summary>
    /// <param name="fileName">Name of the file.</param>
    /// <param name="measurementDirection">The measurement direction.</param>
    /// <param name="alreadyOpenFiles">The already open files.</param>
    /// <param name="shouldLoadWithOtherPlugs">if set to <c>true</c> [should load with other plugs].</param>
    /// <param name="allPlugs">All the available plugs.</param>
    /// <returns>Returns the opened file.</returns>
    public static (ITestFile? testFile, LoadFileResult loadFileResult, string errorMessage) OpenFile(string fileName,
        MeasurementDirection measurementDirection, List<string> alreadyOpenFiles, bool shouldLoadWithOtherPlugs,
        List<IPlugService> allPlugs)
    {
        // The match is exact and case-sensitive on the path string, so the same file with
        // different casing will load again.
        if (alreadyOpenFiles.Contains(fileName)) return (null, LoadFileResult.AlreadyOpened, string.Empty);
        if (!File.Exists(fileName)) return (null, LoadFileResult.UnrecognizedFile, string.Empty);

        try
        {
            var mimeType = GetMimeFromFile(fileName);
            // An empty or null MIME result is let through, so only a detected disallowed type is
            // rejected.
            if (!string.IsNullOrEmpty(mimeType) && !AllowedMimeTypes.Contains(mimeType))
                return (null, LoadFileResult.RecognizedInvalid, string.Empty);

            var (testFile, loadFileResult) =
                LoadFile(fileName, measurementDirection, shouldLoadWithOtherPlugs, allPlugs);
            return (testFile, loadFileResult, string.Empty);
        }
        catch (FileNotFoundException exception)
        {
            // Only FileNotFoundException is caught here. This covers a file deleted between the
            // existence check and the read. Other exceptions reach the caller.
            return (null, LoadFileResult.UnrecognizedFile, exception.Message);
        }
    }

    /// <summary>
    /// Reloads the file.
    /// </summary>
    /// <param name="fileToReload">The file to reload.</param>
    /// <param name="measurementDirection">The measurement direction.</param>
    /// <returns>Returns the reloaded file.</returns>
    private static ITestFile? ReloadFile(ITestFile fileToReload, MeasurementDirection measurementDirection)
    {
        if (fileToReload.Service == null) return null;
        ITestFile? testFile = null;
        // Every service attached to the file reloads into the same ref variable, so each one can
        // add to the test file built by the previous one. A file with no services reloads to null.
        foreach (var plugService in fileToReload.Service)
            plugService.FileServices.ReloadFile(fileToReload.FileName, measurementDirection, ref testFile);

        return testFile;
    }

    /// <summary>
    /// Loads the file.
    /// </summary>
    /// <param name="fileName">The file name.</param>
    /// <param name="measurementDirection">The measurement direction.</param>
    /// <param name="shouldLoadWithOtherPlugs">if set to <c>true</c> [should load with other plugs].</param>
    /// <param name="allPlugs">All the available plugs.</param>
    /// <returns>Returns the loaded file.</returns>
    private static (ITestFile? testFile, LoadFileResult loadFileResult)
        LoadFile(string fileName, MeasurementDirection measurementDirection,
            bool shouldLoadWithOtherPlugs, List<IPlugService> allPlugs)
    {
        ITestFile? testFile = null;
        var plugServices = GetPlugBySupportedFileExtension(Path.GetExtension(fileName));
        var loadFileResult = LoadFileUsingApplicablePlugs(fileName, measurementDirection, ref testFile, plugServices);
        // An encrypted file is never handed to other plugs, and any partial test file is
        // discarded.
        if (loadFileResult is LoadFileResult.InSufficientRightsToOpen)
            return (null, loadFileResult);
        // Fallback is skipped when it is turned off, or when the applicable plugs gave a result
        // other than PartiallyLoaded and produced at least one measurement. Precedence: && binds
        // before ||, so a PartiallyLoaded result always reaches the fallback when it is enabled. A
        // Success with zero measurements also falls through to the other plugs.
        if (!shouldLoadWithOtherPlugs || loadFileResult != LoadFileResult.PartiallyLoaded && testFile != null &&
            testFile.Measurements.Count > 0) return (testFile, loadFileResult);


        var fallBackLoadFileResult =
            TryToLoadFileUsingOtherPlugs(fileName, measurementDirection, ref testFile, plugServices,
                allPlugs);

        // The result merges the first attempt with the fallback, so a PartiallyLoaded first pass
        // can still be reported alongside what the other plugs achieved.
        return (testFile, GetLoadFileResult(loadFileResult, fallBackLoadFileResult));
    }

    /// <summary>
    /// Loads the local job file.
    /// </summary>
    /// <param name="jobPath">The job path.</param>
    /// <param name="localJobInformation">The local job information.</param>
    /// <param name="allPlugs">All the available plugs.</param>
    /// <param name="cts">The cancellation token source.</param>
    /// <returns>Returns the local job file.</returns>
    public static ITestFile? LoadLocalJobFile(string jobPath, LocalJobInformation localJobInformation,
        List<IPlugService> allPlugs, CancellationTokenSource cts)
    {
        ITestFile? briefTestFile = null;
        try
        {
            foreach (var testPoint in localJobInformation.TestPoints)
            {
                var plugServicesForAttachment =
                    GetPlugBySupportedFileExtension(Path.GetExtension(testPoint.AttachFileName));
                // The extension lookup may return null. An empty list lets the Union below work.
                plugServicesForAttachment ??= new List<IPlugService>();
                var plugServicesForBrief =
                    GetPlugBySupportedFileExtension(Path.GetExtension(testPoint.BriefFileName)) ??
                    new List<IPlugService>();

                // Union removes plugs that match both the attachment and the brief extension, so
                // no plug is tried twice for one point.
                var allPlugServices = plugServicesForAttachment.Union(plugServicesForBrief).ToList();

                var loadFileResult =
                    LoadFileUsingApplicablePlugs(jobPath, localJobInformation.JobId, localJobInformation.JobName,
                        testPoint, ref briefTestFile,
                        allPlugServices);

                // Cancellation or an encrypted test point abandons the whole job, not just this
                // point.
                if (cts.IsCancellationRequested || loadFileResult == LoadFileResult.InSufficientRightsToOpen)
                {
                    briefTestFile = null;
                    break;
                }

                // LoadFailed and PartiallyLoaded always go on to the other plugs. Any other result
                // goes there only if the file is still null.
                switch (loadFileResult)
                {
                    case LoadFileResult.UnrecognizedFile:
                    case LoadFileResult.PartiallyLoaded:
                        break;
                    default:
                        if (briefTestFile != null) continue;
                        break;
                }

                TryToLoadFileUsingOtherPlugs(jobPath, localJobInformation.JobId, localJobInformation.JobName,
                    testPoint,
                    ref briefTestFile, allPlugServices, allPlugs);
            }
        }
        catch
        {
            // Any exception discards the whole job, including points that loaded earlier.
            return null;
        }

        return briefTestFile;
    }

    /// <summary>
    /// Loads the test flow job.
    /// </summary>
    /// <param name="filePath">The file path.</param>
    /// <param name="filesToLoad">The files to load.</param>
    /// <param name="allPlugs">The services related to plugs</param>
    /// <param name="cts">The cancellation token source.</param>
    /// <returns>Returns the test flow file.</returns>
    public static ITestFile? LoadTestFlowJob(KeyValuePair<Guid, string> filePath,
        Dictionary<Guid, JobFileData> filesToLoad,
        List<IPlugService> allPlugs, CancellationTokenSource cts)
    {
        ITestFile? testFlowFile = null;

        try
        {
            foreach (var testFlowFileToAdd in filesToLoad)
            {
                if (cts.IsCancellationRequested) break;
                var plugServices = GetPlugBySupportedFileExtension(Path.GetExtension(testFlowFileToAdd.Value.FilePath));
                var loadFileResult =
                    LoadFileUsingApplicablePlugs(filePath, testFlowFileToAdd, MeasurementDirection.None, ref testFlowFile,
                        plugServices);
                if (cts.IsCancellationRequested)
                {
                    testFlowFile = null;
                    break;
                }

                // An encrypted file resets the flow file, but the loop continues. Later files
                // start again from null, so files loaded before it are lost.
                if (loadFileResult == LoadFileResult.InSufficientRightsToOpen)
                {
                    testFlowFile = null;
                    continue;
                }

                switch (loadFileResult)
                {
                    case LoadFileResult.UnrecognizedFile:
                    case LoadFileResult.PartiallyLoaded:
                        break;
                    default:
                        if (testFlowFile != null) continue;
                        break;
                }

                // The fallback excludes only the plugs matched by this file's extension.
                TryToLoadFileUsingOtherPlugs(filePath, testFlowFileToAdd, MeasurementDirection.None,
                    ref testFlowFile, plugServices,
                    allPlugs);
            }
        }
        catch
        {
            //Ignored
        }

        return testFlowFile;
    }

    /// <summary>
    /// Loads the file using the plugs that support it.
    /// </summary>
    /// <param name="fileName">The file name.</param>
    /// <param name="measurementDirection">The measurement direction.</param>
    /// <param name="testFile">The loaded test file.</param>
    /// <param name="plugServices">The applicable plugs.</param>
    /// <returns>Returns the result of the load.</returns>
    public static LoadFileResult LoadFileUsingApplicablePlugs(string fileName, MeasurementDirection measurementDirection,
        ref ITestFile? testFile, List<IPlugService> plugServices)
    {
        if (plugServices == null) return LoadFileResult.UnrecognizedFile;

        var loadFileResult = LoadFileResult.UnrecognizedFile;
        var loadFileResults = new List<LoadFileResult>();
        foreach (var plugService in plugServices.Where(plugService => plugService != null))
        {
            loadFileResult = plugService.FileServices.LoadFile(fileName, measurementDirection, ref testFile);
            loadFileResults.Add(loadFileResult);
            // The loop stops at the first Success or PossiblyEncrypted. Otherwise every applicable
            // plug gets a chance to add to the same test file through ref.
            if (loadFileResult is LoadFileResult.InSufficientRightsToOpen or LoadFileResult.LoadedSuccessfully) break;
        }

        // PossiblyEncrypted clears anything an earlier plug had added.
        if (loadFileResult == LoadFileResult.InSufficientRightsToOpen)
        {
            testFile = null;
            return LoadFileResult.InSufficientRightsToOpen;
        }

        // Success wins over PartiallyLoaded, which wins over the last plug's result. For example,
        // results [PartiallyLoaded, LoadFailed] give PartiallyLoaded. An empty or null list gives
        // LoadFailed.
        if (loadFileResults.Contains(LoadFileResult.LoadedSuccessfully)) return LoadFileResult.LoadedSuccessfully;
        if (loadFileResults.Contains(LoadFileResult.PartiallyLoaded)) return LoadFileResult.PartiallyLoaded;
        return loadFileResult;
    }

    /// <summary>
    /// Loads the test point of a local job using the plugs that support it.
    /// </summary>
    /// <param name="jobPath">The job path.</param>
    /// <param name="jobId">The job id.</param>
    /// <param name="jobName">The job name.</param>
    /// <param name="testPointInformation">The test point information.</param>
    /// <param name="testFile">The loaded test file.</param>
    /// <param name="plugServices">The applicable plugs.</param>
    /// <returns>Returns the result of the load.</returns>
    private static LoadFileResult LoadFileUsingApplicablePlugs(string jobPath, string jobId, string jobName,
        TestPointInformation testPointInformation, ref ITestFile? testFile, List<IPlugService> plugServices)
    {
        if (plugServices == null) return LoadFileResult.UnrecognizedFile;

        var loadFileResult = LoadFileResult.UnrecognizedFile;
        var loadFileResults = new List<LoadFileResult>();
        foreach (var plugService in plugServices.Where(plugService => plugService != null))
        {
            loadFileResult =
                plugService.FileServices.LoadFile(jobPath, jobId, jobName, testPointInformation, ref testFile);
            loadFileResults.Add(loadFileResult);
            if (loadFileResult is LoadFileResult.InSufficientRightsToOpen or LoadFileResult.LoadedSuccessfully) break;
        }

        if (loadFileResult == LoadFileResult.InSufficientRightsToOpen)
        {
            testFile = null;
            return LoadFileResult.InSufficientRightsToOpen;
        }

        if (loadFileResults.Contains(LoadFileResult.LoadedSuccessfully)) return LoadFileResult.LoadedSuccessfully;
        if (loadFileResults.Contains(LoadFileResult.PartiallyLoaded)) return LoadFileResult.PartiallyLoaded;
        return loadFileResult;
    }

    /// <summary>
    /// Loads a file of a test flow job using the plugs that support it.
    /// </summary>
    /// <param name="filePath">The file path.</param>
    /// <param name="fileToAdd">The file to add.</param>
    /// <param name="measurementDirection">The measurement direction.</param>
    /// <param name="testFile">The loaded test file.</param>
    /// <param name="plugServices">The applicable plugs.</param>
    /// <returns>Returns the result of the load.</returns>
    private static LoadFileResult LoadFileUsingApplicablePlugs(KeyValuePair<Guid, string> filePath,
        KeyValuePair<Guid, JobFileData> fileToAdd, MeasurementDirection measurementDirection,
        ref ITestFile? testFile, List<IPlugService> plugServices)
    {
        if (plugServices == null) return LoadFileResult.UnrecognizedFile;

        var loadFileResult = LoadFileResult.UnrecognizedFile;
        var loadFileResults = new List<LoadFileResult>();
        foreach (var plugService in plugServices.Where(plugService => plugService != null))
        {
            loadFileResult =
                plugService.FileServices.LoadFile(filePath, fileToAdd, measurementDirection, ref testFile);
            loadFileResults.Add(loadFileResult);
            if (loadFileResult is LoadFileResult.InSufficientRightsToOpen or LoadFileResult.LoadedSuccessfully) break;
        }

        if (loadFileResult == LoadFileResult.InSufficientRightsToOpen)
        {
            testFile = null;
            return LoadFileResult.InSufficientRightsToOpen;
        }

        if (loadFileResults.Contains(LoadFileResult.LoadedSuccessfully)) return LoadFileResult.LoadedSuccessfully;
        if (loadFileResults.Contains(LoadFileResult.PartiallyLoaded)) return LoadFileResult.PartiallyLoaded;
        return loadFileResult;
    }

    /// <summary>
    /// Tries to load the file using the other plugs.
    /// </summary>
    /// <param name="fileName">The file name.</param>
    /// <param name="measurementDirection">The measurement direction.</param>
    /// <param name="testFile">The loaded test file.</param>
    /// <param name="plugsToExclude">The plugs to exclude.</param>
    /// <param name="allPlugs">All the available plugs.</param>
    /// <returns>Returns the result of the load.</returns>
    public static LoadFileResult TryToLoadFileUsingOtherPlugs(string fileName,
        MeasurementDirection measurementDirection, ref ITestFile? testFile, List<IPlugService> plugsToExclude,
        List<IPlugService> allPlugs)
    {
        var loadFileResults = new List<LoadFileResult>();
        var requiredPlugs = GetRequiredPlugs(allPlugs, plugsToExclude, ref testFile);
        // A test file that already holds measurements from the first pass counts as a partial
        // load, so the merged result reflects it even if every remaining plug fails.
        if (testFile?.Measurements is { Count: > 0 }) loadFileResults.Add(LoadFileResult.PartiallyLoaded);

        foreach (var plugService in requiredPlugs)
        {
            var loadFileResult = plugService.FileServices.LoadFile(fileName, measurementDirection, ref testFile);
            // LoadFailed and duplicate results are dropped, so the list holds only distinct
            // outcomes that some plug actually reached.
            if (loadFileResult != LoadFileResult.UnrecognizedFile && !loadFileResults.Contains(loadFileResult))
                loadFileResults.Add(loadFileResult);
            if (loadFileResult == LoadFileResult.LoadedSuccessfully) break;
        }

        // NotSupported from plugs that cannot read this format is removed, so it never decides the
        // combined result.
        loadFileResults.Remove(LoadFileResult.NotSupportedOn64BitBuild);
        return GetLoadFileResult(loadFileResults.ToArray());
    }

    /// <summary>
    /// Tries to load the test point of a local job using the other plugs.
    /// </summary>
    /// <param name="jobPath">The job path.</param>
    /// <param name="jobId">The job id.</param>
    /// <param name="jobName">The job name.</param>
    /// <param name="testPointInformation">The test point information.</param>
    /// <param name="testFile">The loaded test file.</param>
    /// <param name="plugsToExclude">The plugs to exclude.</param>
    /// <param name="allPlugs">All the available plugs.</param>
    private static void TryToLoadFileUsingOtherPlugs(string jobPath, string jobId, string jobName,
        TestPointInformation testPointInformation, ref ITestFile? testFile, List<IPlugService> plugsToExclude,
        List<IPlugService> allPlugs)
    {
        foreach (var plugService in GetRequiredPlugs(allPlugs, plugsToExclude, ref testFile))
            if (plugService.FileServices.LoadFile(jobPath, jobId, jobName, testPointInformation, ref testFile) ==
                LoadFileResult.LoadedSuccessfully)
                return;
    }

    /// <summary>
    /// Tries to load a file of a test flow job using the other plugs.
    /// </summary>
    /// <param name="filePath">The file path.</param>
    /// <param name="fileToAdd">The file to add.</param>
    /// <param name="measurementDirection">The measurement direction.</param>
    /// <param name="testFile">The loaded test file.</param>
    /// <param name="plugsToExclude">The plugs to exclude.</param>
    /// <param name="allPlugs">All the available plugs.</param>
    private static void TryToLoadFileUsingOtherPlugs(KeyValuePair<Guid, string> filePath,
        KeyValuePair<Guid, JobFileData> fileToAdd, MeasurementDirection measurementDirection,
        ref ITestFile? testFile, List<IPlugService> plugsToExclude, List<IPlugService> allPlugs)
    {
        foreach (var plugService in GetRequiredPlugs(allPlugs, plugsToExclude, ref testFile))
            if (plugService.FileServices.LoadFile(filePath, fileToAdd, measurementDirection, ref testFile) ==
                LoadFileResult.LoadedSuccessfully)
                return;
    }

    /// <summary>
    /// Gets the plugs that should be tried next.
    /// </summary>
    /// <param name="allPlugs">All the available plugs.</param>
    /// <param name="plugsToExclude">The plugs to exclude.</param>
    /// <param name="testFile">The test file loaded so far.</param>
    /// <returns>Returns the plugs to try.</returns>
    private static List<IPlugService> GetRequiredPlugs(List<IPlugService> allPlugs,
        List<IPlugService> plugsToExclude, ref ITestFile? testFile)
    {
        // With nothing loaded yet, every plug except the excluded ones is tried. Once measurements
        // exist, only plugs that share an extension with the first service of the loaded file are
        // tried. This keeps further measurements compatible with what is already loaded.
        if (testFile == null || testFile.Measurements.Count == 0) return GetPlugs(allPlugs, plugsToExclude);

        // Service[0] is assumed to be present whenever Measurements is non-empty.
        var plugsForLoadedMeasurements = testFile.Service[0].SupportedMeasurementInfo
            .SelectMany(measurementInfo => measurementInfo.SupportedExtensions)
            .SelectMany(GetPlugBySupportedFileExtension)
            .Distinct()
            .ToList();
        return GetPlugs(plugsForLoadedMeasurements, plugsToExclude);
    }

    /// <summary>
    /// Gets the plugs without the excluded ones.
    /// </summary>
    /// <param name="allPlugs">All the available plugs.</param>
    /// <param name="plugsToExclude">The plugs to exclude.</param>
    /// <returns>Returns the remaining plugs.</returns>
    private static List<IPlugService> GetPlugs(List<IPlugService> allPlugs, List<IPlugService> plugsToExclude)
    {
        // A null exclusion list returns the caller's list itself, not a copy.
        if (plugsToExclude == null) return allPlugs;
        return allPlugs.Except(plugsToExclude).ToList();
    }
}
