using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace Ralsanex.Protocol.Design.Presentation
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [StringTable("TrafficAnalyzer")]
    [System.Diagnostics.DebuggerNonUserCode]
    public class LanguageTrafficAnalyzer
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal LanguageTrafficAnalyzer()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager("Ralsanex.Protocol.A300.Ethernet.Features.TrafficAnalyzer.Language.LanguageTrafficAnalyzer", typeof(LanguageTrafficAnalyzer).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string TrafficAnalyzer_Abbreviate_Title_TrafficAnalyzer => ResourceManager.GetString("TrafficAnalyzer.Abbreviate.Title.TrafficAnalyzer", resourceCulture);

        public static string TrafficAnalyzer_Frames_NonUnicast => ResourceManager.GetString("TrafficAnalyzer.Frames.NonUnicast", resourceCulture);

        public static string TrafficAnalyzer_Frames_TotalFrameCount => ResourceManager.GetString("TrafficAnalyzer.Frames.TotalFrameCount", resourceCulture);

        public static string TrafficAnalyzer_Frames1024to1518 => ResourceManager.GetString("TrafficAnalyzer.Frames1024to1518", resourceCulture);

        public static string TrafficAnalyzer_Frames128to255 => ResourceManager.GetString("TrafficAnalyzer.Frames128to255", resourceCulture);

        public static string TrafficAnalyzer_Frames1519toMax => ResourceManager.GetString("TrafficAnalyzer.Frames1519toMax", resourceCulture);

        public static string TrafficAnalyzer_Frames256to511 => ResourceManager.GetString("TrafficAnalyzer.Frames256to511", resourceCulture);

        public static string TrafficAnalyzer_Frames512to1023 => ResourceManager.GetString("TrafficAnalyzer.Frames512to1023", resourceCulture);

        public static string TrafficAnalyzer_Frames65to127 => ResourceManager.GetString("TrafficAnalyzer.Frames65to127", resourceCulture);

        public static string TrafficAnalyzer_FramesEqual64 => ResourceManager.GetString("TrafficAnalyzer.FramesEqual64", resourceCulture);

        public static string TrafficAnalyzer_FrameSize => ResourceManager.GetString("TrafficAnalyzer.FrameSize", resourceCulture);

        public static string TrafficAnalyzer_FrameSizeOutOfSequenceStream => ResourceManager.GetString("TrafficAnalyzer.FrameSizeOutOfSequenceStream", resourceCulture);

        public static string TrafficAnalyzer_FramesLess64 => ResourceManager.GetString("TrafficAnalyzer.FramesLess64", resourceCulture);

        public static string TrafficAnalyzer_Less15Microsecond => ResourceManager.GetString("TrafficAnalyzer.Less15Microsecond", resourceCulture);

        public static string TrafficAnalyzer_MainStream => ResourceManager.GetString("TrafficAnalyzer.MainStream", resourceCulture);

        public static string TrafficAnalyzer_NotMeasurable => ResourceManager.GetString("TrafficAnalyzer.NotMeasurable", resourceCulture);

        public static string TrafficAnalyzer_Rx_Title => ResourceManager.GetString("TrafficAnalyzer.Rx.Title", resourceCulture);

        public static string TrafficAnalyzer_Stats_FrameLoss => ResourceManager.GetString("TrafficAnalyzer.Stats.FrameLoss", resourceCulture);

        public static string TrafficAnalyzer_Stats_OutOfSeq => ResourceManager.GetString("TrafficAnalyzer.Stats.OutOfSeq", resourceCulture);

        public static string TrafficAnalyzer_Stats_PauseFrame => ResourceManager.GetString("TrafficAnalyzer.Stats.PauseFrame", resourceCulture);

        public static string TrafficAnalyzer_Stats_RxCount => ResourceManager.GetString("TrafficAnalyzer.Stats.RxCount", resourceCulture);

        public static string TrafficAnalyzer_Stream1Main => ResourceManager.GetString("TrafficAnalyzer.Stream1Main", resourceCulture);

        public static string TrafficAnalyzer_SummaryTraffic => ResourceManager.GetString("TrafficAnalyzer.SummaryTraffic", resourceCulture);

        public static string TrafficAnalyzer_ThresholdsMax => ResourceManager.GetString("TrafficAnalyzer.ThresholdsMax", resourceCulture);

        public static string TrafficAnalyzer_ThresholdsMin => ResourceManager.GetString("TrafficAnalyzer.ThresholdsMin", resourceCulture);

        public static string TrafficAnalyzer_ThresholdsMin_Max => ResourceManager.GetString("TrafficAnalyzer.ThresholdsMin/Max", resourceCulture);

        public static string TrafficAnalyzer_ThroughputMax => ResourceManager.GetString("TrafficAnalyzer.ThroughputMax", resourceCulture);

        public static string TrafficAnalyzer_ThroughputMin => ResourceManager.GetString("TrafficAnalyzer.ThroughputMin", resourceCulture);

        public static string TrafficAnalyzer_Title_EthernetRx => ResourceManager.GetString("TrafficAnalyzer.Title.EthernetRx", resourceCulture);

        public static string TrafficAnalyzer_Title_EthernetStatistics => ResourceManager.GetString("TrafficAnalyzer.Title.EthernetStatistics", resourceCulture);

        public static string TrafficAnalyzer_Title_EthernetTx => ResourceManager.GetString("TrafficAnalyzer.Title.EthernetTx", resourceCulture);

        public static string TrafficAnalyzer_Title_FcStatistics => ResourceManager.GetString("TrafficAnalyzer.Title.FcStatistics", resourceCulture);

        public static string TrafficAnalyzer_Title_FlowControl => ResourceManager.GetString("TrafficAnalyzer.Title.FlowControl", resourceCulture);

        public static string TrafficAnalyzer_Title_Graph => ResourceManager.GetString("TrafficAnalyzer.Title.Graph", resourceCulture);

        public static string TrafficAnalyzer_Title_L3L4Stats => ResourceManager.GetString("TrafficAnalyzer.Title.L3L4Stats", resourceCulture);

        public static string TrafficAnalyzer_Title_Latency => ResourceManager.GetString("TrafficAnalyzer.Title.Latency", resourceCulture);

        public static string TrafficAnalyzer_Title_PacketJitter => ResourceManager.GetString("TrafficAnalyzer.Title.PacketJitter", resourceCulture);

        public static string TrafficAnalyzer_Title_PerformanceMonitoring => ResourceManager.GetString("TrafficAnalyzer.Title.PerformanceMonitoring", resourceCulture);

        public static string TrafficAnalyzer_Title_StreamStatistics => ResourceManager.GetString("TrafficAnalyzer.Title.StreamStatistics", resourceCulture);

        public static string TrafficAnalyzer_Title_TrafficAnalyzer => ResourceManager.GetString("TrafficAnalyzer.Title.TrafficAnalyzer", resourceCulture);

        public static string TrafficAnalyzer_Title_TrafficFilters => ResourceManager.GetString("TrafficAnalyzer.Title.TrafficFilters", resourceCulture);

        public static string TrafficAnalyzer_Title_TrafficFiltersConfig => ResourceManager.GetString("TrafficAnalyzer.Title.TrafficFiltersConfig", resourceCulture);

        public static string TrafficAnalyzer_Title_TrafficFiltersStats => ResourceManager.GetString("TrafficAnalyzer.Title.TrafficFiltersStats", resourceCulture);

        public static string TrafficAnalyzer_Tx_Title => ResourceManager.GetString("TrafficAnalyzer.Tx.Title", resourceCulture);

        public static string TrafficAnalyzer_Unit_Millisecond => ResourceManager.GetString("TrafficAnalyzer.Unit.Millisecond", resourceCulture);

        public static readonly string ID = "TrafficAnalyzer";
    }
}
