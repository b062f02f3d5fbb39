using System;
using System.Collections.Generic;
using Ralsanex.FastReporter.CdPlug.Classes;
using Ralsanex.FastReporter.CdPlug.Classes.BgScanFileReader;
using Ralsanex.FastReporter.CDPlug.Classes;
using Ralsanex.FastReporter.CdPlug.Reference;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using SedaXFile = Ralsanex.FastReporter.CdPlug.Classes.SedaXFile;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Optical.FileConverter;
using Ralsanex.Seda;
using ResourceLib = Ralsanex.FastReporter.Common.Resources;
using Ralsanex.FastReporter.Common.Resources;
using System.Resources;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.CdPmd;
using App = Ralsanex.Kernos.Optical;

namespace Ralsanex.FastReporter.CDPlug.BL
{
    /// <summary>
    /// Services used to load CD measurement files.
    /// </summary>
    internal sealed class FileServices : IFileServices
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileServices"/> class.
        /// </summary>
        /// <param name="plugService">The plug service.</param>
        public FileServices(IPlugService plugService)
        {
            PlugService = plugService;
        }

        /// <summary>
        /// Gets the plug service.
        /// </summary>
        /// <value>The plug service.</value>
        public IPlugService PlugService { get; }

       
        /// <summary>
        /// Used in standalone mode, to load a single file.
        /// </summary>
        /// <param name="filePath">The complete file path.</param>
        /// <param name="testFile">A <see cref="ITestFile"/> instance.</param>
        public LoadFileResult LoadFile(string filePath, MeasurementDirection fileDirection, ref ITestFile testFile)
        {
            LoadFileResult result = ReadFile(filePath, ref testFile);

            // On a 64-bit host, a file that was not recognised is reported as unsupported on
            // 64-bit rather than as not of interest.
            if (result == LoadFileResult.UnrecognizedFile && ServiceRepository.FeatureController.IsFr64Bit)
            {
                result = LoadFileResult.NotSupportedOn64BitBuild;
            }

            // The plug service is attached only to files that loaded fully or partly. Every other
            // result returns before testFile is used.
            if (result != LoadFileResult.LoadedSuccessfully && result != LoadFileResult.PartiallyLoaded)
                return result;

            testFile.Service.Add(PlugService);
            testFile.PrimaryPlugService = PlugService;

            return result;
        }

       
        /// <summary>
        /// Reloads the requested file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="fileDirection">The file direction.</param>
        /// <param name="testFile">The test file.</param>
        /// <returns>Load result data.</returns>
        public LoadFileResult ReloadFile(string filePath, MeasurementDirection fileDirection, ref ITestFile testFile)
        {
            return LoadFileResult.LoadedSuccessfully;
        }

        /// <summary>
        /// Loads the file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="fileToAdd">The file to add.</param>
        /// <param name="fileDirection">The file direction.</param>
        /// <param name="testFile">The test file.</param>
        /// <returns>Load result data.</returns>
        public LoadFileResult LoadFile(KeyValuePair<Guid, string> filePath, KeyValuePair<Guid, JobFileData> fileToAdd, MeasurementDirection fileDirection,
            ref ITestFile testFile)
        {
            return LoadFileResult.LoadedSuccessfully;
        }

        /// <summary>
        /// Loads the file.
        /// </summary>
        /// <param name="jobPath">The job path.</param>
        /// <param name="jobId">The job id.</param>
        /// <param name="jobName">Name of the job.</param>
        /// <param name="testPointInformation">The test point information.</param>
        /// <param name="testFile">The test file.</param>
        /// <returns>Load result data.</returns>
        public LoadFileResult LoadFile(string jobPath, string jobId, string jobName, TestPointInformation testPointInformation, ref ITestFile testFile)
        {
            return LoadFileResult.LoadedSuccessfully;
        }

        /// <summary>
        /// Merge measurements.
        /// </summary>
        /// <param name="measurements">The measurements to merge.</param>
        public void MergeMeasurements(List<IMeasurement> measurements)
        {
        }
     
