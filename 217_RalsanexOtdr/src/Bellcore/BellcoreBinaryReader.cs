/*
 * Reads strings as ASCII characters up to a NUL, turning a lone space back into an empty string,
 * which is the form BellcoreBinaryWriter writes.
 */
namespace Ralsanex.Otdr.Bellcore
{
    using System;
    using System.IO;
    using System.Text;

    public class BellcoreBinaryReader : BinaryReader
    {
        public BellcoreBinaryReader(Stream outputStream)
            : base(outputStream, Encoding.ASCII)
        {
        }

        /// <summary>
        /// Because the base is not called, disposing this reader leaves the underlying stream open.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
        }

        public override string ReadString()
        {
            StringBuilder stringBuilder = new StringBuilder();

            char character;
            // ReadChar throws EndOfStreamException if the data ends before a NUL; ReadBlockId
            // catches this.
            while ((character = this.ReadChar()) != '\0')
            {
                stringBuilder.Append(character);
            }

            string result = stringBuilder.ToString();

            // A single space stands for an empty string
            if (string.Equals(result, " ", StringComparison.Ordinal))
            {
                result = String.Empty;
            }

            return result;
        }
    }
}
