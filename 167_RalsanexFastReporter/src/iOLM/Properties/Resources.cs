namespace Ralsanex.FastReporter.iOLM.Properties
{
    /// <summary>
    /// The iOLM strings and images (Resources.resx beside this file), read through their resource manager; written for
    /// the keys the iOLM parts (152, 157, 167, 168) read, as the generated Resources.Designer.cs is not in the tree.
    /// </summary>
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.FastReporter.iOLM.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }
//KEYS
        public static string ActivityBarMessage => ResourceManager.GetString("ActivityBarMessage", resourceCulture);
        public static string AfterSelectedElement => ResourceManager.GetString("AfterSelectedElement", resourceCulture);
        public static string AnalyseUnderOlm => ResourceManager.GetString("AnalyseUnderOlm", resourceCulture);
        public static string Any => ResourceManager.GetString("Any", resourceCulture);
        public static string APPLY_CONFIGURATION_MENU_ITEM => ResourceManager.GetString("APPLY_CONFIGURATION_MENU_ITEM", resourceCulture);
        public static string AutomaticGroupingDistance => ResourceManager.GetString("AutomaticGroupingDistance", resourceCulture);
        public static string Avg => ResourceManager.GetString("Avg", resourceCulture);
        public static string Backscatter_Caption => ResourceManager.GetString("Backscatter_Caption", resourceCulture);
        public static string BeforeSelectedElement => ResourceManager.GetString("BeforeSelectedElement", resourceCulture);
        public static string ButtonText_RevertToFactorySettings => ResourceManager.GetString("ButtonText_RevertToFactorySettings", resourceCulture);
        public static string Cancel => ResourceManager.GetString("Cancel", resourceCulture);
        public static string CannotApplyConfigError_Message => ResourceManager.GetString("CannotApplyConfigError_Message", resourceCulture);
        public static string CertificationConfigError => ResourceManager.GetString("CertificationConfigError", resourceCulture);
        public static string CertificationConfigErrorWithFileName => ResourceManager.GetString("CertificationConfigErrorWithFileName", resourceCulture);
        public static string CheckBidirUnknownStatus => ResourceManager.GetString("CheckBidirUnknownStatus", resourceCulture);
        public static string CheckBox2_N_Text => ResourceManager.GetString("CheckBox2_N_Text", resourceCulture);
        public static string Completed => ResourceManager.GetString("Completed", resourceCulture);
        public static string ConfigurationName => ResourceManager.GetString("ConfigurationName", resourceCulture);
        public static string Coupler => ResourceManager.GetString("Coupler", resourceCulture);
        public static string CreateBidirectionalFiles => ResourceManager.GetString("CreateBidirectionalFiles", resourceCulture);
        public static string Custom_Elements_On_Link => ResourceManager.GetString("Custom_Elements_On_Link", resourceCulture);
        public static string CustomElementCheckBoxLabelControlText => ResourceManager.GetString("CustomElementCheckBoxLabelControlText", resourceCulture);
        public static string CustomPassFailThresholds => ResourceManager.GetString("CustomPassFailThresholds", resourceCulture);
        public static string Customthresholds => ResourceManager.GetString("Customthresholds", resourceCulture);
        public static string DirectionColoumn => ResourceManager.GetString("DirectionColoumn", resourceCulture);
        public static string Element => ResourceManager.GetString("Element", resourceCulture);
        public static string Element_Add_Fail => ResourceManager.GetString("Element_Add_Fail", resourceCulture);
        public static string Element_Details => ResourceManager.GetString("Element_Details", resourceCulture);
        public static string Element_Type_UnbalancedSplitter => ResourceManager.GetString("Element_Type_UnbalancedSplitter", resourceCulture);
        public static string ElementNameEmpty_Message => ResourceManager.GetString("ElementNameEmpty_Message", resourceCulture);
        public static string ElementType_Connector => ResourceManager.GetString("ElementType_Connector", resourceCulture);
        public static string ELEMENTTYPE_MICROBEND => ResourceManager.GetString("ELEMENTTYPE_MICROBEND", resourceCulture);
        public static string ElementType_OutOfRange => ResourceManager.GetString("ElementType_OutOfRange", resourceCulture);
        public static string ElementType_Splice => ResourceManager.GetString("ElementType_Splice", resourceCulture);
        public static string ElementType_Splitter => ResourceManager.GetString("ElementType_Splitter", resourceCulture);
        public static string EmptyCustomIdMessage => ResourceManager.GetString("EmptyCustomIdMessage", resourceCulture);
        public static string Export => ResourceManager.GetString("Export", resourceCulture);
        public static string FastMediumRange => ResourceManager.GetString("FastMediumRange", resourceCulture);
        public static string FastShortLink => ResourceManager.GetString("FastShortLink", resourceCulture);
        public static string Fault => ResourceManager.GetString("Fault", resourceCulture);
        public static string FiberSectionAttenuation => ResourceManager.GetString("FiberSectionAttenuation", resourceCulture);
        public static string FiberSize => ResourceManager.GetString("FiberSize", resourceCulture);
        public static string FIRST_CONNECTOR_LOSS => ResourceManager.GetString("FIRST_CONNECTOR_LOSS", resourceCulture);
        public static string FIRST_CONNECTOR_REFLECTANCE => ResourceManager.GetString("FIRST_CONNECTOR_REFLECTANCE", resourceCulture);
        public static string Frequency_Text => ResourceManager.GetString("Frequency_Text", resourceCulture);
        public static string Frequency_Value => ResourceManager.GetString("Frequency_Value", resourceCulture);
        public static string FullFileName => ResourceManager.GetString("FullFileName", resourceCulture);
        public static string GlobalPassFailStatus => ResourceManager.GetString("GlobalPassFailStatus", resourceCulture);
        public static string Group_Details => ResourceManager.GetString("Group_Details", resourceCulture);
        public static string HardwareError => ResourceManager.GetString("HardwareError", resourceCulture);
        public static string InvalidRange_Message => ResourceManager.GetString("InvalidRange_Message", resourceCulture);
        public static string InvalidValue => ResourceManager.GetString("InvalidValue", resourceCulture);
        public static string IOR_Caption => ResourceManager.GetString("IOR_Caption", resourceCulture);
        public static string ITUChannel_Text => ResourceManager.GetString("ITUChannel_Text", resourceCulture);
        public static string ITUChannel_Value => ResourceManager.GetString("ITUChannel_Value", resourceCulture);
        public static string LAST_CONNECTOR_LOSS => ResourceManager.GetString("LAST_CONNECTOR_LOSS", resourceCulture);
        public static string LAST_CONNECTOR_REFLECTANCE => ResourceManager.GetString("LAST_CONNECTOR_REFLECTANCE", resourceCulture);
        public static string LINK_ORL => ResourceManager.GetString("LINK_ORL", resourceCulture);
        public static string LinkEnd => ResourceManager.GetString("LinkEnd", resourceCulture);
        public static string LinkLength => ResourceManager.GetString("LinkLength", resourceCulture);
        public static string LinkLoss => ResourceManager.GetString("LinkLoss", resourceCulture);
        public static string LinkOrl => ResourceManager.GetString("LinkOrl", resourceCulture);
        public static string LinkStart => ResourceManager.GetString("LinkStart", resourceCulture);
        public static string LinkStartAndEnd => ResourceManager.GetString("LinkStartAndEnd", resourceCulture);
        public static string LiveFiberNotDetected => ResourceManager.GetString("LiveFiberNotDetected", resourceCulture);
        public static string LOOPBACK => ResourceManager.GetString("LOOPBACK", resourceCulture);
        public static string Max => ResourceManager.GetString("Max", resourceCulture);
        public static string MAXIMUM_ATTENUATION => ResourceManager.GetString("MAXIMUM_ATTENUATION", resourceCulture);
        public static string MAXIMUM_BIDIR_CONNECTOR_LOSS => ResourceManager.GetString("MAXIMUM_BIDIR_CONNECTOR_LOSS", resourceCulture);
        public static string MAXIMUM_BIDIR_SPLICE_LOSS => ResourceManager.GetString("MAXIMUM_BIDIR_SPLICE_LOSS", resourceCulture);
        public static string MAXIMUM_CONFIG_CONNECTOR_LOSS => ResourceManager.GetString("MAXIMUM_CONFIG_CONNECTOR_LOSS", resourceCulture);
        public static string MAXIMUM_CONFIG_SPLICE_LOSS => ResourceManager.GetString("MAXIMUM_CONFIG_SPLICE_LOSS", resourceCulture);
        public static string MAXIMUM_CONNECTOR_LOSS => ResourceManager.GetString("MAXIMUM_CONNECTOR_LOSS", resourceCulture);
        public static string MAXIMUM_CONNECTOR_REFLECTANCE => ResourceManager.GetString("MAXIMUM_CONNECTOR_REFLECTANCE", resourceCulture);
        public static string MAXIMUM_COUPLER_LOSS => ResourceManager.GetString("MAXIMUM_COUPLER_LOSS", resourceCulture);
        public static string MAXIMUM_COUPLER_REFLECTANCE => ResourceManager.GetString("MAXIMUM_COUPLER_REFLECTANCE", resourceCulture);
        public static string MAXIMUM_LINK_LENGTH => ResourceManager.GetString("MAXIMUM_LINK_LENGTH", resourceCulture);
        public static string MAXIMUM_LINK_LOSS => ResourceManager.GetString("MAXIMUM_LINK_LOSS", resourceCulture);
        public static string MAXIMUM_LINK_ORL => ResourceManager.GetString("MAXIMUM_LINK_ORL", resourceCulture);
        public static string MAXIMUM_SECTION_ATTENUATION => ResourceManager.GetString("MAXIMUM_SECTION_ATTENUATION", resourceCulture);
        public static string MAXIMUM_SPLICE_LOSS => ResourceManager.GetString("MAXIMUM_SPLICE_LOSS", resourceCulture);
        public static string MAXIMUM_SPLITTER_LOSS => ResourceManager.GetString("MAXIMUM_SPLITTER_LOSS", resourceCulture);
        public static string MAXIMUM_SPLITTER_LOSS_NEW => ResourceManager.GetString("MAXIMUM_SPLITTER_LOSS_NEW", resourceCulture);
        public static string MAXIMUM_SPLITTER_REFLECTANCE => ResourceManager.GetString("MAXIMUM_SPLITTER_REFLECTANCE", resourceCulture);
        public static string MEASUREMENT_TYPE => ResourceManager.GetString("MEASUREMENT_TYPE", resourceCulture);
        public static string MeasurementTypeIOLM_Config => ResourceManager.GetString("MeasurementTypeIOLM_Config", resourceCulture);
        public static string MeasurmentOlm => ResourceManager.GetString("MeasurmentOlm", resourceCulture);
        public static string Meesage_OperationNotAllowedforMatchByNumber => ResourceManager.GetString("Meesage_OperationNotAllowedforMatchByNumber", resourceCulture);
        public static string Menu_Text_Smart_Template => ResourceManager.GetString("Menu_Text_Smart_Template", resourceCulture);
        public static string Message_AdditionNotAllowed => ResourceManager.GetString("Message_AdditionNotAllowed", resourceCulture);
        public static string Message_Analyzing => ResourceManager.GetString("Message_Analyzing", resourceCulture);
        public static string Message_ApplyConfiguration_ForCustomElement => ResourceManager.GetString("Message_ApplyConfiguration_ForCustomElement", resourceCulture);
        public static string Message_Errorfor600orMorefiles => ResourceManager.GetString("Message_Errorfor600orMorefiles", resourceCulture);
        public static string Message_FailSaveConfigurationFile => ResourceManager.GetString("Message_FailSaveConfigurationFile", resourceCulture);
        public static string Message_FailToAccessFile => ResourceManager.GetString("Message_FailToAccessFile", resourceCulture);
        public static string Message_FileNameIsNotValid => ResourceManager.GetString("Message_FileNameIsNotValid", resourceCulture);
        public static string Message_InsertElementError => ResourceManager.GetString("Message_InsertElementError", resourceCulture);
        public static string Message_InvalidImage => ResourceManager.GetString("Message_InvalidImage", resourceCulture);
        public static string Message_JobValidatorOLMElementInformation => ResourceManager.GetString("Message_JobValidatorOLMElementInformation", resourceCulture);
        public static string Message_NotValidConfigFile => ResourceManager.GetString("Message_NotValidConfigFile", resourceCulture);
        public static string Message_RawDataNotPresent => ResourceManager.GetString("Message_RawDataNotPresent", resourceCulture);
        public static string Message_RawDataNotPresent_FileName => ResourceManager.GetString("Message_RawDataNotPresent_FileName", resourceCulture);
        public static string Message_readonlyFile => ResourceManager.GetString("Message_readonlyFile", resourceCulture);
        public static string Message_SaveAsFileExist => ResourceManager.GetString("Message_SaveAsFileExist", resourceCulture);
        public static string Message_Smart_Template_Success => ResourceManager.GetString("Message_Smart_Template_Success", resourceCulture);
        public static string Message_UnbalancedSplitter_CanNotBeApplied => ResourceManager.GetString("Message_UnbalancedSplitter_CanNotBeApplied", resourceCulture);
        public static string Message_WrongFileDelete => ResourceManager.GetString("Message_WrongFileDelete", resourceCulture);
        public static string MessageUnSupporterdFormat => ResourceManager.GetString("MessageUnSupporterdFormat", resourceCulture);
        public static string MessageUnSupporterdImageSize => ResourceManager.GetString("MessageUnSupporterdImageSize", resourceCulture);
        public static string Min => ResourceManager.GetString("Min", resourceCulture);
        public static string MINIMUM_LINK_LENGTH => ResourceManager.GetString("MINIMUM_LINK_LENGTH", resourceCulture);
        public static string MINIMUM_LINK_LOSS => ResourceManager.GetString("MINIMUM_LINK_LOSS", resourceCulture);
        public static string MSG_ConfigurationFileNotFound => ResourceManager.GetString("MSG_ConfigurationFileNotFound", resourceCulture);
        public static string MultiMode_Splitter_Validation => ResourceManager.GetString("MultiMode_Splitter_Validation", resourceCulture);
        public static string No => ResourceManager.GetString("No", resourceCulture);
        public static string NoCustomElement => ResourceManager.GetString("NoCustomElement", resourceCulture);
        public static string None => ResourceManager.GetString("None", resourceCulture);
        public static string NoOfEvent => ResourceManager.GetString("NoOfEvent", resourceCulture);
        public static string NotCompleted => ResourceManager.GetString("NotCompleted", resourceCulture);
        public static string NoToAll => ResourceManager.GetString("NoToAll", resourceCulture);
        public static string Ok => ResourceManager.GetString("Ok", resourceCulture);
        public static string OkToAll => ResourceManager.GetString("OkToAll", resourceCulture);
        public static string Olm => ResourceManager.GetString("Olm", resourceCulture);
        public static string OLM_COMPLETION_STATUS => ResourceManager.GetString("OLM_COMPLETION_STATUS", resourceCulture);
        public static string OLMConfigurationFile => ResourceManager.GetString("OLMConfigurationFile", resourceCulture);
        public static string OlmFiles => ResourceManager.GetString("OlmFiles", resourceCulture);
        public static string OptiMode => ResourceManager.GetString("OptiMode", resourceCulture);
        public static string OtdrBellcore2 => ResourceManager.GetString("OtdrBellcore2", resourceCulture);
        public static string PngFileFilter => ResourceManager.GetString("PngFileFilter", resourceCulture);
        public static string PONLastMile => ResourceManager.GetString("PONLastMile", resourceCulture);
        public static string PORT => ResourceManager.GetString("PORT", resourceCulture);
        public static string Position => ResourceManager.GetString("Position", resourceCulture);
        public static string Propagation_Delay => ResourceManager.GetString("Propagation_Delay", resourceCulture);
        public static string RawDataNotavailableMessage => ResourceManager.GetString("RawDataNotavailableMessage", resourceCulture);
        public static string Reflectance => ResourceManager.GetString("Reflectance", resourceCulture);
        public static string SaveReducedOLMData => ResourceManager.GetString("SaveReducedOLMData", resourceCulture);
        public static string Section => ResourceManager.GetString("Section", resourceCulture);
        public static string SetLinkEndAction => ResourceManager.GetString("SetLinkEndAction", resourceCulture);
        public static string SetLinkStartAction => ResourceManager.GetString("SetLinkStartAction", resourceCulture);
        public static string SFP_Safe_Troubleshooting => ResourceManager.GetString("SFP_Safe_Troubleshooting", resourceCulture);
        public static string ShortLinkCloseEvent => ResourceManager.GetString("ShortLinkCloseEvent", resourceCulture);
        public static string SOR_Trace => ResourceManager.GetString("SOR_Trace", resourceCulture);
        public static string Splitter_Ratio_Stage => ResourceManager.GetString("Splitter_Ratio_Stage", resourceCulture);
        public static string Splitter_Ratio_Stage_NEW => ResourceManager.GetString("Splitter_Ratio_Stage_NEW", resourceCulture);
        public static string STANDARD => ResourceManager.GetString("STANDARD", resourceCulture);
        public static string StandardElementName_Message => ResourceManager.GetString("StandardElementName_Message", resourceCulture);
        public static string StatusFail => ResourceManager.GetString("StatusFail", resourceCulture);
        public static string StatusPass => ResourceManager.GetString("StatusPass", resourceCulture);
        public static string StoppedByUser => ResourceManager.GetString("StoppedByUser", resourceCulture);
        public static string Summary => ResourceManager.GetString("Summary", resourceCulture);
        public static string Switch => ResourceManager.GetString("Switch", resourceCulture);
        public static string Tap => ResourceManager.GetString("Tap", resourceCulture);
        public static string TEST_METHOD => ResourceManager.GetString("TEST_METHOD", resourceCulture);
        public static string TestParameter => ResourceManager.GetString("TestParameter", resourceCulture);
        public static string Thru => ResourceManager.GetString("Thru", resourceCulture);
        public static string Tolerance => ResourceManager.GetString("Tolerance", resourceCulture);
        public static string ToleranceEmpty_Message => ResourceManager.GetString("ToleranceEmpty_Message", resourceCulture);
        public static string ToolTipTextAddElement => ResourceManager.GetString("ToolTipTextAddElement", resourceCulture);
        public static string ToolTipTextAnalyse => ResourceManager.GetString("ToolTipTextAnalyse", resourceCulture);
        public static string ToolTipTextChangeElement => ResourceManager.GetString("ToolTipTextChangeElement", resourceCulture);
        public static string ToolTipTextDeleteElement => ResourceManager.GetString("ToolTipTextDeleteElement", resourceCulture);
        public static string ToolTipTextlinkEndElement => ResourceManager.GetString("ToolTipTextlinkEndElement", resourceCulture);
        public static string ToolTipTextlinkStartElement => ResourceManager.GetString("ToolTipTextlinkStartElement", resourceCulture);
        public static string Type => ResourceManager.GetString("Type", resourceCulture);
        public static string UnbalancedLossThreshold => ResourceManager.GetString("UnbalancedLossThreshold", resourceCulture);
        public static string UnbalancedSplitter => ResourceManager.GetString("UnbalancedSplitter", resourceCulture);
        public static string UnbalancedThresholdReflectance => ResourceManager.GetString("UnbalancedThresholdReflectance", resourceCulture);
        public static string Unknown => ResourceManager.GetString("Unknown", resourceCulture);
        public static string ViewSection => ResourceManager.GetString("ViewSection", resourceCulture);
        public static string visualclue => ResourceManager.GetString("visualclue", resourceCulture);
        public static string Wavelengths => ResourceManager.GetString("Wavelengths", resourceCulture);
        public static string Yes => ResourceManager.GetString("Yes", resourceCulture);
        public static string YesToAll => ResourceManager.GetString("YesToAll", resourceCulture);
            public static string ApplicationThresholdsApplied_Note => ResourceManager.GetString("ApplicationThresholdsApplied_Note", resourceCulture);
        public static string ConfirmFileReplacement => ResourceManager.GetString("ConfirmFileReplacement", resourceCulture);
        public static string Error_Msg1 => ResourceManager.GetString("Error_Msg1", resourceCulture);
        public static string Error_Msg2 => ResourceManager.GetString("Error_Msg2", resourceCulture);
        public static string Error_Msg_Axs1 => ResourceManager.GetString("Error_Msg_Axs1", resourceCulture);
        public static string Error_Msg_Axs2 => ResourceManager.GetString("Error_Msg_Axs2", resourceCulture);
        public static string ExportInMemoryError1_Message => ResourceManager.GetString("ExportInMemoryError1_Message", resourceCulture);
        public static string LinkDefinition => ResourceManager.GetString("LinkDefinition", resourceCulture);
        public static string Message_FailExportOLMFile => ResourceManager.GetString("Message_FailExportOLMFile", resourceCulture);
        public static string Message_SorExportFileExist => ResourceManager.GetString("Message_SorExportFileExist", resourceCulture);
        public static string Multimode => ResourceManager.GetString("Multimode", resourceCulture);
        public static string Note_TextLabel => ResourceManager.GetString("Note_TextLabel", resourceCulture);
    }
}
