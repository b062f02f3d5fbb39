namespace Ralsanex.FastReporter.OltsPlug.Classes.ExcelExport
{
    /// <summary>
    /// Names of the column names of the OLTS tables of an Excel report template, as the Excel report builder (ExcelReports) reads them.
    /// </summary>
    internal static class ExcelColumnName
    {
        internal const string ApplicationName = "ApplicationName";
        internal const string ConnectorLoss = "ConnectorLoss";
        internal const string Direction = "Direction";
        internal const string DuplexLink = "DuplexLink";
        internal const string DuplexLinkWithDetails = "DuplexLinkWithDetails";
        internal const string ExpectedPolarity = "ExpectedPolarity";
        internal const string FiberID = "FiberID";
        internal const string FiberLength = "FiberLength";
        internal const string FiberType = "FiberType";
        internal const string FibersLayout = "FibersLayout";
        internal const string FibersNotEvaluated = "FibersNotEvaluated";
        internal const string FirstConnectorLoss = "FirstConnectorLoss";
        internal const string LastConnectorLoss = "LastConnectorLoss";
        internal const string Link = "Link";
        internal const string LinkWithDetails = "LinkWithDetails";
        internal const string LossAveragePassFailStatus = "LossAveragePassFailStatus";
        internal const string LossBidirFromConfigPassFailStatus = "LossBidirFromConfigPassFailStatus";
        internal const string LossWorstPassFailStatus = "LossWorstPassFailStatus";
        internal const string MaxAttenuation = "MaxAttenuation";
        internal const string MaxLengthLossApply = "MaxLengthLossApply";
        internal const string MaxLinkLength = "MaxLinkLength";
        internal const string MaxLinkLoss = "MaxLinkLoss";
        internal const string MaxLinkLossApply = "MaxLinkLossApply";
        internal const string MaxLoss = "MaxLoss";
        internal const string MeasurementPassFailStatus = "MeasurementPassFailStatus";
        internal const string MinLengthLossApply = "MinLengthLossApply";
        internal const string MinLinkLength = "MinLinkLength";
        internal const string MinLinkLoss = "MinLinkLoss";
        internal const string MinLinkLossApply = "MinLinkLossApply";
        internal const string MinLoss = "MinLoss";
        internal const string Modulation = "Modulation";
        internal const string OLTSLossAB = "OLTSLossAB";
        internal const string OLTSLossBA = "OLTSLossBA";
        internal const string ORLA = "ORLA";
        internal const string ORLAPassFailStatus = "ORLAPassFailStatus";
        internal const string ORLB = "ORLB";
        internal const string ORLBPassFailStatus = "ORLBPassFailStatus";
        internal const string Polarity = "Polarity";
        internal const string RefAB = "RefAB";
        internal const string RefBA = "RefBA";
        internal const string Reference = "Reference";
        internal const string ReferenceAB = "ReferenceAB";
        internal const string ReferenceBA = "ReferenceBA";
        internal const string ReferenceDateTime = "ReferenceDateTime";
        internal const string ReferenceMethod = "ReferenceMethod";
        internal const string ReferenceUnit = "ReferenceUnit";
        internal const string SpliceLoss = "SpliceLoss";
        internal const string Standard = "Standard";
        internal const string TestCord = "TestCord";
        internal const string TestCordToDutLoss = "TestCordToDutLoss";
        internal const string TestCordToTestCordLoss = "TestCordToTestCordLoss";
        internal const string ThresholdType = "ThresholdType";
        internal const string ThresholdsStandardName = "ThresholdsStandardName";
        internal const string ThresholdsStandardPassFailStatusImage = "ThresholdsStandardPassFailStatusImage";
        internal const string Wavelength = "Wavelength";
    }
}
