namespace Ralsanex.Protocol.Client.SonetSdh
{
    // Declared nowhere; the layout organizer of the pages that show both directions (SonetSdhLayoutOrganizer), which
    // also serves the layout parameters of the pages it holds the members of (trace labels, performance monitoring
    // layer buttons, zoom-in boxes, overhead, pointer adjust, APS and injection layers).
    public interface ISonetSdhLayoutOrganizerBoth : ISonetSdhLayoutOrganizer, ITraceLabelTxRxLayoutParam,
        ISectionRsPerformanceMonitoringLayerButtonLayoutParam, ILineMsPerformanceMonitoringLayerButtonLayoutParam,
        IHopPerformanceMonitoringLayerButtonLayoutParam, ILopPerformanceMonitoringLayerButtonLayoutParam,
        IHopAlarmsErrorsZoomInBoxLayoutParam, ILopAlarmsErrorsZoomInBoxLayoutParam, IOhSonetSdhControlRxLayoutParam,
        IOhSonetSdhControlTxLayoutParam, IPointerAdjustLayoutParam, IApsViewRxLayoutParam, IApsViewTxLayoutParam,
        ISonetSdhModeRxLayoutParam, ISonetSdhModeTxLayoutParam
    {
    }
}
