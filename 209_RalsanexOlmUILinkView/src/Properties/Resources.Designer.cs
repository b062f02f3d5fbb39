// The strongly typed resources of the link view, written from the names its painters and views read: texts named after
// their keys and blank images (Resources.resx beside it).
namespace Ralsanex.Olm.UI.LinkView.Properties
{
    using System.Globalization;
    using System.Resources;

    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Ralsanex.Olm.UI.LinkView.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Connector
        {
            get { return ResourceManager.GetString("Connector", resourceCulture); }
        }

        internal static string Count
        {
            get { return ResourceManager.GetString("Count", resourceCulture); }
        }

        internal static string Diagnostics
        {
            get { return ResourceManager.GetString("Diagnostics", resourceCulture); }
        }

        internal static string ELEMENTTYPE_MICROBEND
        {
            get { return ResourceManager.GetString("ELEMENTTYPE_MICROBEND", resourceCulture); }
        }

        internal static string ElementCannotBeMovedMessage
        {
            get { return ResourceManager.GetString("ElementCannotBeMovedMessage", resourceCulture); }
        }

        internal static string ElementType_Connector
        {
            get { return ResourceManager.GetString("ElementType_Connector", resourceCulture); }
        }

        internal static string ElementType_OutOfRange
        {
            get { return ResourceManager.GetString("ElementType_OutOfRange", resourceCulture); }
        }

        internal static string ElementType_Splice
        {
            get { return ResourceManager.GetString("ElementType_Splice", resourceCulture); }
        }

        internal static string ElementType_Splitter
        {
            get { return ResourceManager.GetString("ElementType_Splitter", resourceCulture); }
        }

        internal static string ElementType_UnbalancedSplitter
        {
            get { return ResourceManager.GetString("ElementType_UnbalancedSplitter", resourceCulture); }
        }

        internal static string ElementType_UnbalancedSplitterTap
        {
            get { return ResourceManager.GetString("ElementType_UnbalancedSplitterTap", resourceCulture); }
        }

        internal static string ElementType_Unknown
        {
            get { return ResourceManager.GetString("ElementType_Unknown", resourceCulture); }
        }

        internal static string EventType_ContinuousFiber
        {
            get { return ResourceManager.GetString("EventType_ContinuousFiber", resourceCulture); }
        }

        internal static string EventType_Coupler
        {
            get { return ResourceManager.GetString("EventType_Coupler", resourceCulture); }
        }

        internal static string EventType_Echo
        {
            get { return ResourceManager.GetString("EventType_Echo", resourceCulture); }
        }

        internal static string EventType_EndOfAnalysis
        {
            get { return ResourceManager.GetString("EventType_EndOfAnalysis", resourceCulture); }
        }

        internal static string EventType_LaunchLevel
        {
            get { return ResourceManager.GetString("EventType_LaunchLevel", resourceCulture); }
        }

        internal static string EventType_Merged
        {
            get { return ResourceManager.GetString("EventType_Merged", resourceCulture); }
        }

        internal static string EventType_NagativeSplice
        {
            get { return ResourceManager.GetString("EventType_NagativeSplice", resourceCulture); }
        }

        internal static string EventType_PositiveSplice
        {
            get { return ResourceManager.GetString("EventType_PositiveSplice", resourceCulture); }
        }

        internal static string EventType_Reflective
        {
            get { return ResourceManager.GetString("EventType_Reflective", resourceCulture); }
        }

        internal static string Fail_Str
        {
            get { return ResourceManager.GetString("Fail_Str", resourceCulture); }
        }

        internal static string Fault
        {
            get { return ResourceManager.GetString("Fault", resourceCulture); }
        }

        internal static string Fibers
        {
            get { return ResourceManager.GetString("Fibers", resourceCulture); }
        }

        internal static string FirstConnector
        {
            get { return ResourceManager.GetString("FirstConnector", resourceCulture); }
        }

        internal static string GlobalStatusHeader
        {
            get { return ResourceManager.GetString("GlobalStatusHeader", resourceCulture); }
        }

        internal static string Group
        {
            get { return ResourceManager.GetString("Group", resourceCulture); }
        }

        internal static string Length
        {
            get { return ResourceManager.GetString("Length", resourceCulture); }
        }

        internal static string Link_Loss
        {
            get { return ResourceManager.GetString("Link_Loss", resourceCulture); }
        }

        internal static string Link_ORL
        {
            get { return ResourceManager.GetString("Link_ORL", resourceCulture); }
        }

        internal static string Loss
        {
            get { return ResourceManager.GetString("Loss", resourceCulture); }
        }

