#pragma warning disable 1591

namespace Ralsanex.Protocol.Design.Presentation {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [Ralsanex.Protocol.Design.Presentation.StringTable("Wis")]
    public class LanguageWis {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LanguageWis() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsanex.Protocol.A300.Ethernet.Features.Wis.Language.LanguageWis", typeof(LanguageWis).Assembly);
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

        public static string Wis_Alarms_WisAlarmLinkDown {
            get {
                return ResourceManager.GetString("Wis.Alarms.WisAlarmLinkDown", resourceCulture);
            }
        }
        
        public static string Wis_Alarms_WisAlarmTypeAisL {
            get {
                return ResourceManager.GetString("Wis.Alarms.WisAlarmTypeAisL", resourceCulture);
            }
        }
        
        public static string Wis_Alarms_WisAlarmTypeAisP {
            get {
                return ResourceManager.GetString("Wis.Alarms.WisAlarmTypeAisP", resourceCulture);
            }
        }
        
        public static string Wis_Alarms_WisAlarmTypeErdiP {
            get {
                return ResourceManager.GetString("Wis.Alarms.WisAlarmTypeErdiP", resourceCulture);
            }
        }
        
        public static string Wis_Alarms_WisAlarmTypeErdiPcd {
            get {
                return ResourceManager.GetString("Wis.Alarms.WisAlarmTypeErdiPcd", resourceCulture);
            }
        }
        
        public static string Wis_Alarms_WisAlarmTypeErdiPpd {
            get {
                return ResourceManager.GetString("Wis.Alarms.WisAlarmTypeErdiPpd", resourceCulture);
            }
        }
        
        public static string Wis_Alarms_WisAlarmTypeErdiPsd {
            get {
                return ResourceManager.GetString("Wis.Alarms.WisAlarmTypeErdiPsd", resourceCulture);
            }
        }
        
        public static string Wis_Alarms_WisAlarmTypeLcdP {
            get {
                return ResourceManager.GetString("Wis.Alarms.WisAlarmTypeLcdP", resourceCulture);
            }
        }
        
        public static string Wis_Alarms_WisAlarmTypeLinkDown {
            get {
                return ResourceManager.GetString("Wis.Alarms.WisAlarmTypeLinkDown", resourceCulture);
            }
        }
        
        public static string Wis_Alarms_WisAlarmTypeLof {
            get {
                return ResourceManager.GetString("Wis.Alarms.WisAlarmTypeLof", resourceCulture);
            }
        }
        
        public static string Wis_Alarms_WisAlarmTypeLopP {
            get {
                return ResourceManager.GetString("Wis.Alarms.WisAlarmTypeLopP", resourceCulture);
            }
        }
        
        public static string Wis_Alarms_WisAlarmTypePlmP {
            get {
                return ResourceManager.GetString("Wis.Alarms.WisAlarmTypePlmP", resourceCulture);
            }
        }
        
        public static string Wis_Alarms_WisAlarmTypeRdiL {
            get {
                return ResourceManager.GetString("Wis.Alarms.WisAlarmTypeRdiL", resourceCulture);
            }
        }
        
        public static string Wis_Alarms_WisAlarmTypeRdiP {
            get {
                return ResourceManager.GetString("Wis.Alarms.WisAlarmTypeRdiP", resourceCulture);
            }
        }
        
        public static string Wis_Alarms_WisAlarmTypeSef {
            get {
                return ResourceManager.GetString("Wis.Alarms.WisAlarmTypeSef", resourceCulture);
            }
        }
        
        public static string Wis_Alarms_WisAlarmTypeUneqP {
            get {
                return ResourceManager.GetString("Wis.Alarms.WisAlarmTypeUneqP", resourceCulture);
            }
        }
        
        public static string Wis_EnablePlmpUneqp {
            get {
                return ResourceManager.GetString("Wis.EnablePlmpUneqp", resourceCulture);
            }
        }
        
        public static string Wis_Errors_WisErrorTypeB1 {
            get {
                return ResourceManager.GetString("Wis.Errors.WisErrorTypeB1", resourceCulture);
            }
        }
        
        public static string Wis_Errors_WisErrorTypeB2 {
            get {
                return ResourceManager.GetString("Wis.Errors.WisErrorTypeB2", resourceCulture);
            }
        }
        
