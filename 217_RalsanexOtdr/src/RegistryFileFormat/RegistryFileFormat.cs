/*
 * Loads and saves a registry file made of one or two sections. Each section has a 20-byte
 * descriptor, a version, a data length, a compression flag and a block field, followed by the
 * serialized component tree, either raw or as a series of checksummed deflate blocks. Load reads a
 * first section and, when a seekable stream holds more bytes, keeps it as PreviewFileComponent and
 * reads the next one as FileComponent. LoadFileData and InternalSaveComponent are the two sides of
 * the tree layout: a breadth-first walk of folders whose offset tables point to 16-byte component
 * records. The static constructor picks the compressor, which also sets the uncompressed block
 * size.
 */
namespace Ralsanex.Otdr.RegistryFileFormat
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using System.Net;
    using System.Reflection;
    using System.Text;
    using Ralsanex.Kernos;

    internal class RegistryFileFormat
    {
        #region Members

        /// <summary>
        /// The descriptor text fills the start of this fixed field; the rest is zero on save and
        /// ignored on load.
        /// </summary>
        private const int FileDescriptorLength = 20;

        private const string FileDescriptorEx = "AppReg Format Ex  ";


        /// <summary>
        /// The only version written; on load, values of 1 or less or above this are rejected.
        /// </summary>
        private const int FileVersion = 2;

        /// <summary>
        /// Uncompressed bytes per block when a level-setting compressor was found.
        /// </summary>
        private const int BlockLength = 0x8000;
        /// <summary>
        /// Upper bound on a stored block. The loader rejects larger ones, and the saver compresses
        /// into a fixed buffer of this size, which cannot grow, so a block whose output did not fit
        /// would throw.
        /// </summary>
        private const int MaxCompressLength = 36054;

        /// <summary>
        /// Smaller uncompressed blocks, used when only the default DeflateStream is available.
        /// </summary>
        private const int BlockLengthPoorCompress = 0x4000;

        /// <summary>
        /// Chosen once in the static constructor and used by every save.
        /// </summary>
        private static readonly int UsedBlockLength;

        private static readonly ConstructorInfo deflateMaximumCompress;

        private static readonly object optimalCompressLevel;

        private static readonly ConstructorInfo zlibDeflateStreamConstructor;

        private static readonly object zlibCompress;

        private static readonly Type zlibCompressionLevelType;

        private static readonly object zlibBestCompression;

        static RegistryFileFormat()
        {
            // Best compression mode is not supported in .NET below 4.5
            try
            {
                // Looked up by name, with throwOnError false, so the result is null rather than an
                // exception on frameworks without the type.
                Type compressionLevelType = typeof(DeflateStream).Assembly.GetType("System.IO.Compression.CompressionLevel", false);
                if (compressionLevelType != null)
                {
                    deflateMaximumCompress = typeof(DeflateStream).GetConstructor(new Type[] { typeof(Stream), compressionLevelType, typeof(bool) });
                    // Value 0 of that enum is what CreateCompressStream passes to the constructor.
                    optimalCompressLevel = Enum.ToObject(compressionLevelType, 0);
                }
            }
            catch (Exception)
            {
                // Should always work, but just in case
            }

            // Only when the built-in constructor is missing, an external zlib library is loaded by
            // reflection, trying one assembly name and then the other.
            if (deflateMaximumCompress == null)
            {
                try
                {
                    Assembly zlibAssembly;
                    try
                    {
                        zlibAssembly = Assembly.Load("Ionic.Zip, PublicKeyToken=edbe51ad942a3f5c");
                    }
                    catch (Exception)
                    {
                        zlibAssembly = Assembly.Load("Ionic.Zlib, PublicKeyToken=edbe51ad942a3f5c");
                    }
                    Type zlibDeflateStreamType = zlibAssembly.GetType("Ionic.Zlib.DeflateStream");
                    Type zlibCompressionModeType = zlibAssembly.GetType("Ionic.Zlib.CompressionMode");
                    zlibCompressionLevelType = zlibAssembly.GetType("Ionic.Zlib.CompressionLevel");

                    zlibDeflateStreamConstructor = zlibDeflateStreamType.GetConstructor(new Type[] { typeof(Stream), zlibCompressionModeType, zlibCompressionLevelType, typeof(bool) });
                    // Enum values 0 and 9 of that library are passed unchanged to its
                    // DeflateStream constructor.
                    zlibCompress = Enum.ToObject(zlibCompressionModeType, 0);
                    zlibBestCompression = Enum.ToObject(zlibCompressionLevelType, 9);
                }
                catch (Exception)
                {
                    // Zlib not found
                }
            }

            // The larger block size needs one of the two level-setting compressors.
            if (deflateMaximumCompress != null || zlibDeflateStreamConstructor != null)
            {
                UsedBlockLength = BlockLength;
            }
            else
            {
                UsedBlockLength = BlockLengthPoorCompress;
            }
        }

        /// <summary>
        /// Uses the built-in level constructor, then the external library, then the default
        /// DeflateStream. All three leave the wrapped stream open, which InternalSave needs in
        /// order to append the checksum after disposing the compressor.
        /// </summary>
        internal static Stream CreateCompressStream(Stream stream)
        {
            if (deflateMaximumCompress != null)
            {
                return (Stream)deflateMaximumCompress.Invoke(new object[] { stream, optimalCompressLevel, true });
            }
            if (zlibDeflateStreamConstructor != null)
            {
                return (Stream)zlibDeflateStreamConstructor.Invoke(new object[] { stream, zlibCompress, zlibBestCompression, true });
            }

            return new DeflateStream(stream, CompressionMode.Compress, true);
        }

        /// <summary>
        /// Tree of the first section when the file has two; null when it has one.
        /// </summary>
        private RegComponentFolder previewFileComponent;

        /// <summary>
        /// Tree of the last section read; Save requires it to be non-null.
        /// </summary>
        private RegComponentFolder fileComponent;

        public void Load(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                this.Load(stream);
            }
        }

        /// <summary>
        /// Both fields are cleared before reading. When the section is followed by more data, the
        /// first tree moves to previewFileComponent and the next section becomes fileComponent.
        /// </summary>
        public void Load(Stream stream)
        {
            long positionOrig = 0;
            if (stream.CanSeek)
            {
                positionOrig = stream.Position;
            }

            try
            {
                this.previewFileComponent = null;
                this.fileComponent = null;
                this.InternalLoad(stream);

                // On a non-seekable stream, only one section is read.
                if (stream.CanSeek && stream.Position < stream.Length)
                {
                    this.previewFileComponent = this.fileComponent;
                    this.fileComponent = null;
                    this.InternalLoad(stream);
                }
            }
            catch (Exception)
            {
                // Puts the stream back where it started before rethrowing. The fields are not
                // restored, so they may hold null or a partly loaded tree.
                if (stream.CanSeek)
                {
                    stream.Position = positionOrig;
                }
                throw;
            }
        }

        internal void InternalLoad(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);

            byte[] fileDescriptor = reader.ReadBytes(FileDescriptorLength);
            // ReadBytes returns fewer bytes at end of stream instead of throwing.
            if (fileDescriptor.Length < FileDescriptorLength)
            {
                throw new InvalidDataFormatException();
            }

            // Only the first 18 bytes are compared; the last 2 bytes of the field are not checked.
            string description = Encoding.ASCII.GetString(fileDescriptor, 0, FileDescriptorEx.Length);
            if (!string.Equals(description, RegistryFileFormat.FileDescriptorEx, StringComparison.Ordinal))
            {
                throw new InvalidDataFormatException();
            }

            int version = reader.ReadInt32();
            if (version <= 1 || version > RegistryFileFormat.FileVersion)
            {
                throw new InvalidDataFormatException("Incompatible data version.");
            }

            // Size of the uncompressed tree data; zero gives an empty buffer.
            int fileDataQty = reader.ReadInt32();
            if (fileDataQty < 0)
            {
                throw new InvalidDataFormatException();
            }

            byte[] fileData = new byte[fileDataQty];
            int fileDataOffset = 0;

            // A nonzero flag selects compressed blocks. blockLength is read only to move past its
            // field and is not checked.
            int lengthPreCompress = reader.ReadInt32();
            int blockLength = reader.ReadInt32();

            if (lengthPreCompress != 0)
            {
                // One buffer is reused for every block; its size is also the largest length
                // accepted.
                byte[] compressBlock = new byte[MaxCompressLength];
                int fileRead = 0;
                // Blocks are read until the decompressed bytes account for fileDataQty.
                while (fileRead < fileDataQty)
                {
                    int compressLength = reader.ReadInt32();
                    if (compressLength < 0 || compressLength > MaxCompressLength)
                    {
                        throw new System.IO.InvalidDataException("Block length not valid.");
                    }

                    int len = 0;
                    int readCount;
                    // Loops because Read can return fewer bytes than asked, and stops at the end
                    // of the stream.
                    while (len < compressLength && (readCount = reader.Read(compressBlock, len, compressLength - len)) > 0)
                    {
                        len += readCount;
                    }
                    if (len != compressLength)
                    {
                        throw new System.IO.InvalidDataException(string.Format("Compress block shorter than expected. ReadLength:{0} CompressLength:{1}", len, compressLength));
                    }

                    int decompressBytesCount;

                    // Block layout: 2 leading bytes, deflate data, then a 4-byte checksum.
                    // Example: len 100 puts deflate data at bytes 2..95 (len - 6 = 94 bytes) and
                    // the checksum at 96..99.
                    if (len > 6)
                    {
                        using (MemoryStream compressedStream = new MemoryStream(compressBlock, 2, len - 6, false))
                        {
                            using (Stream decompressed = new DeflateStream(compressedStream, CompressionMode.Decompress, true))
                            {
                                int r;
                                decompressBytesCount = 0;
                                do
                                {

                                    // Decompresses straight into fileData at the current offset,
                                    // capped at the room left.
                                    r = decompressed.Read(fileData, fileDataOffset + decompressBytesCount, fileDataQty - fileDataOffset - decompressBytesCount);
                                    decompressBytesCount += r;
                                }
                                while (compressedStream.Position < compressedStream.Length && r > 0);
                            }
                        }
                    }
                    else
                    {
                        decompressBytesCount = 0;
                    }

                    // Verifies only when the block produced bytes that fit in the remaining space.
                    if (decompressBytesCount != 0 && decompressBytesCount <= fileDataQty - fileRead)
                    {
                        int checkSum = CalculateAdler32(fileData, fileDataOffset, decompressBytesCount);
                        // The stored checksum is big-endian, so it is converted before comparing.
                        int fileChkSum = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(compressBlock, len - 4));

                        if (checkSum != fileChkSum)
                        {
                            // A mismatch throws unless this block reaches the end of the data, in
                            // which case it is accepted and counted as filling the rest.
                            if (fileRead + decompressBytesCount < fileDataQty)
                            {
                                if (stream.CanSeek)
                                {
                                    // The stream sits just past the block, so subtracting
                                    // compressLength reports where the block's bytes began.
                                    throw new System.IO.InvalidDataException(string.Format("Checksum error. BlockStart:{0} Length:{1}", stream.Position - compressLength, compressLength));
                                }
                                throw new System.IO.InvalidDataException("Checksum error.");
                            }
                            else
                            {
                                decompressBytesCount = fileDataQty - fileRead;
                            }
                        }
                    }
                    else
                    {
                        // An empty or oversized result counts as filling the rest, which ends the
                        // loop; any unfilled bytes stay zero.
                        decompressBytesCount = fileDataQty - fileRead;
                    }

                    fileDataOffset += decompressBytesCount;
                    fileRead += decompressBytesCount;
                }
            }
            else
            {
                // Uncompressed data is read as one run of exactly fileDataQty bytes.
                fileData = reader.ReadBytes(fileDataQty);
                if (fileData.Length != fileDataQty)
                {
                    throw new System.IO.InvalidDataException("Data shorter than expected.");
                }
            }

            this.LoadFileData(fileData);
        }

        /// <summary>
        /// Parses the tree. The data starts with a root byte count and the offset of the root
        /// table, then each component record. All offsets are absolute positions within fileData.
        /// </summary>
        private void LoadFileData(byte[] fileData)
        {
            using (MemoryStream stream = new MemoryStream(fileData, false))
            {
                BinaryReader reader = new BinaryReader(stream, Encoding.ASCII);
                StringBuilder stringBuilder = new StringBuilder();

                // Passed to Read as a byte count, four per child, which is the form
                // InternalSaveComponent writes.
                int componentsInFirstFolder = reader.ReadInt32();
                int offsetDataFirstFolder = reader.ReadInt32();

                List<RegComponentFolder> queue = new List<RegComponentFolder>();

                stream.Position = offsetDataFirstFolder;
                this.fileComponent = new RegComponentFolder();
                this.fileComponent.Read(reader, componentsInFirstFolder);
                queue.Add(this.fileComponent);

                // Folders are appended while iterating, so the tree is visited breadth-first and
                // each folder's table is resolved after its parent's.
                for (int i = 0; i < queue.Count; i++)
                {
                    RegComponentFolder folder = queue[i];

                    for (int j = 0; j < folder.OffsetsComponents.Length; j++)
                    {
                        int offset = folder.OffsetsComponents[j];

                        // A zero offset holds no record and is skipped.
                        if (offset == 0)
                        {
                            continue;
                        }

                        stream.Position = offset;
                        // 16-byte record: key offset, Speciality, data byte count, data offset.
                        int offsetKeyPath = reader.ReadInt32();
                        RegComponent component = RegComponent.Create((Speciality)reader.ReadInt32());
                        int countBytes = reader.ReadInt32();
                        int offsetData = reader.ReadInt32();

                        stream.Position = offsetKeyPath;

                        stringBuilder.Length = 0;
                        // The key is read as ASCII characters up to a NUL; ReadChar throws if the
                        // data ends first.
                        char character = reader.ReadChar();

                        while (character != '\0')
                        {
                            stringBuilder.Append(character);
                            character = reader.ReadChar();
                        }

                        component.Key = stringBuilder.ToString();

                        stream.Position = offsetData;
                        // The component reads its own data from offsetData, given its byte count.
                        component.Read(reader, countBytes);

                        folder.Components.Add(component);

                        if (component.Speciality == Speciality.Folder)
                        {
                            queue.Add((RegComponentFolder)component);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With overwrite false, FileMode.CreateNew throws if the file exists. Flush(true) also
        /// flushes operating-system buffers to disk.
        /// </summary>
        public void Save(string fileName, bool overwrite)
        {
            using (FileStream stream = new FileStream(fileName, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None))
            {
                this.Save(stream);
                stream.Flush(true);
            }
        }

        /// <summary>
        /// Writes the preview section first, if any, then the main one, the order Load expects.
        /// </summary>
        public void Save(Stream stream)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                if (this.previewFileComponent != null)
                {
                    if (this.previewFileComponent.Components.Count == 0)
                    {
                        // An empty preview tree is stored as the fixed block InternalSave writes
                        // for null data.
                        InternalSave(stream, null, 0);
                    }
                    else
                    {

                        InternalSaveComponent(memoryStream, this.previewFileComponent);
                        // GetBuffer can be longer than the written data, so Length bounds what is
                        // saved.
                        InternalSave(stream, memoryStream.GetBuffer(), (int)memoryStream.Length);
                    }
                }

                // SetLength(0) drops the preview bytes and moves the position back to 0, so
                // offsets in the main section start from zero again.
                memoryStream.SetLength(0);
                InternalSaveComponent(memoryStream, this.fileComponent);
                InternalSave(stream, memoryStream.GetBuffer(), (int)memoryStream.Length);
            }
        }

        /// <summary>
        /// Writes the root header, then the tree breadth-first. Each child record is written with
        /// its key and data, and each folder's zero offset table is later overwritten with its
        /// children's record offsets. Offsets are absolute positions in the stream, so the stream
        /// must start at 0, as Save arranges.
        /// </summary>
        internal static void InternalSaveComponent(Stream stream, RegComponentFolder folderToWrite)
        {
            BinaryWriter writer = new BinaryWriter(stream, Encoding.ASCII);
            writer.Write(folderToWrite.Components.Count * 4);
            // Offset of the root table, which begins right after this Int32.
            writer.Write((int)(stream.Position + 4));

            List<RegComponentFolder> queue = new List<RegComponentFolder>();

            // Clearing the table makes Write emit zero placeholders, one per child, and makes
            // OffsetsComponents non-null for the assignments below.
            folderToWrite.OffsetsComponents = null;
            folderToWrite.OffsetData = (int)stream.Position;
            folderToWrite.Write(writer);
            queue.Add(folderToWrite);

            for (int i = 0; i < queue.Count; i++)
            {
                RegComponentFolder folder = queue[i];
                for (int j = 0; j < folder.Components.Count; j++)
                {
                    RegComponent component = folder.Components[j];

                    int componentOffset = (int)stream.Position;

                    // The key starts right after the 16-byte record. Example: a record at 100 with
                    // key "Gain" stores 116 here and 100 + 12 + 4 + 4 + 1 = 121 as the data
                    // offset, after the key and its NUL.
                    writer.Write(componentOffset + 4 + 4 + 4 + 4);
                    writer.Write((int)component.Speciality);
                    writer.Write(component.DataQty);
                    writer.Write((int)(stream.Position + sizeof(int) + component.Key.Length + 1));
                    writer.Write(component.Key.ToCharArray());
                    // With ASCII encoding, a char is written as one byte, which the data offset
                    // above assumes.
                    writer.Write('\0');

                    // A child folder gets a placeholder table now; its real offsets are written
                    // when the queue reaches it.
                    if (component.Speciality == Speciality.Folder)
                    {
                        RegComponentFolder newFolder = (RegComponentFolder)component;
                        newFolder.OffsetsComponents = null;
                        newFolder.OffsetData = (int)stream.Position;
                        newFolder.Write(writer);
                        queue.Add(newFolder);
                    }
                    else
                    {
                        component.Write(writer);
                    }

                    // Records where this child's record began, for the parent table.
                    folder.OffsetsComponents[j] = componentOffset;
                }

                // Once all children of this folder are written, the writer seeks back to rewrite
                // its table with real offsets, then returns to the end.
                long position = stream.Position;
                stream.Position = folder.OffsetData;
                folder.Write(writer);
                // Free memory
                folder.OffsetsComponents = null;
                stream.Position = position;
            }
        }

        internal static void InternalSave(Stream stream, byte[] data, int dataLength)
        {
            BinaryWriter writer = new BinaryWriter(stream);

            // The descriptor text is padded with zero bytes to the fixed field length.
            byte[] fileDescriptor = new byte[FileDescriptorLength];
            Encoding.ASCII.GetBytes(FileDescriptorEx, 0, FileDescriptorEx.Length, fileDescriptor, 0);

            writer.Write(fileDescriptor);
            writer.Write(FileVersion);

            // Always 1 here, so saved data is always block-compressed.
            int writeCompressedBlocks = 1;

            // With no data, a fixed prebuilt block with a declared length of 16 is written instead
            // of compressing anything.
            if (data == null)
            {
                byte[] package = new byte[] { 0x78, 0xda, 0x63, 0x60, 0x60, 0x60, 0xe0, 0x60, 0x40, 0, 0, 0, 0x70, 0, 0x9 };
                writer.Write(16);
                writer.Write(writeCompressedBlocks);
                // Block-length field, written as 0; the loader does not check it.
                writer.Write(0);
                writer.Write(package.Length);
                writer.Write(package, 0, package.Length);
            }
            else
            {
                writer.Write(dataLength);
                writer.Write(writeCompressedBlocks);
                writer.Write(0);

                if (writeCompressedBlocks != 0)
                {
                    byte[] compressBlock = new byte[MaxCompressLength];
                    int fileDataOffset = 0;

                    // Splits the data into chunks of UsedBlockLength. Example: 70000 bytes with
                    // 32768-byte blocks gives chunks of 32768, 32768 and 4464.
                    while (fileDataOffset < dataLength)
                    {
                        using (MemoryStream compressedStream = new MemoryStream(compressBlock))
                        {
                            // Two leading bytes precede the deflate output, matching the two the
                            // loader skips.
                            compressedStream.WriteByte(0x78);
                            compressedStream.WriteByte(0xda);

                            int uncompressedLength;
                            // Disposing the compressor flushes its output into compressedStream
                            // before the checksum is appended after it.
                            using (Stream compressStream = CreateCompressStream(compressedStream))
                            {
                                if (fileDataOffset + RegistryFileFormat.UsedBlockLength > dataLength)
                                {
                                    uncompressedLength = dataLength - fileDataOffset;
                                }
                                else
                                {
                                    uncompressedLength = RegistryFileFormat.UsedBlockLength;
                                }
                                compressStream.Write(data, fileDataOffset, uncompressedLength);
                            }

                            // Checksum of the uncompressed chunk, stored big-endian to match the
                            // loader.
                            int checkSum = RegistryFileFormat.CalculateAdler32(data, fileDataOffset, uncompressedLength);
                            compressedStream.Write(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(checkSum)), 0, 4);
                            fileDataOffset += uncompressedLength;

                            // Each block is prefixed with its stored length, which counts the
                            // leading bytes, deflate data and checksum.
                            writer.Write((int)compressedStream.Position);
                            writer.Write(compressBlock, 0, (int)compressedStream.Position);
                        }
                    }
                }
                else
                {
                    writer.Write(data, 0, dataLength);
                }
            }
        }

        /// <summary>
        /// Two running sums modulo 65521, combined as (b &lt;&lt; 16) + a. Example: the single byte
        /// 1 gives a = 2 and b = 2, so the result is 0x00020002; an empty range gives 1.
        /// </summary>
        private static int CalculateAdler32(byte[] data, int offset, int count)
        {
            uint a = 1;
            uint b = 0;

            for (int i = offset; i < offset + count; i++)
            {
                a = (a + data[i]) % 65521;
                b = (b + a) % 65521;
            }

            return (int)((b << 16) + a);
        }

        public RegComponentFolder PreviewFileComponent
        {
            get
            {
                return this.previewFileComponent;
            }

            set
            {
                this.previewFileComponent = value;
            }
        }

        public RegComponentFolder FileComponent
        {
            get
            {
                return this.fileComponent;
            }

            set
            {
                this.fileComponent = value;
            }
        }
        #endregion
    }
}
