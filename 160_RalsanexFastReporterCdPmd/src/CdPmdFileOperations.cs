using System;
using System.IO;

using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Optical.FileConverter;
using Ralsanex.Seda;

namespace Ralsanex.FastReporter.CdPmd
{
    /// <summary>
    /// Files Operations
    /// </summary>
    public static class CdPmdFileOperations
    {
        /// <summary>
        /// Object to lock during Reading Dorlerex CD PMD PMDB file
        /// </summary>
        private static readonly object LockObj = new object();

        /// <summary>
        /// Method to read the optical data or Seda data
        /// </summary>
        /// <param name="filePath">File Path</param>
        /// <param name="testFile">TestFile</param>
        /// <returns>Optical Data Or Seda Data and File Type</returns>
        public static (OpticalData, SedaData, FileType) GetOpticalDataOrSedaData(string filePath, ITestFile testFile)
        {
            // The extension drives both the reader choice and the reported file type; a path
            // without one gives an empty extension and FileType.unknown.
            string fileExtension = Path.GetExtension(filePath);
            if (testFile is null)
            {
                // Without a test file the data has to be read from disk.
                return ReadFile(filePath, fileExtension);
            }

            // Only one of the two casts can succeed; the other is null, and both are null for any
            // other reader object.
            OpticalData opticalData = testFile.DataReaderObject as OpticalData;
            SedaData sedaData = testFile.DataReaderObject as SedaData;

            FileType fileType = GetFileType(fileExtension);
            return (opticalData, sedaData, fileType);
        }

        /// <summary>
        /// Read the file from the file path
        /// </summary>
        /// <param name="filePath">File Path</param>
        /// <param name="fileExtension">File Extension</param>
        /// <returns></returns>
        private static (OpticalData, SedaData, FileType) ReadFile(string filePath, string fileExtension)
        {
            // Extensions are compared case insensitively.
            switch (fileExtension.ToLower())
            {
                case ".exfocd":
                case ".pmd":
                case ".pmdb":
                    {
                        (OpticalData opticalData, FileType fileType) = ReadDorlerexCdPmdPmdbFile(filePath);
                        if (opticalData != null)
                        {
                            return (opticalData, null, fileType);
                        }

                        break;
                    }

                case ".cdpmd":
                    {
                        OpticalData sedaData = ReadSedaFile(filePath);
                        // When the expected reader fails, the other formats are tried, so a file
                        // with a misleading extension can still open.
                        return sedaData != null ? (sedaData, null, FileType.native) : ReadOtherTypesOfFile(filePath, fileExtension);
                    }

                case ".cdpmdx":
                    {
                        SedaData sedaXData = ReadSedaXFile(filePath);
                        return sedaXData != null ? (null, sedaXData, FileType.native) : ReadOtherTypesOfFile(filePath, fileExtension);
                    }

                default:
                    // Unrecognised extensions are not probed with any reader.
                    return (null, null, FileType.unknown);
            }

            return ReadOtherTypesOfFile(filePath, fileExtension);
        }

