/*
 * Reads and writes an OlmCalibration as XML through one lazily built XmlSerializer shared by the
 * whole process. Loading opens the file read-only and turns a deserialization failure into
 * InvalidDataFormatException. Saving writes to a temporary file beside the target and then
 * replaces the target. Every load and save gets the serializer through GetXmlSerializer, which
 * builds it under a lock.
 */
#region using

using Ralsanex.Kernos;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml.Serialization;

#endregion

namespace Ralsanex.Catalog.Olm.Models
{
    internal class OlmCalibrationStorage
    {
        /// <summary>
        /// Guards the cached serializer and the pending creation thread. It is held during
        /// construction, so two callers never build the serializer at once.
        /// </summary>
        static readonly object SyncRoot = new object();

        static XmlSerializer xmlSerializer;
        /// <summary>
        /// When this is set, GetXmlSerializer waits for the thread and clears it before using or
        /// building the cached serializer.
        /// </summary>
        private static Thread threadCreateXmlSerializer = null;

        public static OlmCalibration XmlLoad(string fileName)
        {
            using (var inStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return XmlLoadInternal(inStream, fileName);
            }
        }

        internal static OlmCalibration XmlLoadInternal(
            Stream stream,
            string fileName)
        {
            try
            {
                return (OlmCalibration)GetXmlSerializer().Deserialize(stream);
            }
            catch (InvalidOperationException e)
            {
                // With a file name, the error carries only its last segment plus the expected
                // "xml" extension; for example, "C:\data\cal.xml" gives "cal.xml". Without a file
                // name, the original exception is passed along instead.
                if (String.IsNullOrEmpty(fileName))
                {
                    throw new InvalidDataFormatException(null, e);
                }
                else
                {
                    throw new InvalidDataFormatException(Path.GetFileName(fileName), new[] { "xml" });
                }
            }
        }

        public static void XmlSave(OlmCalibration olmCalibration, string fileName)
        {
            if (String.IsNullOrEmpty(fileName) || olmCalibration == null)
                throw new ArgumentNullException();

            // The temporary file goes in the target's own directory. With a bare file name, the
            // directory is empty and the temporary name is relative to the current directory.
            string path = Path.GetDirectoryName(fileName);
            string tempFileName = Path.Combine(path, Guid.NewGuid().ToString());

            try
            {
                if (!String.IsNullOrEmpty(path) && !Directory.Exists(path))
                    Directory.CreateDirectory(path);

                var s = GetXmlSerializer();

                using (var outStream = new FileStream(tempFileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    s.Serialize(outStream, olmCalibration);
                }

                // File.Move fails if the destination exists, so the old file is deleted first.
                // File.Delete does nothing when the file is missing, so a first save works too.
                File.Delete(fileName);
                File.Move(tempFileName, fileName);
            }
            catch
            {
                throw;
            }
            finally
            {
                // After a failed serialize or move, this removes the partial temporary file. After
                // a successful move, the temporary name no longer exists.
                if (File.Exists(tempFileName))
                {
                    File.Delete(tempFileName);
                }
            }
        }

        private static XmlSerializer GetXmlSerializer()
        {
            lock (SyncRoot)
            {

                if (threadCreateXmlSerializer != null)
                {
                    threadCreateXmlSerializer.Join();
                    threadCreateXmlSerializer = null;
                }

                // The serializer is built once on first use and reused afterwards, still under the
                // lock.
                return xmlSerializer ?? (xmlSerializer = CreateXmlSerializer());
            }
        }

        private static XmlSerializer CreateXmlSerializer()
        {
            #region "Complex Types List"

            var complexTypesInAssemblies = new List<Type>
            {
			};

            #endregion

            Type[] complexTypes = complexTypesInAssemblies.ToArray();
            string oldDirectory = Directory.GetCurrentDirectory();
            try
            {
                // The current directory is shared by the whole process. It is switched to the temp
                // path only for the constructor call and restored in finally, even if the
                // constructor throws.
                Directory.SetCurrentDirectory(Path.GetTempPath());

                // The list above is empty, so the single-type constructor is taken unless types
                // are added to it.
                return (complexTypes.Length > 0) ? new XmlSerializer(typeof(OlmCalibration), complexTypes) : new XmlSerializer(typeof(OlmCalibration));
            }
            finally
            {
                Directory.SetCurrentDirectory(oldDirectory);
            }
        }
    }
}
