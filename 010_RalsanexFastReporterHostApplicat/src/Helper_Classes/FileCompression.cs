/*
 * Packs files into a zip archive and reads or extracts existing ones using the DotNetZip library.
 * ZipFiles stores every file at the archive root and renames clashing names. It raises
 * FileAddedToZip with each source path and entry name, and can add an XML project document as a
 * .prj entry. The read helpers swallow errors and return null or a size. UnzipFiles checks every
 * entry's target path before extracting anything.
 */
using Ionic.Zip;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace Ralsanex.FastReporter.HostApplication.Helper_Classes
{
    internal class FileCompression
    {
        internal event AddFileHandler FileAddedToZip;

        public void ZipFiles(List<string> filenames, XmlDocument prjFile, string zipFileName)
        {
            try {
                using (ZipFile zip = new ZipFile()) {
                    foreach (string filename in filenames) {
                        if (File.Exists(filename)) {
                            string entryName = string.Empty;
                            if (zip.EntryFileNames.Contains(Path.GetFileName(filename))) {
                                //Add with a new alias name
                                int countOfExtractedAfterWithSameName = zip.EntryFileNames.Count(c => c.StartsWith(Path.GetFileNameWithoutExtension(filename)));

                                // Entries are stored without folders, so equal file names clash.
                                // The new name uses the count of entries starting with the base
                                // name, plus one: a second "a.txt" finds 1 and becomes "a(2).txt",
                                // and a third finds 2 and becomes "a(3).txt".
                                entryName = Path.GetFileNameWithoutExtension(filename) + "(" +
                                        (countOfExtractedAfterWithSameName + 1).ToString() + ")" + Path.GetExtension(filename);
                                // The existing entry is moved aside to "<name>_ORIGINAL" so the
                                // new file can be added under its plain name and renamed; the
                                // first entry then gets its name back.
                                zip[Path.GetFileName(filename)].FileName = Path.GetFileName(filename) + "_ORIGINAL";
                                zip.AddFile(filename, string.Empty).FileName = entryName;
                                zip[Path.GetFileName(filename) + "_ORIGINAL"].FileName = Path.GetFileName(filename);

                            }
                            else {
                                zip.AddFile(filename, string.Empty);
                                entryName = Path.GetFileName(filename);
                            }

                            if (FileAddedToZip != null) {
                                FileAddedToZip(filename, entryName);
                            }


                        }
                        else {
                            // A missing file aborts the whole operation before Save, so no archive
                            // is written.
                            throw new FileNotFoundException();
                        }
                    }

                    if (prjFile != null) {
                        MemoryStream stream = new MemoryStream();
                        prjFile.Save(stream);
                        // The stream is rewound after writing so the entry is read from its start
                        // when the archive is saved.
                        stream.Seek(0, SeekOrigin.Begin);
                        // The project entry is named after the archive, so "C:\out\job.zip" gets
                        // "job.prj".
                        zip.AddEntry(Path.GetFileNameWithoutExtension(zipFileName) + ".prj", stream);
                    }
                    zip.Save(zipFileName);
                }

            }
            catch (Exception ex) {
                throw ex;
            }
        }

        public System.Collections.Generic.ICollection<string> GetEntriesFromZip(string zipFilePath)
        {
            // Stays null when the archive cannot be opened or read, since every exception here is
            // swallowed.
            System.Collections.Generic.ICollection<string> entryList = null;
            try {
                using (ZipFile zip = ZipFile.Read(zipFilePath)) {
                    entryList = zip.EntryFileNames;
                }
            }
            catch {
            }
            return entryList;
        }


        public long GetUncompressedSize(string zipFilePath)
        {
            // Sums the uncompressed size of every entry. An unreadable archive gives 0, and an
            // error partway leaves the sum reached so far.
            long uncompressedStreamSize = 0;
            try {
                using (ZipFile zip = ZipFile.Read(zipFilePath)) {
                    foreach (ZipEntry entry in zip) {
                        uncompressedStreamSize += entry.UncompressedSize;
                    }

                }
            }
            catch {
            }
            return uncompressedStreamSize;
        }

        public bool UnzipFiles(string zipFileName, string folderPath, bool overwriteFiles)
        {
            bool result = false;
            try {
                if (File.Exists(zipFileName)) {
                    if (Directory.Exists(folderPath)) {
                        using (ZipFile zip = ZipFile.Read(zipFileName)) {
                            string baseFolder = Path.GetFullPath(folderPath);
                            // A trailing separator keeps a sibling folder from passing the prefix
                            // test: with base "C:\out", an entry resolving to "C:\out2\x" does not
                            // start with "C:\out\" and is rejected.
                            string basePrefix = baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString())
                                ? baseFolder
                                : baseFolder + Path.DirectorySeparatorChar;
                            // All entries are checked before extraction starts, so a single entry
                            // resolving outside the folder throws IOException and nothing is
                            // extracted.
                            foreach (ZipEntry entry in zip) {
                                string targetPath = Path.GetFullPath(Path.Combine(baseFolder, entry.FileName));
                                if (!targetPath.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase)
                                    && !string.Equals(targetPath, baseFolder, StringComparison.OrdinalIgnoreCase)) {
                                    throw new IOException(string.Format("The zip entry '{0}' lies outside of the folder '{1}'.", entry.FileName, folderPath));
                                }
                            }
                            // Existing files are overwritten silently or kept depending on
                            // overwriteFiles, and true is returned only once extraction completes.
                            zip.ExtractAll(folderPath, overwriteFiles ? ExtractExistingFileAction.OverwriteSilently : ExtractExistingFileAction.DoNotOverwrite);
                            result = true;
                        }
                    }
                    else {
                        // A missing target folder or zip file shows an error message owned by the
                        // main form and leaves the result false.
                        MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<MainForm>(),
                            string.Format(Properties.Resources.Message_AutoRefreshFolderDeleted, folderPath),
                                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                    MessageBoxDefaultButton.Button1);
                    }
                }
                else {
                    MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<MainForm>(),
                        string.Format(Properties.Resources.Message_NoFoundFile, zipFileName),
                                     Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                     MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ex) {
                throw ex;
            }

            return result;
        }

    }
}
