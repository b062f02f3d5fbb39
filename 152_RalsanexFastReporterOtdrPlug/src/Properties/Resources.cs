// The OTDR plug-in's resources (Ralsanex.FastReporter.OtdrPlug.Properties.Resources) that its files read, not in the
// tree: written from their callers, strings a short plain text that the key names and images blank placeholders, in
// Resources.resx beside it.
namespace Ralsanex.FastReporter.OtdrPlug.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager =>
            resourceMan ??= new ResourceManager("Ralsanex.FastReporter.OtdrPlug.Properties.Resources", typeof(Resources).Assembly);

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap add => (Bitmap)ResourceManager.GetObject("add", Culture);
        internal static Bitmap All_4_marker => (Bitmap)ResourceManager.GetObject("All_4_marker", Culture);
        internal static Bitmap Bidir => (Bitmap)ResourceManager.GetObject("Bidir", Culture);
        internal static Bitmap BringMarkers => (Bitmap)ResourceManager.GetObject("BringMarkers", Culture);
        internal static Bitmap BringMarkers_Normal => (Bitmap)ResourceManager.GetObject("BringMarkers_Normal", Culture);
        internal static Bitmap btniolmAnalyze => (Bitmap)ResourceManager.GetObject("btniolmAnalyze", Culture);
        internal static Bitmap ButtonAdd2Other_Image => (Bitmap)ResourceManager.GetObject("ButtonAdd2Other_Image", Culture);
        internal static Bitmap ButtonAllMarker_Image => (Bitmap)ResourceManager.GetObject("ButtonAllMarker_Image", Culture);
        internal static Bitmap ButtonAnalyze_Image => (Bitmap)ResourceManager.GetObject("ButtonAnalyze_Image", Culture);
        internal static Bitmap ButtonEventProperties_Image => (Bitmap)ResourceManager.GetObject("ButtonEventProperties_Image", Culture);
        internal static Bitmap ButtonGraphicView_Image => (Bitmap)ResourceManager.GetObject("ButtonGraphicView_Image", Culture);
        internal static Icon ButtonGraphicViewDisabled_Image => (Icon)ResourceManager.GetObject("ButtonGraphicViewDisabled_Image", Culture);
        internal static Icon ButtonGraphicViewEnabled_Image => (Icon)ResourceManager.GetObject("ButtonGraphicViewEnabled_Image", Culture);
        internal static Icon ButtonLinearViewDisabled_Image => (Icon)ResourceManager.GetObject("ButtonLinearViewDisabled_Image", Culture);
        internal static Icon ButtonLinearViewEnabled_Image => (Icon)ResourceManager.GetObject("ButtonLinearViewEnabled_Image", Culture);
        internal static Bitmap ButtonLinearViewEnabled_Image1 => (Bitmap)ResourceManager.GetObject("ButtonLinearViewEnabled_Image1", Culture);
        internal static Bitmap ButtonLock_aA_Image => (Bitmap)ResourceManager.GetObject("ButtonLock_aA_Image", Culture);
        internal static Bitmap ButtonLock_Bb_Image => (Bitmap)ResourceManager.GetObject("ButtonLock_Bb_Image", Culture);
        internal static Bitmap ButtonLock_Image => (Bitmap)ResourceManager.GetObject("ButtonLock_Image", Culture);
        internal static Bitmap ButtonMarkerA_Image => (Bitmap)ResourceManager.GetObject("ButtonMarkerA_Image", Culture);
        internal static Bitmap ButtonMarkerFromFile => (Bitmap)ResourceManager.GetObject("ButtonMarkerFromFile", Culture);
        internal static Bitmap ButtonMarkerFromFile_Image => (Bitmap)ResourceManager.GetObject("ButtonMarkerFromFile_Image", Culture);
        internal static Bitmap ButtonModifyMarkers_Image => (Bitmap)ResourceManager.GetObject("ButtonModifyMarkers_Image", Culture);
        internal static Bitmap ButtonSelectEventFromFile_Image => (Bitmap)ResourceManager.GetObject("ButtonSelectEventFromFile_Image", Culture);
        internal static Bitmap ButtonSpanEnd_Image => (Bitmap)ResourceManager.GetObject("ButtonSpanEnd_Image", Culture);
        internal static Bitmap ButtonSpanStart_Image => (Bitmap)ResourceManager.GetObject("ButtonSpanStart_Image", Culture);
        internal static Bitmap ButtonZoom100_Image => (Bitmap)ResourceManager.GetObject("ButtonZoom100_Image", Culture);
        internal static Bitmap ButtonZoomFromFile_Image => (Bitmap)ResourceManager.GetObject("ButtonZoomFromFile_Image", Culture);
        internal static Bitmap ButtonZoomHorizontal_Image => (Bitmap)ResourceManager.GetObject("ButtonZoomHorizontal_Image", Culture);
        internal static Bitmap ButtonZoomHorizontalVertical_Image => (Bitmap)ResourceManager.GetObject("ButtonZoomHorizontalVertical_Image", Culture);
        internal static Bitmap ButtonZoomVertical_Image => (Bitmap)ResourceManager.GetObject("ButtonZoomVertical_Image", Culture);
        internal static Bitmap ClosedHand1 => (Bitmap)ResourceManager.GetObject("ClosedHand1", Culture);
        internal static Bitmap ContinuousFiber_Image => (Bitmap)ResourceManager.GetObject("ContinuousFiber_Image", Culture);
        internal static Bitmap Coupler_Image => (Bitmap)ResourceManager.GetObject("Coupler_Image", Culture);
        internal static Bitmap Decrease_YSpacing_Image => (Bitmap)ResourceManager.GetObject("Decrease_YSpacing_Image", Culture);
        internal static Bitmap Del => (Bitmap)ResourceManager.GetObject("Del", Culture);
        internal static Bitmap Delete => (Bitmap)ResourceManager.GetObject("Delete", Culture);
        internal static string DisplayMessageForBDRCannotAddEvent => ResourceManager.GetString("DisplayMessageForBDRCannotAddEvent", Culture);
        internal static Bitmap Echo_Image => (Bitmap)ResourceManager.GetObject("Echo_Image", Culture);
        internal static Bitmap EditCursor => (Bitmap)ResourceManager.GetObject("EditCursor", Culture);
        internal static Bitmap EndOfAnalysis_Image => (Bitmap)ResourceManager.GetObject("EndOfAnalysis_Image", Culture);
        internal static Bitmap Export_Otdr_Unidir_File => (Bitmap)ResourceManager.GetObject("Export_Otdr_Unidir_File", Culture);
        internal static Bitmap ExportImport => (Bitmap)ResourceManager.GetObject("ExportImport", Culture);
        internal static Bitmap Fail_Glossy_32 => (Bitmap)ResourceManager.GetObject("Fail_Glossy_32", Culture);
        internal static Bitmap Fail_Image => (Bitmap)ResourceManager.GetObject("Fail_Image", Culture);
        internal static Bitmap FiberSection_Image => (Bitmap)ResourceManager.GetObject("FiberSection_Image", Culture);
        internal static Bitmap Horizontal_15 => (Bitmap)ResourceManager.GetObject("Horizontal_15", Culture);
        internal static Bitmap HorizontalVertical_15 => (Bitmap)ResourceManager.GetObject("HorizontalVertical_15", Culture);
        internal static Bitmap Image_Splitter => (Bitmap)ResourceManager.GetObject("Image_Splitter", Culture);
        internal static Bitmap Increase_YSpacing_Image => (Bitmap)ResourceManager.GetObject("Increase_YSpacing_Image", Culture);
        internal static Bitmap IOR_by_Distance => (Bitmap)ResourceManager.GetObject("IOR_by_Distance", Culture);
        internal static Size JobValidatorControlCheckBoxLabelSize1 => (Size)ResourceManager.GetObject("JobValidatorControlCheckBoxLabelSize1", Culture);
        internal static Size JobValidatorControlCheckBoxLabelSize2 => (Size)ResourceManager.GetObject("JobValidatorControlCheckBoxLabelSize2", Culture);
        internal static Size JobValidatorControlCheckBoxLabelSize3 => (Size)ResourceManager.GetObject("JobValidatorControlCheckBoxLabelSize3", Culture);
        internal static Size JobValidatorWavelengthCheckBoxLabelControlSize => (Size)ResourceManager.GetObject("JobValidatorWavelengthCheckBoxLabelControlSize", Culture);
        internal static Size JobValidatorWavelengthSize => (Size)ResourceManager.GetObject("JobValidatorWavelengthSize", Culture);
        internal static Bitmap LaunchLevel_Image => (Bitmap)ResourceManager.GetObject("LaunchLevel_Image", Culture);
        internal static Point lblDynamicSpanLossThreshold1Location => (Point)ResourceManager.GetObject("lblDynamicSpanLossThreshold1Location", Culture);
        internal static Bitmap Link1 => (Bitmap)ResourceManager.GetObject("Link1", Culture);
        internal static Bitmap Link2 => (Bitmap)ResourceManager.GetObject("Link2", Culture);
        internal static Bitmap Lock => (Bitmap)ResourceManager.GetObject("Lock", Culture);
        internal static Bitmap Lock_aA => (Bitmap)ResourceManager.GetObject("Lock_aA", Culture);
        internal static Bitmap Lock_Bb => (Bitmap)ResourceManager.GetObject("Lock_Bb", Culture);
        internal static Bitmap LoopbackBidir => (Bitmap)ResourceManager.GetObject("LoopbackBidir", Culture);
        internal static Bitmap LoopbackUnidir => (Bitmap)ResourceManager.GetObject("LoopbackUnidir", Culture);
        internal static Bitmap Macrobend_Image => (Bitmap)ResourceManager.GetObject("Macrobend_Image", Culture);
        internal static string Marker => ResourceManager.GetString("Marker", Culture);
        internal static Bitmap MarkerA => (Bitmap)ResourceManager.GetObject("MarkerA", Culture);
        internal static Bitmap Measurements => (Bitmap)ResourceManager.GetObject("Measurements", Culture);
        internal static Bitmap MeasurementsWindow => (Bitmap)ResourceManager.GetObject("MeasurementsWindow", Culture);
        internal static string Menu_Text_MarkersFromFile => ResourceManager.GetString("Menu_Text_MarkersFromFile", Culture);
        internal static string Message_JobValidatorOTDREventModifiedValidation => ResourceManager.GetString("Message_JobValidatorOTDREventModifiedValidation", Culture);
        internal static Bitmap ModifyMarkers => (Bitmap)ResourceManager.GetObject("ModifyMarkers", Culture);
        internal static Bitmap NonReflectiveFault_Image => (Bitmap)ResourceManager.GetObject("NonReflectiveFault_Image", Culture);
        internal static Bitmap OTDR_Type_ContinuousFiber_Image => (Bitmap)ResourceManager.GetObject("OTDR_Type_ContinuousFiber_Image", Culture);
        internal static Bitmap OTDR_Type_Coupler_Image => (Bitmap)ResourceManager.GetObject("OTDR_Type_Coupler_Image", Culture);
        internal static Bitmap OTDR_Type_Echo_Image => (Bitmap)ResourceManager.GetObject("OTDR_Type_Echo_Image", Culture);
        internal static Bitmap OTDR_Type_EndOfAnalysis_Image => (Bitmap)ResourceManager.GetObject("OTDR_Type_EndOfAnalysis_Image", Culture);
        internal static Bitmap OTDR_Type_LaunchLevel_Image => (Bitmap)ResourceManager.GetObject("OTDR_Type_LaunchLevel_Image", Culture);
        internal static Bitmap OTDR_Type_MergeEvent_Image => (Bitmap)ResourceManager.GetObject("OTDR_Type_MergeEvent_Image", Culture);
        internal static Bitmap OTDR_Type_NegativeSplice_Image => (Bitmap)ResourceManager.GetObject("OTDR_Type_NegativeSplice_Image", Culture);
        internal static Bitmap OTDR_Type_PositiveSplice_Image => (Bitmap)ResourceManager.GetObject("OTDR_Type_PositiveSplice_Image", Culture);
        internal static Bitmap OTDR_Type_Reflective_Image => (Bitmap)ResourceManager.GetObject("OTDR_Type_Reflective_Image", Culture);
        internal static Bitmap OTDRImage => (Bitmap)ResourceManager.GetObject("OTDRImage", Culture);
        internal static Bitmap OTDRReport => (Bitmap)ResourceManager.GetObject("OTDRReport", Culture);
        internal static string OtdrTable => ResourceManager.GetString("OtdrTable", Culture);
        internal static Bitmap Pass_Glossy_32 => (Bitmap)ResourceManager.GetObject("Pass_Glossy_32", Culture);
        internal static Bitmap pass_Image => (Bitmap)ResourceManager.GetObject("pass_Image", Culture);
        internal static Bitmap PositiveFault_Image => (Bitmap)ResourceManager.GetObject("PositiveFault_Image", Culture);
        internal static Bitmap Previous_zoom => (Bitmap)ResourceManager.GetObject("Previous_zoom", Culture);
        internal static Bitmap Previous_zoom_15 => (Bitmap)ResourceManager.GetObject("Previous_zoom_15", Culture);
        internal static Bitmap reference_as_template => (Bitmap)ResourceManager.GetObject("reference_as_template", Culture);
        internal static Bitmap ReflectiveFault_Image => (Bitmap)ResourceManager.GetObject("ReflectiveFault_Image", Culture);
        internal static Bitmap ReflectiveFaultEcho_Image => (Bitmap)ResourceManager.GetObject("ReflectiveFaultEcho_Image", Culture);
        internal static Bitmap Remove_YSpacing_Image => (Bitmap)ResourceManager.GetObject("Remove_YSpacing_Image", Culture);
        internal static Bitmap Ribbon_Change_Event_Type => (Bitmap)ResourceManager.GetObject("Ribbon_Change_Event_Type", Culture);
        internal static Bitmap Ribbon_event => (Bitmap)ResourceManager.GetObject("Ribbon_event", Culture);
        internal static Bitmap Ribbon_Export_32___Small1 => (Bitmap)ResourceManager.GetObject("Ribbon_Export_32___Small1", Culture);
        internal static Bitmap Ribbon_Import_32___Small1 => (Bitmap)ResourceManager.GetObject("Ribbon_Import_32___Small1", Culture);
        internal static Bitmap Ribbon_VirtualBdr => (Bitmap)ResourceManager.GetObject("Ribbon_VirtualBdr", Culture);
        internal static Bitmap Settings => (Bitmap)ResourceManager.GetObject("Settings", Culture);
        internal static Bitmap ShowHide => (Bitmap)ResourceManager.GetObject("ShowHide", Culture);
        internal static string ShowManualZone => ResourceManager.GetString("ShowManualZone", Culture);
        internal static Bitmap span_distance => (Bitmap)ResourceManager.GetObject("span_distance", Culture);
        internal static Bitmap SpanEnd_16 => (Bitmap)ResourceManager.GetObject("SpanEnd_16", Culture);
        internal static Bitmap SpanStart_16 => (Bitmap)ResourceManager.GetObject("SpanStart_16", Culture);
        internal static Bitmap SpanStartEnd_16 => (Bitmap)ResourceManager.GetObject("SpanStartEnd_16", Culture);
        internal static Bitmap SplitHorizontal => (Bitmap)ResourceManager.GetObject("SplitHorizontal", Culture);
        internal static Bitmap template => (Bitmap)ResourceManager.GetObject("template", Culture);
        internal static Size ThresholdTab_DefaultButtonSize => (Size)ResourceManager.GetObject("ThresholdTab_DefaultButtonSize", Culture);
        internal static Bitmap Tool_25 => (Bitmap)ResourceManager.GetObject("Tool_25", Culture);
        internal static string TooltipText_ClickToSelectGraphicView => ResourceManager.GetString("TooltipText_ClickToSelectGraphicView", Culture);
        internal static string TooltipText_ClickToSelectLinearView => ResourceManager.GetString("TooltipText_ClickToSelectLinearView", Culture);
        internal static Bitmap Vertical_15 => (Bitmap)ResourceManager.GetObject("Vertical_15", Culture);
        internal static Bitmap View => (Bitmap)ResourceManager.GetObject("View", Culture);
        internal static Icon Warning_32 => (Icon)ResourceManager.GetObject("Warning_32", Culture);
        internal static Bitmap Warning_Image => (Bitmap)ResourceManager.GetObject("Warning_Image", Culture);
        internal static Bitmap YSpaceBlack => (Bitmap)ResourceManager.GetObject("YSpaceBlack", Culture);
        internal static Bitmap YSpaceRed_48 => (Bitmap)ResourceManager.GetObject("YSpaceRed_48", Culture);
        internal static Bitmap Zoom => (Bitmap)ResourceManager.GetObject("Zoom", Culture);
        internal static Bitmap ZoomNormal_15 => (Bitmap)ResourceManager.GetObject("ZoomNormal_15", Culture);
        internal static Bitmap ZoomOnEventReflectance => (Bitmap)ResourceManager.GetObject("ZoomOnEventReflectance", Culture);
        internal static Bitmap ZoomOnEventSplice => (Bitmap)ResourceManager.GetObject("ZoomOnEventSplice", Culture);
    }
}
