/*
 * Loads and saves FIP500 optical measurements in three on-disk forms and unpacks their inspection
 * images into temporary folders. Every read goes through GetFipData, which deserializes JSON text
 * taken from a plain .json file, a gzip file, or a .json or .json.gz entry inside a .fip zip.
 * Saving writes either a .fip zip that holds a JSON entry and a .tar.gz image entry, or a bare
 * JSON or gzip file with the image archive copied beside it. Image extraction ungzips and untars
 * that archive, from the zip entry or from the file beside the data, into a folder under the temp
 * path. Two static fields, shared by all callers, remember the last archive extracted and
 * alternate between two folders.
 */
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Helpers;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Tar;

namespace Ralsanex.FastReporter.Probe.FIP500
{
    /// <summary>
    /// File operations for fip500 measurements
    /// </summary>
    public static class FipFileOperations
    {
        /// <summary>
        /// Image archive path that ExtractImages last extracted successfully. A repeat call for the
        /// same path returns early, and a failed extraction resets this to empty so the next call
        /// tries again.
        /// </summary>
        private static string imagesFileInUse;
        /// <summary>
        /// Selects which rotating folder holds the current images: 1 means Images1, any other value
        /// means Images2. It starts at 0, and ExtractImages flips it to 1 or 2 before each new
        /// extraction, so the first extraction goes to Images1.
        /// </summary>
        private static int imagePathInUse;

        /// <summary>
        /// Get Fip data
        /// </summary>
        /// <param name="jsonData"></param>
        /// <returns></returns>
        private static OpticalMeasurement GetFipData(string jsonData)
        {
            var options = SerializationHelper.CreateJsonSerializerOptions();

            // Any deserialization exception yields null instead of propagating. That includes
            // malformed JSON and the empty string passed when nothing was read. JSON text "null"
            // also deserializes to null.
            try
            {
                var opticalMeasurement = System.Text.Json.JsonSerializer.Deserialize<OpticalMeasurement>(jsonData, options);
                return opticalMeasurement;
            }
            catch (Exception) { }

            return null;
        }

