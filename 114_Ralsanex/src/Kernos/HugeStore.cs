/*
 * Keeps serialized objects out of memory in a temporary read-write file, each one addressed by a
 * byte range [begin, end) and optionally compressed, and can also read objects from a separate
 * source stream holding earlier saved data. Append and Update serialize with BinaryFormatter,
 * compress when enabled, and write into the first freed hole that is large enough, or at the end
 * of the file if none is. Free records released ranges and merges touching neighbours so later
 * writes can reuse them. Read seeks to a range and deserializes from either the source stream or
 * the output file. CopyTo and CopySourceTo move a raw range to the end of another store's output
 * file, converting compression when the two sides differ.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Ralsanex.Cfw.Properties;

namespace Ralsanex.Kernos {
    /// <summary>
    /// Private class used to store and remove huge object out of memory (the HugeStore)
    /// </summary>
    internal class HugeStore : IDisposable {
        #region tools
        /// <summary>
        /// Instances come only from the static creators below; the compression flag is fixed for
        /// the store's lifetime and decides how every range in its output file is encoded.
        /// </summary>
        private HugeStore(bool pUseCompresion) {
            this.useCompression = pUseCompresion;
        }

        /// <summary>
        /// Dispose is guarded by disposeDone, so running it here after an explicit Dispose does
        /// nothing more.
        /// </summary>
        ~HugeStore() {
            this.Dispose();
        }

        #endregion

        #region Creators

        /// <summary>
        /// A plain store with neither output file nor source stream; Init creates the temporary
        /// file on the first Append or copy into it.
        /// </summary>
        internal static HugeStore CreateHugeStore(bool pUseCompresion) {
            return new HugeStore(pUseCompresion);
        }

        /// <summary>
        /// Uses a caller-owned stream as the output file: disposeOutFile is false, so Dispose
        /// neither closes it nor deletes a file, and because outFile is already set, Append and the
        /// copy methods never call Init on it.
        /// </summary>
        internal static HugeStore CreateHugeStoreForSave(Stream pSaveFile, bool pUseCompression) {
            HugeStore tmpStore = new HugeStore(pUseCompression);
            tmpStore.disposeOutFile = false;
            tmpStore.outFile = pSaveFile;
            return tmpStore;
        }

        /// <summary>
        /// Existing elements are read from pSourceFile, whose ranges are encoded according to
        /// pSourceCompressed; new or rewritten elements go to a temporary output file created later
        /// and encoded according to pUseCompression.
        /// </summary>
        internal static HugeStore CreateHugeStoreWithSource(FileStream pSourceFile, bool pSourceCompressed, bool pUseCompression) {
            HugeStore tmpStore = new HugeStore(pUseCompression);
            tmpStore.sourceFile = pSourceFile;
            tmpStore.sourceCompressed = pSourceCompressed;
            return tmpStore;
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Runs once and closes the output file only when this store owns it; the finally block
        /// still tries to delete the temporary file if closing throws, and delete errors are
        /// ignored. The source stream is only dropped here, never closed.
        /// </summary>
        public void Dispose() {
            if (!this.disposeDone) {
                this.disposeDone = true;
                if (this.disposeOutFile) {
                    try {
                        if(this.outFile != null) this.outFile.Dispose();
                    }
                    finally {
                        if (this.outFileName.Length > 0 && File.Exists(this.outFileName)) {
                            try {
                                File.Delete(this.outFileName);
                            }
                            catch { }
                        }
                    }
                }
                this.sourceFile = null;
                this.outFile = null;
                this.outFileName = String.Empty;
            }
        }
        #endregion

        #region basic management

        /// <summary>
        /// GetTempFileName creates an empty .tmp file, which is deleted before its name is changed
        /// to end in .hlpf.tmp. CreateNew with FileShare.None makes opening fail if that file
        /// exists, and keeps other handles out while the store holds it. Calling Init twice throws.
        /// </summary>
        internal void Init() {
            if (this.outFile != null) throw new HugeListException(Ralsanex.Cfw.Properties.Resources.HugeListStoreAlreadyInit);
            string tmpFile = Path.GetTempFileName();
            if (File.Exists(tmpFile)) File.Delete(tmpFile);
            tmpFile = tmpFile.Replace(".tmp", ".hlpf.tmp");
            if (File.Exists(tmpFile)) File.Delete(tmpFile);
            this.outFileName = tmpFile;
            this.outFile = File.Open(this.outFileName, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None);
        }

        /// <summary>
        /// Truncates the output file and forgets every hole, so all ranges handed out earlier
        /// become meaningless; the source stream is detached as well. The output file stays open
        /// and is reused by later appends.
        /// </summary>
        internal void Clear() {
            lock (this) {
                if (this.outFile != null) {
                    this.outFile.SetLength(0);
                }
                this.fragments.Clear();
                this.sourceFile = null;
                this.sourceCompressed = false;
            }
        }

        /// <summary>
        /// Rewrites in place when the new bytes fit the old slot; otherwise the old slot is freed
        /// first and the data goes to the first fitting hole or the end of the file. Example: slot
        /// 100..160 and 40 new bytes are written at 100, then 140..160 is freed and end becomes
        /// 140; 80 new bytes free 100..160 and take another place.
        /// </summary>
        private void UpdateStoreWithStream(MemoryStream stream, ref long begin, ref long end) {
            long dataLength = stream.Length;
            long slotLength = end - begin;
            if (dataLength <= slotLength)
                outFile.Seek(begin, SeekOrigin.Begin);
            else {
                Free(begin, end);
                long holeBegin, holeEnd;
                if (FindHole(dataLength, out holeBegin, out holeEnd)) {
                    slotLength = holeEnd - holeBegin;
                    outFile.Seek(holeBegin, SeekOrigin.Begin);
                    begin = holeBegin;
                    end = holeEnd;
                }
                else {
                    slotLength = 0;
                    outFile.Seek(0, SeekOrigin.End);
                    begin = outFile.Position;
                    end = begin + dataLength;
                }
            }
            stream.WriteTo(outFile);
            // Returns the unused tail of the slot to the hole list so the stored range matches the
            // data exactly; compressed reads copy exactly begin..end bytes.
            if (slotLength > dataLength) {
                Free(begin + dataLength, end);
                end = begin + dataLength;
            }
            outFile.Flush();
        }

        /// <summary>
        /// First-fit placement without an old slot. Example: holes (0,50) and (200,400) with 120
        /// bytes: the first is too small, so data is written at 200, 320..400 is freed again and
        /// the result is 200..320.
        /// </summary>
        private void AppendStreamToStore(MemoryStream stream, out long begin, out long end) {
            long dataLength = stream.Length;
            long slotLength = 0;
            long holeBegin, holeEnd;
            if (FindHole(dataLength, out holeBegin, out holeEnd)) {
                slotLength = holeEnd - holeBegin;
                outFile.Seek(holeBegin, SeekOrigin.Begin);
                begin = holeBegin;
                end = holeEnd;
            }
            else {
                outFile.Seek(0, SeekOrigin.End);
                begin = outFile.Position;
                end = begin + dataLength;
            }
            stream.WriteTo(outFile);
            if (slotLength > dataLength) {
                Free(begin + dataLength, end);
                end = begin + dataLength;
            }
            outFile.Flush();
        }

        /// <summary>
        /// Update a location with the specified serialization stream of the given element.
        /// </summary>
        /// <param name="pElement">The element to serialize.</param>
        /// <param name="pBegin">The address of the beginning of the storage file section. This parameter is updated with the new begin address.</param>
        /// <param name="pEnd">The address of the end of the storage file section. This parameter is updated with the new end address. If the section is not changed, its length is not modified.</param>
        internal void Update(Object pElement, ref long pBegin, ref long pEnd) {
            // The output file must already exist, else HugeListException. The element is
            // serialized into memory first, so the file is untouched if serialization throws.
            lock (this) {
                if (this.outFile == null) throw new HugeListException(Ralsanex.Cfw.Properties.Resources.HugeListStoreEmpty);
                using (MemoryStream ms = new MemoryStream()) {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(ms, pElement);
                    ms.Flush();
                    if (this.useCompression) {
                        using (MemoryStream cms = new MemoryStream()) {
                            HugeListCompression.Compress(ms, cms);
                            this.UpdateStoreWithStream(cms, ref pBegin, ref pEnd);
                        }
                    }
                    else this.UpdateStoreWithStream(ms, ref pBegin, ref pEnd);
                }
            }
        }

        /// <summary>
        /// Unlike Update, creates the output file on first use.
        /// </summary>
        internal void Append(Object pElement, out long pBegin, out long pEnd) {
            lock (this) {
                if (this.outFile == null) this.Init();
                using (MemoryStream ms = new MemoryStream()) {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(ms, pElement);
                    ms.Flush();
                    if (this.useCompression) {
                        using (MemoryStream cms = new MemoryStream()) {
                            HugeListCompression.Compress(ms, cms);
                            this.AppendStreamToStore(cms, out pBegin, out pEnd);
                        }
                    }
                    else this.AppendStreamToStore(ms, out pBegin, out pEnd);
                }
            }
        }

        /// <summary>
        /// pEnd is used only for compressed data, where exactly pEnd - pBegin bytes are copied and
        /// decompressed; uncompressed data is deserialized straight from the stream at pBegin, so
        /// the formatter alone decides where the object ends. The source stream is locked together
        /// with the store, as in CopySourceTo.
        /// </summary>
        internal Object Read(bool pSourceFile, long pBegin, long pEnd) {
            if (!pSourceFile && this.outFile == null) throw new HugeListException(Ralsanex.Cfw.Properties.Resources.HugeListStoreEmpty);
            BinaryFormatter formater = new BinaryFormatter();
            lock (this) {
                if (pSourceFile) {
                    lock (this.sourceFile) {
                        if (this.sourceFile.Position != pBegin) this.sourceFile.Seek(pBegin, SeekOrigin.Begin);
                        if (this.sourceCompressed) {
                            using (MemoryStream ms = new MemoryStream()) {
                                using (MemoryStream dms = new MemoryStream()) {
                                    TransferBytes(this.sourceFile, pBegin, pEnd, ms);
                                    HugeListCompression.Decompress(ms, dms);
                                    return formater.Deserialize(dms);
                                }
                            }
                        }
                        else {
                            return formater.Deserialize(this.sourceFile);
                        }
                    }
                }
                // The seek is skipped when the position already matches, which happens after
                // reading adjacent ranges one after another.
                if (this.outFile.Position != pBegin) this.outFile.Seek(pBegin, SeekOrigin.Begin);
                if (this.useCompression) {
                    using (MemoryStream ms = new MemoryStream()) {
                        using (MemoryStream dms = new MemoryStream()) {
                            TransferBytes(this.outFile, pBegin, pEnd, ms);
                            HugeListCompression.Decompress(ms, dms);
                            return formater.Deserialize(dms);
                        }
                    }
                }
                else {
                    return formater.Deserialize(this.outFile);
                }
            }
        }

        /// <summary>
        /// Appends the range to the end of the destination's output file, creating that file if
        /// needed, and rewrites pBegin and pEnd to the new location; the position after the flush
        /// is the new end. The old range in this store is not freed.
        /// </summary>
        internal void CopyTo(HugeStore pNewStore, ref long pBegin, ref long pEnd) {
            if (this.outFile == null) throw new HugeListException(Ralsanex.Cfw.Properties.Resources.HugeListStoreEmpty);
            lock (this) {
                if (pNewStore.outFile == null) pNewStore.Init();
                pBegin = CopyStream(this.outFile, this.useCompression, pBegin, pEnd, pNewStore.outFile, pNewStore.useCompression);
                pNewStore.outFile.Flush();
                pEnd = pNewStore.outFile.Position;
            }
        }

        /// <summary>
        /// Same as CopyTo but reads from the source stream, which must be set, else
        /// HugeListException.
        /// </summary>
        internal void CopySourceTo(HugeStore pNewStore, ref long pBegin, ref long pEnd) {
            if (this.sourceFile == null) throw new HugeListException(Ralsanex.Cfw.Properties.Resources.HugeListStoreNoSourceFile);
            lock (this) {
                if (pNewStore.outFile == null) pNewStore.Init();
                lock (this.sourceFile) {
                    pBegin = CopyStream(this.sourceFile, this.sourceCompressed, pBegin, pEnd, pNewStore.outFile, pNewStore.useCompression);
                }
                pNewStore.outFile.Flush();
                pEnd = pNewStore.outFile.Position;
            }
        }

        /// <summary>
        /// Always writes at the end of the destination, never into its holes. Bytes are copied raw
        /// when both sides use the same encoding; otherwise the whole range is held in memory and
        /// compressed or decompressed before writing. Returns the new start offset.
        /// </summary>
        private static long CopyStream(Stream pSource, bool pSourceCompressed, long pFrom, long pTo, Stream pDestination, bool pDestinationCompressed) {
            pSource.Seek(pFrom, SeekOrigin.Begin);
            pDestination.Seek(0, SeekOrigin.End);
            long begin = pDestination.Position;
            if (pSourceCompressed == pDestinationCompressed) TransferBytes(pSource, pFrom, pTo, pDestination);
            else if (pDestinationCompressed) {
                using (MemoryStream ms = new MemoryStream()) {
                    using (MemoryStream cms = new MemoryStream()) {
                        TransferBytes(pSource, pFrom, pTo, ms);
                        HugeListCompression.Compress(ms, cms);
                        cms.WriteTo(pDestination);
                    }
                }
            }
            else {
                using (MemoryStream ms = new MemoryStream()) {
                    using (MemoryStream dms = new MemoryStream()) {
                        TransferBytes(pSource, pFrom, pTo, ms);
                        HugeListCompression.Decompress(ms, dms);
                        dms.WriteTo(pDestination);
                    }
                }
            }
            return begin;
        }

        /// <summary>
        /// Copies pTo - pFrom bytes in chunks from the source's current position, so the caller
        /// must have positioned it; pFrom only serves to count. Example: range 0..70000 copies
        /// 32768, 32768 and 4464 bytes. It stops early if the source runs out.
        /// </summary>
        private static void TransferBytes(Stream pSource, long pFrom, long pTo, Stream pDestination) {
            byte[] tmpArrray = new byte[_bufferSize];
            long from = pFrom;
            long to = pTo;
            int count = Math.Min(_bufferSize, (int)(to - from));
            while (count > 0) {
                int rv = pSource.Read(tmpArrray, 0, count);
                if (rv == 0) break;
                pDestination.Write(tmpArrray, 0, rv);
                from += rv;
                count = Math.Min(_bufferSize, (int)(to - from));
            }
            pDestination.Flush();
        }

        #endregion

        #region Fragmentation management
        /// <summary>
        /// Adds the range as a hole, then repeatedly finds two holes where one ends exactly where
        /// the other begins and replaces them with their union, until no such pair remains.
        /// Example: holes (0,10) and (20,30), freeing (10,20) gives (0,20) in one pass and (0,30)
        /// in the next. The list stays unsorted and overlapping ranges are not merged.
        /// </summary>
        internal void Free(long holeBegin, long holeEnd) {
            lock (this) {
                this.fragments.Add(new Pair<long, long>(holeBegin, holeEnd));
                bool doSort = false;
                int count = this.fragments.Count;
                do {
                    int i = 0, j = 0;
                    Pair<long, long> newPair = null;
                    i = 0;
                    for (; i < count; i++) {
                        Pair<long, long> fi = this.fragments[i];
                        j = 0;
                        for (; j < count; j++) {
                            if (j != i) {
                                Pair<long, long> fj = this.fragments[j];
                                if (fi.First == fj.Second) {
                                    newPair = new Pair<long, long>(fj.First, fi.Second);
                                    break;
                                }
                                else if (fi.Second == fj.First) {
                                    newPair = new Pair<long, long>(fi.First, fj.Second);
                                    break;
                                }
                            }
                        }
                        if (newPair != null) break;
                    }
                    doSort = newPair != null;
                    if (doSort) {
                        // Removing the higher index first keeps the lower index pointing at the
                        // right entry.
                        this.fragments.RemoveAt(Math.Max(i, j));
                        this.fragments.RemoveAt(Math.Min(i, j));
                        this.fragments.Add(newPair);
                        count = this.fragments.Count;
                        newPair = null;
                    }
                } while (doSort);
            }
        }

        /// <summary>
        /// First fit in list order; the whole hole leaves the list, and callers free whatever part
        /// of it they do not fill.
        /// </summary>
        private bool FindHole(long length, out long begin, out long end) {
            begin = end = -1;
            Pair<long, long> result = null;
            foreach (Pair<long, long> hole in this.fragments) {
                if (length <= (hole.Second - hole.First)) {
                    result = hole;
                    begin = result.First;
                    end = result.Second;
                    break;
                }
            }
            if (result != null) this.fragments.Remove(result);
            return result != null;
        }
        #endregion

        /// <summary>
        /// Chunk size used by TransferBytes.
        /// </summary>
        private const int _bufferSize = 32768;

        private bool disposeDone;
        /// <summary>
        /// True for stores that own their temporary file; only CreateHugeStoreForSave clears it.
        /// </summary>
        private bool disposeOutFile = true;
        private string outFileName = String.Empty;
        private Stream outFile;
        /// <summary>
        /// Freed [begin, end) ranges of the output file available for reuse; they are lost on
        /// Clear.
        /// </summary>
        private List<Pair<long, long>> fragments = new List<Pair<long, long>>();
        private Stream sourceFile;
        /// <summary>
        /// Encoding of the source stream's ranges, separate from useCompression, which applies only
        /// to the output file.
        /// </summary>
        private bool sourceCompressed;
        private bool useCompression;
    }
}
