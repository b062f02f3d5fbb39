namespace Ralsanex.Renderer.Otdr.Properties {
    /// <summary>
    ///   Strongly typed access to the images of PlatformDependantResources.resx (blank placeholders of each image's size).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class PlatformDependantResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal PlatformDependantResources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Renderer.Otdr.Properties.PlatformDependantResources", typeof(PlatformDependantResources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap BG_Gray_32 {
            get {
                object obj = ResourceManager.GetObject("BG_Gray_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BG_Gray_40 {
            get {
                object obj = ResourceManager.GetObject("BG_Gray_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BG_Gray_48 {
            get {
                object obj = ResourceManager.GetObject("BG_Gray_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BG_Gray_60 {
            get {
                object obj = ResourceManager.GetObject("BG_Gray_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BG_Green_32 {
            get {
                object obj = ResourceManager.GetObject("BG_Green_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BG_Green_40 {
            get {
                object obj = ResourceManager.GetObject("BG_Green_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BG_Green_48 {
            get {
                object obj = ResourceManager.GetObject("BG_Green_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BG_Green_60 {
            get {
                object obj = ResourceManager.GetObject("BG_Green_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BG_Red_32 {
            get {
                object obj = ResourceManager.GetObject("BG_Red_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BG_Red_40 {
            get {
                object obj = ResourceManager.GetObject("BG_Red_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BG_Red_48 {
            get {
                object obj = ResourceManager.GetObject("BG_Red_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BG_Red_60 {
            get {
                object obj = ResourceManager.GetObject("BG_Red_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BG_Yellow_32 {
            get {
                object obj = ResourceManager.GetObject("BG_Yellow_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BG_Yellow_40 {
            get {
                object obj = ResourceManager.GetObject("BG_Yellow_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BG_Yellow_48 {
            get {
                object obj = ResourceManager.GetObject("BG_Yellow_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BG_Yellow_60 {
            get {
                object obj = ResourceManager.GetObject("BG_Yellow_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_ContinuousFiber_32 {
            get {
                object obj = ResourceManager.GetObject("BK_ContinuousFiber_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_ContinuousFiber_40 {
            get {
                object obj = ResourceManager.GetObject("BK_ContinuousFiber_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_ContinuousFiber_48 {
            get {
                object obj = ResourceManager.GetObject("BK_ContinuousFiber_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_ContinuousFiber_60 {
            get {
                object obj = ResourceManager.GetObject("BK_ContinuousFiber_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_Coupler_Port_32 {
            get {
                object obj = ResourceManager.GetObject("BK_Coupler_Port_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_Coupler_Port_40 {
            get {
                object obj = ResourceManager.GetObject("BK_Coupler_Port_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_Coupler_Port_48 {
            get {
                object obj = ResourceManager.GetObject("BK_Coupler_Port_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_Coupler_Port_60 {
            get {
                object obj = ResourceManager.GetObject("BK_Coupler_Port_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_Echo_32 {
            get {
                object obj = ResourceManager.GetObject("BK_Echo_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_Echo_40 {
            get {
                object obj = ResourceManager.GetObject("BK_Echo_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_Echo_48 {
            get {
                object obj = ResourceManager.GetObject("BK_Echo_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_Echo_60 {
            get {
                object obj = ResourceManager.GetObject("BK_Echo_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_EndOfAnalysis_32 {
            get {
                object obj = ResourceManager.GetObject("BK_EndOfAnalysis_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_EndOfAnalysis_40 {
            get {
                object obj = ResourceManager.GetObject("BK_EndOfAnalysis_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_EndOfAnalysis_48 {
            get {
                object obj = ResourceManager.GetObject("BK_EndOfAnalysis_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_EndOfAnalysis_60 {
            get {
                object obj = ResourceManager.GetObject("BK_EndOfAnalysis_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_LaunchLevel_32 {
            get {
                object obj = ResourceManager.GetObject("BK_LaunchLevel_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_LaunchLevel_40 {
            get {
                object obj = ResourceManager.GetObject("BK_LaunchLevel_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_LaunchLevel_48 {
            get {
                object obj = ResourceManager.GetObject("BK_LaunchLevel_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_LaunchLevel_60 {
            get {
                object obj = ResourceManager.GetObject("BK_LaunchLevel_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_Merged_32 {
            get {
                object obj = ResourceManager.GetObject("BK_Merged_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_Merged_40 {
            get {
                object obj = ResourceManager.GetObject("BK_Merged_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_Merged_48 {
            get {
                object obj = ResourceManager.GetObject("BK_Merged_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_Merged_60 {
            get {
                object obj = ResourceManager.GetObject("BK_Merged_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_NR_Gainer_32 {
            get {
                object obj = ResourceManager.GetObject("BK_NR_Gainer_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_NR_Gainer_40 {
            get {
                object obj = ResourceManager.GetObject("BK_NR_Gainer_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_NR_Gainer_48 {
            get {
                object obj = ResourceManager.GetObject("BK_NR_Gainer_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_NR_Gainer_60 {
            get {
                object obj = ResourceManager.GetObject("BK_NR_Gainer_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_NR_Loss_32 {
            get {
                object obj = ResourceManager.GetObject("BK_NR_Loss_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_NR_Loss_40 {
            get {
                object obj = ResourceManager.GetObject("BK_NR_Loss_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_NR_Loss_48 {
            get {
                object obj = ResourceManager.GetObject("BK_NR_Loss_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_NR_Loss_60 {
            get {
                object obj = ResourceManager.GetObject("BK_NR_Loss_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_R_Echo_32 {
            get {
                object obj = ResourceManager.GetObject("BK_R_Echo_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_R_Echo_40 {
            get {
                object obj = ResourceManager.GetObject("BK_R_Echo_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_R_Echo_48 {
            get {
                object obj = ResourceManager.GetObject("BK_R_Echo_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_R_Echo_60 {
            get {
                object obj = ResourceManager.GetObject("BK_R_Echo_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_R_Gainer_32 {
            get {
                object obj = ResourceManager.GetObject("BK_R_Gainer_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_R_Gainer_40 {
            get {
                object obj = ResourceManager.GetObject("BK_R_Gainer_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_R_Gainer_48 {
            get {
                object obj = ResourceManager.GetObject("BK_R_Gainer_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_R_Gainer_60 {
            get {
                object obj = ResourceManager.GetObject("BK_R_Gainer_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_R_Loss_32 {
            get {
                object obj = ResourceManager.GetObject("BK_R_Loss_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_R_Loss_40 {
            get {
                object obj = ResourceManager.GetObject("BK_R_Loss_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_R_Loss_48 {
            get {
                object obj = ResourceManager.GetObject("BK_R_Loss_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_R_Loss_60 {
            get {
                object obj = ResourceManager.GetObject("BK_R_Loss_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_Splitter_32 {
            get {
                object obj = ResourceManager.GetObject("BK_Splitter_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_Splitter_40 {
            get {
                object obj = ResourceManager.GetObject("BK_Splitter_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_Splitter_48 {
            get {
                object obj = ResourceManager.GetObject("BK_Splitter_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BK_Splitter_60 {
            get {
                object obj = ResourceManager.GetObject("BK_Splitter_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Comment_Large {
            get {
                object obj = ResourceManager.GetObject("Comment_Large", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Comment_Normal {
            get {
                object obj = ResourceManager.GetObject("Comment_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Comment_Small {
            get {
                object obj = ResourceManager.GetObject("Comment_Small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EventsInfoDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("EventsInfoDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EventsInfoDisabled_20 {
            get {
                object obj = ResourceManager.GetObject("EventsInfoDisabled_20", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EventsInfo_16 {
            get {
                object obj = ResourceManager.GetObject("EventsInfo_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EventsInfo_20 {
            get {
                object obj = ResourceManager.GetObject("EventsInfo_20", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EventsInfo_White_16 {
            get {
                object obj = ResourceManager.GetObject("EventsInfo_White_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EventsInfo_White_20 {
            get {
                object obj = ResourceManager.GetObject("EventsInfo_White_20", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Fail_32 {
            get {
                object obj = ResourceManager.GetObject("Fail_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Fail_40 {
            get {
                object obj = ResourceManager.GetObject("Fail_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Fail_48 {
            get {
                object obj = ResourceManager.GetObject("Fail_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Fail_60 {
            get {
                object obj = ResourceManager.GetObject("Fail_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap FiberSectionInfoDisabled_16 {
            get {
                object obj = ResourceManager.GetObject("FiberSectionInfoDisabled_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap FiberSectionInfoDisabled_20 {
            get {
                object obj = ResourceManager.GetObject("FiberSectionInfoDisabled_20", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap FiberSectionInfo_16 {
            get {
                object obj = ResourceManager.GetObject("FiberSectionInfo_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap FiberSectionInfo_20 {
            get {
                object obj = ResourceManager.GetObject("FiberSectionInfo_20", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap FiberSectionInfo_White_16 {
            get {
                object obj = ResourceManager.GetObject("FiberSectionInfo_White_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap FiberSectionInfo_White_20 {
            get {
                object obj = ResourceManager.GetObject("FiberSectionInfo_White_20", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Macrobend_32 {
            get {
                object obj = ResourceManager.GetObject("Macrobend_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Macrobend_40 {
            get {
                object obj = ResourceManager.GetObject("Macrobend_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Macrobend_48 {
            get {
                object obj = ResourceManager.GetObject("Macrobend_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Macrobend_60 {
            get {
                object obj = ResourceManager.GetObject("Macrobend_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Pass_32 {
            get {
                object obj = ResourceManager.GetObject("Pass_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Pass_40 {
            get {
                object obj = ResourceManager.GetObject("Pass_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Pass_48 {
            get {
                object obj = ResourceManager.GetObject("Pass_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Pass_60 {
            get {
                object obj = ResourceManager.GetObject("Pass_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SegmentFail {
            get {
                object obj = ResourceManager.GetObject("SegmentFail", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SegmentNeutral {
            get {
                object obj = ResourceManager.GetObject("SegmentNeutral", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SegmentPass {
            get {
                object obj = ResourceManager.GetObject("SegmentPass", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SpanEnd_32 {
            get {
                object obj = ResourceManager.GetObject("SpanEnd_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SpanEnd_40 {
            get {
                object obj = ResourceManager.GetObject("SpanEnd_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SpanEnd_48 {
            get {
                object obj = ResourceManager.GetObject("SpanEnd_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SpanEnd_60 {
            get {
                object obj = ResourceManager.GetObject("SpanEnd_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SpanStart_32 {
            get {
                object obj = ResourceManager.GetObject("SpanStart_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SpanStart_40 {
            get {
                object obj = ResourceManager.GetObject("SpanStart_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SpanStart_48 {
            get {
                object obj = ResourceManager.GetObject("SpanStart_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SpanStart_60 {
            get {
                object obj = ResourceManager.GetObject("SpanStart_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_ContinuousFiber_32 {
            get {
                object obj = ResourceManager.GetObject("WH_ContinuousFiber_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_ContinuousFiber_40 {
            get {
                object obj = ResourceManager.GetObject("WH_ContinuousFiber_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_ContinuousFiber_48 {
            get {
                object obj = ResourceManager.GetObject("WH_ContinuousFiber_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_ContinuousFiber_60 {
            get {
                object obj = ResourceManager.GetObject("WH_ContinuousFiber_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_Coupler_Port_32 {
            get {
                object obj = ResourceManager.GetObject("WH_Coupler_Port_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_Coupler_Port_40 {
            get {
                object obj = ResourceManager.GetObject("WH_Coupler_Port_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_Coupler_Port_48 {
            get {
                object obj = ResourceManager.GetObject("WH_Coupler_Port_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_Coupler_Port_60 {
            get {
                object obj = ResourceManager.GetObject("WH_Coupler_Port_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_Echo_32 {
            get {
                object obj = ResourceManager.GetObject("WH_Echo_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_Echo_40 {
            get {
                object obj = ResourceManager.GetObject("WH_Echo_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_Echo_48 {
            get {
                object obj = ResourceManager.GetObject("WH_Echo_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_Echo_60 {
            get {
                object obj = ResourceManager.GetObject("WH_Echo_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_EndOfAnalysis_32 {
            get {
                object obj = ResourceManager.GetObject("WH_EndOfAnalysis_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_EndOfAnalysis_40 {
            get {
                object obj = ResourceManager.GetObject("WH_EndOfAnalysis_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_EndOfAnalysis_48 {
            get {
                object obj = ResourceManager.GetObject("WH_EndOfAnalysis_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_EndOfAnalysis_60 {
            get {
                object obj = ResourceManager.GetObject("WH_EndOfAnalysis_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_LaunchLevel_32 {
            get {
                object obj = ResourceManager.GetObject("WH_LaunchLevel_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_LaunchLevel_40 {
            get {
                object obj = ResourceManager.GetObject("WH_LaunchLevel_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_LaunchLevel_48 {
            get {
                object obj = ResourceManager.GetObject("WH_LaunchLevel_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_LaunchLevel_60 {
            get {
                object obj = ResourceManager.GetObject("WH_LaunchLevel_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_Merged_32 {
            get {
                object obj = ResourceManager.GetObject("WH_Merged_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_Merged_40 {
            get {
                object obj = ResourceManager.GetObject("WH_Merged_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_Merged_48 {
            get {
                object obj = ResourceManager.GetObject("WH_Merged_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_Merged_60 {
            get {
                object obj = ResourceManager.GetObject("WH_Merged_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_NR_Gainer_32 {
            get {
                object obj = ResourceManager.GetObject("WH_NR_Gainer_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_NR_Gainer_40 {
            get {
                object obj = ResourceManager.GetObject("WH_NR_Gainer_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_NR_Gainer_48 {
            get {
                object obj = ResourceManager.GetObject("WH_NR_Gainer_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_NR_Gainer_60 {
            get {
                object obj = ResourceManager.GetObject("WH_NR_Gainer_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_NR_Loss_32 {
            get {
                object obj = ResourceManager.GetObject("WH_NR_Loss_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_NR_Loss_40 {
            get {
                object obj = ResourceManager.GetObject("WH_NR_Loss_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_NR_Loss_48 {
            get {
                object obj = ResourceManager.GetObject("WH_NR_Loss_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_NR_Loss_60 {
            get {
                object obj = ResourceManager.GetObject("WH_NR_Loss_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_R_Echo_32 {
            get {
                object obj = ResourceManager.GetObject("WH_R_Echo_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_R_Echo_40 {
            get {
                object obj = ResourceManager.GetObject("WH_R_Echo_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_R_Echo_48 {
            get {
                object obj = ResourceManager.GetObject("WH_R_Echo_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_R_Echo_60 {
            get {
                object obj = ResourceManager.GetObject("WH_R_Echo_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_R_Gainer_32 {
            get {
                object obj = ResourceManager.GetObject("WH_R_Gainer_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_R_Gainer_40 {
            get {
                object obj = ResourceManager.GetObject("WH_R_Gainer_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_R_Gainer_48 {
            get {
                object obj = ResourceManager.GetObject("WH_R_Gainer_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_R_Gainer_60 {
            get {
                object obj = ResourceManager.GetObject("WH_R_Gainer_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_R_Loss_32 {
            get {
                object obj = ResourceManager.GetObject("WH_R_Loss_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_R_Loss_40 {
            get {
                object obj = ResourceManager.GetObject("WH_R_Loss_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_R_Loss_48 {
            get {
                object obj = ResourceManager.GetObject("WH_R_Loss_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_R_Loss_60 {
            get {
                object obj = ResourceManager.GetObject("WH_R_Loss_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_Splitter_32 {
            get {
                object obj = ResourceManager.GetObject("WH_Splitter_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_Splitter_40 {
            get {
                object obj = ResourceManager.GetObject("WH_Splitter_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_Splitter_48 {
            get {
                object obj = ResourceManager.GetObject("WH_Splitter_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap WH_Splitter_60 {
            get {
                object obj = ResourceManager.GetObject("WH_Splitter_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Warning_32 {
            get {
                object obj = ResourceManager.GetObject("Warning_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Warning_40 {
            get {
                object obj = ResourceManager.GetObject("Warning_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Warning_48 {
            get {
                object obj = ResourceManager.GetObject("Warning_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Warning_60 {
            get {
                object obj = ResourceManager.GetObject("Warning_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
