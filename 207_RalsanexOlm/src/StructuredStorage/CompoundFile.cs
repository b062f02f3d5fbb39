using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using OpenMcdf;

namespace Ralsanex.Olm.StructuredStorage
{
    /// <summary>
    /// A structured storage (OLE compound) file holding the streams of an .iolm file: Int32 values, objects written with
    /// <see cref="BinaryFormatter"/> and collections (a storage holding one stream per item, named by its index).
    /// Paths separate storages with a backslash. The file format is read and written with OpenMcdf; failures are raised
    /// as the COMException codes of structured storage that OlmStorage handles (STG_E_FILENOTFOUND,
    /// STG_E_FILEALREADYEXISTS for an existing file or content that is not a compound file, STG_E_ACCESSDENIED).
    /// </summary>
    internal class CompoundFile : IDisposable
    {
        const int STG_E_FILENOTFOUND = unchecked((int)0x80030002);
        const int STG_E_ACCESSDENIED = unchecked((int)0x80030005);
        const int STG_E_FILEALREADYEXISTS = unchecked((int)0x80030050);

        private RootStorage root;
        private readonly Stream fileStream;

        public CompoundFile(Stream stream, FileMode mode, FileAccess access, FileShare share)
        {
            this.root = Open(stream, mode, true);
        }

        public CompoundFile(string fileName, FileMode mode, FileAccess access, FileShare share)
        {
            try
            {
                this.fileStream = new FileStream(fileName, mode, access, share);
            }
            catch (FileNotFoundException) { throw new COMException(fileName, STG_E_FILENOTFOUND); }
            catch (DirectoryNotFoundException) { throw new COMException(fileName, STG_E_FILENOTFOUND); }
            catch (UnauthorizedAccessException) { throw new COMException(fileName, STG_E_ACCESSDENIED); }
            catch (IOException) when (mode == FileMode.CreateNew && File.Exists(fileName)) { throw new COMException(fileName, STG_E_FILEALREADYEXISTS); }
            try
            {
                this.root = Open(this.fileStream, mode, false);
            }
            catch
            {
                this.fileStream.Dispose();
                throw;
            }
        }

        static RootStorage Open(Stream stream, FileMode mode, bool leaveOpen)
        {
            var flags = leaveOpen ? StorageModeFlags.LeaveOpen : StorageModeFlags.None;
            if (mode == FileMode.Create || mode == FileMode.CreateNew || mode == FileMode.Truncate)
            {
                stream.SetLength(0);
                return RootStorage.Create(stream, OpenMcdf.Version.V3, flags);
            }
            try
            {
                return RootStorage.Open(stream, flags);
            }
            catch (Exception e) when (e is FileFormatException || e is EndOfStreamException || e is IOException)
            {
                throw new COMException(e.Message, STG_E_FILEALREADYEXISTS);
            }
        }

        public BinaryFormatter BinaryFormatter { get; } = new BinaryFormatter();

        /// <summary>
        /// Whether the stream (isStream) or the storage at path exists.
        /// </summary>
        public bool IsExist(string path, bool isStream)
        {
            Storage parent;
            string name;
            if (!TryGetParent(path, false, out parent, out name))
                return false;
            EntryInfo entryInfo;
            return parent.TryGetEntryInfo(name, out entryInfo) && entryInfo.Type == (isStream ? EntryType.Stream : EntryType.Storage);
        }

        public int LoadInt32(string path)
        {
            using (var reader = new BinaryReader(OpenStream(path)))
                return reader.ReadInt32();
        }

        public void SaveInt32(string path, int value)
        {
            using (var writer = new BinaryWriter(CreateStream(path)))
                writer.Write(value);
        }

        public object LoadObject(string path)
        {
            using (var stream = OpenStream(path))
                return this.BinaryFormatter.Deserialize(stream);
        }

        public void SaveObject(string path, object value)
        {
            using (var stream = CreateStream(path))
                this.BinaryFormatter.Serialize(stream, value);
        }

        /// <summary>
        /// Adds to collection the items of the storage at path, in the order of their indexes.
        /// </summary>
        public void LoadCollection(string path, IList collection)
        {
            Storage storage = GetStorage(path, false);
            CfbStream stream;
            for (int index = 0; storage.TryOpenStream(index.ToString(), out stream); index++)
            {
                using (stream)
                    collection.Add(this.BinaryFormatter.Deserialize(stream));
            }
        }

        public void SaveCollection(string path, IList collection)
        {
            Storage parent;
            string name;
            TryGetParent(path, true, out parent, out name);
            if (parent.ContainsEntry(name))
                parent.Delete(name);
            Storage storage = parent.CreateStorage(name);
            for (int index = 0; index < collection.Count; index++)
            {
                using (var stream = storage.CreateStream(index.ToString()))
                    this.BinaryFormatter.Serialize(stream, collection[index]);
            }
        }

        CfbStream OpenStream(string path)
        {
            Storage parent;
            string name;
            CfbStream stream;
            if (!TryGetParent(path, false, out parent, out name) || !parent.TryOpenStream(name, out stream))
                throw new COMException(path, STG_E_FILENOTFOUND);
            return stream;
        }

        CfbStream CreateStream(string path)
        {
            Storage parent;
            string name;
            TryGetParent(path, true, out parent, out name);
            if (parent.ContainsEntry(name))
                parent.Delete(name);
            return parent.CreateStream(name);
        }

        Storage GetStorage(string path, bool create)
        {
            Storage parent;
            string name;
            Storage storage;
            if (!TryGetParent(path, create, out parent, out name) || !parent.TryOpenStorage(name, out storage))
            {
                if (!create)
                    throw new COMException(path, STG_E_FILENOTFOUND);
                storage = parent.CreateStorage(name);
            }
            return storage;
        }

        bool TryGetParent(string path, bool create, out Storage parent, out string name)
        {
            string[] parts = path.Split('\\');
            parent = this.root;
            for (int i = 0; i < parts.Length - 1; i++)
            {
                Storage child;
                if (!parent.TryOpenStorage(parts[i], out child))
                {
                    if (!create)
                    {
                        name = null;
                        return false;
                    }
                    child = parent.CreateStorage(parts[i]);
                }
                parent = child;
            }
            name = parts[parts.Length - 1];
            return true;
        }

        public void Dispose()
        {
            if (this.root != null)
            {
                this.root.Dispose();
                this.root = null;
            }
            if (this.fileStream != null)
                this.fileStream.Dispose();
        }
    }
}
