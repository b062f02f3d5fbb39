using System;
using System.IO;

namespace CodeBetter.Json
{
    /// <summary>
    /// Where JsonDeserializer reads its text from: a stream or a text reader. Disposing it closes a
    /// stream it was given; a text reader handed in stays open.
    /// </summary>
    public class JsonReader : IDisposable
    {
        private readonly bool ownsReader;

        public JsonReader(Stream input)
        {
            Reader = new StreamReader(input);
            ownsReader = true;
        }

        public JsonReader(TextReader reader)
        {
            Reader = reader;
        }

        internal TextReader Reader { get; private set; }

        public void Dispose()
        {
            if (ownsReader)
            {
                Reader.Dispose();
            }
        }
    }
}