        /// <summary>
        /// Reads the file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="testFile">The test file.</param>
        /// <returns></returns>
        private static LoadFileResult ReadFile(string filePath, ref ITestFile testFile)
        {
            try
            {
                (OpticalData optData,SedaData sedaData,FileType fileType) = CdPmdFileOperations.GetOpticalDataOrSedaData(filePath,testFile);
                // Optical CD data takes priority. SEDA data is used only when no CD measures were
                // read.
                if (optData != null && optData.CDMeasures != null && optData.CDMeasures.Count > 0)
                {
                   return CheckFileType(testFile:ref testFile, file:optData, fileType, filename:filePath);
                }
                else if(sedaData != null && sedaData.SingleEndedCD != null)
                {
                    return CheckSedaXFileType(ref testFile, sedaData, filename: filePath);
                }
                else
                {
                    return LoadFileResult.UnrecognizedFile;
                }
            }
            catch (System.UnauthorizedAccessException)
            {
                return LoadFileResult.InSufficientRightsToOpen;
            }
            catch (Exception )
            {
                // All others, just indicate we didn't load a good file 
                
                    return LoadFileResult.UnrecognizedFile;
            }
        }

      

        /// <summary>
        /// Verifies the type of the file.
        /// </summary>
        /// <param name="testFile">The test file.</param>
        /// <param name="file">The optical data.</param>
        /// <param name="fileType"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        private static LoadFileResult CheckFileType(ref ITestFile testFile, OpticalData file, FileType fileType, string filename)
        {
            // File types other than the two handled below report SuccessfullyLoaded, and testFile
            // is left unchanged.
            switch (fileType)
            {
                case FileType.exfocd:
                    {
                        // Dorlerex CD file
                        return CheckDorlerexCdFileType(testFile: out testFile, file:file, filename: filename);
                    }

                case FileType.native:
                    {
                         return CheckNativeFileType(testFile: ref testFile, file: file, filename);
                    }
                default:
                    {
                        return LoadFileResult.LoadedSuccessfully;
                    }
            }
        }

        /// <summary>
        /// Checks the type of the file.
        /// </summary>
        /// <param name="testFile">The test file.</param>
        /// <param name="file">The file.</param>
        /// <param name="filename">The filename.</param>
        /// <returns></returns>
        private static LoadFileResult CheckNativeFileType(ref ITestFile testFile, OpticalData file, string filename )
        {
            LoadFileResult result;
            // A partial result is possible only for a new file, because the PMD measures are not
            // part of this load. When an existing test file is wrapped, the result is always full
            // Success or NotOfInterest.
            bool hasPmdMeasures = (file.PmdMeasures != null) && (file.PmdMeasures.Count > 0);
            hasPmdMeasures &= testFile == null;
            testFile = testFile == null ? new SedaFile(file, filename) :
                                new SedaFile(testFile);

            if (testFile.Measurements.Count > 0)
            {
                result = hasPmdMeasures ? LoadFileResult.PartiallyLoaded : LoadFileResult.LoadedSuccessfully;
            }
            else
            {
                // When a file has no measurements, testFile is cleared so the caller gets nothing
                // for a file it will not use.
                testFile = null;
                result = LoadFileResult.UnrecognizedFile;
            }
            return result;
        }

        private static LoadFileResult CheckSedaXFileType(ref ITestFile testFile, SedaData sedaData, string filename)
        {
            LoadFileResult result;
            // The same rule as for native files applies: PMD data only makes the result partial
            // when the test file is created here.
            bool hasPmdMeasures = (testFile == null) && (sedaData.SingleEndedPmd != null);
           
            testFile = testFile == null ? new SedaXFile(sedaData, filename) : new SedaXFile(testFile);

            if (testFile.Measurements.Count > 0)
            {
                result = hasPmdMeasures ? LoadFileResult.PartiallyLoaded : LoadFileResult.LoadedSuccessfully;
            }
            else
            {
                testFile = null;
                result = LoadFileResult.UnrecognizedFile;
            }
            return result;
        }
        /// <summary>
        /// Checks the type of the dorlerex cd file.
        /// </summary>
        /// <param name="testFile">The test file.</param>
        /// <param name="file">The optical data.</param>
        /// <param name="filename"></param>
        /// <returns>Success if the file holds measurements, otherwise NotOfInterest.</returns>
        private static LoadFileResult CheckDorlerexCdFileType(out ITestFile testFile, OpticalData file, string filename)
        {
           

            // The out parameter always replaces any incoming test file.
            testFile = new CDFile(file, filename);
            if (testFile.Measurements.Count > 0)
            {
                return LoadFileResult.LoadedSuccessfully;
            }
            else
            {
                testFile = null;
                return LoadFileResult.UnrecognizedFile;
            }
        }

    }
}
