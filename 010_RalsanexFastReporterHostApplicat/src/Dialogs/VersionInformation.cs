using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Ralsanex.FastReporter.HostApplication.Dialogs
{
    /// <summary>
    /// The versions of the program's components beside it (the reporting assemblies), shown in the About box.
    /// </summary>
    internal sealed class VersionInformation
    {
        private readonly string folder;

        internal VersionInformation(string folder, string productName)
        {
            this.folder = folder;
        }

        internal List<ApplicationVersion> Versions()
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return new List<ApplicationVersion>();
            }
            return Directory.GetFiles(folder, "Ralsanex.FastReporter.*.dll")
                .OrderBy(file => file)
                .Select(file => new ApplicationVersion(Path.GetFileNameWithoutExtension(file), FileVersionInfo.GetVersionInfo(file).FileVersion))
                .Where(version => !string.IsNullOrEmpty(version.Version))
                .ToList();
        }
    }

    /// <summary>A component and its version.</summary>
    internal sealed class ApplicationVersion
    {
        internal ApplicationVersion(string name, string version)
        {
            Name = name;
            Version = version;
        }

        internal string Name { get; }

        internal string Version { get; }

        public override string ToString() => Name + " " + Version;
    }
}
