namespace Ralsanex.Compliance.OTDR.Properties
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
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Compliance.OTDR.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string Applied => ResourceManager.GetString("Applied", resourceCulture);
        public static string ConnectorLoss => ResourceManager.GetString("ConnectorLoss", resourceCulture);
        public static string ConnectorReflectance => ResourceManager.GetString("ConnectorReflectance", resourceCulture);
        public static string DURATION => ResourceManager.GetString("DURATION", resourceCulture);
        public static string DynamicSpanLoss => ResourceManager.GetString("DynamicSpanLoss", resourceCulture);
        public static string EventModifiedByUser => ResourceManager.GetString("EventModifiedByUser", resourceCulture);
        public static string Events => ResourceManager.GetString("Events", resourceCulture);
        public static string Excluded => ResourceManager.GetString("Excluded", resourceCulture);
        public static string Fail => ResourceManager.GetString("Fail", resourceCulture);
        public static string FiberSection => ResourceManager.GetString("FiberSection", resourceCulture);
        public static string IncludeSpanEnd => ResourceManager.GetString("IncludeSpanEnd", resourceCulture);
        public static string IncludeSpanStart => ResourceManager.GetString("IncludeSpanStart", resourceCulture);
        public static string Included => ResourceManager.GetString("Included", resourceCulture);
        public static string LAUNCH_FIBER_LENGTH => ResourceManager.GetString("LAUNCH_FIBER_LENGTH", resourceCulture);
        public static string NoOfEvent => ResourceManager.GetString("NoOfEvent", resourceCulture);
        public static string NotApplied => ResourceManager.GetString("NotApplied", resourceCulture);
        public static string OTDR => ResourceManager.GetString("OTDR", resourceCulture);
        public static string PF_EventThresholds => ResourceManager.GetString("PF_EventThresholds", resourceCulture);
        public static string PF_LinkThresholds => ResourceManager.GetString("PF_LinkThresholds", resourceCulture);
        public static string PULSE => ResourceManager.GetString("PULSE", resourceCulture);
        public static string RANGE => ResourceManager.GetString("RANGE", resourceCulture);
        public static string RECEIVE_FIBER_LENGTH => ResourceManager.GetString("RECEIVE_FIBER_LENGTH", resourceCulture);
        public static string Reflectance => ResourceManager.GetString("Reflectance", resourceCulture);
        public static string SpanLength => ResourceManager.GetString("SpanLength", resourceCulture);
        public static string SpanLoss => ResourceManager.GetString("SpanLoss", resourceCulture);
        public static string SpanORL => ResourceManager.GetString("SpanORL", resourceCulture);
        public static string SpliceLoss => ResourceManager.GetString("SpliceLoss", resourceCulture);
        public static string SplitterDetection => ResourceManager.GetString("SplitterDetection", resourceCulture);
        public static string SplitterDetectionCompliant => ResourceManager.GetString("SplitterDetectionCompliant", resourceCulture);
        public static string SplitterDetectionExpectedValue => ResourceManager.GetString("SplitterDetectionExpectedValue", resourceCulture);
        public static string SplitterDetectionNonCompliant => ResourceManager.GetString("SplitterDetectionNonCompliant", resourceCulture);
        public static string SplitterLoss => ResourceManager.GetString("SplitterLoss", resourceCulture);
        public static string TO => ResourceManager.GetString("TO", resourceCulture);
        public static string Thresholds => ResourceManager.GetString("Thresholds", resourceCulture);
        public static string Warning => ResourceManager.GetString("Warning", resourceCulture);
    }
}
