namespace Ralsanex.Report.Module.Fip.Properties
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
#if __ANDROID__
    using Android.Content.Res;
    using Java.Util;
#endif
    
    public class Resources
    {
        private static String locale;
        private static global::System.Resources.ResourceManager manager;

        public static String Locale()
        {
            if (locale != null)
            {
                return locale;
            }

            locale = GetCurrent();

            return locale;
        }

        private static String GetCurrent()
        {
#if __ANDROID__
            return global::Java.Util.Locale.Default.ToLanguageTag();
#else
            return System.Globalization.CultureInfo.CurrentUICulture.Name;
#endif
        }

        /// <summary>
        ///   Renvoie l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((manager == null))
                {
                    manager = new global::System.Resources.ResourceManager(
                        "Ralsanex.Report.Module.Fip.Properties.Resources", 
                        typeof(Resources).GetTypeInfo().Assembly);
                }

                return manager;
            }
        }

        private static global::System.Resources.ResourceManager Manager()
        {
            if ((manager != null))
            {
                return manager;
            }

            manager = new global::System.Resources.ResourceManager(
                "Ralsanex.Report.Module.Fip.Properties.Resources",
                typeof(Resources).GetTypeInfo().Assembly);

            return manager;
        }

        public static string Get(string key)
        {
            var locale = Locale();
            return Manager().GetString(key, new System.Globalization.CultureInfo(locale));
        }

        public static String GetImagePath(String image)
        {
            return String.Format("Resources/drawable/{0}", image);
        }

        internal static string ANALYSIS_DATE_FIELD
        {
            get
            {
                return Get("ANALYSIS_DATE_FIELD");
            }
        }

        internal static string DisabledCount
        {
            get
            {
                return Get("DisabledCount");
            }
        }

        internal static Bitmap DorlerexMediumImage
        {
            get
            {
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Ralsanex.Report.Module.Fip.Resources.DorlerexMedium.bmp"))
                {
                    byte[] buffer = new byte[stream.Length];
                    // Read the entire stream
                    stream.Read(buffer, 0, buffer.Length);
                    return new Bitmap(new MemoryStream(buffer));
                }
            }
        }

        internal static Bitmap DorlerexSmallImage
        {
            get
            {
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Ralsanex.Report.Module.Fip.Resources.DorlerexSmall.bmp"))
                {
                    byte[] buffer = new byte[stream.Length];
                    // Read the entire stream
                    stream.Read(buffer, 0, buffer.Length);
                    return new Bitmap(new MemoryStream(buffer));
                }
            }
        }

        internal static string Fail
        {
            get
            {
                return Get("Fail");
            }
        }

        internal static Bitmap FailIcon
        {
            get
            {
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Ralsanex.Report.Module.Fip.Resources.GlobalResultFail.png"))
                {
                    byte[] buffer = new byte[stream.Length];
                    // Read the entire stream
                    stream.Read(buffer, 0, buffer.Length);
                    return new Bitmap(new MemoryStream(buffer));
                }
            }
        }

        internal static Bitmap FailImage
        {
            get
            {
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Ralsanex.Report.Module.Fip.Resources.Fail Glossy 32.png"))
                {
                    byte[] buffer = new byte[stream.Length];
                    // Read the entire stream
                    stream.Read(buffer, 0, buffer.Length);
                    return new Bitmap(new MemoryStream(buffer));
                }
            }
        }

        internal static string fiberIdMFFormat
        {
            get
            {
                return Get("fiberIdMFFormat");
            }
        }

        internal static string FIPINFO_FIRMWARE
        {
            get
            {
                return Get("FIPINFO_FIRMWARE");
            }
        }

        internal static string FIPINFO_INFO_TITLE
        {
            get
            {
                return Get("FIPINFO_INFO_TITLE");
            }
        }

        internal static string FIPINFO_MODEL
        {
            get
            {
                return Get("FIPINFO_MODEL");
            }
        }

        internal static string FIPINFO_SN
        {
            get
            {
                return Get("FIPINFO_SN");
            }
        }

        internal static string FIPINFO_TITLE
        {
            get
            {
                return Get("FIPINFO_TITLE");
            }
        }

        internal static string FIPINFO_VALUE_TITLE
        {
            get
            {
                return Get("FIPINFO_VALUE_TITLE");
            }
        }

        internal static string FRAME_FIELD
        {
            get
            {
                return Get("FRAME_FIELD");
            }
        }

        internal static string FRAME_NAME
        {
            get
            {
                return Get("FRAME_NAME");
            }
        }

        internal static string GRAPHIC_IMAGE
        {
            get
            {
                return Get("GRAPHIC_IMAGE");
            }
        }

        internal static string GRAPHIC_OVERLAY
        {
            get
            {
                return Get("GRAPHIC_OVERLAY");
            }
        }

        internal static string IDENTIFIERS_HEADER
        {
            get
            {
                return Get("IDENTIFIERS_HEADER");
            }
        }

        internal static string IMAGE_TITLE
        {
            get
            {
                return Get("IMAGE_TITLE");
            }
        }

        internal static string INSPECTION_DATE_FIELD
        {
            get
            {
                return Get("INSPECTION_DATE_FIELD");
            }
        }

        internal static string LOCATION_A_TITLE
        {
            get
            {
                return Get("LOCATION_A_TITLE");
            }
        }

        internal static string LOCATION_B_TITLE
        {
            get
            {
                return Get("LOCATION_B_TITLE");
            }
        }

        internal static string LOCATIONS_TITLE
        {
            get
            {
                return Get("LOCATIONS_TITLE");
            }
        }

        internal static string NM
        {
            get
            {
                return Get("NM");
            }
        }

        internal static string NotAvailable
        {
            get
            {
                return Get("NotAvailable");
            }
        }

        internal static string OPM_MODEL
        {
            get
            {
                return Get("OPM_MODEL");
            }
        }

        internal static string OPM_RESULTS_POWER_HIGH
        {
            get
            {
                return Get("OPM_RESULTS_POWER_HIGH");
            }
        }

        internal static string OPM_RESULTS_POWER_LOW
        {
            get
            {
                return Get("OPM_RESULTS_POWER_LOW");
            }
        }

        internal static string OPM_RESULTS_RESULTS_MEASUREMENT
        {
            get
            {
                return Get("OPM_RESULTS_RESULTS_MEASUREMENT");
            }
        }

        internal static string OPM_RESULTS_RESULTS_REFERENCE
        {
            get
            {
                return Get("OPM_RESULTS_RESULTS_REFERENCE");
            }
        }

        internal static string OPM_RESULTS_THRESHOLDS_MAX_POWER
        {
            get
            {
                return Get("OPM_RESULTS_THRESHOLDS_MAX_POWER");
            }
        }

        internal static string OPM_RESULTS_THRESHOLDS_MIN_POWER
        {
            get
            {
                return Get("OPM_RESULTS_THRESHOLDS_MIN_POWER");
            }
        }

        internal static string OPM_RESULTS_TITLE
        {
            get
            {
                return Get("OPM_RESULTS_TITLE");
            }
        }

        internal static string OPM_RESULTS_WAVELENGTH
        {
            get
            {
                return Get("OPM_RESULTS_WAVELENGTH");
            }
        }

        internal static string OPM_SN
        {
            get
            {
                return Get("OPM_SN");
            }
        }

        internal static string PARAM_ANALYSIS_MODE
        {
            get
            {
                return Get("PARAM_ANALYSIS_MODE");
            }
        }

        internal static string PARAM_ANALYSIS_MODE_MANUFACTURING
        {
            get
            {
                return Get("PARAM_ANALYSIS_MODE_MANUFACTURING");
            }
        }

        internal static string PARAM_ANALYSIS_MODE_OUTSIDE_PLANT
        {
            get
            {
                return Get("PARAM_ANALYSIS_MODE_OUTSIDE_PLANT");
            }
        }

        internal static string PARAM_CLADDING_DIAMETER
        {
            get
            {
                return Get("PARAM_CLADDING_DIAMETER");
            }
        }

        internal static string PARAM_CONFIGURATION
        {
            get
            {
                return Get("PARAM_CONFIGURATION");
            }
        }

        internal static string PARAM_CONFIGURATION_CUSTOM
        {
            get
            {
                return Get("PARAM_CONFIGURATION_CUSTOM");
            }
        }

        internal static string PARAM_CONFIGURATION_STANDARD
        {
            get
            {
                return Get("PARAM_CONFIGURATION_STANDARD");
            }
        }

        internal static string PARAM_CONNECTORTYPE
        {
            get
            {
                return Get("PARAM_CONNECTORTYPE");
            }
        }

        internal static string PARAM_CONNECTORTYPE_MF
        {
            get
            {
                return Get("PARAM_CONNECTORTYPE_MF");
            }
        }

        internal static string PARAM_CONNECTORTYPE_SF
        {
            get
            {
                return Get("PARAM_CONNECTORTYPE_SF");
            }
        }

        internal static string PARAM_CONNECTORTYPE_SFP
        {
            get
            {
                return Get("PARAM_CONNECTORTYPE_SFP");
            }
        }

        internal static string PARAM_FIBERTYPE
        {
            get
            {
                return Get("PARAM_FIBERTYPE");
            }
        }

        internal static string PARAM_FIBERTYPE_MM
        {
            get
            {
                return Get("PARAM_FIBERTYPE_MM");
            }
        }

        internal static string PARAM_FIBERTYPE_SM
        {
            get
            {
                return Get("PARAM_FIBERTYPE_SM");
            }
        }

        internal static string PARAM_FOCUSLEVEL
        {
            get
            {
                return Get("PARAM_FOCUSLEVEL");
            }
        }

        internal static string PARAM_FOCUSLEVEL_INSUFFICIENT
        {
            get
            {
                return Get("PARAM_FOCUSLEVEL_INSUFFICIENT");
            }
        }

        internal static string PARAM_FOCUSLEVEL_MARGINAL
        {
            get
            {
                return Get("PARAM_FOCUSLEVEL_MARGINAL");
            }
        }

        internal static string PARAM_FOCUSLEVEL_NOMINAL
        {
            get
            {
                return Get("PARAM_FOCUSLEVEL_NOMINAL");
            }
        }

        internal static string PARAM_POLISHINGTYPE
        {
            get
            {
                return Get("PARAM_POLISHINGTYPE");
            }
        }

        internal static string PARAM_POLISHINGTYPE_APC
        {
            get
            {
                return Get("PARAM_POLISHINGTYPE_APC");
            }
        }

        internal static string PARAM_POLISHINGTYPE_PC
        {
            get
            {
                return Get("PARAM_POLISHINGTYPE_PC");
            }
        }

        internal static string PARAM_POLISHINGTYPE_UPC
        {
            get
            {
                return Get("PARAM_POLISHINGTYPE_UPC");
            }
        }

        internal static string PARAM_TITLE
        {
            get
            {
                return Get("PARAM_TITLE");
            }
        }

        internal static string Pass
        {
            get
            {
                return Get("Pass");
            }
        }

        internal static Bitmap PassIcon
        {
            get
            {
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Ralsanex.Report.Module.Fip.Resources.GlobalResultPass.png"))
                {
                    byte[] buffer = new byte[stream.Length];
                    // Read the entire stream
                    stream.Read(buffer, 0, buffer.Length);
                    return new Bitmap(new MemoryStream(buffer));
                }
            }
        }

        internal static Bitmap PassImage
        {
            get
            {
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Ralsanex.Report.Module.Fip.Resources.Pass Glossy 32.png"))
                {
                    byte[] buffer = new byte[stream.Length];
                    // Read the entire stream
                    stream.Read(buffer, 0, buffer.Length);
                    return new Bitmap(new MemoryStream(buffer));
                }
            }
        }

        internal static string REPORT_DATE
        {
            get
            {
                return Get("REPORT_DATE");
            }
        }

        internal static string reportAnalysisVersion
        {
            get
            {
                return Get("reportAnalysisVersion");
            }
        }

        internal static string reportCableID
        {
            get
            {
                return Get("reportCableID");
            }
        }

        internal static string reportCaptureApplication
        {
            get
            {
                return Get("reportCaptureApplication");
            }
        }

        internal static string reportCapturePlatform
        {
            get
            {
                return Get("reportCapturePlatform");
            }
        }

        internal static string reportCladdingDiameterValue
        {
            get
            {
                return Get("reportCladdingDiameterValue");
            }
        }

        internal static string reportComments
        {
            get
            {
                return Get("reportComments");
            }
        }

        internal static string reportCompany
        {
            get
            {
                return Get("reportCompany");
            }
        }

        internal static string reportConnectorID
        {
            get
            {
                return Get("reportConnectorID");
            }
        }

        internal static string reportConnectorImageFocus
        {
            get
            {
                return Get("reportConnectorImageFocus");
            }
        }

        internal static string reportConnectorImagePrefix
        {
            get
            {
                return Get("reportConnectorImagePrefix");
            }
        }

        internal static string reportCustomer
        {
            get
            {
                return Get("reportCustomer");
            }
        }

        internal static string reportFiberID
        {
            get
            {
                return Get("reportFiberID");
            }
        }

        internal static string reportFiberStatus
        {
            get
            {
                return Get("reportFiberStatus");
            }
        }

        internal static string reportFilename
        {
            get
            {
                return Get("reportFilename");
            }
        }

        internal static string reportFocus
        {
            get
            {
                return Get("reportFocus");
            }
        }

        internal static string reportGeneralInformation
        {
            get
            {
                return Get("reportGeneralInformation");
            }
        }

        internal static string reportIdentification
        {
            get
            {
                return Get("reportIdentification");
            }
        }

        internal static string reportInspectionSummary
        {
            get
            {
                return Get("reportInspectionSummary");
            }
        }

        internal static string reportJobID
        {
            get
            {
                return Get("reportJobID");
            }
        }

        internal static string reportLocation
        {
            get
            {
                return Get("reportLocation");
            }
        }

        internal static string reportNoConnectorImage
        {
            get
            {
                return Get("reportNoConnectorImage");
            }
        }

        internal static string reportNoImageOverlay
        {
            get
            {
                return Get("reportNoImageOverlay");
            }
        }

        internal static string reportNumberOfFibers
        {
            get
            {
                return Get("reportNumberOfFibers");
            }
        }

        internal static string reportOperator
        {
            get
            {
                return Get("reportOperator");
            }
        }

        internal static string reportPlatformSN
        {
            get
            {
                return Get("reportPlatformSN");
            }
        }

        internal static string reportRatioFailSuccess
        {
            get
            {
                return Get("reportRatioFailSuccess");
            }
        }

        internal static string reportSignature
        {
            get
            {
                return Get("reportSignature");
            }
        }

        internal static string reportTestDate
        {
            get
            {
                return Get("reportTestDate");
            }
        }

        internal static string reportTestTime
        {
            get
            {
                return Get("reportTestTime");
            }
        }

        internal static string reportThreshold
        {
            get
            {
                return Get("reportThreshold");
            }
        }

        internal static string reportTitle
        {
            get
            {
                return Get("reportTitle");
            }
        }

        internal static string reportTitleFipOpm
        {
            get
            {
                return Get("reportTitleFipOpm");
            }
        }

        internal static string RESULTS_COUNT
        {
            get
            {
                return Get("RESULTS_COUNT");
            }
        }

        internal static string RESULTS_CRITERIA
        {
            get
            {
                return Get("RESULTS_CRITERIA");
            }
        }

        internal static string RESULTS_CRITERIASIZE_START
        {
            get
            {
                return Get("RESULTS_CRITERIASIZE_START");
            }
        }

        internal static string RESULTS_DEFECTS
        {
            get
            {
                return Get("RESULTS_DEFECTS");
            }
        }

        internal static string RESULTS_SCRATCHES
        {
            get
            {
                return Get("RESULTS_SCRATCHES");
            }
        }

        internal static string RESULTS_STATUS
        {
            get
            {
                return Get("RESULTS_STATUS");
            }
        }

        internal static string RESULTS_SUMMARY_TITLE
        {
            get
            {
                return Get("RESULTS_SUMMARY_TITLE");
            }
        }

        internal static string RESULTS_THRESHOLDS
        {
            get
            {
                return Get("RESULTS_THRESHOLDS");
            }
        }

        internal static string RESULTS_THRESHOLDS_ANY
        {
            get
            {
                return Get("RESULTS_THRESHOLDS_ANY");
            }
        }

        internal static string RESULTS_TITLE
        {
            get
            {
                return Get("RESULTS_TITLE");
            }
        }

        internal static string RESULTS_ZONE
        {
            get
            {
                return Get("RESULTS_ZONE");
            }
        }

        internal static string RESULTS_ZONE_ADHESIVE
        {
            get
            {
                return Get("RESULTS_ZONE_ADHESIVE");
            }
        }

        internal static string RESULTS_ZONE_CLADDING
        {
            get
            {
                return Get("RESULTS_ZONE_CLADDING");
            }
        }

        internal static string RESULTS_ZONE_CONTACT
        {
            get
            {
                return Get("RESULTS_ZONE_CONTACT");
            }
        }

        internal static string RESULTS_ZONE_CORE
        {
            get
            {
                return Get("RESULTS_ZONE_CORE");
            }
        }

        internal static string RESULTS_ZONEDIAMETER
        {
            get
            {
                return Get("RESULTS_ZONEDIAMETER");
            }
        }

        internal static string RESULTS_ZONESIZE_START
        {
            get
            {
                return Get("RESULTS_ZONESIZE_START");
            }
        }

        internal static string size
        {
            get
            {
                return Get("size");
            }
        }

        internal static string SYMBOL_INFINITY
        {
            get
            {
                return Get("SYMBOL_INFINITY");
            }
        }
    }
}
