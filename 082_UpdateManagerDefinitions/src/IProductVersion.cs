/*
 * A product version made of major, minor, service pack and build numbers, plus lists of hot fixes
 * and NS entries.
 */
using System;

namespace UpdateManager.Definitions
{
    public interface IProductVersion
    {
        int MajorVersion { get; set; }
        int MinorVersion { get; set; }
        int ServicePackVersion { get; set; }
        int BuildVersion { get;set; }

        string[] HotFixes { get; set; }

        string[] NS { get; set; }

        string GetProductVersion();

        /// <summary>
        /// Parses a version string into the number fields, and GetProductVersion gives the reverse.
        /// </summary>
        void SetProductVersion(string Version);

        string GetMajorMinorVersion();

        string ToString();
    }
}
