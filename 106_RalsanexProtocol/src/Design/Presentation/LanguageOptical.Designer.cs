namespace Ralsanex.Protocol.Design.Presentation {
    using System.CodeDom.Compiler;
    using System.ComponentModel;


    [StringTableAttribute("Optical")]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class LanguageOptical {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LanguageOptical() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsanex.Protocol.A300.Ethernet.Features.Optical.Language.LanguageOptical", typeof(LanguageOptical).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a string similar to Opt..
        /// </summary>
        public static string Optical_Abbreviate_Title_OpticalPort {
            get {
                return ResourceManager.GetString("Optical.Abbreviate.Title.OpticalPort", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Opt R..
        /// </summary>
        public static string Optical_Abbreviate_Title_OpticalPortRx {
            get {
                return ResourceManager.GetString("Optical.Abbreviate.Title.OpticalPortRx", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Opt T..
        /// </summary>
        public static string Optical_Abbreviate_Title_OpticalPortTx {
            get {
                return ResourceManager.GetString("Optical.Abbreviate.Title.OpticalPortTx", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Rx Frequency Offsetexceeds threshold limit..
        /// </summary>
        public static string Optical_Alarms_OptConnAlarmTypeRxFrequency {
            get {
                return ResourceManager.GetString("Optical.Alarms.OptConnAlarmTypeRxFrequency", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Receiver is receiving light..
        /// </summary>
        public static string Optical_Alarms_OptConnAlarmTypeRxLos {
            get {
                return ResourceManager.GetString("Optical.Alarms.OptConnAlarmTypeRxLos", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Laser On.
        /// </summary>
        public static string Optical_Configuration_LaserOn {
            get {
                return ResourceManager.GetString("Optical.Configuration.LaserOn", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to SFP.
        /// </summary>
        public static string Optical_Configuration_Sfp {
            get {
                return ResourceManager.GetString("Optical.Configuration.Sfp", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to SFP+.
        /// </summary>
        public static string Optical_Configuration_Sfp_ {
            get {
                return ResourceManager.GetString("Optical.Configuration.Sfp+", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to SFP+ (port 1).
        /// </summary>
        public static string Optical_Configuration_SfpPlusPort1_ {
            get {
                return ResourceManager.GetString("Optical.Configuration.SfpPlusPort1+", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to SFP (port 1).
        /// </summary>
        public static string Optical_Configuration_SfpPort1 {
            get {
                return ResourceManager.GetString("Optical.Configuration.SfpPort1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to SFP (port 2).
        /// </summary>
        public static string Optical_Configuration_SfpPort2 {
            get {
                return ResourceManager.GetString("Optical.Configuration.SfpPort2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Optical Port.
        /// </summary>
        public static string Optical_Configuration_Wavelength {
            get {
                return ResourceManager.GetString("Optical.Configuration.Wavelength", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to laser wavelength 1310.
        /// </summary>
        public static string Optical_Configuration_Wavelength_LaserWavelength1310 {
            get {
                return ResourceManager.GetString("Optical.Configuration.Wavelength.LaserWavelength1310", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to laser wavelength 1531.
        /// </summary>
        public static string Optical_Configuration_Wavelength_LaserWavelength1531 {
            get {
                return ResourceManager.GetString("Optical.Configuration.Wavelength.LaserWavelength1531", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to laser wavelength 1550.
        /// </summary>
        public static string Optical_Configuration_Wavelength_LaserWavelength1550 {
            get {
                return ResourceManager.GetString("Optical.Configuration.Wavelength.LaserWavelength1550", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to laser wavelength 850.
        /// </summary>
        public static string Optical_Configuration_Wavelength_LaserWavelength850 {
            get {
                return ResourceManager.GetString("Optical.Configuration.Wavelength.LaserWavelength850", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to laser wavelength unknown.
        /// </summary>
        public static string Optical_Configuration_Wavelength_LaserWavelengthUnknown {
            get {
                return ResourceManager.GetString("Optical.Configuration.Wavelength.LaserWavelengthUnknown", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to XFP.
        /// </summary>
        public static string Optical_Configuration_Xfp {
            get {
                return ResourceManager.GetString("Optical.Configuration.Xfp", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Distance (0..50000):.
        /// </summary>
        public static string Optical_FrequencyOffset_EditLabel {
            get {
                return ResourceManager.GetString("Optical.FrequencyOffset.EditLabel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Frequency Offset.
        /// </summary>
        public static string Optical_FrequencyOffset_InputDialogTitle {
            get {
                return ResourceManager.GetString("Optical.FrequencyOffset.InputDialogTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Optical Connection.
        /// </summary>
        public static string Optical_Report_SectionTitle {
            get {
                return ResourceManager.GetString("Optical.Report.SectionTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Enable OTU1 FEC.
        /// </summary>
        public static string Optical_Rs_EnableOTU1 {
            get {
                return ResourceManager.GetString("Optical.Rs.EnableOTU1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Enable OTU2 FEC.
        /// </summary>
        public static string Optical_Rs_EnableOTU2 {
            get {
                return ResourceManager.GetString("Optical.Rs.EnableOTU2", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Use left / right key for module selection..
        /// </summary>
        public static string Optical_TestElement_HelpString {
            get {
                return ResourceManager.GetString("Optical.TestElement.HelpString", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Use left / right key for module selection..
        /// </summary>
        public static string Optical_TestElement_HelpStringWhenElementHasNoChild {
            get {
                return ResourceManager.GetString("Optical.TestElement.HelpStringWhenElementHasNoChild", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to RX Optical Port..
        /// </summary>
        public static string Optical_Title_FTB200_OpticalPortRx {
            get {
                return ResourceManager.GetString("Optical.Title.FTB200.OpticalPortRx", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to TX Optical Port..
        /// </summary>
        public static string Optical_Title_FTB200_OpticalPortTx {
            get {
                return ResourceManager.GetString("Optical.Title.FTB200.OpticalPortTx", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Optical Port.
        /// </summary>
        public static string Optical_Title_OpticalPort {
            get {
                return ResourceManager.GetString("Optical.Title.OpticalPort", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to RX Optical Port..
        /// </summary>
        public static string Optical_Title_OpticalPortRx {
            get {
                return ResourceManager.GetString("Optical.Title.OpticalPortRx", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to TX Optical Port..
        /// </summary>
        public static string Optical_Title_OpticalPortTx {
            get {
                return ResourceManager.GetString("Optical.Title.OpticalPortTx", resourceCulture);
            }
        }

        public static readonly string ID = "Optical";
    }
}
