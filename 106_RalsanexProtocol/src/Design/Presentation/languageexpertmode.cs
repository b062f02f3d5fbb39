namespace Ralsanex.Protocol.Design.Presentation {
    [StringTableAttribute("ExpertMode")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class LanguageExpertMode {
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LanguageExpertMode() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Ralsanex.Protocol.A300.Ethernet.Features.ExpertMode.Language.LanguageExpert" +
                            "Mode", typeof(LanguageExpertMode).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string ExpertMode_Abbreviate_Title_ExpertMode {
            get {
                return ResourceManager.GetString("ExpertMode.Abbreviate.Title.ExpertMode", resourceCulture);
            }
        }
        
        public static string ExpertMode_Bert {
            get {
                return ResourceManager.GetString("ExpertMode.Bert", resourceCulture);
            }
        }
        
        public static string ExpertMode_BertThreshold {
            get {
                return ResourceManager.GetString("ExpertMode.BertThreshold", resourceCulture);
            }
        }
        
        public static string ExpertMode_CopyFromMeasurement {
            get {
                return ResourceManager.GetString("ExpertMode.CopyFromMeasurement", resourceCulture);
            }
        }
        
        public static string ExpertMode_CrossingIndication_CrossingIndicationCrossed {
            get {
                return ResourceManager.GetString("ExpertMode.CrossingIndication.CrossingIndicationCrossed", resourceCulture);
            }
        }
        
        public static string ExpertMode_CrossingIndication_CrossingIndicationNone {
            get {
                return ResourceManager.GetString("ExpertMode.CrossingIndication.CrossingIndicationNone", resourceCulture);
            }
        }
        
        public static string ExpertMode_CrossingIndication_CrossingIndicationNotCrossed {
            get {
                return ResourceManager.GetString("ExpertMode.CrossingIndication.CrossingIndicationNotCrossed", resourceCulture);
            }
        }
        
        public static string ExpertMode_EnableCriteria {
            get {
                return ResourceManager.GetString("ExpertMode.EnableCriteria", resourceCulture);
            }
        }
        
        public static string ExpertMode_EnableEthernetCriteria {
            get {
                return ResourceManager.GetString("ExpertMode.EnableEthernetCriteria", resourceCulture);
            }
        }
        
        public static string ExpertMode_EnableExpertMode {
            get {
                return ResourceManager.GetString("ExpertMode.EnableExpertMode", resourceCulture);
            }
        }
        
        public static string ExpertMode_EnablePatternCriteria {
            get {
                return ResourceManager.GetString("ExpertMode.EnablePatternCriteria", resourceCulture);
            }
        }
        
        public static string ExpertMode_EnablePortCriteria {
            get {
                return ResourceManager.GetString("ExpertMode.EnablePortCriteria", resourceCulture);
            }
        }
        
        public static string ExpertMode_ExpertMode {
            get {
                return ResourceManager.GetString("ExpertMode.ExpertMode", resourceCulture);
            }
        }
        
        public static string ExpertMode_ExpertModeStatus {
            get {
                return ResourceManager.GetString("ExpertMode.ExpertModeStatus", resourceCulture);
            }
        }
        
        public static string ExpertMode_ExpertModeVerdict {
            get {
                return ResourceManager.GetString("ExpertMode.ExpertModeVerdict", resourceCulture);
            }
        }

        public static string ExpertMode_GeneralProperties {
            get {
                return ResourceManager.GetString("ExpertMode.GeneralProperties", resourceCulture);
            }
        }
        
        public static string ExpertMode_InputDialog_EditLabel_EnterBitErrorThreshold {
            get {
                return ResourceManager.GetString("ExpertMode.InputDialog.EditLabel.EnterBitErrorThreshold", resourceCulture);
            }
        }
        
        public static string ExpertMode_InputDialog_EditLabel_EnterBlockErrorThreshold {
            get {
                return ResourceManager.GetString("ExpertMode.InputDialog.EditLabel.EnterBlockErrorThreshold", resourceCulture);
            }
        }
        
        public static string ExpertMode_Inputdialog_EditLabel_EnterFcsErrorThreshold {
            get {
                return ResourceManager.GetString("ExpertMode.Inputdialog.EditLabel.EnterFcsErrorThreshold", resourceCulture);
            }
        }
        
        public static string ExpertMode_InputDialog_EditLabel_EnterFrequencyOffsetMaximum {
            get {
                return ResourceManager.GetString("ExpertMode.InputDialog.EditLabel.EnterFrequencyOffsetMaximum", resourceCulture);
            }
        }
        
        public static string ExpertMode_InputDialog_EditLabel_EnterFrequencyOffsetMinimum {
            get {
                return ResourceManager.GetString("ExpertMode.InputDialog.EditLabel.EnterFrequencyOffsetMinimum", resourceCulture);
            }
        }
        
        public static string ExpertMode_InputDialog_EditLabel_EnterIdleErrorThreshold {
            get {
                return ResourceManager.GetString("ExpertMode.InputDialog.EditLabel.EnterIdleErrorThreshold", resourceCulture);
            }
        }
        
        public static string ExpertMode_InputDialog_EditLabel_EnterLinkAlarmThreshold {
            get {
                return ResourceManager.GetString("ExpertMode.InputDialog.EditLabel.EnterLinkAlarmThreshold", resourceCulture);
            }
        }
        
        public static string ExpertMode_InputDialog_EditLabel_EnterLosAlarmThreshold {
            get {
                return ResourceManager.GetString("ExpertMode.InputDialog.EditLabel.EnterLosAlarmThreshold", resourceCulture);
            }
        }
        
        public static string ExpertMode_InputDialog_EditLabel_EnterLssAlarmThreshold {
            get {
                return ResourceManager.GetString("ExpertMode.InputDialog.EditLabel.EnterLssAlarmThreshold", resourceCulture);
            }
        }
        
        public static string ExpertMode_InputDialog_EditLabel_EnterNoTrafficAlarmThreshold {
            get {
                return ResourceManager.GetString("ExpertMode.InputDialog.EditLabel.EnterNoTrafficAlarmThreshold", resourceCulture);
            }
        }

        public static string ExpertMode_InputDialog_EditLabel_EnterSymbolErrorThreshold {
            get {
                return ResourceManager.GetString("ExpertMode.InputDialog.EditLabel.EnterSymbolErrorThreshold", resourceCulture);
            }
        }
        
        public static string ExpertMode_InputDialog_EditLabel_EnterThreshold {
            get {
                return ResourceManager.GetString("ExpertMode.InputDialog.EditLabel.EnterThreshold", resourceCulture);
            }
        }
        
        public static string ExpertMode_InputDialog_Title_BitErrorThreshold {
            get {
                return ResourceManager.GetString("ExpertMode.InputDialog.Title.BitErrorThreshold", resourceCulture);
            }
        }
        
        public static string ExpertMode_InputDialog_Title_BlockErrorThreshold {
            get {
                return ResourceManager.GetString("ExpertMode.InputDialog.Title.BlockErrorThreshold", resourceCulture);
            }
        }
        
        public static string ExpertMode_InputDialog_Title_FcsErrorThreshold {
            get {
                return ResourceManager.GetString("ExpertMode.InputDialog.Title.FcsErrorThreshold", resourceCulture);
            }
        }
        
        public static string ExpertMode_InputDialog_Title_Frequency_Offset_Maximum {
            get {
                return ResourceManager.GetString("ExpertMode.InputDialog.Title.Frequency Offset Maximum", resourceCulture);
            }
        }
        
        public static string ExpertMode_InputDialog_Title_Frequency_Offset_Minimum {
            get {
                return ResourceManager.GetString("ExpertMode.InputDialog.Title.Frequency Offset Minimum", resourceCulture);
            }
        }

        public static string ExpertMode_InputDialog_Title_IdleErrorThreshold {
            get {
                return ResourceManager.GetString("ExpertMode.InputDialog.Title.IdleErrorThreshold", resourceCulture);
            }
        }
        
        public static string ExpertMode_InputDialog_Title_LinkAlarmThreshold {
            get {
                return ResourceManager.GetString("ExpertMode.InputDialog.Title.LinkAlarmThreshold", resourceCulture);
            }
        }
        
        public static string ExpertMode_InputDialog_Title_LosAlarmThreshold {
            get {
                return ResourceManager.GetString("ExpertMode.InputDialog.Title.LosAlarmThreshold", resourceCulture);
            }
        }
        
        public static string ExpertMode_InputDialog_Title_LssAlarmThreshold {
            get {
                return ResourceManager.GetString("ExpertMode.InputDialog.Title.LssAlarmThreshold", resourceCulture);
            }
        }
        
        public static string ExpertMode_InputDialog_Title_NoTrafficAlarmThreshold {
            get {
                return ResourceManager.GetString("ExpertMode.InputDialog.Title.NoTrafficAlarmThreshold", resourceCulture);
            }
        }
        
        public static string ExpertMode_InputDialog_Title_SymbolErrorThreshold {
            get {
                return ResourceManager.GetString("ExpertMode.InputDialog.Title.SymbolErrorThreshold", resourceCulture);
            }
        }
        
        public static string ExpertMode_InputDialog_Title_Threshold {
            get {
                return ResourceManager.GetString("ExpertMode.InputDialog.Title.Threshold", resourceCulture);
            }
        }
        
        public static string ExpertMode_PassFailVerdict {
            get {
                return ResourceManager.GetString("ExpertMode.PassFailVerdict", resourceCulture);
            }
        }
        
        public static string ExpertMode_PassFailVerdict_BitErrorCount {
            get {
                return ResourceManager.GetString("ExpertMode.PassFailVerdict.BitErrorCount", resourceCulture);
            }
        }
        
        public static string ExpertMode_PassFailVerdict_BitErrorRate {
            get {
                return ResourceManager.GetString("ExpertMode.PassFailVerdict.BitErrorRate", resourceCulture);
            }
        }
        
        public static string ExpertMode_PassFailVerdict_Disabled {
            get {
                return ResourceManager.GetString("ExpertMode.PassFailVerdict.Disabled", resourceCulture);
            }
        }
        
        public static string ExpertMode_Rfc {
            get {
                return ResourceManager.GetString("ExpertMode.Rfc", resourceCulture);
            }
        }
        
        public static string ExpertMode_Tab_BacktoBack {
            get {
                return ResourceManager.GetString("ExpertMode.Tab.BacktoBack", resourceCulture);
            }
        }
        
        public static string ExpertMode_Tab_Ethernet {
            get {
                return ResourceManager.GetString("ExpertMode.Tab.Ethernet", resourceCulture);
            }
        }
        
        public static string ExpertMode_Tab_FrameLoss {
            get {
                return ResourceManager.GetString("ExpertMode.Tab.FrameLoss", resourceCulture);
            }
        }
        
        public static string ExpertMode_Tab_Latency {
            get {
                return ResourceManager.GetString("ExpertMode.Tab.Latency", resourceCulture);
            }
        }
        
        public static string ExpertMode_Tab_Pattern {
            get {
                return ResourceManager.GetString("ExpertMode.Tab.Pattern", resourceCulture);
            }
        }
        
        public static string ExpertMode_Tab_Port {
            get {
                return ResourceManager.GetString("ExpertMode.Tab.Port", resourceCulture);
            }
        }
        
        public static string ExpertMode_Tab_Throughput {
            get {
                return ResourceManager.GetString("ExpertMode.Tab.Throughput", resourceCulture);
            }
        }
        
        public static string ExpertMode_Threshold {
            get {
                return ResourceManager.GetString("ExpertMode.Threshold", resourceCulture);
            }
        }
        
        public static string ExpertMode_Threshold_Unit_ThresholdUnitBps {
            get {
                return ResourceManager.GetString("ExpertMode.Threshold.Unit.ThresholdUnitBps", resourceCulture);
            }
        }
        
        public static string ExpertMode_Threshold_Unit_ThresholdUnitCount {
            get {
                return ResourceManager.GetString("ExpertMode.Threshold.Unit.ThresholdUnitCount", resourceCulture);
            }
        }
        
        public static string ExpertMode_Threshold_Unit_ThresholdUnitPpm {
            get {
                return ResourceManager.GetString("ExpertMode.Threshold.Unit.ThresholdUnitPpm", resourceCulture);
            }
        }
        
        public static string ExpertMode_Threshold_Unit_ThresholdUnitRate {
            get {
                return ResourceManager.GetString("ExpertMode.Threshold.Unit.ThresholdUnitRate", resourceCulture);
            }
        }
        
        public static string ExpertMode_Threshold_Unit_ThresholdUnitSecond {
            get {
                return ResourceManager.GetString("ExpertMode.Threshold.Unit.ThresholdUnitSecond", resourceCulture);
            }
        }
        
        public static string ExpertMode_Title_ExpertMode {
            get {
                return ResourceManager.GetString("ExpertMode.Title.ExpertMode", resourceCulture);
            }
        }
        
        public static string ExpertMode_Verdict {
            get {
                return ResourceManager.GetString("ExpertMode.Verdict", resourceCulture);
            }
        }
        
        public static string ExpertMode_Verdict_VerdictFail {
            get {
                return ResourceManager.GetString("ExpertMode.Verdict.VerdictFail", resourceCulture);
            }
        }
        
        public static string ExpertMode_Verdict_VerdictNone {
            get {
                return ResourceManager.GetString("ExpertMode.Verdict.VerdictNone", resourceCulture);
            }
        }
        
        public static string ExpertMode_Verdict_VerdictPass {
            get {
                return ResourceManager.GetString("ExpertMode.Verdict.VerdictPass", resourceCulture);
            }
        }

        public static readonly string ID = "ExpertMode";
    }
}
