/*
 * Holds the XML element names, XPaths, display labels and fixed value lists shared by the OLM
 * template parsers and validators. Many values are passed to XmlOperations lookups as child
 * element names, and XML names are case-sensitive, so changing a value changes which element is
 * read. Several keys are spelled "Thresdhols", and the template XML must use that exact spelling.
 * Public const values are copied into every assembly that uses them, so changing one requires
 * rebuilding those assemblies.
 */
namespace Ralsanex.Compliance.OLM
{
    public class OlmConstants
    {
        /// <summary>
        /// readonly fixes only the array reference; its elements can still be reassigned by any
        /// caller. The entries have the same values as the FIBER_TYPE_* constants below.
        /// </summary>
        public static readonly string[] FiberTypeList = { "OS1", "OS2", "OM1", "OM2", "OM3", "OM4" };
        /// <summary>
        /// Each ratio doubles the one before it, from 1:2 to 1:128.
        /// </summary>
        public static readonly string[] SplitterRatios = { "1:2", "1:4", "1:8", "1:16", "1:32", "1:64", "1:128" };
        /// <summary>
        /// Same output counts as SplitterRatios, but with two inputs.
        /// </summary>
        public static readonly string[] TwobynsplitterRatios = { "2:2", "2:4", "2:8", "2:16", "2:32", "2:64", "2:128" };

        /// <summary>
        /// Used as child element names across sections, for example by ICertParameter and
        /// LinkDefinitionTemplate.
        /// </summary>
        public const string VALUE = "Value";
        public const string VALIDATE = "Validate";

        public const string DIRECTION_VALIDATE = "DirectionValidate";
        public const string DIRECTION_VALUE = "DirectionValue";

        public const string CALIBRATION_DATE_VALIDATE = "CalibrationDateValidate";
        public const string CALIBRATION_DATE_VALUE = "CalibrationDateValue";

        public const string WAVELENGTH = "Wavelength";
        public const string OPTIMODE = "OptiMode";

        public const string CONFIGURATIONNAME = "ConfigurationName";
        public const string CERTIFICATION = "Certification";
        public const string LAUNCHFIBERLENGTH = "LaunchFiberLength";
        public const string RECEIVEFIBERLENGTH = "ReceiveFiberLength";
        public const string TOLERANCE = "Tolerance";

        /// <summary>
        /// Lower-case "iCert" must match the element name exactly, because XML names are
        /// case-sensitive.
        /// </summary>
        public const string ICERT = "iCert";
        public const string FIBERTYPE = "FiberType";
        public const string CONNECTIONS = "Connections";
        public const string SPLICES = "Splices";
        public const string CUSTOMELEMENTLIST = "CustomElementList";

        public const string SPLITTERPARAMETERS = "SplitterParameters";
        public const string USE2_NSPLITTER = "Use2NSplitter";
        public const string SPLITTERRATIOSTAGE1 = "SplitterRatioStage1";
        public const string SPLITTERRATIOSTAGE2 = "SplitterRatioStage2";
        public const string SPLITTERRATIOSTAGE3 = "SplitterRatioStage3";
        public const string UNBALANCED_SPLITTERS = "UnbalancedSplitters";
        /// <summary>
        /// ELEMENT_RATIO_XML and RATIO share the value "Ratio", so code using either one reads the
        /// same element.
        /// </summary>
        public const string ELEMENT_RATIO_XML = "Ratio";
        public const string ELEMENT_SPLITTER_RATIO_XML = "SplitterRatio";
        public const string ELEMENT_TAG = "Tag";
        public const string ELEMENT_TAP_LOSS_XML = "TapLoss";
        public const string ELEMENT_THRU_LOSS_XML = "ThruLoss";

        /// <summary>
        /// These direction labels are plain strings; a comparison against them must match the arrow
        /// text exactly.
        /// </summary>
        public const string DIRECTION_AB = "A->B";
        public const string DIRECTION_BA = "B->A";
        public const string DIRECTION_BIDIR = "Bidir";

