/*
 * Writes a string as ASCII characters followed by one zero byte, and writes a lone space for null
 * or empty so the reader can map it back to empty.
 */
namespace Ralsanex.Otdr.Bellcore
{
    using System.IO;
    using System.Text;

    public class BellcoreBinaryWriter : BinaryWriter
    {
        public BellcoreBinaryWriter(Stream outputStream)
            : base(outputStream, Encoding.ASCII)
        {
        }

        /// <summary>
        /// Because the base is not called, disposing this writer leaves the underlying stream open.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
        }

        public override void Write(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                this.Write((byte)' ');
            }
            else
            {
                this.Write(value.ToCharArray());
            }

            this.Write((byte)0);
        }
    }
}
