/*
 * Writer counterpart to FsReader. It either owns an in-memory BinaryWriter or wraps a caller's
 * writer, and emits the per-version field descriptions that FsReader uses to skip fields.
 */
using System;
using System.IO;

namespace Ralsanex.Oltsx
{
    internal sealed class FsWriter : IDisposable
    {
        MemoryStream ms;
        BinaryWriter bw;
        /// <summary>
        /// Set only for the owned in-memory writer, so a caller's writer stays open after Dispose.
        /// </summary>
        bool disposeWriter;
        
        public FsWriter() : this(null) {}
        
        public FsWriter(BinaryWriter bw)
        {
            if (bw == null)
            {
                this.ms = new MemoryStream();
                this.bw = new BinaryWriter(ms);
                this.disposeWriter = true;
            }
            else
                this.bw = bw;
        }


        public void Dispose()
        {
            if (disposeWriter && bw != null)
            {
                bw.Dispose();
                bw = null;
            }
            if (ms != null)
            {
                ms.Dispose();
                ms = null;
            }
        }

        public BinaryWriter BinaryWriter { get { return bw; } }
        
        /// <summary>
        /// Meaningful only after the parameterless constructor, the only path that creates ms.
        /// </summary>
        public Byte[] GetBytes() { return ms.ToArray(); }

        /// <summary>
        /// Writes one version block: a count byte, then one byte per TypeCode. More than 255 codes
        /// do not fit the count byte.
        /// </summary>
        public void AddVersion(params TypeCode[] typeCodes)
        {
	        bw.Write((byte)(typeCodes.Length));                
	        foreach (TypeCode code in typeCodes)
		        bw.Write((byte)code);
        }
    }
}
