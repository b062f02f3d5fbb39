namespace Ralsanex.Catalog.Optical.Services
{
    /// <summary>
    /// This service provides the relative paths of all application folders.
    /// </summary>
    public interface IApplicationFolderService
    {
        /// <summary>
        /// Gets the PlatformModel.
        /// </summary>
        PlatformModel PlatformModel { get; }

        /// <summary>
        /// Gets the manufacturer name.
        /// </summary>
        string Manufacturer { get; }

        /// <summary>
        /// Gets the software platform name.
        /// </summary>
        string SPUF { get; }

        /// <summary>
        /// Gets the software platform version.
        /// </summary>
        string SPSN { get; }

        /// <summary>
        /// Gets the test configuration folder name
        /// </summary>
        string TestConfigurationFolder { get; }

        /// <summary>
        /// Gets the test configuration import and export folder name.
        /// </summary>
        string TestConfigurationImportExportFolder { get; }

        /// <summary>
        /// Gets the measure folder root name
        /// </summary>
        string MeasureFolder { get; }

        /// <summary>
        /// Gets the application settings folder name.
        /// </summary>
        string ApplicationSettingsFolder { get; }

        /// <summary>
        /// Gets the log folder name.
        /// </summary>
        string LogFolder { get; }
    }
}
