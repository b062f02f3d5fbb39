namespace Ralsanex.Catalog.Properties
{
    /// <summary>
    /// The resources of this part (Resources.resx beside this file), read through their resource manager; written for
    /// the keys the code reads.
    /// </summary>
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Catalog.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string INVARIANT_NA => ResourceManager.GetString("INVARIANT_NA", resourceCulture);
        public static string PerformanceEventLogApplicationName => ResourceManager.GetString("PerformanceEventLogApplicationName", resourceCulture);
        public static string PerformanceEventLogMessageFinishedResuming => ResourceManager.GetString("PerformanceEventLogMessageFinishedResuming", resourceCulture);
        public static string PerformanceEventLogMessageReadytoStart => ResourceManager.GetString("PerformanceEventLogMessageReadytoStart", resourceCulture);
        public static string PerformanceEventLogMessageStartedResuming => ResourceManager.GetString("PerformanceEventLogMessageStartedResuming", resourceCulture);
        public static string PerformanceEventLogProcessId => ResourceManager.GetString("PerformanceEventLogProcessId", resourceCulture);
        public static string PerformanceEventLogSerialNumber => ResourceManager.GetString("PerformanceEventLogSerialNumber", resourceCulture);
        public static string VersionBaselineFormat => ResourceManager.GetString("VersionBaselineFormat", resourceCulture);
    }
}
