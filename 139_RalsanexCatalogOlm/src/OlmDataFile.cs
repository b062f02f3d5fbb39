/*
 * Pairs an OLM data object with a file name. Each constructor sets what it is given and defaults
 * the rest, a missing data object to null and a missing file name to the empty string.
 */
using Ralsanex.Catalog.Olm;
using Ralsanex.Otdr;
using static Ralsanex.Otdr.FileConverter;
using Ralsanex.Olm;

namespace Ralsanex.Catalog.Olm
{
        public class OlmDataFile
        {
            public OlmDataFile()
            {
                OlmData = null;
                Filename = string.Empty;
            }

            public OlmDataFile(OlmData olmData, string fileName)
            {
                OlmData = olmData;
                Filename = fileName;
            }

            public OlmDataFile(string fileName)
            {
                Filename = fileName;
                OlmData = null;
            }

            public OlmDataFile(OlmData olmData)
            {
                Filename = string.Empty;
                OlmData = olmData;
            }

            /// <summary>
            /// Both setters are private, so callers cannot change an instance after construction.
            /// </summary>
            public OlmData OlmData
            {
                get;
                private set;
            }

            public string Filename
            {
                get;
                private set;
            }
        }
}
