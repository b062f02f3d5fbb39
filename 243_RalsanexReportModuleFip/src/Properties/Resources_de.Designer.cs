namespace Ralsanex.Report.Module.Fip.Properties {
    using System.Reflection;
    using System.Resources;
    
   
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources_de {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources_de() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsanex.Report.Module.Fip.Properties.Resources_de", typeof(Resources_de).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ANALYSIS_DATE_FIELD {
            get {
                return ResourceManager.GetString("ANALYSIS_DATE_FIELD", resourceCulture);
            }
        }
        
        internal static string Fail {
            get {
                return ResourceManager.GetString("Fail", resourceCulture);
            }
        }
        
        internal static string fiberIdMFFormat {
            get {
                return ResourceManager.GetString("fiberIdMFFormat", resourceCulture);
            }
        }
        
        internal static string FIPINFO_FIRMWARE {
            get {
                return ResourceManager.GetString("FIPINFO_FIRMWARE", resourceCulture);
            }
        }
        
        internal static string FIPINFO_INFO_TITLE {
            get {
                return ResourceManager.GetString("FIPINFO_INFO_TITLE", resourceCulture);
            }
        }
        
        internal static string FIPINFO_MODEL {
            get {
                return ResourceManager.GetString("FIPINFO_MODEL", resourceCulture);
            }
        }
        
        internal static string FIPINFO_SN {
            get {
                return ResourceManager.GetString("FIPINFO_SN", resourceCulture);
            }
        }
        
        internal static string FIPINFO_TITLE {
            get {
                return ResourceManager.GetString("FIPINFO_TITLE", resourceCulture);
            }
        }
        
        internal static string FIPINFO_VALUE_TITLE {
            get {
                return ResourceManager.GetString("FIPINFO_VALUE_TITLE", resourceCulture);
            }
        }
        
        internal static string GRAPHIC_IMAGE {
            get {
                return ResourceManager.GetString("GRAPHIC_IMAGE", resourceCulture);
            }
        }
        
        internal static string IDENTIFIERS_HEADER {
            get {
                return ResourceManager.GetString("IDENTIFIERS_HEADER", resourceCulture);
            }
        }
        
        internal static string IMAGE_TITLE {
            get {
                return ResourceManager.GetString("IMAGE_TITLE", resourceCulture);
            }
        }
        
        internal static string INSPECTION_DATE_FIELD {
            get {
                return ResourceManager.GetString("INSPECTION_DATE_FIELD", resourceCulture);
            }
        }
        
        internal static string LOCATION_A_TITLE {
            get {
                return ResourceManager.GetString("LOCATION_A_TITLE", resourceCulture);
            }
        }
        
        internal static string LOCATION_B_TITLE {
            get {
                return ResourceManager.GetString("LOCATION_B_TITLE", resourceCulture);
            }
        }
        
        internal static string LOCATIONS_TITLE {
            get {
                return ResourceManager.GetString("LOCATIONS_TITLE", resourceCulture);
            }
        }
        
        internal static string NotAvailable {
            get {
                return ResourceManager.GetString("NotAvailable", resourceCulture);
            }
        }
        
        internal static string OPM_MODEL {
            get {
                return ResourceManager.GetString("OPM_MODEL", resourceCulture);
            }
        }
        
        internal static string OPM_RESULTS_POWER_HIGH {
            get {
                return ResourceManager.GetString("OPM_RESULTS_POWER_HIGH", resourceCulture);
            }
        }
        
        internal static string OPM_RESULTS_POWER_LOW {
            get {
                return ResourceManager.GetString("OPM_RESULTS_POWER_LOW", resourceCulture);
            }
        }
        
        internal static string OPM_RESULTS_RESULTS_MEASUREMENT {
            get {
                return ResourceManager.GetString("OPM_RESULTS_RESULTS_MEASUREMENT", resourceCulture);
            }
        }
        
        internal static string OPM_RESULTS_RESULTS_REFERENCE {
            get {
                return ResourceManager.GetString("OPM_RESULTS_RESULTS_REFERENCE", resourceCulture);
            }
        }
        
        internal static string OPM_RESULTS_THRESHOLDS_MAX_POWER {
            get {
                return ResourceManager.GetString("OPM_RESULTS_THRESHOLDS_MAX_POWER", resourceCulture);
            }
        }
        
        internal static string OPM_RESULTS_THRESHOLDS_MIN_POWER {
            get {
                return ResourceManager.GetString("OPM_RESULTS_THRESHOLDS_MIN_POWER", resourceCulture);
            }
        }
        
        internal static string OPM_RESULTS_TITLE {
            get {
                return ResourceManager.GetString("OPM_RESULTS_TITLE", resourceCulture);
            }
        }
        
        internal static string OPM_RESULTS_WAVELENGTH {
            get {
                return ResourceManager.GetString("OPM_RESULTS_WAVELENGTH", resourceCulture);
            }
        }
        
        internal static string OPM_SN {
            get {
                return ResourceManager.GetString("OPM_SN", resourceCulture);
            }
        }
        
        internal static string PARAM_ANALYSIS_MODE {
            get {
                return ResourceManager.GetString("PARAM_ANALYSIS_MODE", resourceCulture);
            }
        }
        
        internal static string PARAM_ANALYSIS_MODE_MANUFACTURING {
            get {
                return ResourceManager.GetString("PARAM_ANALYSIS_MODE_MANUFACTURING", resourceCulture);
            }
        }
        
        internal static string PARAM_ANALYSIS_MODE_OUTSIDE_PLANT {
            get {
                return ResourceManager.GetString("PARAM_ANALYSIS_MODE_OUTSIDE_PLANT", resourceCulture);
            }
        }
        
        internal static string PARAM_CLADDING_DIAMETER {
            get {
                return ResourceManager.GetString("PARAM_CLADDING_DIAMETER", resourceCulture);
            }
        }
        
        internal static string PARAM_CONFIGURATION {
            get {
                return ResourceManager.GetString("PARAM_CONFIGURATION", resourceCulture);
            }
        }
        
        internal static string PARAM_CONFIGURATION_CUSTOM {
            get {
                return ResourceManager.GetString("PARAM_CONFIGURATION_CUSTOM", resourceCulture);
            }
        }
        
        internal static string PARAM_CONNECTORTYPE {
            get {
                return ResourceManager.GetString("PARAM_CONNECTORTYPE", resourceCulture);
            }
        }
        
        internal static string PARAM_CONNECTORTYPE_MF {
            get {
                return ResourceManager.GetString("PARAM_CONNECTORTYPE_MF", resourceCulture);
            }
        }
        
        internal static string PARAM_CONNECTORTYPE_SF {
            get {
                return ResourceManager.GetString("PARAM_CONNECTORTYPE_SF", resourceCulture);
            }
        }
        
        internal static string PARAM_FIBERTYPE {
            get {
                return ResourceManager.GetString("PARAM_FIBERTYPE", resourceCulture);
            }
        }
        
        internal static string PARAM_FOCUSLEVEL {
            get {
                return ResourceManager.GetString("PARAM_FOCUSLEVEL", resourceCulture);
            }
        }
        
        internal static string PARAM_FOCUSLEVEL_INSUFFICIENT {
            get {
                return ResourceManager.GetString("PARAM_FOCUSLEVEL_INSUFFICIENT", resourceCulture);
            }
        }
        
        internal static string PARAM_FOCUSLEVEL_MARGINAL {
            get {
                return ResourceManager.GetString("PARAM_FOCUSLEVEL_MARGINAL", resourceCulture);
            }
        }
        
        internal static string PARAM_FOCUSLEVEL_NOMINAL {
            get {
                return ResourceManager.GetString("PARAM_FOCUSLEVEL_NOMINAL", resourceCulture);
            }
        }
        
        internal static string PARAM_POLISHINGTYPE {
            get {
                return ResourceManager.GetString("PARAM_POLISHINGTYPE", resourceCulture);
            }
        }
        
        internal static string PARAM_POLISHINGTYPE_APC {
            get {
                return ResourceManager.GetString("PARAM_POLISHINGTYPE_APC", resourceCulture);
            }
        }
        
        internal static string PARAM_POLISHINGTYPE_PC {
            get {
                return ResourceManager.GetString("PARAM_POLISHINGTYPE_PC", resourceCulture);
            }
        }
        
        internal static string PARAM_POLISHINGTYPE_UPC {
            get {
                return ResourceManager.GetString("PARAM_POLISHINGTYPE_UPC", resourceCulture);
            }
        }
        
        internal static string PARAM_TITLE {
            get {
                return ResourceManager.GetString("PARAM_TITLE", resourceCulture);
            }
        }
        
        internal static string Pass {
            get {
                return ResourceManager.GetString("Pass", resourceCulture);
            }
        }
        
        internal static string REPORT_DATE {
            get {
                return ResourceManager.GetString("REPORT_DATE", resourceCulture);
            }
        }
        
        internal static string reportAnalysisVersion {
            get {
                return ResourceManager.GetString("reportAnalysisVersion", resourceCulture);
            }
        }
        
        internal static string reportCableID {
            get {
                return ResourceManager.GetString("reportCableID", resourceCulture);
            }
        }
        
        internal static string reportCaptureApplication {
            get {
                return ResourceManager.GetString("reportCaptureApplication", resourceCulture);
            }
        }
        
        internal static string reportCapturePlatform {
            get {
                return ResourceManager.GetString("reportCapturePlatform", resourceCulture);
            }
        }
        
        internal static string reportComments {
            get {
                return ResourceManager.GetString("reportComments", resourceCulture);
            }
        }
        
        internal static string reportCompany {
            get {
                return ResourceManager.GetString("reportCompany", resourceCulture);
            }
        }
        
        internal static string reportConnectorID {
            get {
                return ResourceManager.GetString("reportConnectorID", resourceCulture);
            }
        }
        
        internal static string reportConnectorImageFocus {
            get {
                return ResourceManager.GetString("reportConnectorImageFocus", resourceCulture);
            }
        }
        
        internal static string reportConnectorImagePrefix {
            get {
                return ResourceManager.GetString("reportConnectorImagePrefix", resourceCulture);
            }
        }
        
        internal static string reportCustomer {
            get {
                return ResourceManager.GetString("reportCustomer", resourceCulture);
            }
        }
        
        internal static string reportFiberID {
            get {
                return ResourceManager.GetString("reportFiberID", resourceCulture);
            }
        }
        
        internal static string reportFiberStatus {
            get {
                return ResourceManager.GetString("reportFiberStatus", resourceCulture);
            }
        }
        
        internal static string reportFilename {
            get {
                return ResourceManager.GetString("reportFilename", resourceCulture);
            }
        }
        
        internal static string reportFocus {
            get {
                return ResourceManager.GetString("reportFocus", resourceCulture);
            }
        }
        
        internal static string reportGeneralInformation {
            get {
                return ResourceManager.GetString("reportGeneralInformation", resourceCulture);
            }
        }
        
        internal static string reportIdentification {
            get {
                return ResourceManager.GetString("reportIdentification", resourceCulture);
            }
        }
        
        internal static string reportInspectionSummary {
            get {
                return ResourceManager.GetString("reportInspectionSummary", resourceCulture);
            }
        }
        
        internal static string reportJobID {
            get {
                return ResourceManager.GetString("reportJobID", resourceCulture);
            }
        }
        
        internal static string reportLocation {
            get {
                return ResourceManager.GetString("reportLocation", resourceCulture);
            }
        }
        
        internal static string reportNoConnectorImage {
            get {
                return ResourceManager.GetString("reportNoConnectorImage", resourceCulture);
            }
        }
        
        internal static string reportNoImageOverlay {
            get {
                return ResourceManager.GetString("reportNoImageOverlay", resourceCulture);
            }
        }
        
        internal static string reportNumberOfFibers {
            get {
                return ResourceManager.GetString("reportNumberOfFibers", resourceCulture);
            }
        }
        
        internal static string reportOperator {
            get {
                return ResourceManager.GetString("reportOperator", resourceCulture);
            }
        }
        
        internal static string reportPlatformSN {
            get {
                return ResourceManager.GetString("reportPlatformSN", resourceCulture);
            }
        }
        
        internal static string reportRatioFailSuccess {
            get {
                return ResourceManager.GetString("reportRatioFailSuccess", resourceCulture);
            }
        }
        
        internal static string reportSignature {
            get {
                return ResourceManager.GetString("reportSignature", resourceCulture);
            }
        }
        
        internal static string reportTestDate {
            get {
                return ResourceManager.GetString("reportTestDate", resourceCulture);
            }
        }
        
        internal static string reportTestTime {
            get {
                return ResourceManager.GetString("reportTestTime", resourceCulture);
            }
        }
        
        internal static string reportThreshold {
            get {
                return ResourceManager.GetString("reportThreshold", resourceCulture);
            }
        }
        
        internal static string reportTitle {
            get {
                return ResourceManager.GetString("reportTitle", resourceCulture);
            }
        }
        
        internal static string reportTitleFipOpm {
            get {
                return ResourceManager.GetString("reportTitleFipOpm", resourceCulture);
            }
        }
        
        internal static string RESULTS_COUNT {
            get {
                return ResourceManager.GetString("RESULTS_COUNT", resourceCulture);
            }
        }
        
        internal static string RESULTS_CRITERIA {
            get {
                return ResourceManager.GetString("RESULTS_CRITERIA", resourceCulture);
            }
        }
        
        internal static string RESULTS_CRITERIASIZE_START {
            get {
                return ResourceManager.GetString("RESULTS_CRITERIASIZE_START", resourceCulture);
            }
        }
        
        internal static string RESULTS_DEFECTS {
            get {
                return ResourceManager.GetString("RESULTS_DEFECTS", resourceCulture);
            }
        }
        
        internal static string RESULTS_SCRATCHES {
            get {
                return ResourceManager.GetString("RESULTS_SCRATCHES", resourceCulture);
            }
        }
        
        internal static string RESULTS_SUMMARY_TITLE {
            get {
                return ResourceManager.GetString("RESULTS_SUMMARY_TITLE", resourceCulture);
            }
        }
        
        internal static string RESULTS_THRESHOLDS {
            get {
                return ResourceManager.GetString("RESULTS_THRESHOLDS", resourceCulture);
            }
        }
        
        internal static string RESULTS_THRESHOLDS_ANY {
            get {
                return ResourceManager.GetString("RESULTS_THRESHOLDS_ANY", resourceCulture);
            }
        }
        
        internal static string RESULTS_TITLE {
            get {
                return ResourceManager.GetString("RESULTS_TITLE", resourceCulture);
            }
        }
        
        internal static string RESULTS_ZONE {
            get {
                return ResourceManager.GetString("RESULTS_ZONE", resourceCulture);
            }
        }
        
        internal static string RESULTS_ZONE_ADHESIVE {
            get {
                return ResourceManager.GetString("RESULTS_ZONE_ADHESIVE", resourceCulture);
            }
        }
        
        internal static string RESULTS_ZONE_CLADDING {
            get {
                return ResourceManager.GetString("RESULTS_ZONE_CLADDING", resourceCulture);
            }
        }
        
        internal static string RESULTS_ZONE_CONTACT {
            get {
                return ResourceManager.GetString("RESULTS_ZONE_CONTACT", resourceCulture);
            }
        }
        
        internal static string RESULTS_ZONE_CORE {
            get {
                return ResourceManager.GetString("RESULTS_ZONE_CORE", resourceCulture);
            }
        }
        
        internal static string RESULTS_ZONEDIAMETER {
            get {
                return ResourceManager.GetString("RESULTS_ZONEDIAMETER", resourceCulture);
            }
        }
        
        internal static string size {
            get {
                return ResourceManager.GetString("size", resourceCulture);
            }
        }
    }
}
