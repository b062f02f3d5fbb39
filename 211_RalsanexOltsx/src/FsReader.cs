/*
 * Reads a versioned binary block whose first byte is a format version. After it come descriptions
 * of fields added in later versions, so an older reader can skip fields it does not know. The
 * constructor consumes that header at once; the caller then reads the known fields through
 * BinaryReader and calls Align last to discard the newer ones. It works either on its own reader
 * over a byte array or on a caller's reader shared with enclosing blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Ralsanex.Oltsx
{
    internal sealed class FsReader : IDisposable
    {
        MemoryStream ms;
        BinaryReader br;
        /// <summary>
        /// True only when the reader was created here from a byte array. A caller's reader is left
        /// open on Dispose, so enclosing blocks can keep reading from it.
        /// </summary>
        readonly bool closeReader;
        /// <summary>
        /// TypeCode values of fields from versions newer than this reader knows, in stream order.
        /// Null when there are none.
        /// </summary>
        byte[] alignFieldTypes;
        byte version;
            
        public FsReader(Byte[] bytesToRead, byte firstKnownVersion, byte lastKnownVersion)
        {
            closeReader = true;
            ms = new MemoryStream(bytesToRead);
            br = new BinaryReader(ms);
            ms.Position = 0L;
            this.ExtractAlignmentData(firstKnownVersion, lastKnownVersion);
        }
        
        public FsReader(BinaryReader br, byte firstKnownVersion, byte lastKnownVersion)
        {
            closeReader = false;
            this.br = br;
            this.ExtractAlignmentData(firstKnownVersion, lastKnownVersion);
        }
            
        
        public void Dispose()
        {
            if (closeReader && br != null)
            {
                br.Close();
                br = null;
            }
            if (ms != null)
            {
                ms.Dispose();
                ms = null;
            }
        }

        
        public byte Version { get { return version; } }

        
        public BinaryReader BinaryReader { get { return br; } }
        
        /// <summary>
        /// Reads and discards one value for each stored TypeCode; codes outside the switch read
        /// nothing. Must run after all known fields, since the unknown ones follow them in the
        /// stream.
        /// </summary>
        public void Align()
        {
            if (alignFieldTypes != null && alignFieldTypes.Length > 0)
            {
                foreach (TypeCode typeCode in alignFieldTypes)
                {
                    switch (typeCode)
                    {
                        case TypeCode.Boolean: br.ReadBoolean(); break;
                        case TypeCode.Byte: br.ReadByte(); break;
                        case TypeCode.SByte: br.ReadSByte(); break;
                        
                        case TypeCode.Char: br.ReadChar(); break;
                        
                        case TypeCode.Int16: br.ReadInt16(); break;
                        case TypeCode.UInt16: br.ReadUInt16(); break;

                        case TypeCode.Int32: br.ReadInt32(); break;
                        case TypeCode.UInt32: br.ReadUInt32(); break;
                        case TypeCode.Single: br.ReadSingle(); break;
                        
                        case TypeCode.Int64: br.ReadInt64(); break;
                        case TypeCode.UInt64: br.ReadUInt64(); break;
                        case TypeCode.Double: br.ReadDouble(); break;
                        
                        case TypeCode.Decimal: br.ReadDecimal(); break;
                        
                        case TypeCode.String: br.ReadString(); break;
                    }
                }
            }
        }

        /// <summary>
        /// Header layout: the version byte, then for each version from firstKnownVersion+1 up to
        /// it, a count byte and that many TypeCode bytes. Example: firstKnown=1 and lastKnown=1,
        /// with stream version 3 and blocks [1: Int32] and [2: Double, String]. Both blocks are
        /// past version 1, so alignFieldTypes becomes Int32, Double, String. A version of 0, or one
        /// no higher than firstKnownVersion, reads nothing more.
        /// </summary>
        private void ExtractAlignmentData(byte firstKnownVersion, byte lastKnownVersion)
        {
            this.version = br.ReadByte();
            if (version != 0 && version > firstKnownVersion)
            {
                int nextVer = firstKnownVersion + 1;
                List<byte> alignFields = null;
                while (nextVer <= version)
                {
                    int nVer = br.ReadByte();
                    if (nVer > 0)
                    {
                        byte[] readNVerFillers = br.ReadBytes(nVer);
                        // Blocks for versions this reader understands are consumed but not kept,
                        // because their fields are read explicitly by the caller.
                        if (nextVer > lastKnownVersion)
                        {
                            if (alignFields == null)
                                alignFields = new List<byte>();
                            alignFields.AddRange(readNVerFillers);
                        }
                    }
                    nextVer++;
                }
                if (alignFields != null && alignFields.Count > 0)
                    alignFieldTypes = alignFields.ToArray();
            }
        }
    }
}
