using System.Resources;

namespace Ralsanex.FastReporter.Loopback.Classes
{
    /// <summary>
    /// Holds the shared resource manager; it must be assigned before Utils or AutoDocumentationData
    /// is first used.
    /// </summary>
    internal class ServiceRepository
    {
        /// <summary>
        /// Resource manager to help get contanst values from properties
        /// </summary>
        public static ResourceManager CommonResourceManager
        {
            // Static, so one assignment serves the whole loopback process.
            get;
            set;
        }
    }
}