        public const string CUSTOMTHRESHOLDS = "CustomThresholds";
        public const string FIXEDTHRESHOLDS = "FixedThresholds";
        public const string DYNAMICTHRESHOLDS = "DynamicThresholds";

        public const string SELECTEDFIBERTYPE = "SelectedFiberType";
        /// <summary>
        /// Has the same value as ELEMENTTHRESDHOLS, which CustomThresholds uses to locate its
        /// element thresholds.
        /// </summary>
        public const string ELEMENTTHRESHOLDS = "ElementThresdhols";
        public const string APPLY_UNIDIR_BIDIR_THRESHOLDS = "ApplyUnidirBidirThresholds";
        public const string APPLY_UNIDIR_THRESHOLD = "ApplyUnidirThreshold";
        public const string IGNORE_UNIDIR_ELEMENTS = "IgnoreUnidirElements";

        public const string THRESHOLDNAME = "ThresholdName";
        public const string ELEMENT_APPLICATIONTHRESHOLDS_XML = "ApplicationThresholds";
        public const string FIBER_TYPE_OS1 = "OS1";
        public const string FIBER_TYPE_OS2 = "OS2";
        public const string FIBER_TYPE_OM1 = "OM1";
        public const string FIBER_TYPE_OM2 = "OM2";
        public const string FIBER_TYPE_OM3 = "OM3";
        public const string FIBER_TYPE_OM4 = "OM4";
        /// <summary>
        /// CustomThresholds uses these three names to find its child threshold nodes.
        /// </summary>
        public const string WAVELENGTHDEPENDENTTHRESDHOLS = "WavelengthDependentThresdhols";
        public const string WAVELENGTHINDEPENDENTTHRESDHOLS = "WavelengthIndependentThresdhols";
        public const string ELEMENTTHRESDHOLS = "ElementThresdhols";

        public const string MAXIMUMLINKLENGTH = "MaximumLinkLength";
        public const string MINIMUMLINKLENGTH = "MinimumLinkLength";
        public const string MAXIMUMLINKORL = "MaximumLinkOrl";
        public const string APPLICABLE = "Applicable";
        public const string FAIL = "Fail";
        public const string WARNING = "Warning";

        public const string UNIDIRSPLICELOSS = "UnidirSpliceLoss";
        public const string BIDIR_SPLICE_LOSS = "BidirSpliceLoss";
        public const string UNIDIRCONNECTORLOSS = "UnidirConnectorLoss";
        public const string FIRSTCONNECTORLOSS = "FirstConnectorLoss";
        public const string LASTCONNECTORLOSS = "LastConnectorLoss";
        public const string BIDIR_CONNECTOR_LOSS = "BidirConnectorLoss";
        public const string FIRST_CONNECTOR_LOSS_BIDIR = "FirstConnectorLossBidir";
        public const string LAST_CONNECTOR_LOSS_BIDIR = "LastConnectorLossBidir";
        public const string CONNECTORREFLECTANCE = "ConnectorReflectance";
        public const string FIRSTCONNECTORREFLECTANCE = "FirstConnectorReflectance";
        public const string LASTCONNECTORREFLECTANCE = "LastConnectorReflectance";
        public const string SPLITTERTHRESHOLD = "SplitterThreshold";
        public const string NAMEDCONNECTORLOSS = "NamedConnectorLoss";
        public const string NAMEDCONNECTORREFLECTANCE = "NamedReflectance";
        public const string NAMEDSPLICELOSS = "NamedSpliceLoss";
        public const string NAMEDCOUPLERLOSS = "NamedCouplerLoss";
        public const string NAMEDCOUPLERREFLECTANCE = "NamedCouplerReflectance";
        public const string NAMED_SPLITTER_LOSS = "NamedSplitterLoss";
        public const string NAMED_SPLITTER_REFLECTANCE = "NamedSplitterReflectance";
        public const string SPLITTERTYPES = "SplitterTypes";
        public const string RATIO = "Ratio";
        public const string LOSS = "Loss";
        public const string TWOBYNSPLITTERTYPES = "TwoByNSplitterTypes";
        public const string SPLITTERREFLECTANCE = "SplitterReflectance";

