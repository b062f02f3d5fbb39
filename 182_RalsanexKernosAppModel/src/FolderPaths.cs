namespace Ralsanex.Kernos.AppModel
{
	/// <summary> Class containing application related folder paths </summary>
    public sealed class FolderPaths
    {
		/// <summary> Constant for the folder Ralsanex name </summary>
		public const string FolderNameRalsanex = "Ralsanex";
		/// <summary> Constant for the folder DORLEREX name </summary>
		public const string FolderNameDorlerex = "DORLEREX";
		/// <summary> Constant for the folder Test Configuration(s) name </summary>
		public const string FolderNameTestConfigurations = "Test Configurations";

		/// <summary>
        /// Gets or sets the executable sub-folder path.
        /// </summary>
        /// <value>The executable sub-folder path .</value>
        public string Executable { get; set; }

        /// <summary>
        /// Gets or sets the OEM sub-folder path.
        /// </summary>
        /// <value>The OEM sub-folder path.</value>
        public string Oem { get; set; }

        /// <summary>
        /// Gets or sets the test configurations path, where test
        /// configurations are found on the local platform.
        /// </summary>
        /// <value>The test configuration sub-folder path.</value>
        public string TestConfigurations { get; set; }

        /// <summary>
        /// Gets or sets the test configurations import/export path, where
        /// test configurations are found on the local platform.
        /// </summary>
        /// <value>The test configuration sub-folder path.</value>
        public string TestConfigurationsImportExport { get; set; }

        /// <summary>
        /// Gets or sets the common settings path.
        /// </summary>
        /// <value>The common settings path.</value>
        public string CommonSettings { get; set; }

		/// <summary>
		/// Gets or sets the default save folder path.
		/// </summary>
		/// <value>The default save folder path.</value>
		public string DefaultSave { get; set; }

		/// <summary>
        /// Gets or sets the application settings path file path.
        /// </summary>
        /// <value>The application settings path file path.</value>
        public string ApplicationSettings { get; set; }

        /// <summary>
        /// Gets or sets the log path.
        /// </summary>
        /// <value>The log path.</value>
        public string Log { get; set; }
    }
}
