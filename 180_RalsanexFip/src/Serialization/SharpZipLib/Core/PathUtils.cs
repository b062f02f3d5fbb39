using System;
using System.IO;
using System.Linq;

namespace Ralsanex.Fip.Serialization.SharpZipLib.Core
{
    /// <summary>
    /// Provides simple <see cref="Path"/> utilities to aid in the handling of paths.
    /// </summary>
    public static class PathUtils
    {
        /// <summary>
        /// Remove any path root present in the path
        /// </summary>
        /// <param name="path">A <see cref="string"/> containing path information.</param>
        /// <returns>The path with the root removed if it was present; the <paramref name="path"/> otherwise.</returns>
        public static string DropPathRoot(string path)
        {
            const int maxPathLength = 256; // based from MAX_PATH

            var invalidChars = Path.GetInvalidPathChars();
            var longhand = path.Length >= 3 && path[1] == ':' && path[2] == ':';

            var leadingSlashes = Path.GetPathRoot(new string(path.Take(maxPathLength + 2).Select((c, i) => (invalidChars.Contains(c) || ((i == 2) && longhand)) ? '_' : c).ToArray())).Length;

            while (path.Length > leadingSlashes && (path[leadingSlashes] == '/' || path[leadingSlashes] == '\\'))
                leadingSlashes++;

            return path.Substring(leadingSlashes);
        }

        /// <summary>
        /// Create a temporary file with a given end suffix, such as .tmp
        /// </summary>
        public static string GetTempFileName(string original)
        {
            string tempFileName;
            var baseDir = Path.GetTempPath();

            do
            {
                tempFileName = (original == null)
                    ? Path.Combine(baseDir, Path.GetRandomFileName())
                    : string.Format("{0}.{1}", original, Path.GetRandomFileName());
            } while (File.Exists(tempFileName));

            return tempFileName;
        }
    }
}
