namespace Ralsanex.Otdr.Seda.AppModel.Properties
{
    using System;
    
    
    /// <summary>
    ///   Classe de ressource fortement typée, destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager de cette classe, utilisée mise en cache.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsanex.Otdr.Seda.AppModel.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressource à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à .aodsz.
        /// </summary>
        internal static string ApplicationModelExportExtension {
            get {
                return ResourceManager.GetString("ApplicationModelExportExtension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fiber.
        /// </summary>
        internal static string ApplicationModelFiberPrefixDefaultValue {
            get {
                return ResourceManager.GetString("ApplicationModelFiberPrefixDefaultValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à .aods.
        /// </summary>
        internal static string ApplicationModelFileExtension {
            get {
                return ResourceManager.GetString("ApplicationModelFileExtension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cable ID.
        /// </summary>
        internal static string CableID {
            get {
                return ResourceManager.GetString("CableID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CD Result.
        /// </summary>
        internal static string CDResult {
            get {
                return ResourceManager.GetString("CDResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CD Threshold.
        /// </summary>
        internal static string CDThresholds {
            get {
                return ResourceManager.GetString("CDThresholds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Coefficient.
        /// </summary>
        internal static string Coefficient {
            get {
                return ResourceManager.GetString("Coefficient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Coefficient @1550.
        /// </summary>
        internal static string Coefficient1550 {
            get {
                return ResourceManager.GetString("Coefficient1550", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Coefficient.
        /// </summary>
        internal static string CoefficientList {
            get {
                return ResourceManager.GetString("CoefficientList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Notes.
        /// </summary>
        internal static string Comments {
            get {
                return ResourceManager.GetString("Comments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Company.
        /// </summary>
        internal static string Company {
            get {
                return ResourceManager.GetString("Company", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Customer.
        /// </summary>
        internal static string Customer {
            get {
                return ResourceManager.GetString("Customer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dispersion.
        /// </summary>
        internal static string Dispersion {
            get {
                return ResourceManager.GetString("Dispersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dispersion.
        /// </summary>
        internal static string DispersionList {
            get {
                return ResourceManager.GetString("DispersionList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à .err.
        /// </summary>
        internal static string ErrorFileExtension {
            get {
                return ResourceManager.GetString("ErrorFileExtension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier est invalide.
        /// </summary>
        internal static string ErrorMessageInvalidFile {
            get {
                return ResourceManager.GetString("ErrorMessageInvalidFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier n&apos;a pu être supprimé.
        /// </summary>
        internal static string ErrorOnDeleteFileIsMissing {
            get {
                return ResourceManager.GetString("ErrorOnDeleteFileIsMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fail.
        /// </summary>
        internal static string Fail {
            get {
                return ResourceManager.GetString("Fail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fiber ID.
        /// </summary>
        internal static string FiberID {
            get {
                return ResourceManager.GetString("FiberID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fiber Type.
        /// </summary>
        internal static string FiberType {
            get {
                return ResourceManager.GetString("FiberType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Polarization Mode Dispersion Fiber.
        /// </summary>
        internal static string FiberUsagePM {
            get {
                return ResourceManager.GetString("FiberUsagePM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à G.652 Standard Fiber.
        /// </summary>
        internal static string FiberUsageTelecom {
            get {
                return ResourceManager.GetString("FiberUsageTelecom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à File name.
        /// </summary>
        internal static string Filename {
            get {
                return ResourceManager.GetString("Filename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à General Information.
        /// </summary>
        internal static string GeneralInformations {
            get {
                return ResourceManager.GetString("GeneralInformations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Job ID.
        /// </summary>
        internal static string JobID {
            get {
                return ResourceManager.GetString("JobID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Km.
        /// </summary>
        internal static string Km {
            get {
                return ResourceManager.GetString("Km", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lambda.
        /// </summary>
        internal static string Lambda {
            get {
                return ResourceManager.GetString("Lambda", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lambda0.
        /// </summary>
        internal static string Lambda0 {
            get {
                return ResourceManager.GetString("Lambda0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Length.
        /// </summary>
        internal static string Lenght {
            get {
                return ResourceManager.GetString("Lenght", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Maximum.
        /// </summary>
        internal static string LimitMax {
            get {
                return ResourceManager.GetString("LimitMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Minimum.
        /// </summary>
        internal static string LimitMin {
            get {
                return ResourceManager.GetString("LimitMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Location.
        /// </summary>
        internal static string Location {
            get {
                return ResourceManager.GetString("Location", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Location A.
        /// </summary>
        internal static string LocationA {
            get {
                return ResourceManager.GetString("LocationA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Location B.
        /// </summary>
        internal static string LocationB {
            get {
                return ResourceManager.GetString("LocationB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à M.
        /// </summary>
        internal static string M {
            get {
                return ResourceManager.GetString("M", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Maximum dispersion.
        /// </summary>
        internal static string MaxDispersion {
            get {
                return ResourceManager.GetString("MaxDispersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Name.
        /// </summary>
        internal static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nanometer.
        /// </summary>
        internal static string Nm {
            get {
                return ResourceManager.GetString("Nm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Operator.
        /// </summary>
        internal static string Operator {
            get {
                return ResourceManager.GetString("Operator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pass.
        /// </summary>
        internal static string Pass {
            get {
                return ResourceManager.GetString("Pass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pass-Threshold.
        /// </summary>
        internal static string PassFail {
            get {
                return ResourceManager.GetString("PassFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PMD.
        /// </summary>
        internal static string PMD {
            get {
                return ResourceManager.GetString("PMD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Second Order Polarization Mode Dispersion.
        /// </summary>
        internal static string PMD2ndOrder {
            get {
                return ResourceManager.GetString("PMD2ndOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PMD Result.
        /// </summary>
        internal static string PMDResult {
            get {
                return ResourceManager.GetString("PMDResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PMD Threshold.
        /// </summary>
        internal static string PMDThresholds {
            get {
                return ResourceManager.GetString("PMDThresholds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ps.
        /// </summary>
        internal static string Ps {
            get {
                return ResourceManager.GetString("Ps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ps/km.
        /// </summary>
        internal static string PsByKm {
            get {
                return ResourceManager.GetString("PsByKm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ps/nm.
        /// </summary>
        internal static string PsByNm {
            get {
                return ResourceManager.GetString("PsByNm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ps/nm/km.
        /// </summary>
        internal static string PsByNmKm {
            get {
                return ResourceManager.GetString("PsByNmKm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ps2/nm/km.
        /// </summary>
        internal static string PsByNmNmKm {
            get {
                return ResourceManager.GetString("PsByNmNmKm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ps/(km\^0.5).
        /// </summary>
        internal static string PsBySqrtKm {
            get {
                return ResourceManager.GetString("PsBySqrtKm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Range max.
        /// </summary>
        internal static string RangeMax {
            get {
                return ResourceManager.GetString("RangeMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Range min.
        /// </summary>
        internal static string RangeMin {
            get {
                return ResourceManager.GetString("RangeMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Report.
        /// </summary>
        internal static string Report {
            get {
                return ResourceManager.GetString("Report", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ITU-T G.694.1 (DWDM 100 GHz).
        /// </summary>
        internal static string ReportITU100 {
            get {
                return ResourceManager.GetString("ReportITU100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ITU-T G.694.1 (DWDM 200 GHz).
        /// </summary>
        internal static string ReportITU200 {
            get {
                return ResourceManager.GetString("ReportITU200", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ITU-T G.694.2 (CWDM 50 GHz).
        /// </summary>
        internal static string ReportITU50 {
            get {
                return ResourceManager.GetString("ReportITU50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Measure @.
        /// </summary>
        internal static string ReportMeasuredWavelength {
            get {
                return ResourceManager.GetString("ReportMeasuredWavelength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Reports.
        /// </summary>
        internal static string Reports {
            get {
                return ResourceManager.GetString("Reports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Step by nm.
        /// </summary>
        internal static string ReportStepbynm {
            get {
                return ResourceManager.GetString("ReportStepbynm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Setups.
        /// </summary>
        internal static string Setup {
            get {
                return ResourceManager.GetString("Setup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Setup file contains no information.
        /// </summary>
        internal static string SetupEmpty {
            get {
                return ResourceManager.GetString("SetupEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Slope.
        /// </summary>
        internal static string Slope1550 {
            get {
                return ResourceManager.GetString("Slope1550", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Slope.
        /// </summary>
        internal static string SlopeLambda0 {
            get {
                return ResourceManager.GetString("SlopeLambda0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Status.
        /// </summary>
        internal static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date.
        /// </summary>
        internal static string TestDate {
            get {
                return ResourceManager.GetString("TestDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CD Test Settings.
        /// </summary>
        internal static string TestSettingsCD {
            get {
                return ResourceManager.GetString("TestSettingsCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PMD Test Settings.
        /// </summary>
        internal static string TestSettingsPMD {
            get {
                return ResourceManager.GetString("TestSettingsPMD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Time.
        /// </summary>
        internal static string TestTime {
            get {
                return ResourceManager.GetString("TestTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Feet.
        /// </summary>
        internal static string UnitFeet {
            get {
                return ResourceManager.GetString("UnitFeet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Kilofeet.
        /// </summary>
        internal static string UnitKilofeet {
            get {
                return ResourceManager.GetString("UnitKilofeet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Km.
        /// </summary>
        internal static string UnitKilometer {
            get {
                return ResourceManager.GetString("UnitKilometer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Meter.
        /// </summary>
        internal static string UnitMeter {
            get {
                return ResourceManager.GetString("UnitMeter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à km.
        /// </summary>
        internal static string UnitMiles {
            get {
                return ResourceManager.GetString("UnitMiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Model.
        /// </summary>
        internal static string UnitsModel {
            get {
                return ResourceManager.GetString("UnitsModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Serial number.
        /// </summary>
        internal static string UnitsSerialNumber {
            get {
                return ResourceManager.GetString("UnitsSerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Wavelenght.
        /// </summary>
        internal static string WaveLenght {
            get {
                return ResourceManager.GetString("WaveLenght", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Wavelenght.
        /// </summary>
        internal static string WaveLenghtList {
            get {
                return ResourceManager.GetString("WaveLenghtList", resourceCulture);
            }
        }
    }
}