        /// <summary>
        /// Read the seda file
        /// </summary>
        /// <param name="filePath">File Path</param>
        /// <returns>Optical Data</returns>
        private static OpticalData ReadSedaFile(string filePath)
        {
            try
            {
                return Otdr.SedaStorage.Load(filePath);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Read the Dorlerex CD PMD PMDB file
        /// </summary>
        /// <param name="filePath">File Path</param>
        /// <returns>Optical Data And FileType</returns>
        private static (OpticalData, FileType) ReadDorlerexCdPmdPmdbFile(string filePath)
        {
            try
            {
                OpticalDataWithType opticalDataWithType;
                // Calls to FileReadWrite.Read are serialized through this lock across all threads.
                lock (LockObj)
                {
                    opticalDataWithType = FileReadWrite.Read(filePath);
                }

                OpticalData opticalData = opticalDataWithType.OpticalData;
                FileType fileType = opticalDataWithType.FileType;

                return (opticalData, fileType);
            }
            catch (Exception)
            {
                // The type returned with null data is not used by callers, which check the data
                // first.
                return (null, FileType.native);
            }
        }

        /// <summary>
        /// Read the Seda X file
        /// </summary>
        /// <param name="filePath">File Path</param>
        /// <returns>Seda Data</returns>
        private static SedaData ReadSedaXFile(string filePath)
        {
            try
            {
                Seda.SedaStorage sedaFile = new Seda.SedaStorage();
                return sedaFile.Seda.LoadSedaMeasurement(filePath);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Read the Other Types Of File
        /// </summary>
        /// <param name="filePath">File Path</param>
        /// <param name="fileExtension">File Extension</param>
        /// <returns>Optical Data, SedaData and FileType</returns>
        private static (OpticalData, SedaData, FileType) ReadOtherTypesOfFile(string filePath, string fileExtension)
        {
            fileExtension = fileExtension.ToLower();
            // Each reader is skipped when it is the one the extension already chose, so no file is
            // read twice by the same reader; the order is Dorlerex, then Seda, then Seda X.
            if (fileExtension != ".exfocd" && fileExtension != ".pmd" && fileExtension != ".pmdb")
            {
                (OpticalData opticalData, FileType fileType) = ReadDorlerexCdPmdPmdbFile(filePath);
                if (opticalData != null)
                {
                    return (opticalData, null, fileType);
                }
            }

            if (fileExtension != ".cdpmd")
            {
                OpticalData sedaData = ReadSedaFile(filePath);
                if (sedaData != null)
                {
                    return (sedaData, null, FileType.native);
                }
            }

            if (fileExtension != ".cdpmdx")
            {
                SedaData sedaXData = ReadSedaXFile(filePath);
                if (sedaXData != null)
                {
                    return (null, sedaXData, FileType.native);
                }
            }

            // Reached only when every remaining reader fails.
            return (null, null, FileType.unknown);
        }

        /// <summary>
        /// Get the file type by extension
        /// </summary>
        /// <param name="fileExtension">File Extension</param>
        /// <returns></returns>
        public static FileType GetFileType(string fileExtension)
        {
            return fileExtension.ToLower() switch
            {
                ".cdpmd" or ".cdpmdx" => FileType.native,
                ".exfocd" => FileType.exfocd,
                ".pmd" => FileType.pmd,
                ".pmdb" => FileType.pmdB,
                _ => FileType.unknown,
            };
        }

        /// <summary>
        /// Get the file type by Test File
        /// </summary>
        /// <param name="testFile">Test File</param>
        /// <returns></returns>
        public static FileType GetFileType(ITestFile testFile)
        {
            // Matches the upper case type names exactly; any other spelling maps to Unknown.
            return testFile.FileType switch
            {
                "CDPMD" => FileType.native,
                "CD" => FileType.exfocd,
                "PMD" => FileType.pmd,
                "PMDB" => FileType.pmdB,
                _ => FileType.unknown,
            };
        }

        /// <summary>
        /// Save the file
        /// </summary>
        /// <param name="testFile">Test File</param>
        public static bool SaveFile(ITestFile testFile)
        {
            FileType fileType = GetFileType(testFile);
            // The reader object's runtime type decides the save format; the file type only chooses
            // among optical formats.
            if (testFile.DataReaderObject is SedaData sedaData)
            {
                SaveSedaXFile(sedaData, testFile.FileName);
            }
            else if (testFile.DataReaderObject is OpticalData opticalData)
            {
                if (fileType == FileType.native)
                {
                    SaveCdPmdFile(opticalData, testFile.FileName);
                }
                else
                {
                    SaveDorlerexCdPmdbFile(opticalData, testFile.FileName, fileType);
                }
            }
            else
            {
                // False means nothing was written because the reader object is neither supported
                // type.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Save the Seda X file
        /// </summary>
        /// <param name="sedaData">Seda Data</param>
        /// <param name="fileName">File Name</param>
        internal static void SaveSedaXFile(SedaData sedaData, string fileName)
        {
            // The last argument is passed as true on every save path.
            new Seda.SedaStorage().Seda.SaveSedaMeasurement(sedaData, fileName, true);
        }

        /// <summary>
        /// Save CD PMD file
        /// </summary>
        /// <param name="opticalData">Optical Data</param>
        /// <param name="fileName">File Name</param>
        private static void SaveCdPmdFile(OpticalData opticalData, string fileName)
        {
            Otdr.SedaStorage.Save(opticalData, fileName, true);
        }

        /// <summary>
        /// Save Dorlerex CD PMD PMDB file
        /// </summary>
        /// <param name="opticalData">Optical Data</param>
        /// <param name="fileName">File Name</param>
        /// <param name="fileType">File Type</param>
        public static void SaveDorlerexCdPmdbFile(OpticalData opticalData, string fileName, FileType fileType)
        {
            FileReadWrite.Write(fileName, opticalData, fileType);
        }
    }
}