        public static string Wis_Errors_WisErrorTypeB3 {
            get {
                return ResourceManager.GetString("Wis.Errors.WisErrorTypeB3", resourceCulture);
            }
        }
        
        public static string Wis_Errors_WisErrorTypeReiL {
            get {
                return ResourceManager.GetString("Wis.Errors.WisErrorTypeReiL", resourceCulture);
            }
        }
        
        public static string Wis_Errors_WisErrorTypeReiP {
            get {
                return ResourceManager.GetString("Wis.Errors.WisErrorTypeReiP", resourceCulture);
            }
        }

        public static string Wis_J0Trace {
            get {
                return ResourceManager.GetString("Wis.J0Trace", resourceCulture);
            }
        }
        
        public static string Wis_J0Trace_EditLabel {
            get {
                return ResourceManager.GetString("Wis.J0Trace.EditLabel", resourceCulture);
            }
        }
        
        public static string Wis_J0Trace_InputDialogTitle {
            get {
                return ResourceManager.GetString("Wis.J0Trace.InputDialogTitle", resourceCulture);
            }
        }
        
        public static string Wis_J1Trace {
            get {
                return ResourceManager.GetString("Wis.J1Trace", resourceCulture);
            }
        }
        
        public static string Wis_J1Trace_EditLabel {
            get {
                return ResourceManager.GetString("Wis.J1Trace.EditLabel", resourceCulture);
            }
        }
        
        public static string Wis_J1Trace_InputDialogTitle {
            get {
                return ResourceManager.GetString("Wis.J1Trace.InputDialogTitle", resourceCulture);
            }
        }

        public static string Wis_Line {
            get {
                return ResourceManager.GetString("Wis.Line", resourceCulture);
            }
        }
        
        public static string Wis_LineOverhead {
            get {
                return ResourceManager.GetString("Wis.LineOverhead", resourceCulture);
            }
        }
        
        public static string Wis_LineOverhead_B2 {
            get {
                return ResourceManager.GetString("Wis.LineOverhead.B2", resourceCulture);
            }
        }
        
        public static string Wis_LineOverhead_D10 {
            get {
                return ResourceManager.GetString("Wis.LineOverhead.D10", resourceCulture);
            }
        }
        
        public static string Wis_LineOverhead_D11 {
            get {
                return ResourceManager.GetString("Wis.LineOverhead.D11", resourceCulture);
            }
        }
        
        public static string Wis_LineOverhead_D12 {
            get {
                return ResourceManager.GetString("Wis.LineOverhead.D12", resourceCulture);
            }
        }
        
        public static string Wis_LineOverhead_D4 {
            get {
                return ResourceManager.GetString("Wis.LineOverhead.D4", resourceCulture);
            }
        }
        
        public static string Wis_LineOverhead_D5 {
            get {
                return ResourceManager.GetString("Wis.LineOverhead.D5", resourceCulture);
            }
        }
        
        public static string Wis_LineOverhead_D6 {
            get {
                return ResourceManager.GetString("Wis.LineOverhead.D6", resourceCulture);
            }
        }
        
        public static string Wis_LineOverhead_D7 {
            get {
                return ResourceManager.GetString("Wis.LineOverhead.D7", resourceCulture);
            }
        }
        
        public static string Wis_LineOverhead_D8 {
            get {
                return ResourceManager.GetString("Wis.LineOverhead.D8", resourceCulture);
            }
        }
        
        public static string Wis_LineOverhead_D9 {
            get {
                return ResourceManager.GetString("Wis.LineOverhead.D9", resourceCulture);
            }
        }
        
        public static string Wis_LineOverhead_E2 {
            get {
                return ResourceManager.GetString("Wis.LineOverhead.E2", resourceCulture);
            }
        }
        
        public static string Wis_LineOverhead_H1 {
            get {
                return ResourceManager.GetString("Wis.LineOverhead.H1", resourceCulture);
            }
        }
        
        public static string Wis_LineOverhead_H2 {
            get {
                return ResourceManager.GetString("Wis.LineOverhead.H2", resourceCulture);
            }
        }
        
        public static string Wis_LineOverhead_H3 {
            get {
                return ResourceManager.GetString("Wis.LineOverhead.H3", resourceCulture);
            }
        }
        
        public static string Wis_LineOverhead_K1 {
            get {
                return ResourceManager.GetString("Wis.LineOverhead.K1", resourceCulture);
            }
        }
        
