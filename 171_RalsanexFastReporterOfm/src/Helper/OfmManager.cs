namespace Ralsanex.FastReporter.Ofm.Helper
{
    /// <summary>
    /// Names of the OFM tables of a report template's data set and of their columns, as the Excel report engine (159,
    /// DataTableDetails) declares them: the general information is the "Identification" table, the custom identifiers
    /// the "CustomIdentifiers" table.
    /// </summary>
    internal static class OfmManager
    {
        internal const string DataTableCustomIdentifiersColumnNameIdentifier1Name = "Identifier1Name";
        internal const string DataTableCustomIdentifiersColumnNameIdentifier1Value = "Identifier1Value";
        internal const string DataTableCustomIdentifiersColumnNameIdentifier2Name = "Identifier2Name";
        internal const string DataTableCustomIdentifiersColumnNameIdentifier2Value = "Identifier2Value";
        internal const string DataTableCustomIdentifiersName = "CustomIdentifiers";
        internal const string DataTableGeneralInformationColumnNameCABLEID = "CableID";
        internal const string DataTableGeneralInformationColumnNameComments = "Comments";
        internal const string DataTableGeneralInformationColumnNameCompany = "Company";
        internal const string DataTableGeneralInformationColumnNameCustomer = "Customer";
        internal const string DataTableGeneralInformationColumnNameDirection = "Direction";
        internal const string DataTableGeneralInformationColumnNameFileName = "FileName";
        internal const string DataTableGeneralInformationColumnNameFileType = "FileType";
        internal const string DataTableGeneralInformationColumnNameGeneratedOn = "GeneratedOn";
        internal const string DataTableGeneralInformationColumnNameIdentifiers = "Identifiers";
        internal const string DataTableGeneralInformationColumnNameIndentifiers = "Indentifiers";
        internal const string DataTableGeneralInformationColumnNameJobID = "JobID";
        internal const string DataTableGeneralInformationColumnNameLocationA = "LocationA";
        internal const string DataTableGeneralInformationColumnNameLocationAUnitModel = "LocationAUnitModel";
        internal const string DataTableGeneralInformationColumnNameLocationAUnitSerialNumber = "LocationAUnitSerialNumber";
        internal const string DataTableGeneralInformationColumnNameLocationB = "LocationB";
        internal const string DataTableGeneralInformationColumnNameMeasurementPassFailStatus = "MeasurementPassFailStatus";
        internal const string DataTableGeneralInformationColumnNameMeasurementType = "MeasurementType";
        internal const string DataTableGeneralInformationColumnNameOperatorA = "OperatorA";
        internal const string DataTableGeneralInformationColumnNameOperatorB = "OperatorB";
        internal const string DataTableGeneralInformationColumnNameTestDate = "TestDate";
        internal const string DataTableGeneralInformationColumnNameTestTime = "TestTime";
        internal const string DataTableGeneralInformationColumnNameTestype = "TestType";
        internal const string DataTableGeneralInformationName = "Identification";
        internal const string DataTableOfmElementTableColumnNameDirection = "Direction";
        internal const string DataTableOfmElementTableColumnNameElementDiagnostics = "ElementDiagnostics";
        internal const string DataTableOfmElementTableColumnNameElementModifiedByUser = "ElementModifiedByUser";
        internal const string DataTableOfmElementTableColumnNameElementNumber = "ElementNumber";
        internal const string DataTableOfmElementTableColumnNameElementPassFail = "ElementPassFail";
        internal const string DataTableOfmElementTableColumnNameElementPassFailImage = "ElementPassFailImage";
        internal const string DataTableOfmElementTableColumnNameLoss = "Loss";
        internal const string DataTableOfmElementTableColumnNameLossPassFail = "LossPassFail";
        internal const string DataTableOfmElementTableColumnNamePosition = "Position";
        internal const string DataTableOfmElementTableColumnNameReflectance = "Reflectance";
        internal const string DataTableOfmElementTableColumnNameReflectancePassFail = "ReflectancePassFail";
        internal const string DataTableOfmElementTableColumnNameSpanStatus = "SpanStatus";
        internal const string DataTableOfmElementTableColumnNameType = "Type";
        internal const string DataTableOfmElementTableColumnNameWavelength = "Wavelength";
        internal const string DataTableOfmElementTableName = "OFMElementsTable";
        internal const string DataTableOfmGraphName = "OFMGraph";
        internal const string DataTableOfmPowerTableColumnNamePower = "Power";
        internal const string DataTableOfmPowerTableColumnNamePowerPassFail = "PowerPassFail";
        internal const string DataTableOfmPowerTableColumnNameWavelength = "Wavelength";
        internal const string DataTableOfmPowerTableColumnNameWavelengthWithPowerStandards = "WavelengthWithPowerStandards";
        internal const string DataTableOfmPowerTableName = "OFMPowerTable";
        internal const string DataTableOfmPowerThresholdsColumnNameMaxPower = "MaxPower";
        internal const string DataTableOfmPowerThresholdsColumnNameMaxPowerApply = "MaxPowerApply";
        internal const string DataTableOfmPowerThresholdsColumnNameMinPower = "MinPower";
        internal const string DataTableOfmPowerThresholdsColumnNameMinPowerApply = "MinPowerApply";
        internal const string DataTableOfmPowerThresholdsColumnNameWavelength = "Wavelength";
        internal const string DataTableOfmPowerThresholdsName = "OFMPowerThresholds";
        internal const string DataTableOfmSummaryColumnNameAcquisitionStatus = "AcquisitionStatus";
        internal const string DataTableOfmSummaryColumnNameBACKSCATTER = "BACKSCATTER";
        internal const string DataTableOfmSummaryColumnNameIOR = "IOR";
        internal const string DataTableOfmSummaryColumnNameLaunchFiberLength = "LaunchFiberLength";
        internal const string DataTableOfmSummaryColumnNameNumberOfConnectors = "NumberOfConnectors";
        internal const string DataTableOfmSummaryColumnNameNumberOfFailedConnectors = "NumberOfFailedConnectors";
        internal const string DataTableOfmSummaryColumnNameNumberOfFailedSplices = "NumberOfFailedSplices";
        internal const string DataTableOfmSummaryColumnNameNumberOfMacrobends = "NumberOfMacrobends";
        internal const string DataTableOfmSummaryColumnNameNumberOfSplices = "NumberOfSplices";
        internal const string DataTableOfmSummaryColumnNamePassFailStatus = "PassFailStatus";
        internal const string DataTableOfmSummaryColumnNamePassFailStatusImage = "PassFailStatusImage";
        internal const string DataTableOfmSummaryColumnNameReceiveFiberLength = "ReceiveFiberLength";
        internal const string DataTableOfmSummaryColumnNameSpecializedTest = "SpecializedTest";
        internal const string DataTableOfmSummaryColumnNameTestFunction = "TestFunction";
        internal const string DataTableOfmSummaryColumnNameWavelengths = "Wavelengths";
        internal const string DataTableOfmSummaryName = "OFMSummary";
        internal const string DataTableOfmTableColumnNameDemarcationLoss = "DemarcationLoss";
        internal const string DataTableOfmTableColumnNameDemarcationLossAtLength = "DemarcationLossAtLength";
        internal const string DataTableOfmTableColumnNameDemarcationLossPassFail = "DemarcationLossPassFail";
        internal const string DataTableOfmTableColumnNameLength = "Length";
        internal const string DataTableOfmTableColumnNameLengthPassFail = "LengthPassFail";
        internal const string DataTableOfmTableColumnNameLoss = "Loss";
        internal const string DataTableOfmTableColumnNameLossPassFail = "LossPassFail";
        internal const string DataTableOfmTableColumnNameOrl = "Orl";
        internal const string DataTableOfmTableColumnNameOrlPassFail = "OrlPassFail";
        internal const string DataTableOfmTableColumnNameWavelength = "Wavelength";
        internal const string DataTableOfmTableName = "OFMTable";
        internal const string DataTableOfmThresholdsColumnNameAllowDemarcation = "AllowDemarcation";
        internal const string DataTableOfmThresholdsColumnNameAllowLinkDemarcation = "AllowLinkDemarcation";
        internal const string DataTableOfmThresholdsColumnNameDemarcationLength = "DemarcationLength";
        internal const string DataTableOfmThresholdsColumnNameDemarcationLossMaximum = "DemarcationLossMaximum";
        internal const string DataTableOfmThresholdsColumnNameMaxConnectorLoss = "MaxConnectorLoss";
        internal const string DataTableOfmThresholdsColumnNameMaxConnectorReflectance = "MaxConnectorReflectance";
        internal const string DataTableOfmThresholdsColumnNameMaxLinkLength = "MaxLinkLength";
        internal const string DataTableOfmThresholdsColumnNameMaxLinkLengthApply = "MaxLinkLengthApply";
        internal const string DataTableOfmThresholdsColumnNameMaxLinkLoss = "MaxLinkLoss";
        internal const string DataTableOfmThresholdsColumnNameMaxLinkLossApply = "MaxLinkLossApply";
        internal const string DataTableOfmThresholdsColumnNameMaxLinkOrl = "MaxLinkOrl";
        internal const string DataTableOfmThresholdsColumnNameMaxLinkOrlApply = "MaxLinkOrlApply";
        internal const string DataTableOfmThresholdsColumnNameMaxSpliceLoss = "MaxSpliceLoss";
        internal const string DataTableOfmThresholdsColumnNameMinLinkLength = "MinLinkLength";
        internal const string DataTableOfmThresholdsColumnNameMinLinkLengthApply = "MinLinkLengthApply";
        internal const string DataTableOfmThresholdsColumnNameMinLinkLoss = "MinLinkLoss";
        internal const string DataTableOfmThresholdsColumnNameMinLinkLossApply = "MinLinkLossApply";
        internal const string DataTableOfmThresholdsColumnNamePassFailCriteria = "PassFailCriteria";
        internal const string DataTableOfmThresholdsName = "OFMThresholds";
    }
}