        internal static string MatchByNumber
        {
            get { return ResourceManager.GetString("MatchByNumber", resourceCulture); }
        }

        internal static string Measurements
        {
            get { return ResourceManager.GetString("Measurements", resourceCulture); }
        }

        internal static string OLM
        {
            get { return ResourceManager.GetString("OLM", resourceCulture); }
        }

        internal static string OTDR_FiberThresholdsAnamoly
        {
            get { return ResourceManager.GetString("OTDR_FiberThresholdsAnamoly", resourceCulture); }
        }

        internal static string OTDR_OccurenceAnamoly
        {
            get { return ResourceManager.GetString("OTDR_OccurenceAnamoly", resourceCulture); }
        }

        internal static string OTDR_SameTypeAnamoly
        {
            get { return ResourceManager.GetString("OTDR_SameTypeAnamoly", resourceCulture); }
        }

        internal static string OTDR_SpanBAnamoly
        {
            get { return ResourceManager.GetString("OTDR_SpanBAnamoly", resourceCulture); }
        }

        internal static string OTDR_StatusAnamoly
        {
            get { return ResourceManager.GetString("OTDR_StatusAnamoly", resourceCulture); }
        }

        internal static string Pass_Str
        {
            get { return ResourceManager.GetString("Pass_Str", resourceCulture); }
        }

        internal static string Position
        {
            get { return ResourceManager.GetString("Position", resourceCulture); }
        }

        internal static string PowerMeter
        {
            get { return ResourceManager.GetString("PowerMeter", resourceCulture); }
        }

        internal static string Reflectance
        {
            get { return ResourceManager.GetString("Reflectance", resourceCulture); }
        }

        internal static string Switch
        {
            get { return ResourceManager.GetString("Switch", resourceCulture); }
        }

        internal static string Type
        {
            get { return ResourceManager.GetString("Type", resourceCulture); }
        }

        internal static string Unknown_Str
        {
            get { return ResourceManager.GetString("Unknown_Str", resourceCulture); }
        }

        internal static string Virtual
        {
            get { return ResourceManager.GetString("Virtual", resourceCulture); }
        }

        internal static string Warning_Str
        {
            get { return ResourceManager.GetString("Warning_Str", resourceCulture); }
        }

        internal static string Wavelengths
        {
            get { return ResourceManager.GetString("Wavelengths", resourceCulture); }
        }

        internal static string nm
        {
            get { return ResourceManager.GetString("nm", resourceCulture); }
        }