        public static string Wis_LineOverhead_K2 {
            get {
                return ResourceManager.GetString("Wis.LineOverhead.K2", resourceCulture);
            }
        }
        
        public static string Wis_LineOverhead_M1 {
            get {
                return ResourceManager.GetString("Wis.LineOverhead.M1", resourceCulture);
            }
        }
        
        public static string Wis_LineOverhead_S1 {
            get {
                return ResourceManager.GetString("Wis.LineOverhead.S1", resourceCulture);
            }
        }
        
        public static string Wis_Menu_TracesLabel {
            get {
                return ResourceManager.GetString("Wis.Menu.TracesLabel", resourceCulture);
            }
        }

        public static string Wis_OhRx_Title {
            get {
                return ResourceManager.GetString("Wis.OhRx.Title", resourceCulture);
            }
        }
        
        public static string Wis_Padding {
            get {
                return ResourceManager.GetString("Wis.Padding", resourceCulture);
            }
        }
        
        public static string Wis_Padding_Null {
            get {
                return ResourceManager.GetString("Wis.Padding.Null", resourceCulture);
            }
        }
        
        public static string Wis_Padding_Space {
            get {
                return ResourceManager.GetString("Wis.Padding.Space", resourceCulture);
            }
        }

        public static string Wis_PathOverhead {
            get {
                return ResourceManager.GetString("Wis.PathOverhead", resourceCulture);
            }
        }
        
        public static string Wis_PathOverhead_B3 {
            get {
                return ResourceManager.GetString("Wis.PathOverhead.B3", resourceCulture);
            }
        }
        
        public static string Wis_PathOverhead_C2 {
            get {
                return ResourceManager.GetString("Wis.PathOverhead.C2", resourceCulture);
            }
        }
        
        public static string Wis_PathOverhead_F2 {
            get {
                return ResourceManager.GetString("Wis.PathOverhead.F2", resourceCulture);
            }
        }
        
        public static string Wis_PathOverhead_G1 {
            get {
                return ResourceManager.GetString("Wis.PathOverhead.G1", resourceCulture);
            }
        }
        
        public static string Wis_PathOverhead_H4 {
            get {
                return ResourceManager.GetString("Wis.PathOverhead.H4", resourceCulture);
            }
        }
        
        public static string Wis_PathOverhead_J1 {
            get {
                return ResourceManager.GetString("Wis.PathOverhead.J1", resourceCulture);
            }
        }
        
        public static string Wis_PathOverhead_N1 {
            get {
                return ResourceManager.GetString("Wis.PathOverhead.N1", resourceCulture);
            }
        }
        
        public static string Wis_PathOverhead_Z3 {
            get {
                return ResourceManager.GetString("Wis.PathOverhead.Z3", resourceCulture);
            }
        }
        