        /// <summary>
        /// Read json data
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static OpticalMeasurement ReadJsonData(string filePath)
        {
            // Missing files, read errors and parse failures all end in null, so callers only need
            // to test the result.
            try
            {
                using var sr = File.OpenText(filePath);
                return GetFipData(sr.ReadToEnd());
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Read fip data
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static OpticalMeasurement ReadFipData(string filePath)
        {
            // GetJsonDataFromFip returns true when reading failed, so true here means there is
            // nothing to deserialize.
            if (GetJsonDataFromFip(filePath, out var jsonData)) { return null; }

            var opticalMeasurement = GetFipData(jsonData);

            return opticalMeasurement;
        }

        /// <summary>
        /// Get data from fip
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="jsonData"></param>
        /// <returns></returns>
        public static bool GetJsonDataFromFip(string filePath, out string jsonData)
        {
            try
            {
                // Assigned first so the out parameter is set on every return path, including the
                // early return inside the loop.
                jsonData = string.Empty;

                using ZipArchive zip = ZipFile.Open(filePath, ZipArchiveMode.Read);

                // Entries are scanned in archive order, and the scan stops at the first usable
                // JSON source.
                foreach (var entry in zip.Entries)
                {
                    if (Path.GetExtension(entry.FullName).Equals(".json"))
                    {
                        using StreamReader reader = new(entry?.Open());
                        jsonData = reader.ReadToEnd();
                        break;
                    }

                    // An entry that is neither .json nor .gz ends the search with true. For
                    // example, entries [a.png, a.json] give true with no data, while [a.tar.gz,
                    // a.json] go on to read a.json.
                    if (!Path.GetExtension(entry.FullName).Equals(".gz")) { return true; }

                    // GetFileNameWithoutExtension drops the .gz, so "m.json.gz" tests as ".json"
                    // and is read, while "m.tar.gz" tests as ".tar" and is skipped.
                    if (Path.GetExtension(Path.GetFileNameWithoutExtension(entry.FullName)).Equals(".json"))
                    {
                        using var s = entry.Open();
                        // The entry holds gzip-compressed JSON, so it is decompressed before being
                        // read as text.
                        using var d = new GZipStream(s, CompressionMode.Decompress);
                        using var r = new StreamReader(d);
                        jsonData = r.ReadToEnd();
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // Open or read failures report true with empty data, the same signal as an
                // unusable entry.
                jsonData = string.Empty;
                return true;
            }

            // False means the archive was read. jsonData can still be empty when no entry matched,
            // and GetFipData then turns that into null.
            return false;
        }

        /// <summary>
        /// Extract images from fip data
        /// </summary>
        /// <param name="zipArchive"></param>
        /// <param name="filePath"></param>
        private static void ExtractImagesFipData(ZipArchive zipArchive, string filePath)
        {
            if (zipArchive.Entries.Count == 0) { return; }

            // Every entry whose name contains ".tar.gz" is unpacked into the same folder. Files
            // with the same path in several archives overwrite one another in entry order.
            foreach (var imageEntry in zipArchive.Entries.Where(imageEntry => imageEntry.FullName.Contains(".tar.gz")))
            {
                using Stream stream = imageEntry.Open();
                // filePath is the extraction folder. ExtractFromGzipStream takes its directory
                // part, so the path must end with a separator, as GetImagesPath paths do.
                ExtractFromGzipStream(stream, filePath);
                stream.Close();
            }

        }

        /// <summary>
        /// Extract data from gzip stream
        /// </summary>
        /// <param name="inStream"></param>
        /// <param name="pathToExtract"></param>
        private static void ExtractFromGzipStream(Stream inStream, string pathToExtract)
        {
            using Stream gzipStream = new GZipStream(inStream, CompressionMode.Decompress);
            // Tar entry names are decoded as ASCII.
            using var tarStream = new TarInputStream(gzipStream, Encoding.ASCII);

            // GetDirectoryName strips the last path segment. For "C:\Temp\App\FIP500\Images1\" it
            // returns "C:\Temp\App\FIP500\Images1"; without the trailing separator the files would
            // land in the parent FIP500 folder.
            var destination = Path.GetFullPath(Path.GetDirectoryName(pathToExtract));
            // The trailing separator makes the prefix test exact, so a sibling folder such as
            // "Images10" does not count as inside "Images1".
            var destinationRoot = destination.EndsWith(Path.DirectorySeparatorChar.ToString())
                ? destination
                : destination + Path.DirectorySeparatorChar;

            TarEntry entry;
            while ((entry = tarStream.GetNextEntry()) != null)
            {
                var entryPath = GetEntryPath(destination, entry.Name);
                // Entries whose resolved path lies outside the destination, such as "../x", are
                // skipped and nothing is written for them.
                if (!entryPath.StartsWith(destinationRoot, StringComparison.OrdinalIgnoreCase)) { continue; }

                if (entry.IsDirectory)
                {
                    // Directory entries only create folders; CreateDirectory does nothing when the
                    // folder already exists.
                    Directory.CreateDirectory(entryPath);
                    continue;
                }

                // Parent folders are created first because a file entry can arrive before its
                // directory entry, or without one.
                Directory.CreateDirectory(Path.GetDirectoryName(entryPath));
                // File.Create overwrites an existing file of the same name.
                using var output = File.Create(entryPath);
                tarStream.CopyEntryContents(output);
            }

            tarStream.Close();
            gzipStream.Close();
        }

        /// <summary>
        /// Get the full path of a tar entry below the destination folder
        /// </summary>
        /// <param name="destination"></param>
        /// <param name="entryName"></param>
        /// <returns></returns>
        private static string GetEntryPath(string destination, string entryName)
        {
            // Tar names use '/', so they are converted to the platform separator before the root
            // check.
            var name = entryName.Replace('/', Path.DirectorySeparatorChar);
            if (Path.IsPathRooted(name))
            {
                // A rooted name is made relative by removing its root. On Windows "/img/a.png"
                // becomes "img\a.png" and lands under the destination.
                name = name.Substring(Path.GetPathRoot(name).Length);
            }

            // GetFullPath collapses ".." segments, so the caller's prefix test sees the real
            // target path.
            return Path.GetFullPath(Path.Combine(destination, name));
        }
        /// <summary>
        /// Read gz data
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static OpticalMeasurement ReadGzData(string filePath)
        {
            try
            {
                // Any failure while opening, decompressing or parsing the gzip file gives null.
                return GetFipData(GetJsonDataFromGz(filePath));
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Get data from gz
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string GetJsonDataFromGz(string filePath)
        {
            using Stream fs = File.OpenRead(filePath);
            using Stream gz = new GZipStream(fs, CompressionMode.Decompress);
            using StreamReader reader = new(gz);
            // The whole decompressed file is read as one string. Exceptions propagate to the
            // caller.
            var jsonData = reader.ReadToEnd();
            return jsonData;
        }
        /// <summary>
        /// Save fip500 file
        /// </summary>
        /// <param name="measurement"></param>
        /// <param name="fileNameToSave"></param>
        /// <param name="shouldCopyImages"></param>
        /// <returns></returns>
        public static bool SaveFip500File(IMeasurement measurement, string fileNameToSave, bool shouldCopyImages = true)
        {
            // The extension test is case-sensitive, so a name ending in ".FIP" takes the
            // brief-file path below.
            if (Path.GetExtension(fileNameToSave).Equals(".fip"))
            {
                return SaveWithFipExtension(measurement, fileNameToSave);
            }

            // Any other extension saves only the JSON: plain text for .json, gzip otherwise. A
            // reader object that is not an OpticalMeasurement gives false, and nothing is written.
            var result = SaveBriefFile(measurement.MeasurementReaderObject as OpticalMeasurement, fileNameToSave);
            if (!shouldCopyImages || !result) { return result; }

            // The image archive belonging to the source measurement is copied to an archive named
            // after the new file. The result stays true even when no archive exists or the copy
            // fails.
            var oldFileName = GetImageFileName(measurement);
            CopyImagesFile(oldFileName, fileNameToSave);
            return true;
        }

        /// <summary>
        /// Save Fip500 file with fip extension
        /// </summary>
        /// <param name="measurement"></param>
        /// <param name="fileNameToSave"></param>
        private static bool SaveWithFipExtension(IMeasurement measurement, string fileNameToSave)
        {
            // The stem names both entries in the new archive; for example, "Run7.fip" gives
            // "Run7.json" and "Run7.tar.gz".
            var fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fileNameToSave); 

            var imageFile = GetImageFileName(measurement);

            if (File.Exists(fileNameToSave))
            {
                // Saving over the file the measurement was loaded from only replaces the JSON
                // entry. Deleting and recreating that file would lose the image entry, which
                // CreateZipArchive copies from that same source file.
                if (measurement.TestFile.FileName.Equals(fileNameToSave))
                {
                    UpdateZipArchive(measurement, fileNameToSave, fileNameWithoutExtension);
                    return true;
                }

                // A different existing file is removed because ZipArchiveMode.Create fails when
                // the file already exists.
                File.Delete(fileNameToSave);
            }

            CreateZipArchive(measurement, fileNameToSave, fileNameWithoutExtension, imageFile);            
            return true;
        }
        /// <summary>
        /// Create zip archive
        /// </summary>
        /// <param name="measurement"></param>
        /// <param name="fileNameToSave"></param>
        /// <param name="fileNameWithoutExtension"></param>
        /// <param name="imageFile"></param>
        private static void CreateZipArchive(IMeasurement measurement, string fileNameToSave, string fileNameWithoutExtension, string imageFile)
        {
            using var zipArchive = ZipFile.Open(fileNameToSave, ZipArchiveMode.Create);
            WriteJsonData(measurement, zipArchive, fileNameWithoutExtension);

            // A .fip source carries its images as a zip entry, which is copied across. For other
            // sources, the image archive file is added only if it exists.
            if (Path.GetExtension(measurement.TestFile.FileName).Equals(".fip"))
            {
                CopyImageFileFromFip(measurement, fileNameWithoutExtension, zipArchive);
            }
            else
            {
                if (File.Exists(imageFile))
                {
                    zipArchive.CreateEntryFromFile(imageFile, fileNameWithoutExtension + ".tar.gz");
                }
            }
        }
        /// <summary>
        /// Copy image file from fip
        /// </summary>
        /// <param name="measurement"></param>
        /// <param name="fileNameWithoutExtension"></param>
        /// <param name="zipArchive1"></param>
        private static void CopyImageFileFromFip(IMeasurement measurement, string fileNameWithoutExtension, ZipArchive zipArchive1)
        {
            using var zipArchive2 = ZipFile.Open(measurement.TestFile.FileName, ZipArchiveMode.Read);
            // The source entry is looked up by the source file's own stem, for example "A.tar.gz"
            // inside "A.fip", and is written under the new stem.
            var imageEntry = zipArchive2.GetEntry(Path.GetFileNameWithoutExtension(measurement.TestFile.FileName) + ".tar.gz");

            // A source with no such entry leaves the new archive holding the JSON entry only.
            if (imageEntry == null) { return; }

            using Stream streamOriginal = imageEntry.Open();
            using Stream streamTarget = zipArchive1.CreateEntry(fileNameWithoutExtension + ".tar.gz").Open();
            streamOriginal.CopyTo(streamTarget);
        }
        /// <summary>
        /// Update zip archive
        /// </summary>
        /// <param name="measurement"></param>
        /// <param name="fileNameToSave"></param>
        /// <param name="fileNameWithoutExtension"></param>
        private static void UpdateZipArchive(IMeasurement measurement, string fileNameToSave, string fileNameWithoutExtension)
        {
            using var zipArchive = ZipFile.Open(fileNameToSave, ZipArchiveMode.Update);
            var jsonFileEntry = zipArchive.GetEntry(fileNameWithoutExtension + ".json");

            if (jsonFileEntry != null)
            {
                // The old JSON entry is deleted first because CreateEntry does not replace an
                // existing entry. Otherwise the archive would hold two entries with the same name.
                jsonFileEntry.Delete();
            }

            WriteJsonData(measurement, zipArchive, fileNameWithoutExtension);
        }

        /// <summary>
        /// Write json data
        /// </summary>
        /// <param name="measurement"></param>
        /// <param name="zipArchive"></param>
        /// <param name="fileNameWithoutExtension"></param>
        private static void WriteJsonData(IMeasurement measurement, ZipArchive zipArchive, string fileNameWithoutExtension)
        {
            var options = SerializationHelper.CreateJsonSerializerOptions();
            // Serialized with the same options GetFipData reads with, so the entry reads back. A
            // reader object that is not an OpticalMeasurement serializes as null.
            var jsonData = System.Text.Json.JsonSerializer.Serialize(measurement.MeasurementReaderObject as OpticalMeasurement, options);
            using var writer = new StreamWriter(zipArchive.CreateEntry(fileNameWithoutExtension + ".json").Open());
            writer.Write(jsonData);
        }

        /// <summary>
        /// copy a file with images
        /// </summary>
        /// <param name="oldFileName"></param>
        /// <param name="newFileName"></param>
        private static void CopyImagesFile(string oldFileName, string newFileName)
        {
            // A missing source archive is skipped without error, copy errors are ignored, and an
            // existing target is overwritten.
            if (!File.Exists(oldFileName)) { return; }
            try
            {
                var fileName = ChangeExtension(newFileName);
                File.Copy(oldFileName, fileName, true);
            }
            catch { }
        }

        /// <summary>
        /// Replace the extension with ".tar.gz"
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private static string ChangeExtension(string fileName)
        {
            // "x.json.gz" becomes "x.tar.gz" and "x.json" becomes "x.tar.gz".
            return Path.GetExtension(fileName).Equals(".gz") ?
                fileName.Replace(".json.gz", ".tar.gz") :
                Path.ChangeExtension(fileName, ".tar.gz");
        }

        /// <summary>
        /// Get image file name from measurement
        /// </summary>
        /// <param name="measurement"></param>
        /// <returns></returns>
        public static string GetImageFileName(IMeasurement measurement)
        {
            // Measurements not loaded from a local job file keep their images in an archive beside
            // the data file; for example, "m.fip" maps to "m.tar.gz".
            if (measurement.TestFile is not BaseLocalJobFile)
            {
                return ChangeExtension(measurement.TestFile.FileName);
            }

            // Local job files find their images through the job's test point information. Missing
            // information, or a path with no directory part, gives an empty string, which
            // File.Exists treats as absent.
            var testPointInformation = measurement.JobFileDetails.DataReaderObject as TestPointInformation;
            if (testPointInformation == null) { return string.Empty; }

            var measurementPath = Path.GetDirectoryName(measurement.TestFile.FileName);
            if (measurementPath == null) { return string.Empty; }

            // The folder name is TestId alone or TestId-ResultName; for example, TestId "T4" and
            // ResultName "Fwd" give "T4-Fwd".
            var folderWithImages = !string.IsNullOrEmpty(testPointInformation.ResultName) ?
                                         testPointInformation.TestId + "-" + testPointInformation.ResultName :
                                         testPointInformation.TestId;

            // The result is measurement folder, then that folder name, then ResultId, then
            // AttachFileName.
            var imageFileName = Path.Combine(measurementPath,
                                             folderWithImages,
                                             testPointInformation.ResultId,
                                             testPointInformation.AttachFileName);
            return imageFileName;
        }

        /// <summary>
        /// Saves only the brief information in the optical measurement
        /// </summary>
        /// <param name="opticalMeasurement"></param>
        /// <param name="fileNameToSave"></param>
        /// <returns></returns>
        private static bool SaveBriefFile(OpticalMeasurement opticalMeasurement, string fileNameToSave)
        {
            // Returns false without writing when there is no optical measurement to serialize.
            if (opticalMeasurement == null) { return false; }

            var options = SerializationHelper.CreateJsonSerializerOptions();
            var jsonData = System.Text.Json.JsonSerializer.Serialize(opticalMeasurement, options);

            // Only an exact ".json" extension is written as plain text. Every other extension,
            // including ".gz", is gzip-compressed.
            if (Path.GetExtension(fileNameToSave).Equals(".json"))
            {
                File.WriteAllText(fileNameToSave, jsonData);
            }
            else
            {
                SaveGzFile(fileNameToSave, jsonData);
            }

            return true;
        }

        /// <summary>
        /// Save gz file
        /// </summary>
        /// <param name="fileNameToSave"></param>
        /// <param name="jsonData"></param>
        private static void SaveGzFile(string fileNameToSave, string jsonData)
        {
            // The JSON is encoded as UTF-8 before compression.
            var fileInBytes = Encoding.UTF8.GetBytes(jsonData);

            using Stream fileStreamDest = File.Create(fileNameToSave);
            using GZipStream gzipStream = new(fileStreamDest, CompressionMode.Compress);
            gzipStream.Write(fileInBytes, 0, fileInBytes.Length);
            // Disposing the gzip stream when the method ends writes the final compressed block,
            // before the file stream is closed.
            gzipStream.Flush();
        }

        /// <summary>
        /// Get path to access images
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public static string GetImagesPath(int count = 0)
        {
            // A count of 0 selects the rotating folder named by imagePathInUse: 1 gives Images1,
            // while 0 or 2 gives Images2. Any other count gets its own folder; for example, 3
            // gives "FIP500\Images\3\".
            var imagesPath = count == 0
                       ? imagePathInUse == 1 ? "FIP500\\Images1\\" : "FIP500\\Images2\\"
                       : $"FIP500\\Images\\{count}\\";

            // The folder sits under the user's temp path, inside a subfolder named after the
            // application.
            return Path.Combine(Path.GetTempPath(), Application.ProductName, imagesPath);
        }

        /// <summary>
        /// Unpacks the measurement's images into the rotating temp folder and reports whether
        /// images are available there. Calling again for the same image archive reuses the previous
        /// extraction.
        /// </summary>
        public static bool ExtractImages(IMeasurement measurement)
        {
            var fileName = GetImageFileName(measurement);
            bool isFipFile = Path.GetExtension(measurement.TestFile.FileName).Equals(".fip");

            // The .fip archive is opened to look for an image entry only when no image archive
            // file exists. False means neither source holds images.
            if (!File.Exists(fileName) && IsImageFileInFipFile(measurement, isFipFile) == false) { return false; }

            // Returns true without extracting when this archive path was the last one extracted
            // successfully.
            if (fileName == imagesFileInUse) { return true; }

            try
            {
                // Flipping first means extraction goes to the other folder and leaves the one
                // holding the previous images untouched; for example, 1 becomes 2 and extraction
                // goes to Images2.
                imagePathInUse = imagePathInUse == 1 ? 2 : 1;
                var pathToExtract = GetImagesPath();
                if (Directory.Exists(pathToExtract))
                {
                    // Clears images left from the extraction before last, so they do not mix with
                    // the new ones.
                    Directory.Delete(pathToExtract, true);
                }

                // For .fip sources the measurement file itself is opened as the archive. Otherwise
                // null selects extraction from the image archive file; using accepts a null value.
                using var zipArchive = isFipFile ? ZipFile.Open(measurement.TestFile.FileName, ZipArchiveMode.Read) : null;
                CreateDirectoryForImages(pathToExtract, fileName, zipArchive);

                imagesFileInUse = fileName;
            }
            catch
            {
                // A failed extraction clears the cached path so the next call tries again.
                // imagePathInUse stays flipped.
                imagesFileInUse = string.Empty;
                return false;
            }

            return true;
        }

        private static bool IsImageFileInFipFile(IMeasurement measurement, bool isFipFile)
        {
            if (isFipFile)
            {
                using var zipArchive = ZipFile.Open(measurement.TestFile.FileName, ZipArchiveMode.Read);
                // Matches any entry whose name contains ".tar.gz", the same test
                // ExtractImagesFipData uses to pick entries.
                if (zipArchive.Entries.Any(zipArchiveEntry => zipArchiveEntry.FullName.Contains(".tar.gz")))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Unpacks images into the folder numbered count rather than the rotating one. It neither
        /// reads nor changes the cached state, does not clear the folder first, and ignores any
        /// failure.
        /// </summary>
        public static void ExtractImagesForReport(IMeasurement measurement, int count)
        {
            var fileName = GetImageFileName(measurement);
            bool isFipFile = Path.GetExtension(measurement.TestFile.FileName).Equals(".fip");

            if (!File.Exists(fileName) && IsImageFileInFipFile(measurement, isFipFile) == false) { return; }

            try
            {
                using var zipArchive = isFipFile ? ZipFile.Open(measurement.TestFile.FileName, ZipArchiveMode.Read) : null;
                CreateDirectoryForImages(GetImagesPath(count), fileName, zipArchive);
            }
            catch { }
        }

        /// <summary>
        /// Create directory for images
        /// </summary>
        /// <param name="pathToExtract"></param>
        /// <param name="tgzFilePath"></param>
        /// <param name="zipArchive"></param>
        private static void CreateDirectoryForImages(string pathToExtract, string tgzFilePath, ZipArchive zipArchive = null)
        {
            // The folder is created even when the archive holds no image entries.
            Directory.CreateDirectory(pathToExtract);
            if (zipArchive != null)
            {
                ExtractImagesFipData(zipArchive, pathToExtract);
            }
            else
            {
                // tgzFilePath is the image archive path returned by GetImageFileName.
                ReadTzFilePath(pathToExtract, tgzFilePath);
            }
        }

        /// <summary>
        /// Read tz file path
        /// </summary>
        /// <param name="pathToExtract"></param>
        /// <param name="tgzFilePath"></param>
        private static void ReadTzFilePath(string pathToExtract, string tgzFilePath)
        {
            using Stream stream = File.OpenRead(tgzFilePath);
            ExtractFromGzipStream(stream, pathToExtract);
            stream.Close();
        }
    }
}
