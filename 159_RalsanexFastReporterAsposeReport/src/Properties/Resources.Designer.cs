namespace Ralsanex.FastReporter.AsposeReports.Properties
{
    /// <summary>
    /// The Excel report engine's strings (Resources.resx beside this file), read through their resource manager.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.FastReporter.AsposeReports.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string ActivityBarGeneratingSheet => ResourceManager.GetString("ActivityBarGeneratingSheet", Culture);
        internal static string ActivityBarProcessingSheet => ResourceManager.GetString("ActivityBarProcessingSheet", Culture);
        internal static string BackLinkText => ResourceManager.GetString("BackLinkText", Culture);
        internal static string Message_OutOfMemoryException => ResourceManager.GetString("Message_OutOfMemoryException", Culture);
    }
}
