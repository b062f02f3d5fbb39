/*
 * Treats two FileInfo objects as equal when name, length and last write time all match; the hash
 * uses only name and length, so equal files always hash alike.
 */
using System.Collections.Generic;
using System.IO;


namespace Ralsanex.FastReporter.HostApplication
{
    public class FileCompare : IEqualityComparer<FileInfo>
    {
        public FileCompare()
        {

        }

        public bool Equals(FileInfo f1, FileInfo f2)
        {
            return f1.Name == f2.Name && f1.Length == f2.Length && f1.LastWriteTime == f2.LastWriteTime;
        }

        public int GetHashCode(FileInfo fi) => $"{fi.Name}{fi.Length}".GetHashCode();
    }
}
