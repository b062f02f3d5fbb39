/*
 * Coordinates saving and loading many huge lists through one shared file stream. Lists join a
 * context through AddHugeList; PostProcessWrite then writes an offset placeholder, lets each list
 * write itself into a HugeStore while collecting offsets, serializes an index of those offsets and
 * back-patches the placeholder with the index position. PostProcessRead reverses this, reading the
 * leading offset, deserializing the index and handing each list its offsets in the order the lists
 * were added. Two static caches keyed by file path, guarded by locks, hold weak references to
 * cached lists and to the read stream so PreWrite, PreLoad and DisposeHugeList can release them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using Ralsanex.Cfw.Optical;
using Ralsanex.Cfw.Properties;

namespace Ralsanex.Kernos
{
    /// <summary>
    /// Allows to store/load all the HugeList managed inside a single store.
    /// </summary>
    public sealed class HugeListStreamContext
    {
        /// <summary>
        /// Lists added with setInCache, grouped by file path; a reference whose Target is null is
        /// skipped wherever this cache is read.
        /// </summary>
        private static Dictionary<string, List<WeakReference<IHugeList>>> hugeListCacheByFilePath = new Dictionary<string, List<WeakReference<IHugeList>>>();
        /// <summary>
        /// At most one read stream per file path: the constructor refuses a second one while an
        /// entry remains, and PreWrite or DisposeHugeList close the stream and remove the entry.
        /// </summary>
        private static Dictionary<string, WeakReference<FileStream>> fileStreamCacheByFilePath = new Dictionary<string,WeakReference<FileStream>>();

        /// <summary>
        /// Constructs an instance to be used to read HugeLists out of a file stream.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="useCompression"></param>
        /// <param name="readFileStream"></param>
        /// <returns></returns>
        public static HugeListStreamContext CreateForRead(string filePath,  bool useCompression, FileStream readFileStream)
        {
            // Registers readFileStream in the stream cache under filePath; throws
            // HugeListException if that path already has an entry.
            return new HugeListStreamContext(filePath, useCompression, readFileStream);
        }

        /// <summary>
        /// Constructs an instance to be used to write HugeLists.
        /// </summary>
        /// <param name="useCompression"></param>
        /// <returns></returns>
        public static HugeListStreamContext CreateForWrite(string filePath,  bool useCompression)
        {
            // A write context registers no stream, so it never conflicts with an open read context
            // on the same path.
            return new HugeListStreamContext(filePath, useCompression, null);
        }

        string filePath;
        bool useCompression;

        /// <summary>
        /// Lists in the order AddHugeList received them; that order is the index order, so writing
        /// and reading must add the same lists in the same order. Cleared after every
        /// PostProcessRead or PostProcessWrite.
        /// </summary>
        List<IHugeList> hugeLists  = new List<IHugeList>();
        HugeListProgress progress = new HugeListProgress();

        private HugeListStreamContext(string filePath, bool useCompression, FileStream readFileStream)
        {
            this.filePath = filePath;
            this.useCompression = useCompression;

            if (readFileStream != null)
            {
                // The check and the add sit under one lock so two readers of the same path cannot
                // both register; on a duplicate the existing stream entry is kept.
                lock (fileStreamCacheByFilePath)
                {
                    if (fileStreamCacheByFilePath.ContainsKey(filePath))
                        throw new HugeListException(Resources.HugeListSourceStreamNotClosed);

                    // Only a weak reference is kept; GetFileStream returns null once Target is
                    // null.
                    fileStreamCacheByFilePath.Add(filePath, WeakReference<FileStream>.Create(readFileStream));                    
                }
            }
        }

        public string FilePath
        {
            get { return filePath; }
        }

        public bool UseCompression
        {
            get { return useCompression; }
        }

        public HugeListProgress Progress
        {
            get { return progress; }
        }

        public static void GetStoreStatus(string filePath, out int total, out int inStore, out int inSource)
        {
            int totalLocal = 0;
            int inStoreLocal = 0;
            int inSourceLocal = 0;

            lock (hugeListCacheByFilePath)
            {
                List<WeakReference<IHugeList>> lists;
                // An unknown path, or one whose lists are all gone, leaves all three outputs at
                // zero.
                if (hugeListCacheByFilePath.TryGetValue(filePath, out lists) && lists != null)
                    foreach (WeakReference<IHugeList> listRef in lists)
                    {
                        IHugeList list = listRef.Target;
                        if (list != null)
                        {
                            int totalLocal2;
                            int inStoreLocal2;
                            int inSourceLocal2;

                            // The list's method takes the source count before the store count, the
                            // reverse of this method's out order, so the locals are matched by
                            // name here.
                            list.GetStoreStatus(out totalLocal2, out inSourceLocal2, out inStoreLocal2);

                            totalLocal += totalLocal2;
                            inSourceLocal += inSourceLocal2;
                            inStoreLocal += inStoreLocal2;
                        }
                    }
            }

            total = totalLocal;
            inStore = inStoreLocal;
            inSource = inSourceLocal;
        }

        /// <summary>
        /// Calls it before opening the store in order to release any HugeList using the file.
        /// </summary>
        /// <param name="fileName"></param>
        public static void PreLoad(string fileName)
        {
            // dispose all the list linked to the filename
            DisposeHugeList(fileName);
        }

        /// <summary>
        /// Cals it before writing the store index.
        /// </summary>
        public void PreWrite()
        {
            // Both caches are locked in the same order here and in both DisposeHugeList overloads,
            // so these methods cannot wait on each other in opposite order.
            lock (hugeListCacheByFilePath)
            lock (fileStreamCacheByFilePath)
            {
                List<WeakReference<IHugeList>> lists;
                // Every live list for this path is asked to prepare via PreWriteStore before the
                // path entry is dropped; afterwards GetStoreStatus reports zeros for the path
                // until lists are added again.
                if (hugeListCacheByFilePath.TryGetValue(filePath, out lists))
                {
                    if (lists != null)
                        foreach (WeakReference<IHugeList> listRef in lists)
                        {
                            IHugeList list = listRef.Target;
                            if (list != null)
                                list.PreWriteStore(this);
                        }
                    hugeListCacheByFilePath.Remove(filePath);
                }

                WeakReference<FileStream> fileStreamRef;
                // The read stream for the path is closed before the write, so GetFileStream
                // returns null for this path afterwards.
                if (fileStreamCacheByFilePath.TryGetValue(filePath, out fileStreamRef))
                {
                    if (fileStreamRef != null)
                    {
                        FileStream fileStream = fileStreamRef.Target;
                        if (fileStream != null)
                        {
                            fileStream.Close();
                            fileStream.Dispose();
                        }
                    }
                    fileStreamCacheByFilePath.Remove(filePath);
                }
            }
        }

        /// <summary>
        /// Returns null both when no stream is registered and when the weak reference's Target is
        /// null.
        /// </summary>
        public static FileStream GetFileStream(string filePath)
        {
            WeakReference<FileStream> fileStreamRef;
            lock(fileStreamCacheByFilePath)
            {
                if (fileStreamCacheByFilePath.TryGetValue(filePath, out fileStreamRef))
                    return fileStreamRef.Target;
                else
                    return null;
            }
        }

        public void PostProcessRead()
        {
            try
            {
                // If no stream is cached for filePath this is null and the BinaryReader
                // constructor throws; the finally block still clears hugeLists.
                FileStream stream = GetFileStream(filePath);

                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Binder = new HugeListIndexBinder();
                BinaryReader reader = new BinaryReader(stream);

                // The stream must sit where PostProcessWrite began: its first eight bytes hold the
                // index position written there.
                long indexOffset = reader.ReadInt64();
                // The position just after the offset, where the list data begins; it is restored
                // after the index is read so the stores read from there.
                long oldPosition = stream.Position;

                // seek the index position
                stream.Seek(indexOffset, SeekOrigin.Begin);

                // read the huge list index
                HugeListIndex index = (HugeListIndex)formatter.Deserialize(stream);

                // restore the position following the reading of the index
                stream.Seek(oldPosition, SeekOrigin.Begin);

                // One offsets entry per added list is required; a different count means the lists
                // were not added as they were written.
                if (hugeLists.Count != index.Count)
                    throw new HugeListException(Resources.HugeListIndexMismatch);

                {
                    int i = 0;
                    foreach (IHugeList current in hugeLists)
                    {
                        // Offsets are matched to lists purely by position in hugeLists.
                        List<long> offsets = index.Offsets[i++];

                        // if the list is not empty, we need to read its hugestore
                        if (offsets.Count > 1)
                        {
                            // Only lists with more than one offset get a store; each one creates a
                            // new store on the shared stream at its current position and reads its
                            // compression setting through Init before the list reads.
                            HugeStore store = HugeStore.CreateHugeStoreWithSource(stream, useCompression,false);

                            // init the store, ie read the compression setting
                            store.Init();
                            // read the list content
                            current.PostReadStore(this, store, offsets);
                        }
                    }
                }
            }
            finally
            {
                // empties the list of cached list
                hugeLists.Clear();
           }
        }

        public void PostProcessWrite(Stream pStream)
        {
            try
            {
                // Example: at position 100 the placeholder fills bytes 100 to 107 and list data
                // starts at 108; if the index then starts at 5000, 5000 is written back over bytes
                // 100 to 107, and PostProcessRead reads it at 100 and seeks there.
                long streamInitialPosition = pStream.Position;

                BinaryWriter writer = new BinaryWriter(pStream);
                // write a fake long to remenber where to put the file index position
                writer.Write((long)0);

                HugeListIndex index = new HugeListIndex();

                // One store is shared by all lists on write, whereas read creates one store per
                // non-empty list.
                HugeStore store = HugeStore.CreateHugeStoreForSave(pStream, useCompression);

                foreach (IHugeList current in hugeLists)
                {
                    List<long> offsets = new List<long>();
                    // Every list gets an offsets entry, even an empty one, so the index count
                    // equals hugeLists.Count as PostProcessRead requires.
                    current.PostWriteStore(this, store, offsets);
                    index.Offsets.Add(offsets);
                }

                long newStreamPosition = pStream.Position;

                // write the index
                BinaryFormatter formatter = new BinaryFormatter();
                // The reader restricts types through HugeListIndexBinder, so HugeListIndex may
                // contain only the types that binder allows.
                formatter.Serialize(pStream, index);

                // restore the stream position
                pStream.Seek(streamInitialPosition, SeekOrigin.Begin);
                // remenber it's position
                writer.Write(newStreamPosition);

                // move to the end of the stream
                pStream.Seek(0, SeekOrigin.End);
            }
            finally
            {
                // empties the list of cached list
                hugeLists.Clear();
            }
        }

        /// <summary>
        /// The list always joins this context's ordered list; with setInCache it is also recorded
        /// weakly under filePath, creating the path's list on first use. Adding the same list twice
        /// gives it two index entries and two cache references.
        /// </summary>
        internal void AddHugeList(IHugeList pList, bool setInCache)
        {
            hugeLists.Add(pList);
            if (setInCache)
            {
                List<WeakReference<IHugeList>> lists;
                // intercept resynchronization when opening file twice
                lock (hugeListCacheByFilePath)
                {
                    if (!hugeListCacheByFilePath.TryGetValue(filePath, out lists))
                    {
                        lists = new List<WeakReference<IHugeList>>();
                        hugeListCacheByFilePath.Add(filePath, lists);
                    }
                    lists.Add(WeakReference<IHugeList>.Create(pList));
                }
            }
        }

        #region Cache Management
        
        /// <summary>
        /// Add a mechanism to release the memory of an HugeList.
        /// </summary>
        /// <param name="list"></param>
        internal static void DisposeHugeList(IHugeList list)
        {
            // Removes the first reference to the list found under each path scanned; when a path's
            // list of references is empty, that path's entry is dropped and its cached read stream
            // closed and removed. If other lists remain under the path, only the reference goes
            // and the stream stays open.
            lock (hugeListCacheByFilePath)
            lock (fileStreamCacheByFilePath)
            {
                // Stays unset unless a scanned path ends with no references, which is what
                // triggers the stream release below.
                string filePath = string.Empty; ;
                foreach (string current in hugeListCacheByFilePath.Keys)
                {
                    List<WeakReference<IHugeList>> lists = hugeListCacheByFilePath[current];

                    // is the list refernced within this filepath
                    for (int i = 0; i < lists.Count; i++)
                    {
                        WeakReference<IHugeList> listRef = lists[i];
                        if (listRef.Target == list)
                        {
                            lists.Remove(listRef);
                            break;
                        }
                    }

                    if (lists.Count == 0)
                    {
                        filePath = current;
                        break;
                    }
                }

                // if the list was found within a file path
                if (!string.IsNullOrEmpty(filePath))
                {
                    // remove the list cache
                    hugeListCacheByFilePath.Remove(filePath);

                    WeakReference<FileStream> filestreamRef;
                    if (fileStreamCacheByFilePath.TryGetValue(filePath, out filestreamRef))
                    {
                        FileStream fileStream = filestreamRef.Target;
                        if (fileStream != null)
                        {
                            fileStream.Close();
                            fileStream.Dispose();
                        }
                        fileStreamCacheByFilePath.Remove(filePath);
                    }
                }
            }
        }

        /// <summary>
        /// Used by PreLoad: drops the path's cache entry without calling anything on the lists
        /// themselves, then closes and removes the read stream. An unknown path changes nothing.
        /// </summary>
        internal static void DisposeHugeList(string filePath)
        {
            lock (hugeListCacheByFilePath)
            lock (fileStreamCacheByFilePath)
            {
                List<WeakReference<IHugeList>> hugeLists;
                if (hugeListCacheByFilePath.TryGetValue(filePath, out hugeLists))
                {
                    hugeListCacheByFilePath.Remove(filePath);
                }


                WeakReference<FileStream> filestreamRef;
                if (fileStreamCacheByFilePath.TryGetValue(filePath, out filestreamRef))
                {
                    FileStream fileStream = filestreamRef.Target;
                    if (fileStream  != null)
                    {
                        fileStream.Close();
                        fileStream.Dispose();
                    }
                    fileStreamCacheByFilePath.Remove(filePath);
                }
            }
        }
        #endregion

        /// <summary>
        /// Resolves each serialized type by name and accepts only the index type, its nested long
        /// lists, long arrays and long; any other name, or one that does not resolve, throws
        /// SerializationException with the type name.
        /// </summary>
        private sealed class HugeListIndexBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName), false);
                if (type == typeof(HugeListIndex) || type == typeof(List<List<long>>) || type == typeof(List<long>)
                    || type == typeof(List<long>[]) || type == typeof(long[]) || type == typeof(long))
                    return type;
                throw new SerializationException(typeName);
            }
        }

        /// <summary>
        /// One offsets list per added huge list, in the order they were added; Serializable is
        /// needed for BinaryFormatter.
        /// </summary>
        [Serializable]
        internal class HugeListIndex
        {
            List<List<long>> offsets = new List<List<long>>();
            internal int Count
            {
                get { return offsets.Count; }
            }

            internal List<List<long>> Offsets
            {
                get { return offsets; }
            }
        }
    }
}