        /// <summary>
        /// Has the same value as ELEMENT_SPLITTER_UNBALANCED_THRESHOLDS_XML, so the two names
        /// select the same element.
        /// </summary>
        public const string ELEMENT_UNBALANCED_SPLITTER_THRESHOLD_XML = "UnbalancedSplitterThreshold";
        public const string UNBALANCED_SPLITTER_REFLECTANCE = "UnbalancedSplitterReflectance";
        public const string ELEMENT_SPLITTER_UNBALANCED_TYPES_XML = "UnbalancedSplitterTypes";
        public const string ELEMENT_SPLITTER_UNBALANCED_THRESHOLDS_XML = "UnbalancedSplitterThreshold";

        public const string MAXIMUMLINKLOSS = "MaximumLinkLoss";
        public const string MINIMUMLINKLOSS = "MinimumLinkLoss";
        public const string MAXIMUMATTENUATION = "MaximumAttenuation";
        public const string FIBERSECTIONATTENUATION = "FiberSectionAttenuation";

        public const string ELEMENTSMODIFIEDBYUSER = "ElementsModifiedByUser";
        public const string NOOFDIFFERENTELEMENTSFROMREFERENCE = "NoOfDifferentElementsFromReference";
        public const string CUSTOMELEMENTINFORMATION = "CustomElementInformation";
        public const string CUSTOMELEMENT = "CustomElement";
        public const string NAMED_UNBALANCED_SPLITTER_REFLECTANCE = "NamedUnbalancedSplitterReflectance";
        public const string NAMED_UNBALANCED_SPLITTER_LOSS = "NamedUnbalancedSplitterLoss";
        public const string NAME = "Name";
        public const string TYPE = "Type";
        public const string ICON = "Icon";
        public const string CUSTOM_ELEMENT_DATAS = "CustomElementDatas";
        /// <summary>
        /// Only "Data", a short and generic name, so lookups with it should stay scoped to the
        /// custom element data node.
        /// </summary>
        public const string CUSTOM_ELEMENT_DATA = "Data";
        public const string POSITION = "Position";
        public const string SELECTED = "Selected";
        public const string SELECTEDCUSTOMELEMENT = "SelectedCustomElement";
        public const string CAPTION = "Caption";

        public const string BACKSCATTERVALIDATE = "BackscatterValidate";
        public const string IORVALIDATE = "IORValidate";
        public const string FIBERCORESIZEVALIDATE = "FiberCoreSizeValidate";

        /// <summary>
        /// FiberCoreSize reads "Value", "IOR" and "Backscatter" as literals, which equal VALUE, IOR
        /// and BACKSCATTER here.
        /// </summary>
        public const string FIBERCORESIZE = "FiberCoreSize";
        public const string SELECTEDFIBERCORE = "SelectedFiberCore";
        public const string BACKSCATTER = "Backscatter";
        public const string IOR = "IOR";

        /// <summary>
        /// These match the " (", "nm" and ")" pieces that GetWavelength looks for when it takes a
        /// wavelength label apart.
        /// </summary>
        public const string SPACE = " ";
        public const string WAVELENGTHUNIT = "nm";
        public const string OPENBRACKET = "(";
        public const string CLOSEBRACKET = ")";
        /// <summary>
        /// A char rather than a string, so it can be passed to char-based APIs such as
        /// string.Split.
        /// </summary>
        public const char SEMI_COLON_CHAR = ';';

