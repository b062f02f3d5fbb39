using System;
using System.IO;
using System.Text;

namespace CodeBetter.Json
{
    /// <summary>
    /// Where JsonSerializer writes its text: a stream, a file (created or overwritten) or a text
    /// writer. Disposing it flushes and closes what it opened; a text writer handed in stays open.
    /// </summary>
    public class JsonWriter : IDisposable
    {
        private readonly bool ownsWriter;

        public JsonWriter(Stream output)
            : this(new StreamWriter(output, new UTF8Encoding(false)), true)
        {
        }

        public JsonWriter(string file)
            : this(new StreamWriter(file, false, new UTF8Encoding(false)), true)
        {
        }

        public JsonWriter(TextWriter writer)
            : this(writer, false)
        {
        }

        private JsonWriter(TextWriter writer, bool ownsWriter)
        {
            Writer = writer;
            this.ownsWriter = ownsWriter;
        }

        internal TextWriter Writer { get; private set; }

        public void Dispose()
        {
            Writer.Flush();
            if (ownsWriter)
            {
                Writer.Dispose();
            }
        }
    }
}
