using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using OpenMcdf;
using Ralsanex.Kernos.StructuredStorage.ComTypes;

namespace Ralsanex.Kernos.StructuredStorage
{
    // Written from its callers (OltsStorage): no part declares it. The .oltsx file is an OLE compound file; it is read
    // and written with OpenMcdf, as 207 does for the .iolm file.

    /// <summary>
    /// A compound file whose storages hold collections of objects, one stream per item ("0", "1", ...) serialized with
    /// <see cref="BinaryFormatter"/>. Failures are reported as <see cref="COMException"/> with the structured storage
    /// error codes OltsStorage switches on.
    /// </summary>
    internal class CompoundFile : IDisposable
    {
        const int STG_E_FILENOTFOUND = unchecked((int)0x80030002);
        const int STG_E_ACCESSDENIED = unchecked((int)0x80030005);
        const int STG_E_FILEALREADYEXISTS = unchecked((int)0x80030050);

        private RootStorage root;
        private readonly Stream fileStream;
        private readonly List<IDisposable> collections = new List<IDisposable>();

        public CompoundFile(string fileName, bool create, STGM flags, bool transacted)
        {
            bool write = (flags & (STGM.Write | STGM.ReadWrite)) != 0;
            FileShare share = (flags & STGM.ShareDenyNone) == STGM.ShareDenyNone ? FileShare.ReadWrite
                : (flags & STGM.ShareDenyWrite) == STGM.ShareDenyWrite ? FileShare.Read : FileShare.None;
            FileMode mode = create ? ((flags & STGM.Create) != 0 ? FileMode.Create : FileMode.CreateNew) : FileMode.Open;
            this.CreateMode = flags & ~STGM.Create;
            try
            {
                this.fileStream = new FileStream(fileName, mode, write || create ? FileAccess.ReadWrite : FileAccess.Read, share);
            }
            catch (FileNotFoundException) { throw new COMException(fileName, STG_E_FILENOTFOUND); }
            catch (DirectoryNotFoundException) { throw new COMException(fileName, STG_E_FILENOTFOUND); }
            catch (UnauthorizedAccessException) { throw new COMException(fileName, STG_E_ACCESSDENIED); }
            catch (IOException) when (mode == FileMode.CreateNew && File.Exists(fileName)) { throw new COMException(fileName, STG_E_FILEALREADYEXISTS); }
            try
            {
                this.root = Open(this.fileStream, create, false);
            }
            catch
            {
                this.fileStream.Dispose();
                throw;
            }
        }

        public CompoundFile(Stream stream, bool create)
        {
            this.CreateMode = stream.CanWrite ? STGM.ReadWrite | STGM.ShareExclusive : STGM.Read | STGM.ShareDenyWrite;
            this.root = Open(stream, create, true);
        }