        internal static System.Drawing.Bitmap BACKGROUND_FAIL
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BACKGROUND_FAIL", resourceCulture); }
        }

        internal static System.Drawing.Bitmap BACKGROUND_FAIL_Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BACKGROUND_FAIL_Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap BACKGROUND_NOT_SPECIFIED
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BACKGROUND_NOT_SPECIFIED", resourceCulture); }
        }

        internal static System.Drawing.Bitmap BACKGROUND_NOT_SPECIFIED_Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BACKGROUND_NOT_SPECIFIED_Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap BACKGROUND_PASS
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BACKGROUND_PASS", resourceCulture); }
        }

        internal static System.Drawing.Bitmap BACKGROUND_PASS_Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BACKGROUND_PASS_Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap BACKGROUND_UNKNOWN
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BACKGROUND_UNKNOWN", resourceCulture); }
        }

        internal static System.Drawing.Bitmap BACKGROUND_UNKNOWN_Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BACKGROUND_UNKNOWN_Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap BACKGROUND_Warning_Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BACKGROUND_Warning_Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap BK_Splitter_32
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BK_Splitter_32", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Diagnosed
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Diagnosed", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Diagnosed__Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Diagnosed__Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Fail
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Fail", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Fail___Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Fail___Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Fault_Cable
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Fault_Cable", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Fault_Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Fault_Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Fiber_LoopEnd
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Fiber_LoopEnd", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Fiber_LoopMiddle
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Fiber_LoopMiddle", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Fiber_LoopStart
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Fiber_LoopStart", resourceCulture); }
        }

        internal static System.Drawing.Bitmap GlobalResultFail
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("GlobalResultFail", resourceCulture); }
        }

        internal static System.Drawing.Bitmap GlobalResultPass
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("GlobalResultPass", resourceCulture); }
        }

        internal static System.Drawing.Bitmap LeftArrow
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("LeftArrow", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Loop_Fail
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Loop_Fail", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Loop_Success
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Loop_Success", resourceCulture); }
        }

        internal static System.Drawing.Bitmap OTDR_SpanStart
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OTDR_SpanStart", resourceCulture); }
        }

        internal static System.Drawing.Bitmap OTDR_SpanStop
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OTDR_SpanStop", resourceCulture); }
        }

        internal static System.Drawing.Bitmap OTDR_Type_ContinuousFiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OTDR_Type_ContinuousFiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap OTDR_Type_ContinuousFiber_Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OTDR_Type_ContinuousFiber_Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap OTDR_Type_Coupler
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OTDR_Type_Coupler", resourceCulture); }
        }

        internal static System.Drawing.Bitmap OTDR_Type_Coupler_Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OTDR_Type_Coupler_Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap OTDR_Type_Echo
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OTDR_Type_Echo", resourceCulture); }
        }

        internal static System.Drawing.Bitmap OTDR_Type_Echo_Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OTDR_Type_Echo_Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap OTDR_Type_EndOfAnalysis
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OTDR_Type_EndOfAnalysis", resourceCulture); }
        }

        internal static System.Drawing.Bitmap OTDR_Type_EndOfAnalysis_Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OTDR_Type_EndOfAnalysis_Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap OTDR_Type_LaunchLevel
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OTDR_Type_LaunchLevel", resourceCulture); }
        }

        internal static System.Drawing.Bitmap OTDR_Type_LaunchLevel_Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OTDR_Type_LaunchLevel_Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap OTDR_Type_MergeEvent
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OTDR_Type_MergeEvent", resourceCulture); }
        }

        internal static System.Drawing.Bitmap OTDR_Type_MergeEvent_Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OTDR_Type_MergeEvent_Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap OTDR_Type_NegativeSplice
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OTDR_Type_NegativeSplice", resourceCulture); }
        }

        internal static System.Drawing.Bitmap OTDR_Type_NegativeSplice_Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OTDR_Type_NegativeSplice_Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap OTDR_Type_PositiveSplice
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OTDR_Type_PositiveSplice", resourceCulture); }
        }

        internal static System.Drawing.Bitmap OTDR_Type_PositiveSplice_Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OTDR_Type_PositiveSplice_Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap OTDR_Type_PossibleEcho
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OTDR_Type_PossibleEcho", resourceCulture); }
        }

        internal static System.Drawing.Bitmap OTDR_Type_PossibleEcho_Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OTDR_Type_PossibleEcho_Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap OTDR_Type_Reflective
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OTDR_Type_Reflective", resourceCulture); }
        }

        internal static System.Drawing.Bitmap OTDR_Type_Reflective_Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OTDR_Type_Reflective_Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap OTDR_Type_UnknownEvent
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OTDR_Type_UnknownEvent", resourceCulture); }
        }

        internal static System.Drawing.Bitmap OTDR_Type_UnknownEvent_Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OTDR_Type_UnknownEvent_Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap POSITION_AB
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("POSITION_AB", resourceCulture); }
        }

        internal static System.Drawing.Bitmap POSITION_AB___Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("POSITION_AB___Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap PositionA
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("PositionA", resourceCulture); }
        }

        internal static System.Drawing.Bitmap PositionA___Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("PositionA___Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap PositionB
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("PositionB", resourceCulture); }
        }

        internal static System.Drawing.Bitmap PositionB_Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("PositionB_Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap RightArrow
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("RightArrow", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Success
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Success", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Success___Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Success___Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Switch_Cable
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Switch_Cable", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Switch_Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Switch_Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_2N_SPLITTER
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_2N_SPLITTER", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_2N_SPLITTER_REVERTED
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_2N_SPLITTER_REVERTED", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_2N_SPLITTER___Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_2N_SPLITTER___Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_2N_SPLITTER___Fiber_REVERTED
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_2N_SPLITTER___Fiber_REVERTED", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_COMBINER
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_COMBINER", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_COMBINER_CENTER
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_COMBINER_CENTER", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_COMBINER_CENTER_REVERTED
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_COMBINER_CENTER_REVERTED", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_COMBINER_CENTER___Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_COMBINER_CENTER___Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_COMBINER_CENTER___Fiber_REVERTED
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_COMBINER_CENTER___Fiber_REVERTED", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_COMBINER_LEFT
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_COMBINER_LEFT", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_COMBINER_LEFT_REVERTED
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_COMBINER_LEFT_REVERTED", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_COMBINER_LEFT___Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_COMBINER_LEFT___Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_COMBINER_LEFT___Fiber_REVERTED
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_COMBINER_LEFT___Fiber_REVERTED", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_COMBINER_REVERTED
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_COMBINER_REVERTED", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_COMBINER_RIGHT
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_COMBINER_RIGHT", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_COMBINER_RIGHT_REVERTED
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_COMBINER_RIGHT_REVERTED", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_COMBINER_RIGHT___Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_COMBINER_RIGHT___Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_COMBINER_RIGHT___Fiber_REVERTED
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_COMBINER_RIGHT___Fiber_REVERTED", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_COMBINER___Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_COMBINER___Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_COMBINER___Fiber_REVERTED
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_COMBINER___Fiber_REVERTED", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_CONNECTOR
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_CONNECTOR", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_CONNECTOR_CENTER
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_CONNECTOR_CENTER", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_CONNECTOR_FIRST
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_CONNECTOR_FIRST", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_CONNECTOR_FIRST_LEFT
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_CONNECTOR_FIRST_LEFT", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_CONNECTOR_FIRST_LEFT___Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_CONNECTOR_FIRST_LEFT___Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_CONNECTOR_FIRST___Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_CONNECTOR_FIRST___Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_CONNECTOR_Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_CONNECTOR_Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_CONNECTOR_LEFT
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_CONNECTOR_LEFT", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_CONNECTOR_LEFT___Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_CONNECTOR_LEFT___Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_CONNECTOR_RIGHT
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_CONNECTOR_RIGHT", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_CONNECTOR_RIGHT___Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_CONNECTOR_RIGHT___Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_COUPLER_CENTER
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_COUPLER_CENTER", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_COUPLER_Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_COUPLER_Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_ENDOFFIBER
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_ENDOFFIBER", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_ENDOFFIBER_RIGHT
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_ENDOFFIBER_RIGHT", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_ENDOFFIBER_RIGHT___Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_ENDOFFIBER_RIGHT___Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_ENDOFFIBER___Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_ENDOFFIBER___Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_MACROBEND
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_MACROBEND", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_MACROBEND___Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_MACROBEND___Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_MULTIPLE_ELEMENT
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_MULTIPLE_ELEMENT", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_MULTIPLE_ELEMENT___Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_MULTIPLE_ELEMENT___Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_OUT_OF_RANGE_RIGHT
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_OUT_OF_RANGE_RIGHT", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_OUT_OF_RANGE_RIGHT___Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_OUT_OF_RANGE_RIGHT___Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_OVERLAY_UNKNOWN
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_OVERLAY_UNKNOWN", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_OVERLAY_UNKNOWN___Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_OVERLAY_UNKNOWN___Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_SPLICE
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_SPLICE", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_SPLICE_CENTER
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_SPLICE_CENTER", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_SPLICE_CENTER___Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_SPLICE_CENTER___Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_SPLICE_Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_SPLICE_Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_SPLICE_LEFT
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_SPLICE_LEFT", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_SPLICE_LEFT___Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_SPLICE_LEFT___Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_SPLICE_RIGHT
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_SPLICE_RIGHT", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_SPLICE_RIGHT___Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_SPLICE_RIGHT___Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_UNBALANCED_SPLITTER_NONE_SPLITTER
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_UNBALANCED_SPLITTER_NONE_SPLITTER", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_UNBALANCED_SPLITTER_NONE_SPLITTER_FIBER
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_UNBALANCED_SPLITTER_NONE_SPLITTER_FIBER", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_UNBALANCED_SPLITTER_TAP
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_UNBALANCED_SPLITTER_TAP", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_UNBALANCED_SPLITTER_TAP_FIBER
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_UNBALANCED_SPLITTER_TAP_FIBER", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_UNBALANCED_SPLITTER_THRU
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_UNBALANCED_SPLITTER_THRU", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_UNBALANCED_SPLITTER_THRU_FIBER
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_UNBALANCED_SPLITTER_THRU_FIBER", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_UNKNOWN_ELEMENT
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_UNKNOWN_ELEMENT", resourceCulture); }
        }

        internal static System.Drawing.Bitmap TYPE_UNKNOWN_ELEMENT___Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("TYPE_UNKNOWN_ELEMENT___Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Warning___Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Warning___Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap ZORDER
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ZORDER", resourceCulture); }
        }

        internal static System.Drawing.Bitmap ZORDER_GreaterThan10
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ZORDER_GreaterThan10", resourceCulture); }
        }

        internal static System.Drawing.Bitmap ZORDER_GreaterThan10_Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ZORDER_GreaterThan10_Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap ZORDER_GreaterThan10_Missing
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ZORDER_GreaterThan10_Missing", resourceCulture); }
        }

        internal static System.Drawing.Bitmap ZORDER_GreaterThan10_Missing_Fiber
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ZORDER_GreaterThan10_Missing_Fiber", resourceCulture); }
        }

        internal static System.Drawing.Bitmap ZORDER_LessThan10_Missing
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ZORDER_LessThan10_Missing", resourceCulture); }
        }
    }
}
