/*
 * A temporary file for other code to fill; FileContent reads the whole file from disk again on
 * every access.
 */
using System.IO;

namespace Ralsanex.Mxp.Module.Common.TemporaryFile
{
    public class TemporaryWriteFile : TemporaryFile
    {
        public TemporaryWriteFile(string temporaryFolder)
            : base(temporaryFolder)
        {
        }

        public byte[] FileContent
        {
            get { return File.ReadAllBytes(FilePath); }
        }
    }
}
