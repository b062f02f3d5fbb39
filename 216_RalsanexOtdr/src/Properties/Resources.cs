namespace Ralsanex.Otdr.Properties {
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Otdr.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string AutoDiagnosticOptionDescription {
            get { return ResourceManager.GetString("AutoDiagnosticOptionDescription", resourceCulture); }
        }

        internal static string AutoDiagnosticOptionDescriptionWithoutFreeApp {
            get { return ResourceManager.GetString("AutoDiagnosticOptionDescriptionWithoutFreeApp", resourceCulture); }
        }

        internal static string CteeExampleFmt {
            get { return ResourceManager.GetString("CteeExampleFmt", resourceCulture); }
        }

        internal static string CteeNameANSI {
            get { return ResourceManager.GetString("CteeNameANSI", resourceCulture); }
        }

        internal static string CteeNameATM {
            get { return ResourceManager.GetString("CteeNameATM", resourceCulture); }
        }

        internal static string CteeNameEN {
            get { return ResourceManager.GetString("CteeNameEN", resourceCulture); }
        }

        internal static string CteeNameGB {
            get { return ResourceManager.GetString("CteeNameGB", resourceCulture); }
        }

        internal static string CteeNameGOST {
            get { return ResourceManager.GetString("CteeNameGOST", resourceCulture); }
        }

        internal static string CteeNameIEEE {
            get { return ResourceManager.GetString("CteeNameIEEE", resourceCulture); }
        }

        internal static string CteeNameISOIEC {
            get { return ResourceManager.GetString("CteeNameISOIEC", resourceCulture); }
        }

        internal static string CteeNameJIS {
            get { return ResourceManager.GetString("CteeNameJIS", resourceCulture); }
        }

        internal static string CteeNamePSM4 {
            get { return ResourceManager.GetString("CteeNamePSM4", resourceCulture); }
        }

        internal static string CteeNameTIA {
            get { return ResourceManager.GetString("CteeNameTIA", resourceCulture); }
        }

        internal static string Cwdm10wOptionDescription {
            get { return ResourceManager.GetString("Cwdm10wOptionDescription", resourceCulture); }
        }

        internal static string Cwdm1310wOptionDescription {
            get { return ResourceManager.GetString("Cwdm1310wOptionDescription", resourceCulture); }
        }

        internal static string Cwdm18wOptionDescription {
            get { return ResourceManager.GetString("Cwdm18wOptionDescription", resourceCulture); }
        }

        internal static string Cwdm8wOptionDescription {
            get { return ResourceManager.GetString("Cwdm8wOptionDescription", resourceCulture); }
        }

        internal static string EventCharacterizationOptionDescription {
            get { return ResourceManager.GetString("EventCharacterizationOptionDescription", resourceCulture); }
        }

        internal static string LoopbackOptionDescription {
            get { return ResourceManager.GetString("LoopbackOptionDescription", resourceCulture); }
        }

        internal static string MfOptionDescription {
            get { return ResourceManager.GetString("MfOptionDescription", resourceCulture); }
        }

        internal static string Ns1883OptionDescription {
            get { return ResourceManager.GetString("Ns1883OptionDescription", resourceCulture); }
        }

        internal static string OccOptionDescription {
            get { return ResourceManager.GetString("OccOptionDescription", resourceCulture); }
        }

        internal static string OM1Desc {
            get { return ResourceManager.GetString("OM1Desc", resourceCulture); }
        }

        internal static string OM2Desc {
            get { return ResourceManager.GetString("OM2Desc", resourceCulture); }
        }

        internal static string OM3Desc {
            get { return ResourceManager.GetString("OM3Desc", resourceCulture); }
        }

        internal static string OM4Desc {
            get { return ResourceManager.GetString("OM4Desc", resourceCulture); }
        }

        internal static string OS1Desc {
            get { return ResourceManager.GetString("OS1Desc", resourceCulture); }
        }

        internal static string OS2Desc {
            get { return ResourceManager.GetString("OS2Desc", resourceCulture); }
        }

        internal static string OlmAdvOptionDescription {
            get { return ResourceManager.GetString("OlmAdvOptionDescription", resourceCulture); }
        }

        internal static string OlmCertificationOptionDescription {
            get { return ResourceManager.GetString("OlmCertificationOptionDescription", resourceCulture); }
        }

        internal static string OlmExpertOptionDescription {
            get { return ResourceManager.GetString("OlmExpertOptionDescription", resourceCulture); }
        }

        internal static string OlmLoopOptionDescription {
            get { return ResourceManager.GetString("OlmLoopOptionDescription", resourceCulture); }
        }

        internal static string OlmOptionDescription {
            get { return ResourceManager.GetString("OlmOptionDescription", resourceCulture); }
        }

        internal static string OlmProOptionDescription {
            get { return ResourceManager.GetString("OlmProOptionDescription", resourceCulture); }
        }

        internal static string OptLmOptionDescription {
            get { return ResourceManager.GetString("OptLmOptionDescription", resourceCulture); }
        }

        internal static string OtdrOptionDescription {
            get { return ResourceManager.GetString("OtdrOptionDescription", resourceCulture); }
        }

        internal static string OtdrOptionDescriptionAlone {
            get { return ResourceManager.GetString("OtdrOptionDescriptionAlone", resourceCulture); }
        }

        internal static string OtdrOptionDescriptionFull {
            get { return ResourceManager.GetString("OtdrOptionDescriptionFull", resourceCulture); }
        }

        internal static string Others {
            get { return ResourceManager.GetString("Others", resourceCulture); }
        }

        internal static string PswrdOptionDescription {
            get { return ResourceManager.GetString("PswrdOptionDescription", resourceCulture); }
        }

        internal static string QuadOptionDescription {
            get { return ResourceManager.GetString("QuadOptionDescription", resourceCulture); }
        }

        internal static string RealTimeOptionDescription {
            get { return ResourceManager.GetString("RealTimeOptionDescription", resourceCulture); }
        }

        internal static string SourceOptionDescription {
            get { return ResourceManager.GetString("SourceOptionDescription", resourceCulture); }
        }

        internal static string Unspecified {
            get { return ResourceManager.GetString("Unspecified", resourceCulture); }
        }

        internal static string OTDRWCFHostService {
            get { return ResourceManager.GetString("OTDRWCFHostService", resourceCulture); }
        }

        internal static string Ns1883Option {
            get { return ResourceManager.GetString("Ns1883Option", resourceCulture); }
        }

        internal static string OtdrAdvanced {
            get { return ResourceManager.GetString("OtdrAdvanced", resourceCulture); }
        }

        internal static string OtdrAuto {
            get { return ResourceManager.GetString("OtdrAuto", resourceCulture); }
        }

        internal static string OtdrTemplate {
            get { return ResourceManager.GetString("OtdrTemplate", resourceCulture); }
        }

        internal static string FaultFinder {
            get { return ResourceManager.GetString("FaultFinder", resourceCulture); }
        }

        internal static string FaultFinderAdvanced {
            get { return ResourceManager.GetString("FaultFinderAdvanced", resourceCulture); }
        }

        internal static string FastCheck {
            get { return ResourceManager.GetString("FastCheck", resourceCulture); }
        }

        internal static string Olm {
            get { return ResourceManager.GetString("Olm", resourceCulture); }
        }

        internal static string Otdr {
            get { return ResourceManager.GetString("Otdr", resourceCulture); }
        }

        internal static string Monitor7000 {
            get { return ResourceManager.GetString("Monitor7000", resourceCulture); }
        }
    }
}
