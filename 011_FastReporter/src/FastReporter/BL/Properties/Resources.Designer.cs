namespace FastReporter.BL.Properties
{
    /// <summary>
    /// The business layer's resources: the strings of Resources.resx beside this file, and the job compliance
    /// report template (JobValidatorReport.xlsx beside it, embedded as a file).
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
                    resourceMan = new global::System.Resources.ResourceManager("FastReporter.BL.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string Project => ResourceManager.GetString("Project", Culture);

        internal static string Empty => ResourceManager.GetString("Empty", Culture);

        /// <summary>The job compliance report template workbook.</summary>
        internal static byte[] JobValidatorReport
        {
            get
            {
                using (var stream = typeof(Resources).Assembly.GetManifestResourceStream("FastReporter.BL.Properties.JobValidatorReport.xlsx"))
                using (var bytes = new global::System.IO.MemoryStream())
                {
                    stream.CopyTo(bytes);
                    return bytes.ToArray();
                }
            }
        }
    }
}