        static RootStorage Open(Stream stream, bool create, bool leaveOpen)
        {
            var flags = leaveOpen ? StorageModeFlags.LeaveOpen : StorageModeFlags.None;
            if (create)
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

        /// <summary>The formatter the collections of this file copy their binder and surrogates from.</summary>
        public BinaryFormatter BinaryFormatter { get; } = new BinaryFormatter();

        /// <summary>The access and sharing flags the file was opened with.</summary>
        public STGM CreateMode { get; private set; }

        /// <summary>A new (emptied) storage <paramref name="name"/> holding a collection.</summary>
        public IList<T> CreateCollectionOnStorage<T>(string name, STGM mode)
        {
            if (this.root.ContainsEntry(name))
            {
                this.root.Delete(name);
            }
            this.root.CreateStorage(name);
            return this.Track(new StorageCollection<T>(this.root, name, this.BinaryFormatter));
        }

        /// <summary>The collection held in the existing storage <paramref name="name"/>.</summary>
        public IList<T> OpenCollectionOnStorage<T>(string name)
        {
            Storage storage;
            if (!this.root.TryOpenStorage(name, out storage))
            {
                throw new COMException(name, STG_E_FILENOTFOUND);
            }
            return this.Track(new StorageCollection<T>(this.root, name, this.BinaryFormatter));
        }

        IList<T> Track<T>(StorageCollection<T> collection)
        {
            this.collections.Add(collection);
            return collection;
        }

        /// <summary>Writes what was changed to the file.</summary>
        public void Commit()
        {
            if (this.root != null)
            {
                this.root.Flush();
            }
        }

        public void Dispose()
        {
            if (this.root != null)
            {
                this.root.Flush();
                this.root.Dispose();
                this.root = null;
            }
            if (this.fileStream != null)
            {
                this.fileStream.Dispose();
            }
        }

        /// <summary>
        /// A list whose items are the streams "0".."n-1" of a storage. The formatter field is named "formatter":
        /// OltsStorage replaces it through reflection for the preview collection. The storage is opened again from the
        /// root for each operation: an OpenMcdf storage handle keeps its directory entry as it was read, and a stream
        /// created through an old handle writes that entry back, dropping a sibling storage created since.
        /// </summary>
        private sealed class StorageCollection<T> : IList<T>, IDisposable
        {
            private readonly RootStorage root;
            private readonly string name;
            private BinaryFormatter formatter;
            private int count;

            public StorageCollection(RootStorage root, string name, BinaryFormatter source)
            {
                this.root = root;
                this.name = name;
                this.formatter = new BinaryFormatter { Binder = source.Binder, SurrogateSelector = source.SurrogateSelector };
                CfbStream stream;
                while (this.storage.TryOpenStream(this.count.ToString(), out stream))
                {
                    stream.Dispose();
                    this.count++;
                }
            }

            private Storage storage
            {
                get
                {
                    Storage current;
                    if (!this.root.TryOpenStorage(this.name, out current))
                    {
                        throw new COMException(this.name, STG_E_FILENOTFOUND);
                    }
                    return current;
                }
            }

            public T this[int index]
            {
                get
                {
                    this.Check(index);
                    CfbStream stream;
                    this.storage.TryOpenStream(index.ToString(), out stream);
                    using (stream)
                    {
                        return (T)this.formatter.Deserialize(stream);
                    }
                }
                set
                {
                    this.Check(index);
                    this.Write(index, value);
                }
            }

            public int Count { get { return this.count; } }

            public bool IsReadOnly { get { return false; } }

            public void Add(T item)
            {
                this.Write(this.count, item);
                this.count++;
            }

            public void Insert(int index, T item)
            {
                if (index < 0 || index > this.count)
                {
                    throw new ArgumentOutOfRangeException("index");
                }
                for (int i = this.count; i > index; i--)
                {
                    this.Write(i, this[i - 1]);
                }
                this.count++;
                this.Write(index, item);
            }

            public void RemoveAt(int index)
            {
                this.Check(index);
                for (int i = index; i < this.count - 1; i++)
                {
                    this.Write(i, this[i + 1]);
                }
                this.count--;
                this.storage.Delete(this.count.ToString());
            }

            public bool Remove(T item)
            {
                int index = this.IndexOf(item);
                if (index < 0)
                {
                    return false;
                }
                this.RemoveAt(index);
                return true;
            }

            public void Clear()
            {
                while (this.count > 0)
                {
                    this.count--;
                    this.storage.Delete(this.count.ToString());
                }
            }

            public int IndexOf(T item)
            {
                for (int i = 0; i < this.count; i++)
                {
                    if (Equals(this[i], item))
                    {
                        return i;
                    }
                }
                return -1;
            }

            public bool Contains(T item)
            {
                return this.IndexOf(item) >= 0;
            }

            public void CopyTo(T[] array, int arrayIndex)
            {
                for (int i = 0; i < this.count; i++)
                {
                    array[arrayIndex + i] = this[i];
                }
            }

            public IEnumerator<T> GetEnumerator()
            {
                for (int i = 0; i < this.count; i++)
                {
                    yield return this[i];
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            public void Dispose()
            {
            }

            void Write(int index, T item)
            {
                string name = index.ToString();
                if (this.storage.ContainsEntry(name))
                {
                    this.storage.Delete(name);
                }
                using (var stream = this.storage.CreateStream(name))
                {
                    this.formatter.Serialize(stream, item);
                }
            }

            void Check(int index)
            {
                if (index < 0 || index >= this.count)
                {
                    throw new ArgumentOutOfRangeException("index");
                }
            }
        }
    }
}
