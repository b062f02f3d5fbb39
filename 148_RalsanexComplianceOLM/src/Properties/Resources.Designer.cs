namespace Ralsanex.Compliance.OLM.Properties
{
    /// <summary>
    /// The resources of this part (Resources.resx beside this file), read through their resource manager; written for
    /// the keys the code reads.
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
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Compliance.OLM.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string AdvancedBidirSettings => ResourceManager.GetString("AdvancedBidirSettings", resourceCulture);
        public static string Applied => ResourceManager.GetString("Applied", resourceCulture);
        public static string Backscatter => ResourceManager.GetString("Backscatter", resourceCulture);
        public static string Certification => ResourceManager.GetString("Certification", resourceCulture);
        public static string Certification_Parameter => ResourceManager.GetString("Certification_Parameter", resourceCulture);
        public static string Configuration_Name => ResourceManager.GetString("Configuration_Name", resourceCulture);
        public static string Connector => ResourceManager.GetString("Connector", resourceCulture);
        public static string Connector_Loss => ResourceManager.GetString("Connector_Loss", resourceCulture);
        public static string Connector_Ref => ResourceManager.GetString("Connector_Ref", resourceCulture);
        public static string Correctable => ResourceManager.GetString("Correctable", resourceCulture);
        public static string CustomElementType => ResourceManager.GetString("CustomElementType", resourceCulture);
        public static string CustomPassFailThresholds => ResourceManager.GetString("CustomPassFailThresholds", resourceCulture);
        public static string Custom_Element => ResourceManager.GetString("Custom_Element", resourceCulture);
        public static string Custom_Element_Not_Defined => ResourceManager.GetString("Custom_Element_Not_Defined", resourceCulture);
        public static string Custom_Elements_On_Link => ResourceManager.GetString("Custom_Elements_On_Link", resourceCulture);
        public static string Defined => ResourceManager.GetString("Defined", resourceCulture);
        public static string DynamicBudgetLoss => ResourceManager.GetString("DynamicBudgetLoss", resourceCulture);
        public static string ElementNo => ResourceManager.GetString("ElementNo", resourceCulture);
        public static string ElementPFThresholds => ResourceManager.GetString("ElementPFThresholds", resourceCulture);
        public static string ElementThresholds => ResourceManager.GetString("ElementThresholds", resourceCulture);
        public static string Element_Position => ResourceManager.GetString("Element_Position", resourceCulture);
        public static string Element_Threshold_Verdict => ResourceManager.GetString("Element_Threshold_Verdict", resourceCulture);
        public static string Elements => ResourceManager.GetString("Elements", resourceCulture);
        public static string ElementsModifiedByUser => ResourceManager.GetString("ElementsModifiedByUser", resourceCulture);
        public static string FAILED_TOPIC_LINKTHRESHOLD => ResourceManager.GetString("FAILED_TOPIC_LINKTHRESHOLD", resourceCulture);
        public static string FastMediumRange => ResourceManager.GetString("FastMediumRange", resourceCulture);
        public static string Fast_Short_Link => ResourceManager.GetString("Fast_Short_Link", resourceCulture);
        public static string FiberSectionAttenuation => ResourceManager.GetString("FiberSectionAttenuation", resourceCulture);
        public static string Fiber_type => ResourceManager.GetString("Fiber_type", resourceCulture);
        public static string FirstConnectorBidirLoss => ResourceManager.GetString("FirstConnectorBidirLoss", resourceCulture);
        public static string FirstConnectorLoss => ResourceManager.GetString("FirstConnectorLoss", resourceCulture);
        public static string FirstConnectorReflectance => ResourceManager.GetString("FirstConnectorReflectance", resourceCulture);
        public static string FirstConnectorUnidirLoss => ResourceManager.GetString("FirstConnectorUnidirLoss", resourceCulture);
        public static string Fixed => ResourceManager.GetString("Fixed", resourceCulture);
        public static string FixedLinkLoss => ResourceManager.GetString("FixedLinkLoss", resourceCulture);
        public static string IOR => ResourceManager.GetString("IOR", resourceCulture);
        public static string LAUNCH_FIBER_LENGTH => ResourceManager.GetString("LAUNCH_FIBER_LENGTH", resourceCulture);
        public static string LINK_DEFINITION => ResourceManager.GetString("LINK_DEFINITION", resourceCulture);
        public static string LastConnectorBidirLoss => ResourceManager.GetString("LastConnectorBidirLoss", resourceCulture);
        public static string LastConnectorLoss => ResourceManager.GetString("LastConnectorLoss", resourceCulture);
        public static string LastConnectorReflectance => ResourceManager.GetString("LastConnectorReflectance", resourceCulture);
        public static string LastConnectorUnidirLoss => ResourceManager.GetString("LastConnectorUnidirLoss", resourceCulture);
        public static string LinkThresholds => ResourceManager.GetString("LinkThresholds", resourceCulture);
        public static string Link_End => ResourceManager.GetString("Link_End", resourceCulture);
        public static string Link_Start => ResourceManager.GetString("Link_Start", resourceCulture);
        public static string MAXIMUM_SPLITTER_LOSS => ResourceManager.GetString("MAXIMUM_SPLITTER_LOSS", resourceCulture);
        public static string MAXIMUM_SPLITTER_LOSS_NEW => ResourceManager.GetString("MAXIMUM_SPLITTER_LOSS_NEW", resourceCulture);
        public static string Macrobend => ResourceManager.GetString("Macrobend", resourceCulture);
        public static string Matched => ResourceManager.GetString("Matched", resourceCulture);
        public static string MaxDynamicLoss => ResourceManager.GetString("MaxDynamicLoss", resourceCulture);
        public static string MaximumAttenuation => ResourceManager.GetString("MaximumAttenuation", resourceCulture);
        public static string MaximumBidirConnectorLoss => ResourceManager.GetString("MaximumBidirConnectorLoss", resourceCulture);
        public static string MaximumBidirSpliceLoss => ResourceManager.GetString("MaximumBidirSpliceLoss", resourceCulture);
        public static string MaximumConnectorLoss => ResourceManager.GetString("MaximumConnectorLoss", resourceCulture);
        public static string MaximumConnectorReflectance => ResourceManager.GetString("MaximumConnectorReflectance", resourceCulture);
        public static string MaximumLinkLength => ResourceManager.GetString("MaximumLinkLength", resourceCulture);
        public static string MaximumLinkLoss => ResourceManager.GetString("MaximumLinkLoss", resourceCulture);
        public static string MaximumLinkORL => ResourceManager.GetString("MaximumLinkORL", resourceCulture);
        public static string MaximumLoss => ResourceManager.GetString("MaximumLoss", resourceCulture);
        public static string MaximumLossCustom => ResourceManager.GetString("MaximumLossCustom", resourceCulture);
        public static string MaximumReflectance => ResourceManager.GetString("MaximumReflectance", resourceCulture);
        public static string MaximumReflectanceCustom => ResourceManager.GetString("MaximumReflectanceCustom", resourceCulture);
        public static string MaximumSpliceLoss => ResourceManager.GetString("MaximumSpliceLoss", resourceCulture);
        public static string MaximumSplitterReflectance => ResourceManager.GetString("MaximumSplitterReflectance", resourceCulture);
        public static string MaximumUnbalanced => ResourceManager.GetString("MaximumUnbalanced", resourceCulture);
        public static string MaximumUnidirConnectorLoss => ResourceManager.GetString("MaximumUnidirConnectorLoss", resourceCulture);
        public static string MaximumUnidirSpliceLoss => ResourceManager.GetString("MaximumUnidirSpliceLoss", resourceCulture);
        public static string MeasurementTypeIOLM_Config => ResourceManager.GetString("MeasurementTypeIOLM_Config", resourceCulture);
        public static string MinimumLinkLength => ResourceManager.GetString("MinimumLinkLength", resourceCulture);
        public static string MinimumLinkLoss => ResourceManager.GetString("MinimumLinkLoss", resourceCulture);
        public static string NoCustomElement => ResourceManager.GetString("NoCustomElement", resourceCulture);
        public static string NoOfEvent => ResourceManager.GetString("NoOfEvent", resourceCulture);
        public static string None => ResourceManager.GetString("None", resourceCulture);
        public static string NotApplied => ResourceManager.GetString("NotApplied", resourceCulture);
        public static string NotDefined => ResourceManager.GetString("NotDefined", resourceCulture);
        public static string Not_found => ResourceManager.GetString("Not_found", resourceCulture);
        public static string NumberOfConnections => ResourceManager.GetString("NumberOfConnections", resourceCulture);
        public static string NumberOfCustomElement => ResourceManager.GetString("NumberOfCustomElement", resourceCulture);
        public static string NumberOfSplices => ResourceManager.GetString("NumberOfSplices", resourceCulture);
        public static string NumberOfWavelenghts => ResourceManager.GetString("NumberOfWavelenghts", resourceCulture);
        public static string OLM => ResourceManager.GetString("OLM", resourceCulture);
        public static string Optimode => ResourceManager.GetString("Optimode", resourceCulture);
        public static string PON_Last_Mile => ResourceManager.GetString("PON_Last_Mile", resourceCulture);
        public static string PON_Last_Mile_Certification => ResourceManager.GetString("PON_Last_Mile_Certification", resourceCulture);
        public static string Pass => ResourceManager.GetString("Pass", resourceCulture);
        public static string Position => ResourceManager.GetString("Position", resourceCulture);
        public static string RECEIVE_FIBER_LENGTH => ResourceManager.GetString("RECEIVE_FIBER_LENGTH", resourceCulture);
        public static string SFP_Safe_Troubleshooting => ResourceManager.GetString("SFP_Safe_Troubleshooting", resourceCulture);
        public static string Short_Link_Close_Events => ResourceManager.GetString("Short_Link_Close_Events", resourceCulture);
        public static string Splice => ResourceManager.GetString("Splice", resourceCulture);
        public static string Splitter => ResourceManager.GetString("Splitter", resourceCulture);
        public static string Splitter_Max_Loss => ResourceManager.GetString("Splitter_Max_Loss", resourceCulture);
        public static string Splitter_Max_Reflectance => ResourceManager.GetString("Splitter_Max_Reflectance", resourceCulture);
        public static string Splitter_ratio_stage1 => ResourceManager.GetString("Splitter_ratio_stage1", resourceCulture);
        public static string Splitter_ratio_stage2 => ResourceManager.GetString("Splitter_ratio_stage2", resourceCulture);
        public static string Splitter_ratio_stage3 => ResourceManager.GetString("Splitter_ratio_stage3", resourceCulture);
        public static string Standard => ResourceManager.GetString("Standard", resourceCulture);
        public static string Standard_Threshold_Verdict => ResourceManager.GetString("Standard_Threshold_Verdict", resourceCulture);
        public static string TO => ResourceManager.GetString("TO", resourceCulture);
        public static string Tap => ResourceManager.GetString("Tap", resourceCulture);
        public static string Thresholds => ResourceManager.GetString("Thresholds", resourceCulture);
        public static string Thru => ResourceManager.GetString("Thru", resourceCulture);
        public static string UnbalancedSplitter => ResourceManager.GetString("UnbalancedSplitter", resourceCulture);
        public static string UnbalancedThresholdReflectance => ResourceManager.GetString("UnbalancedThresholdReflectance", resourceCulture);
        public static string Uncorrectable => ResourceManager.GetString("Uncorrectable", resourceCulture);
        public static string Unmatched => ResourceManager.GetString("Unmatched", resourceCulture);
    }
}
