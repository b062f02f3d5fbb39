namespace Ralsanex.Protocol.Design.Presentation {
    using System.CodeDom.Compiler;
    using System.ComponentModel;


    [StringTableAttribute("Pattern")]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class LanguagePattern {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LanguagePattern() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsanex.Protocol.A300.Ethernet.Features.Pattern.Language.LanguagePattern", typeof(LanguagePattern).Assembly);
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
        ///   Looks up a string similar to Pattern..
        /// </summary>
        public static string Pattern_Abbreviate_Pattern {
            get {
                return ResourceManager.GetString("Pattern.Abbreviate.Pattern", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Pattern Loss RX..
        /// </summary>
        public static string Pattern_Abbreviate_Title_PatternRx {
            get {
                return ResourceManager.GetString("Pattern.Abbreviate.Title.PatternRx", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Pattern TX..
        /// </summary>
        public static string Pattern_Abbreviate_Title_PatternTx {
            get {
                return ResourceManager.GetString("Pattern.Abbreviate.Title.PatternTx", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Loss of Sequence Synchronization Pattern Loss.
        /// </summary>
        public static string Pattern_Alarm_LssPatternLoss {
            get {
                return ResourceManager.GetString("Pattern.Alarm.LssPatternLoss", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Loss Of Sequence Syncronization.
        /// </summary>
        public static string Pattern_Alarm_PatternAlarmTypeLss {
            get {
                return ResourceManager.GetString("Pattern.Alarm.PatternAlarmTypeLss", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to No Traffic.
        /// </summary>
        public static string Pattern_Alarm_PatternAlarmTypeNoTraffic {
            get {
                return ResourceManager.GetString("Pattern.Alarm.PatternAlarmTypeNoTraffic", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Pattern Loss.
        /// </summary>
        public static string Pattern_Alarm_PatternLoss {
            get {
                return ResourceManager.GetString("Pattern.Alarm.PatternLoss", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Coupled.
        /// </summary>
        public static string Pattern_Configuration_Coupled {
            get {
                return ResourceManager.GetString("Pattern.Configuration.Coupled", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Invert.
        /// </summary>
        public static string Pattern_Configuration_Invert {
            get {
                return ResourceManager.GetString("Pattern.Configuration.Invert", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Inverted.
        /// </summary>
        public static string Pattern_Configuration_Inverted {
            get {
                return ResourceManager.GetString("Pattern.Configuration.Inverted", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Invert Pattern RX.
        /// </summary>
        public static string Pattern_Configuration_InvertPatternRx {
            get {
                return ResourceManager.GetString("Pattern.Configuration.InvertPatternRx", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Invert Pattern TX.
        /// </summary>
        public static string Pattern_Configuration_InvertPatternTx {
            get {
                return ResourceManager.GetString("Pattern.Configuration.InvertPatternTx", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to HDLC (uses valid Ethernet Preambles and IPG).
        /// </summary>
        public static string Pattern_Configuration_LiveTraffic {
            get {
                return ResourceManager.GetString("Pattern.Configuration.LiveTraffic", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Pattern #{0}.
        /// </summary>
        public static string Pattern_Configuration_Pattern_ {
            get {
                return ResourceManager.GetString("Pattern.Configuration.Pattern#", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to LiveTraffic.
        /// </summary>
        public static string Pattern_Configuration_RXLive {
            get {
                return ResourceManager.GetString("Pattern.Configuration.RXLive", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Test Pattern.
        /// </summary>
        public static string Pattern_Configuration_TestPattern {
            get {
                return ResourceManager.GetString("Pattern.Configuration.TestPattern", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Test Pattern RX.
        /// </summary>
        public static string Pattern_Configuration_TestPatternRx {
            get {
                return ResourceManager.GetString("Pattern.Configuration.TestPatternRx", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Test Pattern TX.
        /// </summary>
        public static string Pattern_Configuration_TestPatternTx {
            get {
                return ResourceManager.GetString("Pattern.Configuration.TestPatternTx", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to User Pattern.
        /// </summary>
        public static string Pattern_Configuration_UserPattern {
            get {
                return ResourceManager.GetString("Pattern.Configuration.UserPattern", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Bit Error Amount.
        /// </summary>
        public static string Pattern_Error_BitErrorAmount {
            get {
                return ResourceManager.GetString("Pattern.Error.BitErrorAmount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Bit Error Count.
        /// </summary>
        public static string Pattern_Error_BitErrorCount {
            get {
                return ResourceManager.GetString("Pattern.Error.BitErrorCount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Bit Error Rate.
        /// </summary>
        public static string Pattern_Error_BitErrorRate {
            get {
                return ResourceManager.GetString("Pattern.Error.BitErrorRate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Bit Error.
        /// </summary>
        public static string Pattern_Error_PatternErrorTypeBitError {
            get {
                return ResourceManager.GetString("Pattern.Error.PatternErrorTypeBitError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Pattern Mismatch.
        /// </summary>
        public static string Pattern_Error_PatternErrorTypeMismatch0 {
            get {
                return ResourceManager.GetString("Pattern.Error.PatternErrorTypeMismatch0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Pattern Mismatch.
        /// </summary>
        public static string Pattern_Error_PatternErrorTypeMismatch1 {
            get {
                return ResourceManager.GetString("Pattern.Error.PatternErrorTypeMismatch1", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Enter User Pattern :.
        /// </summary>
        public static string Pattern_InputDialog_EditLabel_EnterUserPattern {
            get {
                return ResourceManager.GetString("Pattern.InputDialog.EditLabel.EnterUserPattern", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to User Pattern.
        /// </summary>
        public static string Pattern_InputDialog_Title_UserPattern {
            get {
                return ResourceManager.GetString("Pattern.InputDialog.Title.UserPattern", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Pattern.
        /// </summary>
        public static string Pattern_Pattern {
            get {
                return ResourceManager.GetString("Pattern.Pattern", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Zero Substitution.
        /// </summary>
        public static string Pattern_Pattern0000 {
            get {
                return ResourceManager.GetString("Pattern.Pattern0000", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to 1010 (from PDH SDH multiframe structure).
        /// </summary>
        public static string Pattern_Pattern1010 {
            get {
                return ResourceManager.GetString("Pattern.Pattern1010", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to 1100 (from PDH SDH multiframe structure).
        /// </summary>
        public static string Pattern_Pattern1100 {
            get {
                return ResourceManager.GetString("Pattern.Pattern1100", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to 1111 (from PDH SDH multiframe structure).
        /// </summary>
        public static string Pattern_Pattern1111 {
            get {
                return ResourceManager.GetString("Pattern.Pattern1111", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to 1:16.
        /// </summary>
        public static string Pattern_Pattern1in16 {
            get {
                return ResourceManager.GetString("Pattern.Pattern1in16", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to 1:8.
        /// </summary>
        public static string Pattern_Pattern1in8 {
            get {
                return ResourceManager.GetString("Pattern.Pattern1in8", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to 2^11-1 (ITU-T 0.151).
        /// </summary>
        public static string Pattern_Pattern2e11 {
            get {
                return ResourceManager.GetString("Pattern.Pattern2e11", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to 2^15-1 (ITU-T 0.151).
        /// </summary>
        public static string Pattern_Pattern2e15 {
            get {
                return ResourceManager.GetString("Pattern.Pattern2e15", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to 2^20-1 (ITU-T 0.150).
        /// </summary>
        public static string Pattern_Pattern2e20 {
            get {
                return ResourceManager.GetString("Pattern.Pattern2e20", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to 2^23-1 (ITU-T 0.151).
        /// </summary>
        public static string Pattern_Pattern2e23 {
            get {
                return ResourceManager.GetString("Pattern.Pattern2e23", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to 2^31-1 (ITU-T 0.151).
        /// </summary>
        public static string Pattern_Pattern2e31 {
            get {
                return ResourceManager.GetString("Pattern.Pattern2e31", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to 2^6-1 (ITU-T 0.150).
        /// </summary>
        public static string Pattern_Pattern2e6 {
            get {
                return ResourceManager.GetString("Pattern.Pattern2e6", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to 2^7-1 (ITU-T 0.150).
        /// </summary>
        public static string Pattern_Pattern2e7 {
            get {
                return ResourceManager.GetString("Pattern.Pattern2e7", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to 2^9-1 (ITU-T 0.150).
        /// </summary>
        public static string Pattern_Pattern2e9 {
            get {
                return ResourceManager.GetString("Pattern.Pattern2e9", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to 3:24.
        /// </summary>
        public static string Pattern_Pattern3in24 {
            get {
                return ResourceManager.GetString("Pattern.Pattern3in24", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to 3:24 (ITU-T 0.151).
        /// </summary>
        public static string Pattern_Pattern3in241 {
            get {
                return ResourceManager.GetString("Pattern.Pattern3in241", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to CjTPAT.
        /// </summary>
        public static string Pattern_PatternCjtpat {
            get {
                return ResourceManager.GetString("Pattern.PatternCjtpat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to CrPAT.
        /// </summary>
        public static string Pattern_PatternCrpat {
            get {
                return ResourceManager.GetString("Pattern.PatternCrpat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to CsPAT.
        /// </summary>
        public static string Pattern_PatternCspat {
            get {
                return ResourceManager.GetString("Pattern.PatternCspat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Long CRTPAT.
        /// </summary>
        public static string Pattern_PatternLongCrtpat {
            get {
                return ResourceManager.GetString("Pattern.PatternLongCrtpat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Null Client.
        /// </summary>
        public static string Pattern_PatternNullClient {
            get {
                return ResourceManager.GetString("Pattern.PatternNullClient", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to 0x55.
        /// </summary>
        public static string Pattern_PatternOctet55 {
            get {
                return ResourceManager.GetString("Pattern.PatternOctet55", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to QRSS.
        /// </summary>
        public static string Pattern_PatternQrss {
            get {
                return ResourceManager.GetString("Pattern.PatternQrss", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Short CRTPAT.
        /// </summary>
        public static string Pattern_PatternShortCrtpat {
            get {
                return ResourceManager.GetString("Pattern.PatternShortCrtpat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to T1 DALY.
        /// </summary>
        public static string Pattern_PatternT1Daly {
            get {
                return ResourceManager.GetString("Pattern.PatternT1Daly", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to User.
        /// </summary>
        public static string Pattern_PatternUser {
            get {
                return ResourceManager.GetString("Pattern.PatternUser", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Pattern.
        /// </summary>
        public static string Pattern_Report_SectionTitle_PatternRX {
            get {
                return ResourceManager.GetString("Pattern.Report.SectionTitle.PatternRX", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to2^11-1.
        /// </summary>
        public static string Pattern_Short_Pattern2e11 {
            get {
                return ResourceManager.GetString("Pattern.Short.Pattern2e11", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to 2^15-1.
        /// </summary>
        public static string Pattern_Short_Pattern2e15 {
            get {
                return ResourceManager.GetString("Pattern.Short.Pattern2e15", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to 2^20-1.
        /// </summary>
        public static string Pattern_Short_Pattern2e20 {
            get {
                return ResourceManager.GetString("Pattern.Short.Pattern2e20", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to 2^23-1 ITU-T O.151.
        /// </summary>
        public static string Pattern_Short_Pattern2e23 {
            get {
                return ResourceManager.GetString("Pattern.Short.Pattern2e23", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to 2^31-1 ITU-T O.151.
        /// </summary>
        public static string Pattern_Short_Pattern2e31 {
            get {
                return ResourceManager.GetString("Pattern.Short.Pattern2e31", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to 2^6-1.
        /// </summary>
        public static string Pattern_Short_Pattern2e6 {
            get {
                return ResourceManager.GetString("Pattern.Short.Pattern2e6", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to 2^7-1.
        /// </summary>
        public static string Pattern_Short_Pattern2e7 {
            get {
                return ResourceManager.GetString("Pattern.Short.Pattern2e7", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to 2^9-1.
        /// </summary>
        public static string Pattern_Short_Pattern2e9 {
            get {
                return ResourceManager.GetString("Pattern.Short.Pattern2e9", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to CjTPAT.
        /// </summary>
        public static string Pattern_Short_PatternCjtpat {
            get {
                return ResourceManager.GetString("Pattern.Short.PatternCjtpat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to CrPAT.
        /// </summary>
        public static string Pattern_Short_PatternCrpat {
            get {
                return ResourceManager.GetString("Pattern.Short.PatternCrpat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to CsPAT.
        /// </summary>
        public static string Pattern_Short_PatternCspat {
            get {
                return ResourceManager.GetString("Pattern.Short.PatternCspat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Long CTRPAT.
        /// </summary>
        public static string Pattern_Short_PatternLongCrtpat {
            get {
                return ResourceManager.GetString("Pattern.Short.PatternLongCrtpat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Short CTRPAT.
        /// </summary>
        public static string Pattern_Short_PatternShortCrtpat {
            get {
                return ResourceManager.GetString("Pattern.Short.PatternShortCrtpat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to User.
        /// </summary>
        public static string Pattern_Short_PatternUser {
            get {
                return ResourceManager.GetString("Pattern.Short.PatternUser", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Pattern Loss RX.
        /// </summary>
        public static string Pattern_Tab_Pattern {
            get {
                return ResourceManager.GetString("Pattern.Tab.Pattern", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to PM.
        /// </summary>
        public static string Pattern_Tab_Pm {
            get {
                return ResourceManager.GetString("Pattern.Tab.Pm", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Use the left and right arrows to access Bit Error Rate.
        /// </summary>
        public static string Pattern_TestElement_BulkFilled_HelpString {
            get {
                return ResourceManager.GetString("Pattern.TestElement.BulkFilled.HelpString", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Use the left and right arrows to access Bit Error Rate.
        /// </summary>
        public static string Pattern_TestElement_BulkFilled_HelpStringWhenElementHasNoChild {
            get {
                return ResourceManager.GetString("Pattern.TestElement.BulkFilled.HelpStringWhenElementHasNoChild", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Bit Error Rate.
        /// </summary>
        public static string Pattern_Title_Bert {
            get {
                return ResourceManager.GetString("Pattern.Title.Bert", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Bit Error Rate RX.
        /// </summary>
        public static string Pattern_Title_BertRx {
            get {
                return ResourceManager.GetString("Pattern.Title.BertRx", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Bit Error Rate TX.
        /// </summary>
        public static string Pattern_Title_BertTx {
            get {
                return ResourceManager.GetString("Pattern.Title.BertTx", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Pattern.
        /// </summary>
        public static string Pattern_Title_Pattern {
            get {
                return ResourceManager.GetString("Pattern.Title.Pattern", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Pattern Loss RX.
        /// </summary>
        public static string Pattern_Title_PatternRx {
            get {
                return ResourceManager.GetString("Pattern.Title.PatternRx", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a string similar to Pattern Loss TX.
        /// </summary>
        public static string Pattern_Title_PatternTx {
            get {
                return ResourceManager.GetString("Pattern.Title.PatternTx", resourceCulture);
            }
        }

        public static readonly string ID = "Pattern";
    }
}
