using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// What a program tells the host about itself: the registry path under HKLM whose Extensions
    /// key lists its application extensions, its help file, and how its extensions are loaded.
    /// </summary>
    public class ApplicationInfo
    {
        private readonly ApplicationExtensionLoadingConfiguration m_applicationExtensionLoadingConfiguration =
            new ApplicationExtensionLoadingConfiguration();

        public string RegistryPath { get; set; }
        public string HelpFile { get; set; }

        /// <summary>
        /// Extension loading settings, filled in by the program (automatic loading is on by default).
        /// </summary>
        public ApplicationExtensionLoadingConfiguration ApplicationExtensionLoadingConfiguration
        {
            get { return m_applicationExtensionLoadingConfiguration; }
        }
    }
}
