namespace Ralsanex.FastReporter.Probe.Properties
{
    /// <summary>
    /// The resources of the probe part (Resources.resx beside this file), read through their resource manager;
    /// written for the keys the code reads.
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
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.FastReporter.Probe.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string Message_FileAlreadyExists => ResourceManager.GetString("Message_FileAlreadyExists", resourceCulture);
        public static string ProbeFiles => ResourceManager.GetString("ProbeFiles", resourceCulture);
    }
}