        public static string Wis_PathOverhead_Z4 {
            get {
                return ResourceManager.GetString("Wis.PathOverhead.Z4", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_0 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_0", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_1 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_1", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_12 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_12", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_13 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_13", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_14 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_14", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_15 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_15", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_16 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_16", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_17 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_17", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_18 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_18", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_19 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_19", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_1A {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_1A", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_1B {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_1B", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_2 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_2", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_3 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_3", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_4 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_4", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_5 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_5", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_6 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_6", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_CF {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_CF", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_E1 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_E1", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_E2 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_E2", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_E3 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_E3", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_E4 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_E4", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_E5 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_E5", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_E6 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_E6", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_E7 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_E7", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_E8 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_E8", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_E9 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_E9", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_EA {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_EA", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_EB {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_EB", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_EC {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_EC", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_ED {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_ED", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_EE {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_EE", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_EF {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_EF", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_F0 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_F0", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_F1 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_F1", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_F2 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_F2", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_F3 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_F3", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_F4 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_F4", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_F5 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_F5", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_F6 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_F6", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_F7 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_F7", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_F8 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_F8", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_F9 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_F9", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_FA {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_FA", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_FB {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_FB", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_FC {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_FC", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_FE {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_FE", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabel_PathSignalLabelSonet_FF {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabel.PathSignalLabelSonet_FF", resourceCulture);
            }
        }
        
        public static string Wis_PathSignalLabelC2 {
            get {
                return ResourceManager.GetString("Wis.PathSignalLabelC2", resourceCulture);
            }
        }
        
        public static string Wis_PlmpUneqp {
            get {
                return ResourceManager.GetString("Wis.PlmpUneqp", resourceCulture);
            }
        }
        
        public static string Wis_Reserved {
            get {
                return ResourceManager.GetString("Wis.Reserved", resourceCulture);
            }
        }
        
        public static string Wis_Rx_Abbreviate_Title {
            get {
                return ResourceManager.GetString("Wis.Rx.Abbreviate.Title", resourceCulture);
            }
        }
        
        public static string Wis_Rx_Title {
            get {
                return ResourceManager.GetString("Wis.Rx.Title", resourceCulture);
            }
        }

        public static string Wis_Section {
            get {
                return ResourceManager.GetString("Wis.Section", resourceCulture);
            }
        }
        
        public static string Wis_SectionOverhead {
            get {
                return ResourceManager.GetString("Wis.SectionOverhead", resourceCulture);
            }
        }
        
        public static string Wis_SectionOverhead_A1 {
            get {
                return ResourceManager.GetString("Wis.SectionOverhead.A1", resourceCulture);
            }
        }
        
        public static string Wis_SectionOverhead_A2 {
            get {
                return ResourceManager.GetString("Wis.SectionOverhead.A2", resourceCulture);
            }
        }
        
        public static string Wis_SectionOverhead_B1 {
            get {
                return ResourceManager.GetString("Wis.SectionOverhead.B1", resourceCulture);
            }
        }
        
        public static string Wis_SectionOverhead_D1 {
            get {
                return ResourceManager.GetString("Wis.SectionOverhead.D1", resourceCulture);
            }
        }
        
        public static string Wis_SectionOverhead_D2 {
            get {
                return ResourceManager.GetString("Wis.SectionOverhead.D2", resourceCulture);
            }
        }
        
        public static string Wis_SectionOverhead_D3 {
            get {
                return ResourceManager.GetString("Wis.SectionOverhead.D3", resourceCulture);
            }
        }
        
        public static string Wis_SectionOverhead_E1 {
            get {
                return ResourceManager.GetString("Wis.SectionOverhead.E1", resourceCulture);
            }
        }
        
        public static string Wis_SectionOverhead_F1 {
            get {
                return ResourceManager.GetString("Wis.SectionOverhead.F1", resourceCulture);
            }
        }
        
        public static string Wis_SectionOverhead_J0 {
            get {
                return ResourceManager.GetString("Wis.SectionOverhead.J0", resourceCulture);
            }
        }

        public static string Wis_TestElement_HelpString {
            get {
                return ResourceManager.GetString("Wis.TestElement.HelpString", resourceCulture);
            }
        }
        
        public static string Wis_TestElement_HelpStringWhenElementHasNoChild {
            get {
                return ResourceManager.GetString("Wis.TestElement.HelpStringWhenElementHasNoChild", resourceCulture);
            }
        }

        public static string Wis_Title {
            get {
                return ResourceManager.GetString("Wis.Title", resourceCulture);
            }
        }
        
        public static string Wis_Trace {
            get {
                return ResourceManager.GetString("Wis.Trace", resourceCulture);
            }
        }
        
        public static string Wis_Tx_Abbreviate_Title {
            get {
                return ResourceManager.GetString("Wis.Tx.Abbreviate.Title", resourceCulture);
            }
        }
        
        public static string Wis_Tx_Title {
            get {
                return ResourceManager.GetString("Wis.Tx.Title", resourceCulture);
            }
        }
        
        public static string Wis_Wis {
            get {
                return ResourceManager.GetString("Wis.Wis", resourceCulture);
            }
        }
        
        public static string Wis_WISAlarms {
            get {
                return ResourceManager.GetString("Wis.WISAlarms", resourceCulture);
            }
        }
        
        public static string Wis_WISErrors {
            get {
                return ResourceManager.GetString("Wis.WISErrors", resourceCulture);
            }
        }
        
        public static string Wis_WisLink {
            get {
                return ResourceManager.GetString("Wis.WisLink", resourceCulture);
            }
        }
        
        public static string Wis_WisLinkDown {
            get {
                return ResourceManager.GetString("Wis.WisLinkDown", resourceCulture);
            }
        }
        
        public static readonly string ID = "Wis";
    }
}

#pragma warning restore 1591
