using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Ralsanex.Protocol.Design.Presentation
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), DebuggerNonUserCode, StringTable("Mac")]
    public class LanguageMac
    {
        // Fields
        public static readonly string ID = "Mac";
        private static CultureInfo resourceCulture;
        private static ResourceManager resourceMan;

        // Methods
        internal LanguageMac()
        {
        }

        // Properties
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string Graph_Title_Abbreviated_Graph
        {
            get
            {
                return ResourceManager.GetString("Graph.Title.Abbreviated.Graph", resourceCulture);
            }
        }

        public static string Graph_Title_FrameAnalyzerGraph
        {
            get
            {
                return ResourceManager.GetString("Graph.Title.FrameAnalyzerGraph", resourceCulture);
            }
        }

        public static string Graph_Title_Graph
        {
            get
            {
                return ResourceManager.GetString("Graph.Title.Graph", resourceCulture);
            }
        }

        public static string Mac_Abbreviate_Title_EthernetRx
        {
            get
            {
                return ResourceManager.GetString("Mac.Abbreviate.Title.EthernetRx", resourceCulture);
            }
        }

        public static string Mac_Abbreviate_Title_EthernetStatistics
        {
            get
            {
                return ResourceManager.GetString("Mac.Abbreviate.Title.EthernetStatistics", resourceCulture);
            }
        }

        public static string Mac_Abbreviate_Title_EthernetTx
        {
            get
            {
                return ResourceManager.GetString("Mac.Abbreviate.Title.EthernetTx", resourceCulture);
            }
        }

        public static string Mac_Abbreviate_Title_FlowControl
        {
            get
            {
                return ResourceManager.GetString("Mac.Abbreviate.Title.FlowControl", resourceCulture);
            }
        }

        public static string Mac_Config_EnableFlowControl
        {
            get
            {
                return ResourceManager.GetString("Mac.Config.EnableFlowControl", resourceCulture);
            }
        }

        public static string Mac_ConfigurationRx_MacOversize
        {
            get
            {
                return ResourceManager.GetString("Mac.ConfigurationRx.MacOversize", resourceCulture);
            }
        }

        public static string Mac_Errors_Ftb200_MacErrorTypeExcessiveCollision
        {
            get
            {
                return ResourceManager.GetString("Mac.Errors.Ftb200.MacErrorTypeExcessiveCollision", resourceCulture);
            }
        }

        public static string Mac_Errors_MacErrorTypeAlignment
        {
            get
            {
                return ResourceManager.GetString("Mac.Errors.MacErrorTypeAlignment", resourceCulture);
            }
        }

        public static string Mac_Errors_MacErrorTypeBadFcs
        {
            get
            {
                return ResourceManager.GetString("Mac.Errors.MacErrorTypeBadFcs", resourceCulture);
            }
        }

        public static string Mac_Errors_MacErrorTypeCollision
        {
            get
            {
                return ResourceManager.GetString("Mac.Errors.MacErrorTypeCollision", resourceCulture);
            }
        }

        public static string Mac_Errors_MacErrorTypeExcessiveCollision
        {
            get
            {
                return ResourceManager.GetString("Mac.Errors.MacErrorTypeExcessiveCollision", resourceCulture);
            }
        }

        public static string Mac_Errors_MacErrorTypeJabber
        {
            get
            {
                return ResourceManager.GetString("Mac.Errors.MacErrorTypeJabber", resourceCulture);
            }
        }

        public static string Mac_Errors_MacErrorTypeLateCollision
        {
            get
            {
                return ResourceManager.GetString("Mac.Errors.MacErrorTypeLateCollision", resourceCulture);
            }
        }

        public static string Mac_Errors_MacErrorTypeOversize
        {
            get
            {
                return ResourceManager.GetString("Mac.Errors.MacErrorTypeOversize", resourceCulture);
            }
        }

        public static string Mac_Errors_MacErrorTypeRunt
        {
            get
            {
                return ResourceManager.GetString("Mac.Errors.MacErrorTypeRunt", resourceCulture);
            }
        }

        public static string Mac_Errors_MacErrorTypeUndersize
        {
            get
            {
                return ResourceManager.GetString("Mac.Errors.MacErrorTypeUndersize", resourceCulture);
            }
        }

        public static string Mac_Errors_TotalErrorCount
        {
            get
            {
                return ResourceManager.GetString("Mac.Errors.TotalErrorCount", resourceCulture);
            }
        }

        public static string Mac_FlowControl_DestinationAddress
        {
            get
            {
                return ResourceManager.GetString("Mac.FlowControl.DestinationAddress", resourceCulture);
            }
        }

        public static string Mac_FlowControl_DestinationMacAddress
        {
            get
            {
                return ResourceManager.GetString("Mac.FlowControl.DestinationMacAddress", resourceCulture);
            }
        }

        public static string Mac_FlowControl_DestinationMacAddressStatus
        {
            get
            {
                return ResourceManager.GetString("Mac.FlowControl.DestinationMacAddressStatus", resourceCulture);
            }
        }

        public static string Mac_FlowControl_FlowControlEnableRx
        {
            get
            {
                return ResourceManager.GetString("Mac.FlowControl.FlowControlEnableRx", resourceCulture);
            }
        }

        public static string Mac_FlowControl_FlowControlEnableRxAndTx
        {
            get
            {
                return ResourceManager.GetString("Mac.FlowControl.FlowControlEnableRxAndTx", resourceCulture);
            }
        }

        public static string Mac_FlowControl_FlowControlEnableTxOnly
        {
            get
            {
                return ResourceManager.GetString("Mac.FlowControl.FlowControlEnableTxOnly", resourceCulture);
            }
        }

        public static string Mac_FlowControl_FlowControlNone
        {
            get
            {
                return ResourceManager.GetString("Mac.FlowControl.FlowControlNone", resourceCulture);
            }
        }

        public static string Mac_FlowControl_Injection_InjectPause
        {
            get
            {
                return ResourceManager.GetString("Mac.FlowControl.Injection.InjectPause", resourceCulture);
            }
        }

        public static string Mac_FlowControl_Injection_PacketPauseTime
        {
            get
            {
                return ResourceManager.GetString("Mac.FlowControl.Injection.PacketPauseTime", resourceCulture);
            }
        }

        public static string Mac_FlowControl_Stats_AbortFrames
        {
            get
            {
                return ResourceManager.GetString("Mac.FlowControl.Stats.AbortFrames", resourceCulture);
            }
        }

        public static string Mac_FlowControl_Stats_FrameCount
        {
            get
            {
                return ResourceManager.GetString("Mac.FlowControl.Stats.FrameCount", resourceCulture);
            }
        }

        public static string Mac_FlowControl_Stats_FramesRx
        {
            get
            {
                return ResourceManager.GetString("Mac.FlowControl.Stats.FramesRx", resourceCulture);
            }
        }

        public static string Mac_FlowControl_Stats_FramesTx
        {
            get
            {
                return ResourceManager.GetString("Mac.FlowControl.Stats.FramesTx", resourceCulture);
            }
        }

        public static string Mac_FlowControl_Stats_LastPauseTime
        {
            get
            {
                return ResourceManager.GetString("Mac.FlowControl.Stats.LastPauseTime", resourceCulture);
            }
        }

        public static string Mac_FlowControl_Stats_MaxPauseTime
        {
            get
            {
                return ResourceManager.GetString("Mac.FlowControl.Stats.MaxPauseTime", resourceCulture);
            }
        }

        public static string Mac_FlowControl_Stats_MinPauseTime
        {
            get
            {
                return ResourceManager.GetString("Mac.FlowControl.Stats.MinPauseTime", resourceCulture);
            }
        }

        public static string Mac_FlowControl_Stats_PauseFrameCount
        {
            get
            {
                return ResourceManager.GetString("Mac.FlowControl.Stats.PauseFrameCount", resourceCulture);
            }
        }

        public static string Mac_FlowControl_Stats_PauseFrames
        {
            get
            {
                return ResourceManager.GetString("Mac.FlowControl.Stats.PauseFrames", resourceCulture);
            }
        }

        public static string Mac_FlowControl_Stats_PauseTime
        {
            get
            {
                return ResourceManager.GetString("Mac.FlowControl.Stats.PauseTime", resourceCulture);
            }
        }

        public static string Mac_FlowControl_Stats_RxColumnHeader
        {
            get
            {
                return ResourceManager.GetString("Mac.FlowControl.Stats.RxColumnHeader", resourceCulture);
            }
        }

        public static string Mac_FlowControl_Stats_Unit
        {
            get
            {
                return ResourceManager.GetString("Mac.FlowControl.Stats.Unit", resourceCulture);
            }
        }

        public static string Mac_Frame_TotalFrameCount
        {
            get
            {
                return ResourceManager.GetString("Mac.Frame.TotalFrameCount", resourceCulture);
            }
        }

        public static string Mac_Frames_Broadcast
        {
            get
            {
                return ResourceManager.GetString("Mac.Frames.Broadcast", resourceCulture);
            }
        }

        public static string Mac_Frames_Multicast
        {
            get
            {
                return ResourceManager.GetString("Mac.Frames.Multicast", resourceCulture);
            }
        }

        public static string Mac_Frames_NUnicast
        {
            get
            {
                return ResourceManager.GetString("Mac.Frames.NUnicast", resourceCulture);
            }
        }

        public static string Mac_Frames_Sizes_1024_1518
        {
            get
            {
                return ResourceManager.GetString("Mac.Frames.Sizes.1024_1518", resourceCulture);
            }
        }

        public static string Mac_Frames_Sizes_128_255
        {
            get
            {
                return ResourceManager.GetString("Mac.Frames.Sizes.128_255", resourceCulture);
            }
        }

        public static string Mac_Frames_Sizes_256_511
        {
            get
            {
                return ResourceManager.GetString("Mac.Frames.Sizes.256_511", resourceCulture);
            }
        }

        public static string Mac_Frames_Sizes_512_1023
        {
            get
            {
                return ResourceManager.GetString("Mac.Frames.Sizes.512_1023", resourceCulture);
            }
        }

        public static string Mac_Frames_Sizes_64
        {
            get
            {
                return ResourceManager.GetString("Mac.Frames.Sizes.64", resourceCulture);
            }
        }

        public static string Mac_Frames_Sizes_65_127
        {
            get
            {
                return ResourceManager.GetString("Mac.Frames.Sizes.65_127", resourceCulture);
            }
        }

        public static string Mac_Frames_Sizes_GreaterThan1518
        {
            get
            {
                return ResourceManager.GetString("Mac.Frames.Sizes.GreaterThan1518", resourceCulture);
            }
        }

        public static string Mac_Frames_Sizes_LessThan64
        {
            get
            {
                return ResourceManager.GetString("Mac.Frames.Sizes.LessThan64", resourceCulture);
            }
        }

        public static string Mac_Frames_Sizes_TotalCount
        {
            get
            {
                return ResourceManager.GetString("Mac.Frames.Sizes.TotalCount", resourceCulture);
            }
        }

        public static string Mac_Frames_Unicast
        {
            get
            {
                return ResourceManager.GetString("Mac.Frames.Unicast", resourceCulture);
            }
        }

        public static string Mac_Graph_PercentUtilization
        {
            get
            {
                return ResourceManager.GetString("Mac.Graph.PercentUtilization", resourceCulture);
            }
        }

        public static string Mac_Graph_TimeSec
        {
            get
            {
                return ResourceManager.GetString("Mac.Graph.TimeSec", resourceCulture);
            }
        }

        public static string Mac_InputDialog_EditLabel_EnterMacAddress
        {
            get
            {
                return ResourceManager.GetString("Mac.InputDialog.EditLabel.EnterMacAddress", resourceCulture);
            }
        }

        public static string Mac_InputDialog_EditLabel_EnterPacketPauseTime
        {
            get
            {
                return ResourceManager.GetString("Mac.InputDialog.EditLabel.EnterPacketPauseTime", resourceCulture);
            }
        }

        public static string Mac_InputDialog_Title_DestinationMacAddress
        {
            get
            {
                return ResourceManager.GetString("Mac.InputDialog.Title.DestinationMacAddress", resourceCulture);
            }
        }

        public static string Mac_InputDialog_Title_DestinationPacketPauseTime
        {
            get
            {
                return ResourceManager.GetString("Mac.InputDialog.Title.DestinationPacketPauseTime", resourceCulture);
            }
        }

        public static string Mac_MacErrorInjection
        {
            get
            {
                return ResourceManager.GetString("Mac.MacErrorInjection", resourceCulture);
            }
        }

        public static string Mac_SourceMacAddress
        {
            get
            {
                return ResourceManager.GetString("Mac.SourceMacAddress", resourceCulture);
            }
        }

        public static string Mac_Stats_Bandwidth
        {
            get
            {
                return ResourceManager.GetString("Mac.Stats.Bandwidth", resourceCulture);
            }
        }

        public static string Mac_Stats_FrameRate
        {
            get
            {
                return ResourceManager.GetString("Mac.Stats.FrameRate", resourceCulture);
            }
        }

        public static string Mac_Stats_FrameSize
        {
            get
            {
                return ResourceManager.GetString("Mac.Stats.FrameSize", resourceCulture);
            }
        }

        public static string Mac_Stats_RxCount
        {
            get
            {
                return ResourceManager.GetString("Mac.Stats.RxCount", resourceCulture);
            }
        }

        public static string Mac_Stats_RXRate
        {
            get
            {
                return ResourceManager.GetString("Mac.Stats.RXRate", resourceCulture);
            }
        }

        public static string Mac_Stats_Throughput
        {
            get
            {
                return ResourceManager.GetString("Mac.Stats.Throughput", resourceCulture);
            }
        }

        public static string Mac_Stats_TotalRx
        {
            get
            {
                return ResourceManager.GetString("Mac.Stats.TotalRx", resourceCulture);
            }
        }

        public static string Mac_Stats_TotalRxFrameCount
        {
            get
            {
                return ResourceManager.GetString("Mac.Stats.TotalRxFrameCount", resourceCulture);
            }
        }

        public static string Mac_Stats_TotalTx
        {
            get
            {
                return ResourceManager.GetString("Mac.Stats.TotalTx", resourceCulture);
            }
        }

        public static string Mac_Stats_TotalTxFrameCount
        {
            get
            {
                return ResourceManager.GetString("Mac.Stats.TotalTxFrameCount", resourceCulture);
            }
        }

        public static string Mac_Stats_TxCount
        {
            get
            {
                return ResourceManager.GetString("Mac.Stats.TxCount", resourceCulture);
            }
        }

        public static string Mac_Stats_TXRate
        {
            get
            {
                return ResourceManager.GetString("Mac.Stats.TXRate", resourceCulture);
            }
        }

        public static string Mac_Stats_Utilization
        {
            get
            {
                return ResourceManager.GetString("Mac.Stats.Utilization", resourceCulture);
            }
        }

        public static string Mac_Stats_ValidFrameCounts
        {
            get
            {
                return ResourceManager.GetString("Mac.Stats.ValidFrameCounts", resourceCulture);
            }
        }

        public static string Mac_Title_EthernetRx
        {
            get
            {
                return ResourceManager.GetString("Mac.Title.EthernetRx", resourceCulture);
            }
        }

        public static string Mac_Title_EthernetStatistics
        {
            get
            {
                return ResourceManager.GetString("Mac.Title.EthernetStatistics", resourceCulture);
            }
        }

        public static string Mac_Title_EthernetStatisticsRx
        {
            get
            {
                return ResourceManager.GetString("Mac.Title.EthernetStatisticsRx", resourceCulture);
            }
        }

        public static string Mac_Title_EthernetStatisticsTx
        {
            get
            {
                return ResourceManager.GetString("Mac.Title.EthernetStatisticsTx", resourceCulture);
            }
        }

        public static string Mac_Title_EthernetTx
        {
            get
            {
                return ResourceManager.GetString("Mac.Title.EthernetTx", resourceCulture);
            }
        }

        public static string Mac_Title_FlowControl
        {
            get
            {
                return ResourceManager.GetString("Mac.Title.FlowControl", resourceCulture);
            }
        }

        public static string Mac_Title_FTB200_EthernetRx
        {
            get
            {
                return ResourceManager.GetString("Mac.Title.FTB200.EthernetRx", resourceCulture);
            }
        }

        public static string Mac_Title_FTB200_EthernetStatistics
        {
            get
            {
                return ResourceManager.GetString("Mac.Title.FTB200.EthernetStatistics", resourceCulture);
            }
        }

        public static string Mac_Title_FTB200_EthernetTx
        {
            get
            {
                return ResourceManager.GetString("Mac.Title.FTB200.EthernetTx", resourceCulture);
            }
        }

        public static string Mac_Title_FTB200_FlowControl
        {
            get
            {
                return ResourceManager.GetString("Mac.Title.FTB200.FlowControl", resourceCulture);
            }
        }

        public static string Mac_Title_MacRx
        {
            get
            {
                return ResourceManager.GetString("Mac.Title.MacRx", resourceCulture);
            }
        }

        public static string Mac_Title_MacStatistics
        {
            get
            {
                return ResourceManager.GetString("Mac.Title.MacStatistics", resourceCulture);
            }
        }

        public static string Mac_Title_MacTx
        {
            get
            {
                return ResourceManager.GetString("Mac.Title.MacTx", resourceCulture);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager manager = new ResourceManager("Ralsanex.Protocol.A300.Ethernet.Features.Mac.Language.LanguageMac", typeof(LanguageMac).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }
    }
}
