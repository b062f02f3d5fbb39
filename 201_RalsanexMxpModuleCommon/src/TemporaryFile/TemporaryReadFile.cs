/*
 * Puts given bytes on disk so they can be read as a file, overwriting any existing file at that
 * path. One constructor uses the path chosen by the TemporaryFile base; the other uses the given
 * file name inside temporaryFolder.
 */
using System.IO;

namespace Ralsanex.Mxp.Module.Common.TemporaryFile
{
    public class TemporaryReadFile : TemporaryFile
    {
        public TemporaryReadFile(string temporaryFolder, byte[] fileContent)
            : base(temporaryFolder)
        {
            File.WriteAllBytes(FilePath, fileContent);
        }

        public TemporaryReadFile(string temporaryFolder, byte[] fileContent, string filename)
            : base(temporaryFolder)
        {
            FilePath = Path.Combine(temporaryFolder, filename);
            File.WriteAllBytes(FilePath, fileContent);
        }
    }
}