        /// <summary>
        /// These measurement type labels differ only by suffix, so an exact comparison must be used
        /// to tell them apart.
        /// </summary>
        public const string OLM_MEASUREMENT_TYPE = "iOLM";
        public const string OLMBDR_MEASUREMENT_TYPE = "iOLM BDR";
        /// <summary>
        /// Includes the leading dot, the same form that Path.GetExtension returns.
        /// </summary>
        public const string OLM_CONFIG_EXTENSION = ".iolmcfg";
        public const string YES = "Yes";
        public const string NO = "No";
        /// <summary>
        /// These values contain a non-ASCII micro character, so a comparison must use exactly that
        /// character.
        /// </summary>
        public const string OTDR_SINGLEMODE_9_ΜM = "9 µm";
        public const string OTDR_MULTIMODE_50_ΜM = "50 µm";
        public const string OTDR_MULTIMODE_62_5_ΜM = "62.5 µm";

        public const string OLM_SINGLEMODE_1550_NM = "1550 nm";
        public const string OLM_MULTIMODE_850_NM = "850 nm";
        public const string UNSPECIFIED = "Unspecified";
        public const string MULTIMODE = "multimode";
        public const string SINGLEMODE = "singlemode";

        public const string NONE = "None";
        /// <summary>
        /// ONE_BY and SPLITTER_LOSS_RATIO share "1:", and TWO_BY and TWOBYNSPLITTER_LOSS_RATIO
        /// share "2:"; each is the prefix of the entries in SplitterRatios and
        /// TwobynsplitterRatios.
        /// </summary>
        public const string ONE_BY = "1:";
        public const string TWO_BY = "2:";

        public const string NO_CUSTOM_ELEMENT = "No custom element";

        /// <summary>
        /// A double with no unit attached; it takes the numeric form of the wavelength rather than
        /// the "nm" text form.
        /// </summary>
        public const double DEFAULT_WAVELENGTH = 1310;

        /// <summary>
        /// All paths are relative to the document root; OlmComplianceTemplate passes each one to
        /// SelectSingleNode and uses only the first match.
        /// </summary>
        public const string XPATH_TEST_EQUIPMENT_INFORMATION = "JobCompliance/iOLM/TestEquipmentInformation";
        public const string XPATH_WAVELENGTHSLIST = "JobCompliance/iOLM/WavelengthsList";
        public const string XPATH_TESTPARAMETERS = "JobCompliance/iOLM/TestParameters";
        public const string XPATH_TESTSETTINGS = "JobCompliance/iOLM/TestSettings";
        public const string XPATH_LINKDEFINITION = "JobCompliance/iOLM/LinkDefinition";
        public const string XPATH_THRESHOLDS = "JobCompliance/iOLM/Thresholds";
        public const string XPATH_ELEMENTS = "JobCompliance/iOLM/Elements";
        public const string XPATH_VERDICT = "JobCompliance/iOLM/Verdict";
        public const string XPATH_MACROBEND = "JobCompliance/iOLM/Macrobend";

        public const string OLMCONFIG_MEASUREMENT_TYPE = "iOLM Config";
        public const string SHORT_LINK_CLOSE_EVENT = "Short Link Close Events";
        public const string PON_LAST_MILE = "PON Last Mile";
        public const string FAST_SHORT_LINK = "Fast Short Link";
        public const string ANY = "Any";
        public const string LINK_START = "Link Start";
        public const string LINK_END = "Link End";

        public const string COMMA = ",";
        /// <summary>
        /// MacrobendValidator uses this value as the expected value of every macrobend result.
        /// </summary>
        public const string THREEDASH = "---";

        public const string SPLITTER_LOSS_RATIO = "1:";
        public const string TWOBYNSPLITTER_LOSS_RATIO = "2:";

        /// <summary>
        /// These unit and comparison symbols are separate strings, so callers can join them with
        /// numbers.
        /// </summary>
        public const string POWER_UNIT = "dB";
        public const string LESS_THAN = "<";
        public const string GREATER_THAN = ">";
        public const string EQUALS_TO = "=";

        public const string PON_LAST_MILE_CERTIFICATION = "PON Last Mile Certification";

        public const string MEASUREMENT_TYPE_SFP_SAFE = "SFP-Safe Troubleshooting";
        public const string FAST_MEDIUM_RANGE = "Fast Medium Range";

    }
}
