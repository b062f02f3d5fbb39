namespace Ralsanex.Compliance.OTDR
{
    /// <summary>
    /// The OTDR threshold items a template checks and corrects (OtdrThresholdValidator, OtdrThresholdCorrector): each
    /// threshold's applied state, its fail and its warning value, and the span start/end inclusion.
    /// </summary>
    internal enum OtdrThresholdParam
    {
        SpliceLoss,
        SpliceLossFail,
        SpliceLossWarning,
        ConnectorLoss,
        ConnectorLossFail,
        ConnectorLossWarning,
        SplitterLoss,
        SplitterLossFail,
        SplitterLossWarning,
        Reflectance,
        ReflectanceFail,
        ReflectanceWarning,
        FiberSection,
        FiberSectionFail,
        FiberSectionWarning,
        SpanLoss,
        SpanLossFail,
        SpanLossWarning,
        SpanLength,
        SpanLengthFail,
        SpanLengthWarning,
        SpanOrl,
        SpanOrlFail,
        SpanOrlWarning,
        IncludeSpanStart,
        IncludeSpanEnd
    }
}
