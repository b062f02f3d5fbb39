/*
 * Reads and writes measurement data sets held in a structured-storage compound file, and falls
 * back to XML or caller-supplied data when opening reports that the file is not a compound file. A
 * constructor maps FileMode, FileAccess and FileShare to STGM flags and opens the file through
 * CompoundFile. It then installs a Binder and a SerializableInfoSurrogate on the file's
 * BinaryFormatter and creates or opens two named storages, one for full measures and one for
 * previews. CollectionPreview mirrors every write into both storages so Data and DataPreview stay
 * index-aligned, and the preview storage's formatter is switched to preview mode. Static Load and
 * Save helpers copy measures in and out of a short-lived instance. The nested Json class supplies
 * Json.NET settings, readers and writers that rename the type-name property and only bind
 * registered known types.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Ralsanex.Kernos.StructuredStorage;
using System.IO;
using Ralsanex.Kernos;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ralsanex.Kernos.Optical;
using System.Collections.ObjectModel;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.Xml.Serialization;
using System.Globalization;
using Ralsanex.Oltsx.Generics;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Linq;
using System.Collections;
using Ralsanex.Kernos.Threshold;

namespace Ralsanex.Oltsx
{
    public class OltsStorage : IDisposable
    {
        /// <summary>
        /// Name of the storage inside the compound file that holds the full measures; CreateNewFile
        /// and OpenExistingFile both use it, so files written under the current name would no
        /// longer open if it changed.
        /// </summary>
        private const string MeasuresStorageName = "OltsMeasures";
        /// <summary>
        /// Name of the sibling storage holding the preview copy of each measure, kept in the same
        /// order as the full storage.
        /// </summary>
        private const string MeasuresPreviewStorageName = "OltsMeasuresPreview";

        /// <summary>
        /// COM error codes compared against COMException.ErrorCode in both constructors' catch
        /// blocks; unchecked is needed because these hex literals exceed int.MaxValue.
        /// </summary>
        private const int StorageFileNotFound = unchecked((int)0x80030002);
        private const int StorageAccessDenied = unchecked((int)0x80030005);
        private const int StorageFileAlreadyExists = unchecked((int)0x80030050);
        private const int StorageMediumFull = unchecked((int)0x80030070);

        /// <summary>
        /// Null when the CompoundFile constructor itself threw; Save, Commit and the Data setter
        /// branch on whether it is set.
        /// </summary>
        private readonly CompoundFile compoundFile;

        private readonly String fileName;
        /// <summary>
        /// Set only for FileAccess.Read or an unwritable stream; it is reported through IsReadOnly
        /// and is not checked by any write path in this class.
        /// </summary>
        private readonly bool isReadOnly;
        
        /// <summary>
        /// Caller-facing data; when a compound file is open, its Measures is a MeasureCollection
        /// over a CollectionPreview of the two storage lists.
        /// </summary>
        private OltsData data;
        /// <summary>
        /// Lists returned by the compound file for each storage; Dispose(bool) disposes them when
        /// their runtime types implement IDisposable.
        /// </summary>
        private IList<Measure> storageMeasures;

        /// <summary>
        /// Read-only view over the preview storage; it stays null when the file constructor falls
        /// back to XML loading.
        /// </summary>
        private OltsData dataPreview;
        private IList<Measure> storageMeasuresPreview;

        /// <summary>
        /// Append gets write-only access and, like every mode other than Open, takes the create
        /// path; sharing defaults to Read and the JSON fallback is off.
        /// </summary>
        public OltsStorage(OltsData dataToUse, String filename, FileMode fileMode)
            :this(dataToUse, filename, fileMode, fileMode == FileMode.Append ? FileAccess.Write : FileAccess.ReadWrite, FileShare.Read, false)
        {
        }

        public OltsStorage(OltsData dataToUse, String filename, FileMode fileMode, FileAccess fileAccess)
            : this(dataToUse, filename, fileMode, fileAccess, FileShare.Read, false)
        {
        }

        public OltsStorage(OltsData dataToUse, String fileName, FileMode fileMode, FileAccess fileAccess, FileShare fileShare)
            :this(dataToUse, fileName, fileMode, fileAccess, fileShare, false)
        {
        }

        /// <summary>
        /// Maps the .NET file parameters to STGM flags, opens the compound file, configures its
        /// formatter, then creates or opens the measure storages. COM errors are translated to .NET
        /// exceptions. The exception is an already-exists code while opening: the data is then
        /// taken from dataToUse (JSON) or read as XML, and the instance serves that data.
        /// </summary>
        public OltsStorage(OltsData dataToUse, String fileName, FileMode fileMode, FileAccess fileAccess, FileShare fileShare, bool isJsonFile)
        {
            this.fileName = fileName;

            // Every mode except Open reaches CreateNewFile, including CreateNew, OpenOrCreate and
            // Append; only Create adds STGM.Create below, and an already-exists error while
            // creating is translated in the catch.
            bool create = fileMode != FileMode.Open;
            
            // Map from .NET API parameters to stream parameters

            if (fileMode == FileMode.Truncate)
            {
                // Truncate has no mapping here and is rejected before any file is touched.
                throw new InvalidOperationException();
            }

            Ralsanex.Kernos.StructuredStorage.ComTypes.STGM flags = 0;

            if (fileMode == FileMode.Create)
            {
                flags |= Ralsanex.Kernos.StructuredStorage.ComTypes.STGM.Create;
            }

            if (fileAccess == FileAccess.Read)
            {
                flags |= Ralsanex.Kernos.StructuredStorage.ComTypes.STGM.Read;

                // Read access picks the share mode from the Read bit alone: FileShare.Read or
                // FileShare.ReadWrite give ShareDenyWrite, and None or Write give ShareExclusive.
                if ((fileShare & FileShare.Read) == FileShare.Read)
                {
                    flags |= Ralsanex.Kernos.StructuredStorage.ComTypes.STGM.ShareDenyWrite;
                }
                else
                {
                    flags |= Ralsanex.Kernos.StructuredStorage.ComTypes.STGM.ShareExclusive;
                }

                isReadOnly = true;
            }
            else if ((fileAccess == FileAccess.Write) || (fileAccess == FileAccess.ReadWrite))
            {
                // Write and ReadWrite both open read-write and exclusive, whatever fileShare says.
                flags |= Ralsanex.Kernos.StructuredStorage.ComTypes.STGM.ReadWrite;
                flags |= Ralsanex.Kernos.StructuredStorage.ComTypes.STGM.ShareExclusive;
            }

            // Open the file with compound file services

            try
            {
                // The final true argument is passed straight to CompoundFile; if this line throws,
                // compoundFile stays null, which the catch below relies on.
                this.compoundFile = new CompoundFile(fileName, create, flags, true);

                // Track the Ralsanex.Kernos namespace => assembly name mappings

                this.compoundFile.BinaryFormatter.Binder = new Binder();

                // By default, use a serialization surrogate for serializing objects that can be serialized
                // using ISerializableInfo (much faster)

                this.compoundFile.BinaryFormatter.SurrogateSelector = new SerializableInfoSurrogate();

                // CreateNewFile and OpenExistingFile set up the two storages; a COM error raised
                // there arrives in the catch with compoundFile already set.
                if (create)
                {
                    CreateNewFile(dataToUse);
                }
                else
                {
                    OpenExistingFile(dataToUse);
                }
            }
            catch (COMException e)
            {
                // Dispose of the helper before continuing

                if (this.compoundFile != null)
                {
                    // The compound file is disposed before the error code is examined, so none of
                    // the fallback paths below use it.
                    this.compoundFile.Dispose();
                }

                // Exceptions thrown from this switch are not caught by the catch (Exception)
                // clause below, which only handles non-COM exceptions from the try body.
                switch (e.ErrorCode)
                {
                    case StorageFileNotFound:
                        // A non-null compoundFile means the file itself opened but a named measure
                        // storage was missing, so it is reported as a wrong data format; null
                        // means the path itself was not found.
                        if (this.compoundFile != null)
                        {
                            throw new InvalidDataFormatException(Path.GetFileName(fileName), "olts", "oltscfg");
                        }
                        else
                        {
                            // The system message text for this code is looked up, and any %1
                            // placeholder in it is replaced by the path.
                            throw new FileNotFoundException(new Win32Exception(StorageFileNotFound).Message.Replace("%1", fileName));
                        }
                    case StorageFileAlreadyExists:
                        if (create)
                        {
                            // When creating, an existing file is reported as access denied if it
                            // carries the read-only attribute, and otherwise as an IO error naming
                            // the file.
                            FileInfo fileInfo = new FileInfo(fileName);
                            if ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                            {
                                throw new UnauthorizedAccessException();
                            }
                            else
                            {
                                throw new IOException(new Win32Exception(StorageFileAlreadyExists).Message.Replace("%1", fileName));
                            }
                        }
                        else
                        {
                            // While opening, this code is taken to mean the file is not a compound
                            // file. With isJsonFile and supplied data, that one object becomes
                            // both Data and DataPreview. Otherwise the file is reopened with the
                            // caller's own mode, access and share and parsed as XML, and
                            // DataPreview stays null.
                            if (isJsonFile && dataToUse != null)
                            {
                                this.data = dataToUse;
                                this.dataPreview = dataToUse;
                            }
                            else
                            {
                                // Try loading as an XML file instead
                                using (FileStream stream = new FileStream(fileName, fileMode, fileAccess, fileShare))
                                {
                                    this.data = XmlLoadInternal(stream, fileName);
                                }
                            }
                        }
                        // Leaving the switch here completes construction normally, with the
                        // instance serving the XML or JSON data.
                        break;
                    case StorageAccessDenied:
                        throw new UnauthorizedAccessException();
                    case StorageMediumFull:
                        throw new IOException(new Win32Exception(StorageMediumFull).Message);
                    default:
                        // Any other COM error is rethrown unchanged.
                        throw;
                }
            }
            catch (Exception)
            {
                // Dispose before continuing

                this.Dispose();
                // Non-COM failures dispose whatever storage lists and compound file were opened,
                // then propagate.
                throw;
            }
        }

        /// <summary>
        /// Stream variant of the file constructor: create picks CreateNewFile or OpenExistingFile
        /// directly, with no flag mapping, and a stream that is not a compound file is read as XML
        /// from where it started.
        /// </summary>
        public OltsStorage(OltsData dataToUse, Stream stream, bool create)
        {
            // The starting position is kept so the XML fallback can rewind after the compound-file
            // attempt has read from the stream; a non-seekable stream is parsed from wherever that
            // attempt left it.
            long oldStreamPosition = 0;

            if (stream.CanSeek)
            {
                oldStreamPosition = stream.Position;
            }

            // Only the stream's writability decides read-only here.
            this.isReadOnly = !stream.CanWrite;

            // Open the file with compound file services

            try
            {
                this.compoundFile = new CompoundFile(stream, create);

                // Track the Ralsanex.Kernos namespace => assembly name mappings

                this.compoundFile.BinaryFormatter.Binder = new Binder();

                // By default, use a serialization surrogate for serializing objects that can be serialized
                // using ISerializableInfo (much faster)

                this.compoundFile.BinaryFormatter.SurrogateSelector = new SerializableInfoSurrogate();

                if (create)
                {
                    CreateNewFile(dataToUse);
                }
                else
                {
                    OpenExistingFile(dataToUse);
                }

            }
            catch (COMException e)
            {
                // Dispose of the helper before continuing

                if (this.compoundFile != null)
                {
                    this.compoundFile.Dispose();
                }

                switch (e.ErrorCode)
                {
                    case StorageFileNotFound:
                        if (this.compoundFile != null)
                        {
                            // Same distinction as in the file constructor: a created helper with a
                            // missing storage means wrong format; otherwise the original not-found
                            // error is rethrown.
                            throw new InvalidDataFormatException();
                        }
                        throw;
                    case StorageFileAlreadyExists:

                        if (create)
                        {
                            // No read-only attribute check is possible for a stream, so a plain
                            // IOException is thrown.
                            throw new IOException();
                        }
                        else
                        {
                            // Try to open it as an XML data file instead

                            if (stream.CanSeek)
                            {
                                // Rewinds to the captured position so XmlSerializer sees the
                                // stream from its start.
                                stream.Position = oldStreamPosition;
                            }

                            // No file name is passed, so a format error carries the inner
                            // exception instead of a file name.
                            this.data = XmlLoadInternal(stream, null);

                        }
                        break;
                    default:
                        throw;
                }
            }
            catch (Exception)
            {
                // Dispose before continuing

                this.Dispose();
                throw;
            }
        }

        // These two implement the closing of the underlying structured storage file, just in case clients 
        // forget to close it heir selves

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Disposes the full and preview storage lists, then the compound file; called both by
        /// Dispose() and by the constructors' failure paths, where some of these fields may still
        /// be null.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                IDisposable disposable;
                
                if ((disposable = storageMeasures as IDisposable) != null)
                {
                    disposable.Dispose();
                }

                if ((disposable = storageMeasuresPreview as IDisposable) != null)
                {
                    disposable.Dispose();
                }

                if (this.compoundFile != null)
                {
                    this.compoundFile.Dispose();
                }
            }
        }

        public bool IsReadOnly
        {
            get { return isReadOnly; }
        }

        public String FileName
        {
            get { return fileName; }
        }

        public OltsData Data
        {
            get { return this.data; }
            // With an open compound file, the assigned object's Measures is replaced by a new
            // collection over the storages, so measures already in value are dropped, not written
            // to the file.
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                // XML-backed instance: the object is stored as given and later written by Save.
                if (this.compoundFile == null)
                {
                    this.data = value;
                }
                else
                {
                    this.data = value;
                    this.data.Measures = new MeasureCollection(new CollectionPreview<Measure>(this.storageMeasures, this.storageMeasuresPreview));
                }
            }
        }

        /// <summary>
        /// For compound files a read-only view of the preview storage; after the JSON fallback it
        /// is the same object as Data, and after the XML fallback it is null.
        /// </summary>
        public OltsData DataPreview
        {
            get { return this.dataPreview; }
        }

        /// <summary>
        /// Writes XML only when there is no compound file, overwriting the original path;
        /// compound-file changes are persisted through Commit instead.
        /// </summary>
        public void Save()
        {
            if (this.compoundFile == null)
            {
                XmlSave(data, fileName, true);
            }
        }

        /// <summary>
        /// Forwards to the compound file's commit; does nothing for XML-backed instances.
        /// </summary>
        public void Commit()
        {
            if (this.compoundFile != null)
            {
                this.compoundFile.Commit();
            }
        }

        /// <summary>
        /// Opens read-only and copies each measure into a new OltsData, so the returned collection
        /// is not tied to the storage lists, which are disposed on return. Works for compound and
        /// XML files alike because both paths fill storage.Data.
        /// </summary>
        public static OltsData Load(string fileName)
        {
            using (OltsStorage storage = new OltsStorage(null, fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                OltsData data = new OltsData();

                foreach (Measure measure in storage.Data.Measures)
                {
                    data.Measures.Add(measure);
                }

                return data;
                
            }
        }

        /// <summary>
        /// Any exception from Load, including format and access errors, gives false with data set
        /// to null.
        /// </summary>
        public static bool TryLoad(string fileName, out OltsData data)
        {
            try
            {
                data = Load(fileName);
                return true;
            }
            catch
            {
            }

            data = null;
            return false;
        }

        /// <summary>
        /// create is false, so a stream that is not a compound file falls back to XML from its
        /// starting position.
        /// </summary>
        public static OltsData Load(Stream dataStream)
        {
            using (OltsStorage storage = new OltsStorage(null, dataStream, false))
            {
                OltsData data = new OltsData();

                foreach (Measure measure in storage.Data.Measures)
                {
                    data.Measures.Add(measure);
                }

                return data;

            }
        }

        /// <summary>
        /// Defaults to not overwriting, so an existing file at fileName makes the save fail.
        /// </summary>
        public static void Save(OltsData data, string fileName)
        {
            Save(data, fileName, false);
        }

        /// <summary>
        /// overwrite chooses FileMode.Create or CreateNew; with CreateNew, an existing file
        /// surfaces as IOException, or as UnauthorizedAccessException when it is read-only.
        /// </summary>
        public static void Save(OltsData data, string fileName, bool overwrite)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            using (OltsStorage storage = new OltsStorage(null, fileName, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None))
            {
                foreach (Measure measure in data.Measures)
                {
                    // Each Add goes through CollectionPreview, which writes the measure to both
                    // the full and the preview storage at the same index.
                    storage.Data.Measures.Add(measure);
                }
            }
        }

        public static void Save(OltsData data, Stream dataStream)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // The stream save always takes the create path on the given stream.
            using (OltsStorage storage = new OltsStorage(null, dataStream, true))
            {
                foreach (Measure measure in data.Measures)
                {
                    storage.Data.Measures.Add(measure);
                }
            }
        }

        /// <summary>
        /// Replaces the BinaryFormatter held in the collection's private instance field named
        /// "formatter" with a new one. The new formatter keeps the existing Binder but uses a
        /// preview-mode surrogate, so items in that collection are written and read through
        /// ISerializablePreview where implemented. GetField only sees fields declared on the
        /// runtime type, so that type must declare the field, or field is null and the next line
        /// throws.
        /// </summary>
        private void ChangeBinaryFormatter(object obj)
        {
            FieldInfo field = obj.GetType().GetField("formatter", BindingFlags.NonPublic | BindingFlags.Instance);
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = ((BinaryFormatter)field.GetValue(obj)).Binder;
            formatter.SurrogateSelector = new SerializableInfoSurrogate(true);
            field.SetValue(obj, formatter);
        }

        private void CreateNewFile(OltsData dataToUse)
        {
            if (dataToUse == null)
            {
                dataToUse = new OltsData();
            }

            // Both storages are created with the compound file's create mode plus STGM.Create.
            this.storageMeasures = compoundFile.CreateCollectionOnStorage<Measure>(MeasuresStorageName, this.compoundFile.CreateMode | Ralsanex.Kernos.StructuredStorage.ComTypes.STGM.Create);
            this.storageMeasuresPreview = compoundFile.CreateCollectionOnStorage<Measure>(MeasuresPreviewStorageName, this.compoundFile.CreateMode | Ralsanex.Kernos.StructuredStorage.ComTypes.STGM.Create);

            // Must run before any measure is added, since the preview list's formatter decides how
            // the copies below are stored.
            ChangeBinaryFormatter(this.storageMeasuresPreview);
            
            // The original measures are kept aside, Measures is replaced by the collection over
            // both storages, and each original is added again so it is stored twice; with null
            // input nothing is written.
            MeasureCollection newData = dataToUse.Measures;

            // Combine the data collection and a preview for the compound file collection

            CollectionPreview<Measure> collection = new CollectionPreview<Measure>(this.storageMeasures, this.storageMeasuresPreview);

            dataToUse.Measures = new MeasureCollection(collection);

            foreach (Measure measure in newData)
            {
                dataToUse.Measures.Add(measure);
            }

            this.data = dataToUse;

            // DataPreview wraps the preview list read-only, so all writes have to go through Data.
            this.dataPreview = new OltsData();
            this.dataPreview.Measures = new MeasureCollection(new ReadOnlyCollection<Measure>(this.storageMeasuresPreview));
        }

        /// <summary>
        /// Unlike CreateNewFile, any measures already in dataToUse are discarded when Measures is
        /// replaced by the collection over the existing storages. Both storages must exist; a
        /// missing one surfaces as a COM not-found error, which the constructors report as an
        /// invalid data format.
        /// </summary>
        private void OpenExistingFile(OltsData dataToUse)
        {
            if (dataToUse == null)
            {
                dataToUse = new OltsData();
            }

            this.storageMeasures = compoundFile.OpenCollectionOnStorage<Measure>(MeasuresStorageName);
            this.storageMeasuresPreview = compoundFile.OpenCollectionOnStorage<Measure>(MeasuresPreviewStorageName);

            // Same preview-mode formatter as on create, so stored previews are read back through
            // ISerializablePreview.
            ChangeBinaryFormatter(this.storageMeasuresPreview);

            this.data = dataToUse;

            // Combine the data collection and a preview for the compound file collection

            CollectionPreview<Measure> collection = new CollectionPreview<Measure>(this.storageMeasures, this.storageMeasuresPreview);

            this.data.Measures = new MeasureCollection(collection);

            this.dataPreview = new OltsData();
            this.dataPreview.Measures = new MeasureCollection(new ReadOnlyCollection<Measure>(this.storageMeasuresPreview));
        }

        public static OltsData XmlLoad(String fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return XmlLoadInternal(stream, fileName);
            }
        }

        public static OltsData XmlLoad(Stream stream)
        {
            return XmlLoadInternal(stream, null);
        }

        /// <summary>
        /// XmlSerializer wraps parse and validation failures in InvalidOperationException; these
        /// become InvalidDataFormatException, carrying the file name when known and the inner
        /// exception otherwise. Other exceptions, such as IO errors, pass through.
        /// </summary>
        internal static OltsData XmlLoadInternal(Stream stream, string fileName)
        {
            // Create an XML reader for this file

            try
            {
                return (OltsData)XmlStorage<OltsData>.GetXmlSerializer().Deserialize(stream);
            }
            catch (InvalidOperationException e)
            {
                // There was a data validation error - tell the client this is not a valid datafile

                if (string.IsNullOrEmpty(fileName))
                {
                    throw new InvalidDataFormatException(null, e);
                }
                else
                {
                    throw new InvalidDataFormatException(Path.GetFileName(fileName), "olts", "oltscfg");
                }
            }
        }

        /// <summary>
        /// overwrite selects Create or CreateNew; with overwrite false, an existing file makes
        /// FileStream throw IOException before anything is written.
        /// </summary>
        public static void XmlSave(OltsData data, string fileName, bool overwrite)
        {
            XmlSerializer serializer = XmlStorage<OltsData>.GetXmlSerializer();

            using (FileStream stream = new FileStream(fileName, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.Write, FileShare.None))
            {
                serializer.Serialize(stream, data);
            }
        }

        /// <summary>
        /// Writes at the stream's current position and leaves the stream open.
        /// </summary>
        public static void XmlSave(OltsData data, Stream stream)
        {
            XmlStorage<OltsData>.GetXmlSerializer().Serialize(stream, data);
        }

        // Simple class to track the serializable data file byte stream assembly name used to create some
        // measurement object, and trick the BinaryFormatter into loading the same object onto our new assembly

        public class Binder : SerializationBinder
        {
            /// <summary>
            /// Outgoing assembly names, each built on first use and then reused for the life of
            /// this Binder; each constructor installs a new Binder.
            /// </summary>
            private String MscorlibAssemblyName;
            private String RalsanexKernosAssemblyName;
            private String RalsanexOltsxAssemblyName;

            public Binder() : base()
            {
            }

            /// <summary>
            /// Redirects any Ralsanex.Kernos or Ralsanex.Oltsx assembly name recorded in the stream
            /// to the assembly currently loaded, whatever version was stored. The trailing ", " in
            /// each prefix means only those exact simple names match. Example: "Ralsanex.Kernos,
            /// Version=…, Culture=…" becomes typeof(Measure).Assembly.FullName.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Patch the assembly name to use the new library, if required

                // Patch the assembly name in to use the right version of Kernos and OltsX

                if (assemblyName.StartsWith("Ralsanex.Kernos, ", StringComparison.OrdinalIgnoreCase))
                {
                    assemblyName = typeof(Measure).Assembly.FullName;
                }
                else if (assemblyName.StartsWith("Ralsanex.Oltsx, ", StringComparison.OrdinalIgnoreCase))
                {
                    assemblyName = typeof(OltsMeasurement).Assembly.FullName;
                }

                // Type.GetType does not throw here; a type that still cannot be resolved is bound
                // to object instead of failing the whole read.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);

                if (type == null)
                {
                    type = typeof(object);
                }

                return type;
            }

            /// <summary>
            /// Writes type full names unchanged but rewrites the assembly name for mscorlib,
            /// Ralsanex.Kernos and Ralsanex.Oltsx to the loaded assembly's name with a fixed
            /// version, so the stored name does not follow the running version. Other assemblies
            /// keep their full names. These prefix tests have no comma, so any assembly whose full
            /// name begins with one of those strings takes the same branch.
            /// </summary>
            public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
            {
                typeName = serializedType.FullName;

                // Ensure assembly strings match our patched assembly

                // Patch the assembly name in to use the right version of Kernos and OltsX

                if (serializedType.Assembly.FullName.StartsWith("mscorlib", StringComparison.Ordinal))
                {
                    if (MscorlibAssemblyName == null)
                    {
                        // GetName returns a new AssemblyName, so setting Version does not touch
                        // the loaded assembly; culture and public key token are kept in the
                        // resulting FullName.
                        AssemblyName a = serializedType.Assembly.GetName();
                        a.Version = new Version(2, 0, 0, 0);
                        MscorlibAssemblyName = a.FullName;
                    }

                    assemblyName = MscorlibAssemblyName;
                }
                else if (serializedType.Assembly.FullName.StartsWith("Ralsanex.Kernos", StringComparison.Ordinal))
                {
                    if (RalsanexKernosAssemblyName == null)
                    {
                        AssemblyName a = serializedType.Assembly.GetName();
                        a.Version = new Version(2, 0, 0, 0);
                        RalsanexKernosAssemblyName = a.FullName;
                    }

                    assemblyName = RalsanexKernosAssemblyName;
                }
                else if (serializedType.Assembly.FullName.StartsWith("Ralsanex.Oltsx", StringComparison.Ordinal))
                {
                    if (RalsanexOltsxAssemblyName == null)
                    {
                        AssemblyName a = serializedType.Assembly.GetName();
                        a.Version = new Version(1, 0, 0, 0);
                        RalsanexOltsxAssemblyName = a.FullName;
                    }

                    assemblyName = RalsanexOltsxAssemblyName;
                }
                else
                {
                    assemblyName = serializedType.Assembly.FullName;
                }
            }
        }

        // Specialized surrogate selector that allows any object that implements our own custom serialization
        // interface to use it - separated out into a separate class to allow overload of DefaultSurrogateSelector

        public class SerializableInfoSurrogate : SurrogateSelector, ISerializationSurrogate
        {
            /// <summary>
            /// Parameter list of the deserialization constructor looked up for the non-preview
            /// path.
            /// </summary>
            private readonly Type[] constructorTypes = new Type[] { typeof(ISerializationInfo), typeof(StreamingContext) };
            /// <summary>
            /// Per-type constructor cache; a type with no matching constructor is cached as null.
            /// </summary>
            private readonly Dictionary<Type, ConstructorInfo> constructors = new Dictionary<Type, ConstructorInfo>();

            /// <summary>
            /// Only the preview-mode constructor allocates this; it is read only when previewMode
            /// is true, so the parameterless constructor leaves it null.
            /// </summary>
            private readonly Dictionary<Type, ConstructorInfo> defaultConstructors;
            private bool previewMode;

            public SerializableInfoSurrogate()
            {
            }

            public SerializableInfoSurrogate(bool previewMode)
            {
                this.previewMode = previewMode;
                this.defaultConstructors = new Dictionary<Type, ConstructorInfo>();
            }

            /// <summary>
            /// Claims every non-array type implementing ISerializableInfo. All other types go to
            /// the base SurrogateSelector, which returns a surrogate added to it, or null so that
            /// BinaryFormatter serializes the type normally.
            /// </summary>
            public override ISerializationSurrogate GetSurrogate(Type type, StreamingContext context, out ISurrogateSelector selector)
            {
                if (!type.IsArray && typeof(ISerializableInfo).IsAssignableFrom(type))
                {
                    selector = this;
                    return this;
                }

                return base.GetSurrogate(type, context, out selector);
            }

            #region ISerializationSurrogate Members

            /// <summary>
            /// In preview mode, an ISerializablePreview object writes its preview form directly;
            /// otherwise the object writes through ISerializableInfo with the SerializationInfo
            /// wrapped. A type claimed by GetSurrogate must therefore implement ISerializableInfo
            /// even in preview mode.
            /// </summary>
            public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
            {
                if (this.previewMode)
                {
                    ISerializablePreview serializablePreview;

                    if ((serializablePreview = obj as ISerializablePreview) != null)
                    {
                        serializablePreview.GetObjectData(info, context);
                        return;
                    }
                }

                ((ISerializableInfo)obj).GetObjectData(new SerializationInfoWrapper(info), context);
            }

            /// <summary>
            /// BinaryFormatter hands over an instance whose constructor has not run; the matching
            /// constructor is invoked on that same instance through ConstructorInfo.Invoke(obj,
            /// args), so no new object is made and obj itself is returned.
            /// </summary>
            public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
            {
                if (this.previewMode)
                {
                    ISerializablePreview serializablePreview;

                    if ((serializablePreview = obj as ISerializablePreview) != null)
                    {
                        ConstructorInfo defaultConstructorInfo;

                        if (!this.defaultConstructors.TryGetValue(obj.GetType(), out defaultConstructorInfo))
                        {
                            defaultConstructorInfo = obj.GetType().GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[0], null);
                            defaultConstructors.Add(obj.GetType(), defaultConstructorInfo);
                        }

                        // Preview path: the parameterless constructor runs first to set field
                        // defaults, then the object reads its preview data; the type must declare
                        // a parameterless constructor of any accessibility.
                        defaultConstructorInfo.Invoke(obj, null);

                        serializablePreview.SetObjectData(info, context);
                        return obj;
                    }
                }
                
                ConstructorInfo constructorInfo;

                if (!constructors.TryGetValue(obj.GetType(), out constructorInfo))
                {
                    // Full path: the type must declare a constructor taking (ISerializationInfo,
                    // StreamingContext), and it receives the wrapped info.
                    constructorInfo = obj.GetType().GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, constructorTypes, null);
                    constructors.Add(obj.GetType(), constructorInfo);
                }

                constructorInfo.Invoke(obj, new object[] { new SerializationInfoWrapper(info), context });

                return obj;
            }

            #endregion
        }

        // Internal class to combine and manage a PointCollection and a Preview for faster loading

        internal class CollectionPreview<T> : IList<T>
            where T: class
        {
            /// <summary>
            /// Two lists kept index-aligned: reads come from data only, and every write is applied
            /// to both at the same index.
            /// </summary>
            IList<T> data;
            IList<T> preview;

            public CollectionPreview(IList<T> data, IList<T> preview)
            {
                this.data = data;
                this.preview = preview;
            }

            #region IList<T> Members

            /// <summary>
            /// Lookups use data only; the preview copy is taken to sit at the same index.
            /// </summary>
            public int IndexOf(T item)
            {
                return data.IndexOf(item);
            }

            /// <summary>
            /// Inserting at the same index in both lists keeps each preview beside its full item.
            /// </summary>
            public void Insert(int index, T item)
            {
                data.Insert(index, item);
                preview.Insert(index, item);
            }

            public void RemoveAt(int index)
            {
                data.RemoveAt(index);
                preview.RemoveAt(index);
            }

            public T this[int index]
            {
                get
                {
                    return data[index];
                }
                set
                {
                    data[index] = value;
                    preview[index] = value;
                }
            }

            #endregion

            #region ICollection<T> Members

            /// <summary>
            /// Appends to both lists, so the preview storage receives its own copy through its
            /// preview-mode formatter.
            /// </summary>
            public void Add(T item)
            {
                data.Add(item);
                preview.Add(item);
            }

            public void Clear()
            {
                data.Clear();
                preview.Clear();
            }

            public bool Contains(T item)
            {
                return data.Contains(item);
            }

            public void CopyTo(T[] array, int arrayIndex)
            {
                data.CopyTo(array, arrayIndex);
            }

            public int Count
            {
                get { return data.Count; }
            }

            public bool IsReadOnly
            {
                get { return data.IsReadOnly; }
            }

            /// <summary>
            /// The position is found in data and the same position is removed from preview, rather
            /// than calling Remove on preview, so the match is made against data items only.
            /// Example: with A, B, C stored, Remove(B) finds index 1 and calls RemoveAt(1) on both
            /// lists, leaving A, C in each.
            /// </summary>
            public bool Remove(T item)
            {
                int pos = data.IndexOf(item);

                if (pos >= 0)
                {
                    data.RemoveAt(pos);
                    preview.RemoveAt(pos);
                    return true;
                }

                return false;

            }

            #endregion

            #region IEnumerable<T> Members

            /// <summary>
            /// Enumeration yields full items only; the preview list is reached through DataPreview.
            /// </summary>
            public IEnumerator<T> GetEnumerator()
            {
                return data.GetEnumerator();
            }

            #endregion

            #region IEnumerable Members

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return data.GetEnumerator();
            }
            #endregion
        }

        // Json serialization support
        
        public static class Json
        {
            /// <summary>
            /// Json.NET's metadata property name and the name stored in its place; writers map the
            /// first to the second and readers map it back. Example: {"$type":"X"} is written as
            /// {"__type":"X"}.
            /// </summary>
            internal const string OriginalPropertyTypeName = "$type";
            internal const string NewPropertyTypeName = "__type";

            /// <summary>
            /// Builds new settings on every call. TypeNameHandling.Auto writes a type name only
            /// when the runtime type differs from the declared one. The binder and the resolver
            /// share one instance, so types seen during contract resolution become bindable.
            /// </summary>
            public static JsonSerializerSettings GetSettings()
            {
                var settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };

                // Compared on freshly created settings, whose Json.NET default is Simple, so the
                // binder is created with useFullAssemblyName false.
                MyJsonSerializationBinder binder = new MyJsonSerializationBinder(settings.TypeNameAssemblyFormatHandling == TypeNameAssemblyFormatHandling.Full);
                MyContractResolver resolver = new MyContractResolver(binder)
                {
                    IgnoreSerializableAttribute = true,
                };

                settings.ContractResolver = resolver;
                settings.SerializationBinder = binder;
                // MyJsonConverter handles TimeSpan values; StringEnumConverter writes enums by
                // name.
                settings.Converters.Add(new MyJsonConverter());
                settings.Converters.Add(new Newtonsoft.Json.Converters.StringEnumConverter());

                return settings;
            }

            /// <summary>
            /// Each call creates a serializer with its own binder, so the known-type registry
            /// starts empty for every serializer.
            /// </summary>
            public static JsonSerializer CreateSerializer()
            {
                return JsonSerializer.Create(GetSettings());
            }

            /// <summary>
            /// Parses a JSON string through the renaming reader; errors in the text propagate.
            /// </summary>
            public static object Load(string json, Type objectType)
            {
                JsonSerializer serializer = CreateSerializer();

                using (StringReader sr = new StringReader(json))
                {
                    using (MyJsonTextReader jsonReader = new MyJsonTextReader(sr))
                    {
                        return serializer.Deserialize(jsonReader, objectType);
                    }
                }
            }

            /// <summary>
            /// Dispatches on the input kind: non-empty string, JObject or Stream. False only means
            /// the kind was not recognised, which includes null and an empty string; malformed JSON
            /// still throws. A stream goes to Load(Stream), which creates another serializer.
            /// </summary>
            public static bool TryLoad(object json, Type objectType, out object value)
            {
                JsonSerializer serializer = CreateSerializer();

                string jsonString;

                if (!string.IsNullOrEmpty(jsonString = json as string))
                {
                    using (StringReader sr = new StringReader(jsonString))
                    {
                        using (MyJsonTextReader jsonReader = new MyJsonTextReader(sr))
                        {
                            value = serializer.Deserialize(jsonReader, objectType);
                            return true;
                        }
                    }
                }
                else
                {
                    JObject jsonObject;

                    if (null != (jsonObject = json as JObject))
                    {
                        using (MyJTokenReader jsonReader = new MyJTokenReader(jsonObject))
                        {
                            value = serializer.Deserialize(jsonReader, objectType);
                            return true;
                        }
                    }
                    else
                    {
                        Stream stream;

                        if (null != (stream = json as Stream))
                        {
                            value = OltsStorage.Json.Load(stream, objectType);
                            return true;
                        }
                        else
                        {
                            value = null;
                            return false;
                        }
                    }
                }
            }

            /// <summary>
            /// Null yields the empty string, since nothing is serialized before the writer's
            /// contents are read.
            /// </summary>
            public static string SaveToString(object value)
            {
                JsonSerializer serializer = CreateSerializer();

                using (StringWriter sw = new StringWriter())
                {
                    using (MyJsonTextWriter jsonWriter = new MyJsonTextWriter(sw))
                    {
                        if (value != null)
                        {
                            serializer.Serialize(jsonWriter, value);
                            jsonWriter.Flush();
                        }

                        return sw.ToString();
                    }
                }
            }

            /// <summary>
            /// Passing objectType lets TypeNameHandling.Auto compare the runtime type against it,
            /// so a type name is written when value is a subtype.
            /// </summary>
            public static string SaveToString(object value, Type objectType)
            {
                JsonSerializer serializer = CreateSerializer();

                using (StringWriter sw = new StringWriter())
                {
                    using (MyJsonTextWriter jsonWriter = new MyJsonTextWriter(sw))
                    {
                        if (value != null)
                        {
                            serializer.Serialize(jsonWriter, value, objectType);
                            jsonWriter.Flush();
                        }

                        return sw.ToString();
                    }
                }
            }

            /// <summary>
            /// Reads from the stream's current position; the reader is not disposed, so the stream
            /// stays open.
            /// </summary>
            public static object Load(Stream stream, Type objectType)
            {
                JsonSerializer serializer = CreateSerializer();

                MyJsonTextReader reader = new MyJsonTextReader(new StreamReader(stream));

                return serializer.Deserialize(reader, objectType);
            }

            /// <summary>
            /// Writes at the current position and flushes, leaving the stream open; a null value
            /// writes nothing at all.
            /// </summary>
            public static void Save(Stream stream, object value)
            {
                JsonSerializer serializer = CreateSerializer();

                MyJsonTextWriter writer = new MyJsonTextWriter(new StreamWriter(stream));

                if (value != null)
                {
                    serializer.Serialize(writer, value);
                    writer.Flush();
                }
            }

            public static void Save(Stream stream, object value, Type objectType)
            {
                JsonSerializer serializer = CreateSerializer();

                MyJsonTextWriter writer = new MyJsonTextWriter(new StreamWriter(stream));

                if (value != null)
                {
                    serializer.Serialize(writer, value, objectType);
                    writer.Flush();
                }
            }

            /// <summary>
            /// jsonObject must be a JToken, such as a JObject, JArray or JValue; any other type
            /// fails the cast.
            /// </summary>
            public static object LoadFromJsonObject(object jsonObject, Type objectType)
            {
                JsonSerializer serializer = CreateSerializer();

                MyJTokenReader jsonReader = new MyJTokenReader((JToken)jsonObject);

                return serializer.Deserialize(jsonReader, objectType);
            }

            /// <summary>
            /// Builds a LINQ-to-JSON tree instead of text and returns its root token, with type
            /// names stored as __type.
            /// </summary>
            public static object SaveToJsonObject(object value)
            {
                JsonSerializer serializer = CreateSerializer();

                using (MyJTokenWriter jsonWriter = new MyJTokenWriter())
                {
                    serializer.Serialize(jsonWriter, value);
                    jsonWriter.Flush();

                    return jsonWriter.Token;
                }
            }

            public static object SaveToJsonObject(object value, Type objectType)
            {
                JsonSerializer serializer = CreateSerializer();

                using (MyJTokenWriter jsonWriter = new MyJTokenWriter())
                {
                    serializer.Serialize(jsonWriter, value, objectType);
                    jsonWriter.Flush();

                    return jsonWriter.Token;
                }
            }

            // When reading -- rename __type to $type

            internal class MyJTokenReader : JTokenReader
            {
                public MyJTokenReader(JToken token)
                    : base(token)
                { }

                /// <summary>
                /// After each successful read, a property name equal to __type is replaced by $type
                /// so Json.NET picks up the type metadata; all other tokens pass unchanged.
                /// </summary>
                public override bool Read()
                {
                    if (base.Read())
                    {
                        if (base.TokenType == JsonToken.PropertyName && base.Value != null && base.Value.Equals(NewPropertyTypeName))
                        {
                            this.SetToken(JsonToken.PropertyName, OriginalPropertyTypeName);
                        }

                        return true;
                    }

                    return false;
                }
            }

            // When writing -- rename $type to __type

            internal class MyJTokenWriter : JTokenWriter
            {
                public MyJTokenWriter()
                    : base()
                {
                }

                public MyJTokenWriter(JContainer container)
                    : base(container)
                {
                }

                /// <summary>
                /// Only the exact ordinal name $type is renamed; every other name is written as
                /// given.
                /// </summary>
                public override void WritePropertyName(string name, bool escape)
                {
                    if (string.Equals(name, OriginalPropertyTypeName, StringComparison.Ordinal))
                    {
                        name = NewPropertyTypeName;
                    }

                    base.WritePropertyName(name, escape);
                }
            }

            // When reading -- rename __type to $type

            internal class MyJsonTextReader : JsonTextReader
            {
                public MyJsonTextReader(TextReader reader)
                    : base(reader)
                {
                }

                /// <summary>
                /// Same renaming as MyJTokenReader, applied to text input.
                /// </summary>
                public override bool Read()
                {
                    if (base.Read())
                    {
                        if (base.TokenType == JsonToken.PropertyName && base.Value != null && base.Value.Equals(NewPropertyTypeName))
                        {
                            this.SetToken(JsonToken.PropertyName, OriginalPropertyTypeName);
                        }

                        return true;
                    }

                    return false;
                }
            }

            // When writing -- rename $type to __type

            internal class MyJsonTextWriter : JsonTextWriter
            {
                public MyJsonTextWriter(TextWriter writer)
                    : base(writer)
                {
                }

                /// <summary>
                /// Same renaming as MyJTokenWriter, applied to text output.
                /// </summary>
                public override void WritePropertyName(string name, bool escape)
                {
                    if (string.Equals(name, OriginalPropertyTypeName, StringComparison.Ordinal))
                    {
                        name = NewPropertyTypeName;
                    }

                    base.WritePropertyName(name, escape);
                }
            }

            // Json serialization converters

            internal class MyJsonConverter : JsonConverter
            {
                public MyJsonConverter()
                {
                }

                /// <summary>
                /// True for TimeSpan and Nullable&lt;TimeSpan&gt;, so only those types reach
                /// ReadJson and WriteJson.
                /// </summary>
                public override bool CanConvert(Type objectType)
                {
                    bool isNullableType = false;

                    if (objectType != null)
                    {
                        isNullableType = objectType.IsGenericType && (objectType.GetGenericTypeDefinition() == typeof(Nullable<>));
                    }

                    if ((isNullableType ? Nullable.GetUnderlyingType(objectType) : objectType) == typeof(TimeSpan))
                    {
                        return true;
                    }

                    return false;
                }

                /// <summary>
                /// A JSON null returns null. Text starting with "P" or "-P" is read as an ISO 8601
                /// duration, so "PT1H30M" gives 1:30:00 and "-P1D" gives minus one day. Any other
                /// text goes to TimeSpan.Parse, so "01:30:00" also works. A parse failure becomes a
                /// JsonSerializationException that names the value and the target type.
                /// </summary>
                public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
                {
                    object value = existingValue;

                    if (reader.TokenType == JsonToken.Null)
                    {
                        return null;
                    }

                    bool isNullableType = false;

                    if (objectType != null)
                    {
                        isNullableType = objectType.IsGenericType && (objectType.GetGenericTypeDefinition() == typeof(Nullable<>));
                    }

                    Type type = isNullableType ? Nullable.GetUnderlyingType(objectType) : objectType;

                    try
                    {
                        if (type == typeof(TimeSpan))
                        {
                            // A non-string token value is turned into text with ToString before
                            // parsing.
                            string text = reader.Value.ToString();

                            if (text.StartsWith("P") || text.StartsWith("-P"))
                            {
                                value = XmlConvert.ToTimeSpan(text);
                            }
                            else
                            {
                                value = TimeSpan.Parse(text);
                            }

                            return value;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new JsonSerializationException(string.Format(CultureInfo.InvariantCulture, "Error converting value {0} to type '{1}'.", reader.Value, objectType), ex);
                    }

                    return value;
                }

                /// <summary>
                /// A TimeSpan is written as an ISO 8601 duration, for example 90 minutes as
                /// "PT1H30M", which ReadJson reads back through its "P" branch.
                /// </summary>
                public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
                {
                    if (value == null)
                    {
                        writer.WriteNull();
                        return;
                    }

                    if (value.GetType() == typeof(TimeSpan))
                    {
                        writer.WriteValue(XmlConvert.ToString((TimeSpan)value));
                        return;
                    }
                }
            }

            /// <summary>
            /// Supplies contracts that register types with the shared binder and that lay out
            /// properties base class first.
            /// </summary>
            internal class MyContractResolver : DefaultContractResolver
            {
                MyJsonSerializationBinder binder;

                public MyContractResolver(MyJsonSerializationBinder binder)
                    : base()
                {
                    this.binder = binder;
                }

                /// <summary>
                /// Every type whose contract is resolved is registered with the binder, together
                /// with its known types, before any type names are bound.
                /// </summary>
                public override JsonContract ResolveContract(Type type)
                {
                    this.binder.AddBaseType(type);
                    return base.ResolveContract(type);
                }

                /// <summary>
                /// Marks two ThresholdValue members as defaulted, then keeps only properties
                /// declared on the type's class chain and orders them level by level.
                /// </summary>
                protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
                {
                    IList<JsonProperty> properties = base.CreateProperties(type, memberSerialization);

                    // Mark special properties 

                    if (type == typeof(ThresholdValue))
                    {
                        // Warning is left out of the output when it is NaN, and ID when it is the
                        // empty string.
                        for (int i = 0; i < properties.Count; i++)
                        {
                            if (string.Equals(properties[i].PropertyName, "Warning", StringComparison.Ordinal))
                            {
                                properties[i].DefaultValue = double.NaN;
                                properties[i].DefaultValueHandling = DefaultValueHandling.Ignore;
                            }

                            if (string.Equals(properties[i].PropertyName, "ID", StringComparison.Ordinal))
                            {
                                properties[i].DefaultValue = string.Empty;
                                properties[i].DefaultValueHandling = DefaultValueHandling.Ignore;
                            }
                        }
                    }

                    // The loop walks from the type up to, but not including, object or ValueType,
                    // sorts each level's own properties and inserts them at the front, so
                    // base-class properties come first. Example: Measure declaring B and A, and a
                    // subclass declaring D and C with Order 0, gives A, B, D, C.
                    List<JsonProperty> result = new List<JsonProperty>();
                    List<JsonProperty> sorted = new List<JsonProperty>();

                    // Reorder property ordering to provide simpler layering of JSON serialization where
                    // the object hierarchy may actually slip into different orderings
                    // e.g. Ralsanex.Oltsx.OltsMeasurement inherits from Ralsanex.Kernos.Optical.Measure but its serialized
                    // order could possibly be different than the older serialized version)

                    for (Type t = type; (t != null) && (t != typeof(object)) && (t != typeof(ValueType)); t = t.BaseType)
                    {
                        sorted.Clear();

                        foreach (JsonProperty p in properties)
                        {
                            if (t == p.DeclaringType)
                            {
                                sorted.Add(p);
                            }
                        }

                        // Sort by explicit order property if exists, or by property name

                        sorted.Sort((x, y) =>
                        {
                            // Both ordered: by Order, then by name. One ordered: it sorts after
                            // the unordered one. Neither: ordinal by name.
                            if (x.Order != null && y.Order != null)
                            {
                                int result2 = x.Order.Value.CompareTo(y.Order.Value);
                                if (result2 == 0)
                                {
                                    result2 = string.CompareOrdinal(x.PropertyName, y.PropertyName);
                                }
                                return result2;
                            }
                            if (x.Order != null)
                            {
                                return 1;
                            }
                            if (y.Order != null)
                            {
                                return -1;
                            }
                            return string.CompareOrdinal(x.PropertyName, y.PropertyName);
                        });

                        result.InsertRange(0, sorted);
                    }

                    return result;
                }
            }

            /// <summary>
            /// Limits Json.NET type binding to types registered through AddBaseType, and writes
            /// data contract names instead of CLR names.
            /// </summary>
            internal class MyJsonSerializationBinder : SerializationBinder, ISerializationBinder
            {
                bool useFullAssemblyName;

                readonly object syncRoot = new object();
                /// <summary>
                /// Maps a contract name, or a short type name, to its type; a later type with the
                /// same name replaces the earlier entry.
                /// </summary>
                readonly Dictionary<string, Type> dataContractNameToType = new Dictionary<string, Type>();

                public MyJsonSerializationBinder(bool useFullAssemblyName)
                {
                    this.useFullAssemblyName = useFullAssemblyName;
                }

                /// <summary>
                /// Breadth-first walk over [KnownType] attributes, starting at baseType. Each
                /// concrete, non-array type other than object is registered under its contract
                /// name, and its own KnownType attributes are queued unless that type is already in
                /// the list, which ends cycles. Primitives and string are skipped. The lock covers
                /// registrations made while contracts for one serializer are resolved.
                /// </summary>
                public void AddBaseType(Type baseType)
                {
                    if (baseType.IsPrimitive || baseType == typeof(string))
                    {
                        return;
                    }

                    lock (this.syncRoot)
                    {
                        List<KnownTypeAttribute> knownTypes = new List<KnownTypeAttribute>();

                        knownTypes.Add(new KnownTypeAttribute(baseType));

                        for (int i = 0; i < knownTypes.Count; i++)
                        {
                            Type t = knownTypes[i].Type;

                            if (!t.IsAbstract && !t.IsArray && t != typeof(object))
                            {
                                string dataContractName = GetDataContractName(t);
                                this.dataContractNameToType[dataContractName] = t;
                            }

                            foreach (object tAttribute in t.GetCustomAttributes(typeof(KnownTypeAttribute), false))
                            {
                                if (!knownTypes.Exists(k => k.Type == ((KnownTypeAttribute)tAttribute).Type))
                                    knownTypes.Add((KnownTypeAttribute)tAttribute);
                            }
                        }
                    }
                }

                /// <summary>
                /// An empty assembly name means BindToName wrote a contract name, so it is looked
                /// up in the registry. Otherwise Type.GetType resolves the name, a resolved type
                /// that is not registered is rejected, and an unresolved name returns null.
                /// </summary>
                public override Type BindToType(string assemblyName, string typeName)
                {
                    Type type = null;

                    // Use data contract name to resolve type if possible

                    if (string.IsNullOrEmpty(assemblyName))
                    {
                        lock (this.syncRoot)
                        {
                            this.dataContractNameToType.TryGetValue(typeName, out type);
                        }
                    }

                    if (type == null)
                    {
                        type = Type.GetType(typeName + ", " + assemblyName);

                        if (type != null)
                        {
                            lock (this.syncRoot)
                            {
                                if (!this.dataContractNameToType.ContainsValue(type))
                                {
                                    throw new JsonSerializationException(string.Format(CultureInfo.InvariantCulture, "Type '{0}' is not a known type.", typeName));
                                }
                            }
                        }
                    }

                    return type;
                }

                /// <summary>
                /// Computes the CLR names first, then replaces them with the contract name and a
                /// null assembly. Since GetDataContractName falls back to type.Name, the output
                /// holds the contract name or short type name without an assembly. Example: a class
                /// marked [DataContract(Name = "Sample")] is written as "__type":"Sample".
                /// </summary>
                public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
                {
                    if (this.useFullAssemblyName)
                    {
                        assemblyName = serializedType.Assembly.FullName;
                    }
                    else
                    {
                        assemblyName = serializedType.Assembly.GetName().Name;
                    }

                    typeName = serializedType.FullName;

                    string dataContractName = GetDataContractName(serializedType);

                    if (!string.IsNullOrEmpty(dataContractName))
                    {
                        // Use DataContract name instead of the full name
                        assemblyName = null;
                        typeName = dataContractName;
                    }
                }

                /// <summary>
                /// Takes a non-empty DataContract Name, else a non-empty CollectionDataContract
                /// Name when no DataContract attribute is present, else type.Name. The namespace is
                /// not included, so types sharing a name in different namespaces share one registry
                /// entry. Example: List&lt;int&gt; yields "List`1".
                /// </summary>
                internal static string GetDataContractName(Type type)
                {
                    string name = type.Name;

                    object[] dataContractAttributes = type.GetCustomAttributes(typeof(DataContractAttribute), false);

                    if (dataContractAttributes.Length > 0)
                    {
                        DataContractAttribute dataContractAttribute = (DataContractAttribute)dataContractAttributes[0];

                        if (!string.IsNullOrEmpty(dataContractAttribute.Name))
                        {
                            name = dataContractAttribute.Name;
                        }
                    }
                    else
                    {
                        dataContractAttributes = type.GetCustomAttributes(typeof(CollectionDataContractAttribute), false);

                        if (dataContractAttributes.Length > 0)
                        {
                            CollectionDataContractAttribute dataContractAttribute = (CollectionDataContractAttribute)dataContractAttributes[0];

                            if (!string.IsNullOrEmpty(dataContractAttribute.Name))
                            {
                                name = dataContractAttribute.Name;
                            }
                        }
                    }

                    return name;
                }
            }

        }
    }
}
