namespace Ralsanex.Compliance.Probe.Properties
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
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Compliance.Probe.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string polishingTypeUPCText => ResourceManager.GetString("polishingTypeUPCText", resourceCulture);
        public static string polishingTypePCText => ResourceManager.GetString("polishingTypePCText", resourceCulture);
        public static string polishingTypeAPCText => ResourceManager.GetString("polishingTypeAPCText", resourceCulture);
        public static string fiberTypeSMText => ResourceManager.GetString("fiberTypeSMText", resourceCulture);
        public static string fiberTypeMMText => ResourceManager.GetString("fiberTypeMMText", resourceCulture);
        public static string connectorTypeSFText => ResourceManager.GetString("connectorTypeSFText", resourceCulture);
        public static string connectorTypeMFText => ResourceManager.GetString("connectorTypeMFText", resourceCulture);
        public static string THRESHOLDS => ResourceManager.GetString("THRESHOLDS", resourceCulture);
        public static string TEST_PARAMETERS => ResourceManager.GetString("TEST_PARAMETERS", resourceCulture);
        public static string Size => ResourceManager.GetString("Size", resourceCulture);
        public static string Scratches => ResourceManager.GetString("Scratches", resourceCulture);
        public static string Production => ResourceManager.GetString("Production", resourceCulture);
        public static string Polishing_type => ResourceManager.GetString("Polishing_type", resourceCulture);
        public static string PFThresholdsVerdict => ResourceManager.GetString("PFThresholdsVerdict", resourceCulture);
        public static string OutsidePlant => ResourceManager.GetString("OutsidePlant", resourceCulture);
        public static string NotDefinedWithThreeStars => ResourceManager.GetString("NotDefinedWithThreeStars", resourceCulture);
        public static string None => ResourceManager.GetString("None", resourceCulture);
        public static string Manufacturing => ResourceManager.GetString("Manufacturing", resourceCulture);
        public static string Fiber_type => ResourceManager.GetString("Fiber_type", resourceCulture);
        public static string Direction => ResourceManager.GetString("Direction", resourceCulture);
        public static string Diameter => ResourceManager.GetString("Diameter", resourceCulture);
        public static string Defects => ResourceManager.GetString("Defects", resourceCulture);
        public static string Crieteria => ResourceManager.GetString("Crieteria", resourceCulture);
        public static string Connector_type => ResourceManager.GetString("Connector_type", resourceCulture);
        public static string Configuration_name => ResourceManager.GetString("Configuration_name", resourceCulture);
        public static string Cladding_diameter => ResourceManager.GetString("Cladding_diameter", resourceCulture);
        public static string Any => ResourceManager.GetString("Any", resourceCulture);
        public static string Analysis_mode => ResourceManager.GetString("Analysis_mode", resourceCulture);
    }
}
