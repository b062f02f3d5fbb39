using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Schema;
using System.Xml.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

using Ralsanex.Otdr;
using Ralsanex.Otdr.PowerValue;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Otdr.Value;
using ThresholdValue = Ralsanex.Kernos.Threshold.ThresholdValue;

using Ralsanex.Olm.Properties;
using Ralsanex.Olm.Settings;
using Ralsanex.Olm.Topology;

namespace Ralsanex.Olm
{
    /// <summary>
    /// Represents a complete iOLM measurement.
    /// </summary>
    [Serializable]
    [DataContract(Name = "OlmMeasurement")]
    [KnownType(typeof(ModuleInformation))]
    [KnownType(typeof(Module7000DInformation))]
    [KnownType(typeof(OtdrFiberInformation))]
    [XmlInclude(typeof(ModuleInformation))]
    public partial class OlmMeasurement : Measure, IDeserializationCallback
    {
        #region CultureDependentData

        /// <summary>
        /// Contains the data that is affected by a culture or unit change.
        /// </summary>
        [Serializable, DataContract(Name = "OlmMeasurementCultureDependentData"), XmlType(TypeName = "OlmMeasurementCultureDependentData")]
        public class CultureDependentData : ICloneable
        {
            #region Attribute fields

            [OptionalField]
            Kernos.MeasureState deviationState;

            Kernos.MeasureState measureState;

            string linkLength             = string.Empty;
            Kernos.MeasureState linkLengthState;

            [OptionalField]
            LinkReportCollection linkReports;

            #endregion

            #region Public Constructor

            /// <summary>
            /// Constructor.
            /// </summary>
            public CultureDependentData()
            {
                this.linkReports = new LinkReportCollection();
            }

            /// <summary>
            /// Constructor.
            /// </summary>
            public CultureDependentData(OlmMeasurement obj)
            {
                // The length text is captured in the current culture when this data is built, so
                // it must be rebuilt after a culture or unit change.
                this.linkLength = new Distance(obj.LinkLength, obj.linkLengthAccuracy).ToString();
                this.linkReports = new LinkReportCollection();
            }

            #endregion

            #region Public Methods

            #region ICloneable Members

            /// <exclude />
            public virtual object Clone()
            {
                CultureDependentData value = (CultureDependentData) this.MemberwiseClone();

                value.CloneReferenceMembers();

                return value;
            }

        #endregion

            #endregion

            #region Protected Methods

            /// <summary>
            /// Clones all reference members in the object.
            /// </summary>
            protected virtual void CloneReferenceMembers()
            {
                if(this.linkReports != null)
                {
                    this.linkReports = (LinkReportCollection)this.linkReports.Clone();
                }
            }

            #endregion

            #region Public Properties

            /// <summary>
            /// Gets and sets the measurement state.
            /// </summary>
            [DataMember(IsRequired = false)]
            public MeasureState MeasureState
            {
                get
                {
                    return this.measureState;
                }
                set
                {
                    this.measureState = value;
                }
            }

            /// <summary>
            /// Gets and sets the link length.
            /// </summary>
            [DataMember(IsRequired = false)]
            public string LinkLength
            {
                get
                {
                    return this.linkLength ?? string.Empty;
                }
                set
                {
                    // Null and empty are both stored as empty.
                    this.linkLength = string.IsNullOrEmpty(value) ? string.Empty : value;
                }
            }

            /// <summary>
            /// Gets and sets the link length state.
            /// </summary>
            [DataMember(IsRequired= false)]
            public Kernos.MeasureState LinkLengthState
            {
                get
                {
                    return this.linkLengthState;
                }
                set
                {
                    this.linkLengthState = value;
                }
            }

            /// <summary>
            /// Gets and sets the state of the deviation.
            /// </summary>
            /// <value>The state of the deviation.</value>
            [DataMember(IsRequired = false)]
            public Kernos.MeasureState DeviationState
            {
                get
                {
                    return this.deviationState;
                }
                set
                {
                    this.deviationState = value;
                }
            }

            /// <summary>
            /// Gets and sets the link reports.
            /// </summary>
            [XmlIgnore]
            public LinkReportCollection LinkReports
            {
                get
                {
                    // This code is a work around as the .NET serializer doesn't initialize this property.
                    if(this.linkReports == null)
                    {
                        this.linkReports = new LinkReportCollection();
                    }

                    return this.linkReports;
                }
                set
                {
                    if(value == null)
                    {
                        throw new ArgumentNullException();
                    }

                    this.linkReports = value;
                }
            }

            #endregion
        }

        #endregion

        /// <summary>
        /// Used for test metadata only.
        /// </summary>
        internal const string PRODUCT_VERSION_NAME      = "OlmInstallKit:";
        internal const char   MeasurementTypeSeparatorCharacter = ';';

        /// <summary>
        /// Trace normalization level in dB.
        /// </summary>
        public const double TRACE_NORMALIZATION_LEVEL   = 60.0;

        /// <summary>
        /// Used for the AdvisorVersion property.
        /// </summary>
        public const string Advisor1            = "Advisor1";

        /// <summary>
        /// Value of the AdvisorVersion property.
        /// </summary>
        public const string AdvisorCurrentVersion      = Advisor1;

        /// <summary>
        /// Value of the MeasurementType.
        /// </summary>
        public const string MeasurementTypeFiberRanger          = "Fiber Ranger";
        public const string MeasurementTypeFaultFinder          = "Fault Finder";
        public const string MeasurementTypeLinkMapper           = "Link Mapper";
        public const string MeasurementTypeSplitterDetection    = "SplitterDetection";
        public const string MeasurementTypeUnbalancedSplitters  = "PON Unbalanced Splitter";
        public const string MeasurementTypeOtdrConsolidated     = "OtdrConsolidated";
        public const string MeasurementTypeHighDynamicPon       = "High Dynamic PON";

        public const string SkipEchoDetection                   = "SkipEchoDetection";
        public const string AggressiveSpliceDetection           = "AggressiveSpliceDetection";
        public const string AggressiveSpatialAveraging          = "AggressiveSpatialAveraging";

        public const string MeasurementTypePonXplorer           = "PonXplorer";

        public const string MonitoringConfiguration             = "MonitoringConfiguration";

        //
        // Operation Markers.
        //
        public const string OperationMarker = "OperationType";

        public const string OperationTypeBaseline       = "Baseline";
        public const string OperationTypeNullingRd      = "RLNulling";
        public const string OperationTypeAdHocRd        = "AdHocRD";
        public const string OperationTypeInstallRd      = "InstallRD";
        public const string OperationTypeAnchorRd       = "AnchorRD";
        public const string OperationTypeMonitoring     = "Monitoring";
        public const string OperationTypeDetectSwitches = "DetectSwitches";
        public const string OperationEditBaseline       = "EditBaseline";
        public const string OperationTypeFastOnDemand   = "FastOnDemand";
        public const string OperationTypeScanOnDemand   = "ScanOnDemand";
        public const string OperationTypeTestOnDemand   = "TestOnDemand";
        public const string OperationRecoverBaseline    = "RecoverBaseline";

        #region Attribute Fields

        [OptionalField]
        OlmMeasurement.CultureDependentData cultureDependent;

        [NonSerialized]
        internal bool acquisitionRunning;

        byte[] calibrationEepromData;

        LinkElementCollection expectedLinkElements;
        double launchFiberLength;

        LinkElementCollection linkElements;
        LinkReportCollection linkReports;
        LinkResultCollection linkResults;
        bool liveFiberTesting;

        bool? macrobendTesting;
        MeasurementStepCollection measurementSteps;
        OtdrParametersCollection otdrParameters;
        double receiveFiberLength;
        SinglePulseTraceCollection singlePulseTraces;

        Thresholds thresholds;
        double[] wavelengthsUsed;

        double? linkLength;
        double overviewLength;

        CompletionStatus completionStatus;
        SinglePulseTraceCollection reportingTraces;

        CustomElementCollection customElements;
        CustomSorPulseCollection customSorPulseTable;

        [OptionalField]
        bool loopbackExtract;

        [OptionalField]
        double? loopLength;

        [OptionalField]
        EfLaunchConditioner efLaunchConditioner;

        /// <summary>
        /// The kind of measurement can either be with or without manual RLC, or a recall from factory settings.
        /// </summary>
        [OptionalField]
        string sequenceType = string.Empty;

        /// <summary>
        /// Indicates the type of the measurement..
        /// </summary>
        [OptionalField]
        string measurementType = string.Empty;

        /// <summary>
        /// Indicates the test cord length limits.
        /// </summary>
        [OptionalField]
        TestCordLengthLimits testCordLengthLimits = TestCordLengthLimits.Default;

        [OptionalField]
        bool receiveFiberLengthRequired;

        [OptionalField]
        bool launchFiberLengthRequired;

        [OptionalField]
        int capStatus;

        /// <summary>
        /// The name of the first test result that contains the test result.
        /// </summary>
        [OptionalField]
        string rootTestName = string.Empty;

        [OptionalField]
        OlmDefaultConfig defaultConfig;

        /// <summary>
        /// Name of the other test results that are contained in this measurement.
        /// </summary>
        [OptionalField]
        string[] configCompatibilities;

        [OptionalField]
        bool loopFiberLengthRequired;

        [OptionalField]
        bool requiresKnownSplitters;

        [OptionalField]
        OpticalSwitchCollection opticalSwitches;

        [OptionalField]
        TestFiberCalibrationMethod launchFiberLengthCalibrationMethod;

        [OptionalField]
        TestFiberCalibrationMethod loopFiberLengthCalibrationMethod;

        [OptionalField]
        TestFiberCalibrationMethod receiveFiberLengthCalibrationMethod;

        [OptionalField]
        TestFiberCollection testFibers;

        /// <summary>
        /// How many connectors are used to evaluate the maximum link loss for the pathway loss threshold.
        /// </summary>
        [OptionalField]
        int numberOfConnectorsUsedForMaximumLinkLoss;

        /// <summary>
        /// How many splices are used to evaluate the maximum link loss for the pathway loss threshold.
        /// </summary>
        [OptionalField]
        int numberOfSplicesUsedForMaximumLinkLoss;

        [OptionalField]
        string id = string.Empty;

        [OptionalField]
        bool reducedData;

        [OptionalField]
        OtdrTraceType otdrTraceType;

        /// <summary>
        /// For fusion of OLM and OTDR. This information is used when updating device settings once iOLM with Hevia have completed.
        /// </summary>
        [OptionalField]
        OlmLine line;

        [OptionalField]
        bool? generateReportingTraces;

        /// <summary>
        /// Gets or sets the channel name.
        /// </summary>
        /// <value>The name of the channel.</value>
        /// <remarks>This property is supported for OTDR applications.</remarks>
        [OptionalField]
        string channelName = string.Empty;

        [OptionalField]
        double? macrobendDetectionThreshold;

        [OptionalField]
        ValueAccuracy linkLengthAccuracy;

        /// <summary>
        /// Keeps track of the advisor version used to post-process this measurement.
        /// </summary>
        [OptionalField]
        string advisorVersion = string.Empty;

        /// <summary>
        /// Indicates the quality of the measurement from a PON alignment point of view.
        /// Can range from 0 to 10.
        /// </summary>
        [OptionalField]
        int advisorRating;

        [OptionalField]
        CouplerDetectionType couplerDetection;

        [OptionalField]
        bool autoWavelengths;

        [OptionalField]
        string configurationName = string.Empty;

        [OptionalField]
        bool cumulatedLossAllowShorterLink;
        [OptionalField]
        double cumulatedLossDistance = double.NaN;

        [OptionalField]
        OpmResultCollection opmResults;

        /// <summary>
        /// physical topology of the network
        /// </summary>
        [OptionalField]
        LinkTopology topology;

        /// <summary>
        /// The port out used to generate this measure.
        /// </summary>
        [OptionalField]
        int outputPort;

        /// <summary>
        /// The port id  used to generate this measure.
        /// </summary>
        [OptionalField]
        string portId;

        [OptionalField]
        bool tier1Test;

        [OptionalField]
        EditedUnbalancedSplitterCollection editedUnbalancedSplitters;

        /// <summary>
        /// Indicates if <see cref="Ralsanex.Otdr.PhysicalEvent"/> in the reporting traces should be forced when saving the OTDR SOR file.
        /// </summary>
        [OptionalField]
        bool forceSorPulses;

        #endregion

        #region Culture Dependent

        public void FillCultureDependentData()
        {
            FillCultureDependentData(false, null);
        }

        public void FillCultureDependentData(ThresholdsValidator validatorToUse)
        {
            FillCultureDependentData(false, validatorToUse);
        }

        public void RemoveAllCultureDependentData()
        {
            FillCultureDependentData(true, null);
        }

        /// <summary>
        /// Rebuilds, or with removeAll clears, the display data of the measurement, its reports,
        /// results, elements, sub-elements, events and faults. With removeAll, the validator is
        /// null, so no reports are recomputed and the overall state is not set.
        /// </summary>
        void FillCultureDependentData(bool removeAll, ThresholdsValidator validatorToUse)
        {
            // This is assigned before the validator use below, because that code writes into
            // this.cultureDependent.
            this.cultureDependent = removeAll ? null : new OlmMeasurement.CultureDependentData(this);
            // When no validator is passed, a new one is built over the current thresholds.
            ThresholdsValidator validator = removeAll ? null : validatorToUse ?? new ThresholdsValidator(this.Thresholds, double.NaN, this, true);

            // Test results
            foreach (LinkReport linkReport in this.LinkReports)
            {
                linkReport.CultureDependent = removeAll ? null : new LinkReport.CultureDependentData(linkReport);
            }

            if (validator != null)
            {
                this.cultureDependent.LinkReports = validator.GetLinkReports(this, true);

                foreach (LinkReport linkReport in this.cultureDependent.LinkReports)
                {
                    linkReport.CultureDependent = new LinkReport.CultureDependentData(linkReport);
                }
            }

            // Test summary.
            foreach (LinkResult linkResult in this.LinkResults)
            {
                linkResult.CultureDependent = removeAll ? null : new LinkResult.CultureDependentData(linkResult);

                if (linkResult.Deviation != null)
                {
                    linkResult.Deviation.CultureDependent = removeAll ? null : new LinkResultDeviation.CultureDependentData(linkResult.Deviation);
                }
            }

            // Link elements
            foreach (BaseLinkElement linkElement in this.LinkElements.GetLinkElementsEnumerator(true, false))
            {
                linkElement.CultureDependent = removeAll ? null : new BaseLinkElement.CultureDependentData(linkElement);

                foreach (LinkReport linkReport in linkElement.LinkReports)
                {
                    linkReport.CultureDependent = removeAll ? null : new LinkReport.CultureDependentData(linkReport);
                }

                foreach (OlmPhysicalEvent olmPhysicalEvent in linkElement.PhysicalEvents)
                {
                    olmPhysicalEvent.CultureDependent = removeAll ? null : new OlmPhysicalEvent.CultureDependentData(olmPhysicalEvent);

                    if (olmPhysicalEvent.Deviation != null)
                    {
                        olmPhysicalEvent.Deviation.CultureDependent = removeAll ? null : new OlmPhysicalDeviation.CultureDependentData(olmPhysicalEvent.Deviation);
                    }
                }

                if (linkElement.Hrd != null)
                {
                    linkElement.Hrd.CultureDependent = removeAll ? null : new Hrd.CultureDependentData(linkElement.Hrd);

                    if (linkElement.Hrd.OpticalFault != null)
                    {
                        linkElement.Hrd.OpticalFault.CultureDependent = removeAll ? null : new OpticalFault.CultureDependentData(linkElement.Hrd.OpticalFault);
                    }
                }

                // Only full LinkElement instances get per-element, HRD and sub-element reports
                // from the validator. Other element kinds only get their plain display data.
                LinkElement linkElementEx = linkElement as LinkElement;

                if (linkElementEx != null)
                {
                    if (validator != null)
                    {
                        linkElementEx.CultureDependent.LinkReports = validator.GetLinkReports(linkElementEx, true);
                        foreach (LinkReport linkReport in linkElementEx.CultureDependent.LinkReports)
                        {
                            linkReport.CultureDependent = new LinkReport.CultureDependentData(linkReport);
                        }
                    }

                    if (linkElementEx.Hrd != null && validator != null)
                    {
                        linkElementEx.Hrd.CultureDependent.LinkReports = validator.GetLinkReports(linkElementEx, (SubLinkElement)null, linkElementEx.Hrd, true);
                        foreach (LinkReport linkReport in linkElementEx.Hrd.CultureDependent.LinkReports)
                        {
                            linkReport.CultureDependent = new LinkReport.CultureDependentData(linkReport);
                        }
                    }

                    foreach (SubLinkElement subLinkElement in linkElementEx.SubLinkElements)
                    {
                        subLinkElement.CultureDependent = removeAll ? null : new BaseLinkElement.CultureDependentData(subLinkElement);

                        if (validator != null)
                        {
                            subLinkElement.CultureDependent.LinkReports = validator.GetLinkReports(linkElementEx, subLinkElement, true);
                            foreach (LinkReport linkReport in subLinkElement.CultureDependent.LinkReports)
                            {
                                linkReport.CultureDependent = new LinkReport.CultureDependentData(linkReport);
                            }
                        }

                        if (subLinkElement.Hrd != null)
                        {
                            subLinkElement.Hrd.CultureDependent = removeAll ? null : new Hrd.CultureDependentData(subLinkElement.Hrd);

                            if (subLinkElement.Hrd.OpticalFault != null)
                            {
                                subLinkElement.Hrd.OpticalFault.CultureDependent = removeAll ? null : new OpticalFault.CultureDependentData(subLinkElement.Hrd.OpticalFault);
                            }

                            if (validator != null)
                            {
                                subLinkElement.Hrd.CultureDependent.LinkReports = validator.GetLinkReports(linkElementEx, subLinkElement, subLinkElement.Hrd, true);
                                foreach (LinkReport linkReport in subLinkElement.Hrd.CultureDependent.LinkReports)
                                {
                                    linkReport.CultureDependent = new LinkReport.CultureDependentData(linkReport);
                                }
                            }
                        }

                        foreach (LinkReport linkReport in subLinkElement.LinkReports)
                        {
                            linkReport.CultureDependent = removeAll ? null : new LinkReport.CultureDependentData(linkReport);
                        }

                        foreach (OlmPhysicalEvent olmPhysicalEvent in subLinkElement.PhysicalEvents)
                        {
                            olmPhysicalEvent.CultureDependent = removeAll ? null : new OlmPhysicalEvent.CultureDependentData(olmPhysicalEvent);

                            if (olmPhysicalEvent.Deviation != null)
                            {
                                olmPhysicalEvent.Deviation.CultureDependent = removeAll ? null : new OlmPhysicalDeviation.CultureDependentData(olmPhysicalEvent.Deviation);
                            }
                        }
                    }
                }
            }

            // The optical fault of the line is refreshed separately, because it does not belong to
            // any element.
            if (this.line != null && this.line.OpticalFault != null)
            {
                this.line.OpticalFault.CultureDependent = removeAll ? null : new OpticalFault.CultureDependentData(this.line.OpticalFault);
            }

            // Overall state
            if (this.cultureDependent != null && validator != null)
            {
                this.cultureDependent.MeasureState = validator.Validate(this);
            }
        }

        /// <summary>
        /// Gets and sets the culture dependent data.
        /// </summary>
        [DataMember(IsRequired = false), EditorBrowsable(EditorBrowsableState.Advanced)]
        public OlmMeasurement.CultureDependentData CultureDependent
        {
            get
            {
                return this.cultureDependent;
            }
            set
            {
                this.cultureDependent = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="Ralsanex.Olm.OlmMeasurement"/> instance with its default values.
        /// </summary>
        /// <remarks>
        /// At construction, the collections are initialized to be able to receive elements.
        /// </remarks>
        public OlmMeasurement()
            :
            base()
        {
            this.thresholds                 = new Thresholds();
            this.otdrParameters             = new OtdrParametersCollection();
            this.expectedLinkElements       = new LinkElementCollection();
            this.linkElements               = new LinkElementCollection();
            this.singlePulseTraces          = new SinglePulseTraceCollection();
            this.linkReports                = new LinkReportCollection();
            this.linkResults                = new LinkResultCollection();
            this.measurementSteps           = new MeasurementStepCollection();
            this.reportingTraces            = new SinglePulseTraceCollection();
            this.customElements             = new CustomElementCollection();
            this.defaultConfig              = new OlmDefaultConfig();
            this.customSorPulseTable        = new CustomSorPulseCollection();
            this.opticalSwitches            = new OpticalSwitchCollection();
            this.testFibers                 = new TestFiberCollection();

            this.numberOfConnectorsUsedForMaximumLinkLoss   = DefaultValues.DefaultConnectionsCount;
            this.numberOfSplicesUsedForMaximumLinkLoss      = DefaultValues.DefaultSplicesCount;
            this.opmResults                                 = new OpmResultCollection();

            this.editedUnbalancedSplitters = new EditedUnbalancedSplitterCollection();
        }

        #endregion

        #region Serialization

        /// <exclude />
        [SuppressMessage("Microsoft.Usage", "CA2229:ImplementSerializationConstructors")]
        [SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable")]
        [CLSCompliant(false)]
        [DebuggerNonUserCode]
        protected OlmMeasurement(ISerializationInfo info, StreamingContext context)
            :
            base(info, context)
        {
            //
            // This method is called with the object is de-serialized. We first
            // deserialize the predefined attributes, then we deserialize the comments and
            // finally the custom attributes.
            //
            try
            {
                this.thresholds             = (Thresholds) info.GetValue("thresholds", typeof(Thresholds));
                this.wavelengthsUsed        = (double[]) info.GetValue("wavelengthsUsed", typeof(double[]));
                this.liveFiberTesting       = info.GetBoolean("liveFiberTesting");
                // A stored bool is read into the nullable field, so after loading it is never
                // null.
                this.macrobendTesting       = info.GetBoolean("macrobendTesting");
                this.launchFiberLength      = info.GetDouble("launchFiberLength");
                this.receiveFiberLength     = info.GetDouble("receiveFiberLength");
                this.otdrParameters         = (OtdrParametersCollection) info.GetValue("otdrParameters", typeof(OtdrParametersCollection));
                this.expectedLinkElements   = (LinkElementCollection) info.GetValue("expectedLinkElements", typeof(LinkElementCollection));
                this.linkElements           = (LinkElementCollection) info.GetValue("linkElements", typeof(LinkElementCollection));
                this.singlePulseTraces      = (SinglePulseTraceCollection) info.GetValue("singlePulseTraces", typeof(SinglePulseTraceCollection));
                this.linkReports            = (LinkReportCollection) info.GetValue("linkReports", typeof(LinkReportCollection));
                this.measurementSteps       = (MeasurementStepCollection) info.GetValue("measurementSteps", typeof(MeasurementStepCollection));
                this.calibrationEepromData  = (byte[]) info.GetValue("calibrationEepromData", typeof(byte[]));
                this.linkResults            = (LinkResultCollection) info.GetValue("linkResults", typeof(LinkResultCollection));
                // A NaN written for an absent link length comes back as NaN rather than null. The
                // getter returns NaN in both cases.
                this.linkLength             = info.GetDouble("linkLength");
                this.overviewLength         = info.GetDouble("overviewLength");

                this.completionStatus       = (CompletionStatus) info.GetInt32("completionStatus");
                this.reportingTraces        = (SinglePulseTraceCollection) info.GetValue("reportingTraces", typeof(SinglePulseTraceCollection));
                this.customElements         = (CustomElementCollection) info.GetValue("customElements", typeof(CustomElementCollection));
                this.sequenceType           = info.GetString("sequenceType");
                this.loopbackExtract        = info.GetBoolean("loopbackExtract");
                this.loopLength             = info.GetDouble("loopLength");
                this.efLaunchConditioner    = (EfLaunchConditioner) info.GetInt32("efLaunchConditioner");
                this.measurementType        = info.GetString("measurementType");
                this.testCordLengthLimits   = (TestCordLengthLimits) info.GetValue("testCordLengthLimits", typeof(TestCordLengthLimits));
                this.receiveFiberLengthRequired = info.GetBoolean("receiveFiberLengthRequired");
                this.launchFiberLengthRequired = info.GetBoolean("launchFiberLengthRequired");
                this.capStatus               = info.GetInt32("capStatus");
                this.rootTestName            = info.GetString("rootTestName");
                this.defaultConfig           = (OlmDefaultConfig) info.GetValue("defaultConfig", typeof(OlmDefaultConfig));
                this.configCompatibilities   = (string[]) info.GetValue("configCompatibilities", typeof(string[]));
                this.loopFiberLengthRequired = info.GetBoolean("loopFiberLengthRequired");
                this.customSorPulseTable     = (CustomSorPulseCollection) info.GetValue("customSorPulseTable", typeof(CustomSorPulseCollection));
                this.requiresKnownSplitters  = info.GetBoolean("requiresKnownSplitters");
                this.opticalSwitches         = (OpticalSwitchCollection) info.GetValue("opticalSwitches", typeof(OpticalSwitchCollection));
                this.launchFiberLengthCalibrationMethod = (TestFiberCalibrationMethod) info.GetInt32("launchFiberLengthCalibrationMethod");
                this.loopFiberLengthCalibrationMethod = (TestFiberCalibrationMethod) info.GetInt32("loopFiberLengthCalibrationMethod");
                this.receiveFiberLengthCalibrationMethod = (TestFiberCalibrationMethod) info.GetInt32("receiveFiberLengthCalibrationMethod");
                this.testFibers              = (TestFiberCollection) info.GetValue("testFibers", typeof(TestFiberCollection));

                this.numberOfConnectorsUsedForMaximumLinkLoss = info.GetInt32("numberOfConnectorsUsedForMaximumLinkLoss");
                this.numberOfSplicesUsedForMaximumLinkLoss = info.GetInt32("numberOfSplicesUsedForMaximumLinkLoss");
                this.reducedData = info.GetBoolean("reducedData");
                this.otdrTraceType           = (OtdrTraceType) info.GetInt32("otdrTraceType");

                this.id                      = info.GetString("id");
                this.line                    = (OlmLine) info.GetValue("line", typeof(OlmLine));
                this.generateReportingTraces = info.GetBoolean("generateReportingTraces");
                this.channelName             = info.GetString("channelName");
                this.macrobendDetectionThreshold = info.GetDouble("macrobendDetectionThreshold");
                this.linkLengthAccuracy      = (ValueAccuracy) info.GetInt32("linkLengthAccuracy");
                this.advisorVersion          = info.GetString("advisorVersion");
                this.advisorRating           = info.GetInt32("advisorRating");
                this.couplerDetection        = (CouplerDetectionType)info.GetInt32("couplerDetection");
                this.autoWavelengths         = info.GetBoolean("autoWavelengths");
                this.configurationName       = info.GetString("configurationName");
                this.cumulatedLossAllowShorterLink = info.GetBoolean("cumulatedLossAllowShorterLink");
                this.cumulatedLossDistance   = info.GetDouble("cumulatedLossDistance");
                this.opmResults              = (OpmResultCollection) info.GetValue("opmResults", typeof(OpmResultCollection));
                this.topology                = (LinkTopology) info.GetValue("topology", typeof(LinkTopology));
                this.outputPort              = info.GetInt32("outputPort");
                this.portId                  = info.GetString("portId");
                this.tier1Test               = info.GetBoolean("tier1Test");
                this.editedUnbalancedSplitters = (EditedUnbalancedSplitterCollection) info.GetValue("editedUnbalancedSplitters", typeof(EditedUnbalancedSplitterCollection));
                this.forceSorPulses = info.GetBoolean("forceSorPulses");
            }
            catch(SerializationException)
            {
                //
                // Since if just some fields are missing from the input stream, we should
                // continue with the de-serialization as everything we need is required.
                // So if the first field is not there, we just survive by passing an
                // exception.
                //
            }

            // Counts outside the allowed min..max range, including the 0 left when the field was
            // missing, are reset to the defaults.
            if (   this.numberOfConnectorsUsedForMaximumLinkLoss < DefaultValues.MinimumConnectionsCount 
                || this.numberOfConnectorsUsedForMaximumLinkLoss > DefaultValues.MaximumConnectionsCount)
            {
                this.numberOfConnectorsUsedForMaximumLinkLoss = DefaultValues.DefaultConnectionsCount;
            }

            if (   this.numberOfSplicesUsedForMaximumLinkLoss   < DefaultValues.MinimumSplicesCount 
                || this.numberOfSplicesUsedForMaximumLinkLoss   > DefaultValues.MaximumSplicesCount)
            {
                this.numberOfSplicesUsedForMaximumLinkLoss = DefaultValues.DefaultSplicesCount;
            }

            // Thresholds with no OTDR values and no monitoring part are disabled when loaded.
            if (   (this.thresholds != null)
                && (!this.thresholds.Otdr.AreThresholdsPresent)
                && (this.thresholds.Monitoring == null))
            {
                this.thresholds.Enabled = false;
            }
            if (this.opmResults == null)
            {
                this.opmResults = new OpmResultCollection();
            }
        }

        /// <exclude />
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "3")]
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            //
            // Used for serializing the object, basically saves all our private member fields.
            //
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // The base fields are written first, matching the order in which the deserializing
            // constructor reads them.
            base.GetObjectData(info, context);

            info.AddValue("thresholds",                     this.thresholds);
            info.AddValue("wavelengthsUsed",                this.wavelengthsUsed);
            info.AddValue("liveFiberTesting",               this.liveFiberTesting);
            // Null nullables are written as their getter defaults (true, true, 0.5) or as NaN.
            // Reading them back gives the same value that the getter would have shown.
            info.AddValue("macrobendTesting",               this.macrobendTesting ?? true);
            info.AddValue("launchFiberLength",              this.launchFiberLength);
            info.AddValue("receiveFiberLength",             this.receiveFiberLength);
            info.AddValue("otdrParameters",                 this.otdrParameters);
            info.AddValue("expectedLinkElements",           this.expectedLinkElements);
            info.AddValue("linkElements",                   this.linkElements);
            info.AddValue("singlePulseTraces",              this.singlePulseTraces);
            info.AddValue("linkReports",                    this.linkReports);
            info.AddValue("measurementSteps",               this.measurementSteps);
            info.AddValue("calibrationEepromData",          this.calibrationEepromData);
            info.AddValue("linkResults",                    this.linkResults);
            info.AddValue("linkLength",                     this.linkLength ?? double.NaN);
            info.AddValue("overviewLength",                 this.overviewLength);
            info.AddValue("completionStatus",               (int) this.completionStatus);
            info.AddValue("reportingTraces",                this.reportingTraces);
            info.AddValue("customElements",                 this.customElements);
            info.AddValue("sequenceType",                   this.sequenceType);
            info.AddValue("loopbackExtract",                this.loopbackExtract);
            info.AddValue("loopLength",                     this.loopLength ?? double.NaN);
            info.AddValue("efLaunchConditioner",            (int) this.efLaunchConditioner);
            info.AddValue("measurementType",                this.measurementType);
            info.AddValue("testCordLengthLimits",           this.testCordLengthLimits);
            info.AddValue("receiveFiberLengthRequired",     this.receiveFiberLengthRequired);
            info.AddValue("launchFiberLengthRequired",      this.launchFiberLengthRequired);
            info.AddValue("capStatus",                       this.capStatus);
            info.AddValue("rootTestName",                   this.rootTestName);
            info.AddValue("defaultConfig",                  this.defaultConfig);
            info.AddValue("configCompatibilities",          this.configCompatibilities);
            info.AddValue("loopFiberLengthRequired",        this.loopFiberLengthRequired);
            info.AddValue("customSorPulseTable",            this.customSorPulseTable);
            info.AddValue("requiresKnownSplitters",         this.requiresKnownSplitters);
            info.AddValue("opticalSwitches",                this.opticalSwitches);
            info.AddValue("launchFiberLengthCalibrationMethod", (int) this.launchFiberLengthCalibrationMethod);
            info.AddValue("loopFiberLengthCalibrationMethod", (int) this.loopFiberLengthCalibrationMethod);
            info.AddValue("receiveFiberLengthCalibrationMethod", (int) this.receiveFiberLengthCalibrationMethod);
            info.AddValue("testFibers",                     this.testFibers);
            info.AddValue("numberOfConnectorsUsedForMaximumLinkLoss", this.numberOfConnectorsUsedForMaximumLinkLoss);
            info.AddValue("numberOfSplicesUsedForMaximumLinkLoss", this.numberOfSplicesUsedForMaximumLinkLoss);
            info.AddValue("reducedData",                    this.reducedData);
            info.AddValue("otdrTraceType",                  (int) this.otdrTraceType);
            info.AddValue("id",                             this.id);
            info.AddValue("line",                           this.line);
            info.AddValue("generateReportingTraces",        this.generateReportingTraces ?? true);
            info.AddValue("channelName",                    this.channelName);
            info.AddValue("macrobendDetectionThreshold",    this.macrobendDetectionThreshold ?? 0.5);
            info.AddValue("linkLengthAccuracy",             (int) this.linkLengthAccuracy);
            info.AddValue("advisorVersion",                 this.advisorVersion);
            info.AddValue("advisorRating",                  this.advisorRating);
            info.AddValue("couplerDetection",               (int)this.couplerDetection);
            info.AddValue("autoWavelengths",                this.autoWavelengths);
            info.AddValue("configurationName",              this.configurationName);
            info.AddValue("cumulatedLossAllowShorterLink",  this.cumulatedLossAllowShorterLink);
            info.AddValue("cumulatedLossDistance",          this.cumulatedLossDistance);
            info.AddValue("opmResults",                     this.opmResults);
            info.AddValue("topology", this.topology);
            info.AddValue("outputPort",                     this.outputPort);
            info.AddValue("portId",                         this.portId);
            info.AddValue("tier1Test",                      this.tier1Test);
            info.AddValue("editedUnbalancedSplitters", this.editedUnbalancedSplitters);
            info.AddValue("forceSorPulses", this.forceSorPulses);
        }

        /// <exclude />
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            this.OnDeserialized(new StreamingContext());
        }

        /// <exclude />
        [EditorBrowsable(EditorBrowsableState.Never)]
        [OnDeserialized]
        internal void OnDeserialized(StreamingContext context)
        {
            // Every collection and string that the public API assumes non-null is recreated when
            // absent from older saved data.
            if (this.thresholds == null)
            {
                this.thresholds = new Thresholds();
            }

            if (this.otdrParameters == null)
            {
                this.otdrParameters = new OtdrParametersCollection();
            }

            if (this.expectedLinkElements == null)
            {
                this.expectedLinkElements = new LinkElementCollection();
            }

            if (this.linkElements == null)
            {
                this.linkElements = new LinkElementCollection();
            }

            if (this.singlePulseTraces == null)
            {
                this.singlePulseTraces = new SinglePulseTraceCollection();
            }

            if (this.linkReports == null)
            {
                this.linkReports = new LinkReportCollection();
            }

            if (this.linkResults == null)
            {
                this.linkResults = new LinkResultCollection();
            }

            if (this.measurementSteps == null)
            {
                this.measurementSteps = new MeasurementStepCollection();
            }

            if (this.reportingTraces == null)
            {
                this.reportingTraces = new SinglePulseTraceCollection();
            }

            if (this.customElements == null)
            {
                this.customElements = new CustomElementCollection();
            }

            if (this.customSorPulseTable == null)
            {
                this.customSorPulseTable = new CustomSorPulseCollection();
            }

            if (this.sequenceType == null)
            {
                this.sequenceType = string.Empty;
            }

            if (this.measurementType == null)
            {
                this.measurementType = string.Empty;
            }

            if (this.testCordLengthLimits == null)
            {
                this.testCordLengthLimits = TestCordLengthLimits.Default;
            }

            if (this.rootTestName == null)
            {
                this.rootTestName = string.Empty;
            }

            if (this.defaultConfig == null)
            {
                this.defaultConfig = new OlmDefaultConfig();
            }

            if (this.opticalSwitches == null)
            {
                this.opticalSwitches = new OpticalSwitchCollection();
            }

            if (this.testFibers == null)
            {
                this.testFibers = new TestFiberCollection();
            }

            if (this.id == null)
            {
                this.id = string.Empty;
            }

            if (this.channelName == null)
            {
                this.channelName = string.Empty;
            }

            if (this.advisorVersion == null)
            {
                this.advisorVersion  = string.Empty;
            }
            
            if (this.opmResults == null)
            {
                this.opmResults = new OpmResultCollection();
            }

            //
            // This is necessary as the traces can be moved around between different LinkElement objects during de-serialization. However
            // the linkElements collections are not processed by the time the traces are de-serialized, so the LinkElement references are
            // not initialized. This fixes this issue.
            //
            this.UpdateTracesInMultiPulseData();
        }

        #endregion

        #region Methods

        void CloneCultureDependent(bool clean)
        {
            if (this.cultureDependent != null)
            {
                this.cultureDependent = clean ? null : (CultureDependentData)this.cultureDependent.Clone();
            }
        }

        /// <summary>
        /// Clone all reference members in the object.
        /// </summary>
        protected override void CloneReferenceMembers()
        {
            this.CloneReferenceMembers(false);
        }

        /// <summary>
        /// Deep-copies each reference member after MemberwiseClone. With clean set, result
        /// collections are replaced by empty ones and the EEPROM data by null, while settings and
        /// thresholds are still copied.
        /// </summary>
        void CloneReferenceMembers(bool clean)
        {
            base.CloneReferenceMembers();

            this.CloneCultureDependent(clean);

            if (this.thresholds != null)
            {
                this.thresholds = (Thresholds)this.thresholds.Clone();
            }

            if (this.wavelengthsUsed != null)
            {
                this.wavelengthsUsed = (double[])this.wavelengthsUsed.Clone();
            }

            if (this.otdrParameters != null)
            {
                this.otdrParameters = (OtdrParametersCollection)this.otdrParameters.Clone();
            }

            if (this.expectedLinkElements != null)
            {
                this.expectedLinkElements = (LinkElementCollection)this.expectedLinkElements.Clone();
            }

            if (this.linkElements != null)
            {
                this.linkElements = clean ? new LinkElementCollection() : (LinkElementCollection)this.linkElements.Clone();
            }

            if (this.singlePulseTraces != null)
            {
                this.singlePulseTraces = clean ? new SinglePulseTraceCollection() : (SinglePulseTraceCollection)this.singlePulseTraces.Clone();
            }

            if (this.linkReports != null)
            {
                this.linkReports = clean ? new LinkReportCollection() : (LinkReportCollection) this.linkReports.Clone();
            }

            if (this.measurementSteps != null)
            {
                this.measurementSteps = clean ? new MeasurementStepCollection() : (MeasurementStepCollection) this.measurementSteps.Clone();
            }

            if (this.calibrationEepromData != null)
            {
                this.calibrationEepromData = clean ? null :  (byte[]) this.calibrationEepromData.Clone();
            }

            if (this.linkResults != null)
            {
                this.linkResults = clean ? new LinkResultCollection() : (LinkResultCollection) this.linkResults.Clone();
            }

            if (this.reportingTraces != null)
            {
                this.reportingTraces = clean ? new SinglePulseTraceCollection() : (SinglePulseTraceCollection) this.reportingTraces.Clone();
            }

            if (this.customElements != null)
            {
                this.customElements = (CustomElementCollection) this.customElements.Clone();
            }

            if (this.customSorPulseTable != null)
            {
                this.customSorPulseTable = (CustomSorPulseCollection) this.customSorPulseTable.Clone();
            }

            if (this.testCordLengthLimits != null)
            {
                this.testCordLengthLimits = (TestCordLengthLimits) this.testCordLengthLimits.Clone();
            }

            if (this.defaultConfig != null)
            {
                this.defaultConfig = (OlmDefaultConfig) this.defaultConfig.Clone();
            }

            if (this.configCompatibilities != null)
            {
                this.configCompatibilities = (string []) this.configCompatibilities.Clone();
            }

            if (this.opticalSwitches != null)
            {
                this.opticalSwitches = (OpticalSwitchCollection) this.opticalSwitches.Clone();
            }

            if (this.testFibers != null)
            {
                this.testFibers = (TestFiberCollection) this.testFibers.Clone();
            }

            if (this.line != null)
            {
                this.line = clean ? new OlmLine() : (OlmLine) this.line.Clone();
            }

            if (this.opmResults != null)
            {
                this.opmResults = (OpmResultCollection) this.opmResults.Clone();
            }

            if (this.topology != null)
            {
                this.topology = (LinkTopology)this.topology.Clone();
            }

            if (this.editedUnbalancedSplitters != null)
            {
                this.editedUnbalancedSplitters = (EditedUnbalancedSplitterCollection) this.editedUnbalancedSplitters.Clone();
            }

            // Re-points the multi-pulse data at the copied trace collection, so the clone never
            // reads the source's traces.
            this.UpdateTracesInMultiPulseData();
        }

        /// <summary>
        /// Create a clone of this instance with empty results (something you'd want to get as an input for a job).
        /// </summary>
        /// <remarks>
        /// This doesn't just clear the results so you don't accidentally clear the measurement.
        /// </remarks>
        public OlmMeasurement CloneAndClean()
        {
            // Builds a job input: copies the settings, empties the results, resets status, length,
            // state and version info, and stamps the current UTC time. acquisitionRunning stays
            // true until CompletionStatus is set to anything but NotDone.
            OlmMeasurement clean = (OlmMeasurement) this.MemberwiseClone();

            clean.CloneReferenceMembers(true);
            clean.acquisitionRunning = true;
             
            clean.CompletionStatus  = CompletionStatus.NotDone;
            clean.LinkLength        = double.NaN;
            clean.OverviewLength    = 0.0;
            clean.State             = MeasureState.NotDone;
            clean.DateTime          = DateTime.UtcNow;
            clean.Duration          = TimeSpan.Zero;
            
            clean.SoftwareVersions.Clear();
            clean.UnitA             = null;

            clean.SequenceType      = string.Empty;
            clean.LoopbackExtract   = false;
            clean.TestCordLengthLimits = TestCordLengthLimits.Default;
            clean.ReducedData       = false;
            clean.OtdrTraceType     = 0;

            clean.AdvisorRating     = 0;

            return clean;
        }

        /// <summary>
        /// Creates a clone of this instance and clear the traces and measurement steps so that only the processed results are copied.
        /// </summary>
        /// <returns>An <see cref="OlmMeasurement"/> whose results are set.</returns>
        public OlmMeasurement CloneOnlyResults()
        {
            // The traces, steps and EEPROM data are swapped out before the deep clone, so those
            // large collections are never copied.
            OlmMeasurement cloned = (OlmMeasurement)this.MemberwiseClone();

            cloned.CalibrationEepromData = null;
            cloned.SinglePulseTraces = new SinglePulseTraceCollection();
            cloned.MeasurementSteps = new MeasurementStepCollection();
            cloned.ReportingTraces = new SinglePulseTraceCollection();

            cloned.CloneReferenceMembers();

            foreach (BaseLinkElement element in cloned.LinkElements.GetLinkElementsEnumerator(true))
            {
                foreach (OlmPhysicalEvent olmPhysicalEvent in element.PhysicalEvents)
                {
                    // The multi-pulse data would point at the dropped traces, so it is cleared on
                    // every event.
                    olmPhysicalEvent.MultiPulseData = null;
                }
            }

            return cloned;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets and sets the default operational parameters for this measurement.
        /// </summary>
        public OlmDefaultConfig DefaultConfig
        {
            get
            {
                return this.defaultConfig;
            }
            set
            {
                if(value == null)
                {
                    throw new ArgumentNullException();
                }

                this.defaultConfig = value;
            }
        }

        /// <summary>
        /// Gets and sets the root name of the complete test.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string RootTestName
        {
            get
            {
                return this.rootTestName;
            }
            set
            {
                this.rootTestName = value;
            }
        }

        /// <summary>
        /// Gets and sets the status of caps.  -1 if caps status switch is not installed
        /// </summary>
        [XmlIgnore]
        public int CapStatus
        {
            get
            {
                return this.capStatus;
            }
            set
            {
                this.capStatus = value;
            }
        }

        /// <summary>
        /// Indicates if the receive fiber is required or not.
        /// </summary>
        /// <value><c>true</c> if [receive fiber length required]; otherwise, <c>false</c>.</value>
        [DataMember(IsRequired = false)]
        public bool ReceiveFiberLengthRequired
        {
            get
            {
                return this.receiveFiberLengthRequired;
            }
            set
            {
                this.receiveFiberLengthRequired = value;
            }
        }

        /// <summary>
        /// Gets and sets if the loop fiber length required.
        /// </summary>
        /// <value><c>true</c> if [loop fiber length required]; otherwise, <c>false</c>.</value>
        [DataMember(IsRequired = false)]
        public bool LoopFiberLengthRequired
        {
            get
            {
                return this.loopFiberLengthRequired;
            }
            set
            {
                this.loopFiberLengthRequired = value;
            }
        }

        /// <summary>
        /// Indicates if the launch fiber is required or not.
        /// </summary>
        /// <value><c>true</c> if [launch fiber length required]; otherwise, <c>false</c>.</value>
        [DataMember(IsRequired = false)]
        public bool LaunchFiberLengthRequired
        {
            get
            {
                return this.launchFiberLengthRequired;
            }
            set
            {
                this.launchFiberLengthRequired = value;
            }
        }

        /// <summary>
        /// Indicates if the measurement will include splitter measurements.
        /// </summary>
        /// <value><c>true</c> if [requires splitter measurements]; otherwise, <c>false</c>.</value>
        [DataMember(IsRequired = false)]
        public bool RequiresKnownSplitters
        {
            get
            {
                return this.requiresKnownSplitters;
            }
            set
            {
                this.requiresKnownSplitters = value;
            }
        }

        /// <summary>
        /// Gets and sets the thresholds.
        /// </summary>
        /// <value>When setting this property, null values are not acceptable.</value>
        [DataMember(IsRequired = false)]
        public Thresholds Thresholds
        {
            get
            {
                return this.thresholds;
            }
            set
            {
                if(value == null)
                {
                    throw new ArgumentNullException();
                }
                this.thresholds = value;
            }
        }

        /// <summary>
        /// Gets and sets the configuration compatibilities.
        /// </summary>
        [XmlIgnore]
        public string[] ConfigCompatibilities
        {
            get
            {
                return this.configCompatibilities;
            }
            set
            {
                this.configCompatibilities = value;
            }
        }

        /// <summary>
        /// Gets and sets the wavelengths used for the measurements.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double[] WavelengthsUsed
        {
            get
            {
                return this.wavelengthsUsed;
            }
            set
            {
                this.wavelengthsUsed = value;
            }
        }

        /// <summary>
        /// Gets the frequencies used for the measurements.
        /// </summary>
        [XmlIgnore]
        public Frequency[] FrequenciesUsed
        {
            get
            {
                Frequency[] frequenciesUsed = null;

                if(this.wavelengthsUsed != null)
                {
                    frequenciesUsed = new Frequency[this.wavelengthsUsed.Length];

                    for(int wavelengthIndex = 0; wavelengthIndex < this.wavelengthsUsed.Length; wavelengthIndex++)
                    {
                        // Each wavelength is converted to frequency in the same order as
                        // WavelengthsUsed; the result is null when there are none.
                        frequenciesUsed[wavelengthIndex] = new Wavelength(this.wavelengthsUsed[wavelengthIndex]).ToFrequency();
                    }
                }

                return frequenciesUsed;
            }
        }

        [DataMember(IsRequired = false)]
        public bool LiveFiberTesting
        {
            get
            {
                return this.liveFiberTesting;
            }
            set
            {
                this.liveFiberTesting = value;
            }
        }

        /// <summary>
        /// How many connectors are used to evaluate the maximum link loss for the pathway loss threshold.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int NumberOfConnectorsUsedForMaximumLinkLoss
        {
            get
            {
                return this.numberOfConnectorsUsedForMaximumLinkLoss;
            }
            set
            {
                this.numberOfConnectorsUsedForMaximumLinkLoss = value;
            }
        }

        /// <summary>
        /// How many splices are used to evaluate the maximum link loss for the pathway loss threshold.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int NumberOfSplicesUsedForMaximumLinkLoss
        {
            get
            {
                return this.numberOfSplicesUsedForMaximumLinkLoss;
            }
            set
            {
                this.numberOfSplicesUsedForMaximumLinkLoss = value;
            }
        }

        /// <summary>
        /// Controls if the reporting traces are to be clone or saved as blank.
        /// </summary>
        /// <value><c>true</c> in GAP1.1, <c>false</c> in GAP 1.2.</value>
        [DataMember(IsRequired = false)]
        public bool ReducedData
        {
            get
            {
                return this.reducedData;
            }
            set
            {
                this.reducedData = value;
            }
        }

        /// <summary>
        /// Indicats the type of OTDR trace that can be derived from the reporting traces.
        /// </summary>
        [DataMember(IsRequired = false)]
        public OtdrTraceType OtdrTraceType
        {
            get
            {
                return this.otdrTraceType;
            }
            set
            {
                this.otdrTraceType = value;
            }
        }

        /// <summary>
        /// Gets and sets the ID of the measurement loop the result belongs to.
        /// </summary>
        /// <remarks>Unlike MonitoringMeasurement, LoopIndex will not update the ID of the trace.</remarks>
        [DataMember(IsRequired = false)]
        public string ID
        {
            get
            {
                return this.id ?? string.Empty;
            }
            set
            {
                this.id = value ?? string.Empty;
            }
        }

        /// <summary>
        /// The id of the port where the measurement was done
        /// </summary>
        [DataMember(IsRequired = false)]
        public string PortId
        {
            get
            {
                return this.portId ?? string.Empty;
            }
            set
            {
                this.portId = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Indicates if the Tier 1 test will run at the end of the Tier 2 test.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool Tier1Test
        {
            get
            {
                return this.tier1Test;
            }
            set
            {
                this.tier1Test = value;
            }
        }

        /// <summary>
        /// Ensures that the Line property has a non null value.
        /// </summary>
        public void EnsureLineIsCreated()
        {
            if(this.line == null)
            {
                this.line = new OlmLine();
            }
        }

        /// <summary>
        /// Gets and sets the linkage between the iOLM link and an OTDR module.
        /// </summary>
        /// <value>The Line.</value>
        /// <remarks>Use <see cref="EnsureLineIsCreated"/> to ensure that a non null value is present.</remarks>
        [DataMember(IsRequired = false)]
        public OlmLine Line
        {
            get
            {
                return this.line;
            }
            set
            {
                this.line = value;
            }
        }

        /// <summary>
        /// Gets and sets if the reporting traces are to be uploaded.
        /// </summary>
        /// <value><c>true</c> in GAP1.1, <c>false</c> in GAP 1.2.</value>
        [DataMember(IsRequired = false)]
        public bool GenerateReportingTraces
        {
            get
            {
                return this.generateReportingTraces ?? true;
            }
            set
            {
                this.generateReportingTraces = value;
            }
        }

        /// <summary>
        /// Indicates if macrobend detection is enabled.
        /// </summary>
        /// <value><c>true</c> if macrobend detection is enabled; otherwise <c>false</c>.</value>
        [DataMember(IsRequired = false)]
        public bool MacrobendTesting
        {
            get
            {
                return this.macrobendTesting ?? true;
            }
            set
            {
                this.macrobendTesting = value;
            }
        }

        /// <summary>
        /// Gets and sets the length of the launch fiber.
        /// </summary>
        /// <value>The length of the launch fiber in meter. When setting this property, the value has to be non-negative.</value>
        [DataMember(IsRequired = false), Unit(Unit.m)]
        public double LaunchFiberLength
        {
            get
            {
                return this.launchFiberLength;
            }
            set
            {
                if(value < 0)
                {
                    throw new System.ArgumentOutOfRangeException();
                }

                this.launchFiberLength = value;
            }
        }

        /// <summary>
        /// Gets and sets the lengh of the receive fiber.
        /// </summary>
        /// <value>The length of the receive fiber in meter. When setting this property, the value has to be non-negative.</value>
        [DataMember(IsRequired = false), Unit(Unit.m)]
        public double ReceiveFiberLength
        {
            get
            {
                return this.receiveFiberLength;
            }
            set
            {
                if(value < 0)
                {
                    throw new System.ArgumentOutOfRangeException();
                }

                this.receiveFiberLength = value;
            }
        }

        /// <summary>
        /// Gets and sets the otdr parameters.
        /// </summary>
        /// <value>When setting this property, null values are not acceptable.</value>
        [DataMember(IsRequired = false)]
        public OtdrParametersCollection OtdrParameters
        {
            get
            {
                return this.otdrParameters;
            }
            set
            {
                if(value == null)
                {
                    throw new ArgumentNullException();
                }

                this.otdrParameters = value;
            }
        }

        /// <summary>
        /// Get or set the fiber types tested.
        /// </summary>
        [XmlIgnore]
        public FiberTypes FiberTypes
        {
            get
            {
                // With no OTDR parameters, the type is legacy. Otherwise, only the first entry is
                // read, while the setter writes to all entries.
                if (this.OtdrParameters.Count == 0)
                {
                    return FiberTypes.None;
                }

                return this.OtdrParameters[0].FirstPhysicalFiberCharacteristics.FiberTypes;
            }
            set
            {
                foreach (var item in OtdrParameters)
                {
                    item.FirstPhysicalFiberCharacteristics.FiberTypes = value;
                }
            }
        }

        public bool IsiCERT
        {
            get
            {
                if (!TestConfigurationConverter.AreExtraFiberTypesPresent(this))
                {
                    // Without extra fiber types, the measurement counts as iCERT when it has a
                    // threshold name or standard names. With them, it also counts when the fibre
                    // type is not legacy or the dynamic budget flag is set.
                    return !string.IsNullOrEmpty(this.Thresholds.Name) || (this.Thresholds.Names.Length != 0);
                }

                return (this.Thresholds.Names.Length != 0) || (this.FiberTypes != FiberTypes.None) || this.Thresholds.Otdr.DynamicBudgetLossStatus;
            }
        }

        /// <summary>
        /// Gets and sets the expected link elements.
        /// </summary>
        /// <value>When setting this property, null values are not acceptable.</value>
        [DataMember(IsRequired = false)]
        public LinkElementCollection ExpectedLinkElements
        {
            get
            {
                return this.expectedLinkElements;
            }
            set
            {
                if(value == null)
                {
                    throw new ArgumentNullException();
                }

                this.expectedLinkElements = value;
            }
        }

        /// <summary>
        /// Gets and sets the link elements.
        /// </summary>
        /// <value>When setting this property, null values are not acceptable.</value>
        [DataMember(IsRequired = false)]
        public LinkElementCollection LinkElements
        {
            get
            {
                return this.linkElements;
            }
            set
            {
                if(value == null)
                {
                    throw new ArgumentNullException();
                }

                this.linkElements = value;
            }
        }

        /// <summary>
        /// Gets and sets the single pulse traces.
        /// </summary>
        /// <value>When setting this property, null values are not acceptable.</value>
        [DataMember(IsRequired = false)]
        public SinglePulseTraceCollection SinglePulseTraces
        {
            get
            {
                return this.singlePulseTraces;
            }
            set
            {
                if(value == null)
                {
                    throw new ArgumentNullException();
                }

                this.singlePulseTraces = value;
            }
        }

        /// <summary>
        /// Gets and sets the link reports.
        /// </summary>
        /// <value>When setting this property, null values are not acceptable.</value>
        [XmlIgnore]
        public LinkReportCollection LinkReports
        {
            get
            {
                return this.linkReports;
            }
            set
            {
                if(value == null)
                {
                    throw new ArgumentNullException();
                }

                this.linkReports = value;
            }
        }

        /// <summary>
        /// Gets and sets the link reports. For serialization only.
        /// </summary>
        /// <value>A <see cref="LinkReportCollection"/>.</value>
        /// <remarks>
        /// The serialization of <see cref="LinkReportCollection"/> is not supported as it returns a <see cref="LinkReportIndexableCollection"/>.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlArray("LinkReports")]
        [XmlArrayItem("LinkReport")]
        [DataMember(Name = "LinkReports", IsRequired = false)]
        public LinkReportCollection XmlLinkReports
        {
            get
            {
                // A copy is returned for serialization. On load, an empty or null list is ignored
                // and the existing collection is kept.
                return new LinkReportCollection(this.linkReports, true);
            }
            set
            {
                if(value != null && value.Count > 0)
                {
                    // This is a work around to deserialize a LinkReportIndexableCollection.
                    this.LinkReports = LinkReportCollection.CreateTypedCollection(value);
                }
            }
        }

        /// <summary>
        /// Gets and sets the results of the individual measurement steps.
        /// </summary>
        /// <value>When setting this property, null values are not acceptable.</value>
        [DataMember(IsRequired = false)]
        public MeasurementStepCollection MeasurementSteps
        {
            get
            {
                return this.measurementSteps;
            }
            set
            {
                if(value == null)
                {
                    throw new ArgumentNullException();
                }

                this.measurementSteps = value;
            }
        }

        /// <summary>
        /// Gets and sets the calibration EEPROM data.
        /// </summary>
        [DataMember(IsRequired = false), EditorBrowsable(EditorBrowsableState.Advanced)]
        public byte[] CalibrationEepromData
        {
            get
            {
                return this.calibrationEepromData;
            }
            set
            {
                this.calibrationEepromData = value;
            }
        }

        /// <summary>
        /// Gets and sets the link results.
        /// </summary>
        /// <value>When setting this property, null values are not acceptable.</value>
        [DataMember(IsRequired = false)]
        public LinkResultCollection LinkResults
        {
            get
            {
                return this.linkResults;
            }
            set
            {
                if(value == null)
                {
                    throw new ArgumentNullException();
                }

                this.linkResults = value;
            }
        }

        /// <summary>
        /// Gets and sets the link length.
        /// </summary>
        /// <value>The link length in meter.</value>
        [DataMember(IsRequired = false), Unit(Unit.m)]
        public double LinkLength
        {
            get
            {
                return this.linkLength ?? double.NaN;
            }
            set
            {
                this.linkLength = value;
            }
        }

        /// <summary>
        /// Gets and sets the link length accuracy.
        /// </summary>
        [DataMember(IsRequired = false)]
        public ValueAccuracy LinkLengthAccuracy
        {
            get
            {
                return this.linkLengthAccuracy;
            }
            set
            {
                this.linkLengthAccuracy = value;
            }
        }

        /// <summary>
        /// Gets the overview length.
        /// </summary>
        /// <value>The overview length in meter.</value>
        [DataMember(IsRequired = false), Unit(Unit.m)]
        public double OverviewLength
        {
            get
            {
                return this.overviewLength;
            }
            set
            {
                this.overviewLength = value;
            }
        }

        /// <summary>
        /// Gets and sets the completion status of the <b>OlmMeasurement</b>.
        /// </summary>
        [DataMember(IsRequired = false)]
        public CompletionStatus CompletionStatus
        {
            get
            {
                return this.completionStatus;
            }
            set
            {
                // Any final status clears acquisitionRunning; NotDone leaves it as it is.
                if (value != CompletionStatus.NotDone)
                {
                    this.acquisitionRunning = false;
                }
                this.completionStatus = value;
            }
        }

        /// <summary>
        /// Gets and sets the reporting traces.
        /// </summary>
        /// <value>When setting this property, null values are not acceptable.</value>
        [DataMember(IsRequired = false)]
        public SinglePulseTraceCollection ReportingTraces
        {
            get
            {
                return this.reportingTraces;
            }
            set
            {
                if(value == null)
                {
                    throw new ArgumentNullException();
                }

                this.reportingTraces = value;
            }
        }

        /// <summary>
        /// Gets and sets the custom elements.
        /// </summary>
        /// <value>When setting this property, null values are not acceptable.</value>
        [DataMember(IsRequired = false)]
        public CustomElementCollection CustomElements
        {
            get
            {
                return this.customElements;
            }
            set
            {
                if(value == null)
                {
                    throw new ArgumentNullException();
                }

                this.customElements = value;
            }
        }

        /// <summary>
        /// Gets and sets the kind of measurement can either be with or without manual RLC, or a recall from factory settings.
        /// </summary>
        /// <value>It is generally one of the following values: "Manual", "Recall" or "Auto".</value>
        [DataMember(IsRequired = false)]
        public string SequenceType
        {
            get
            {
                return this.sequenceType;
            }
            set
            {
                this.sequenceType = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets and sets if the loopback is extracted.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool LoopbackExtract
        {
            get
            {
                return this.loopbackExtract;
            }
            set
            {
                this.loopbackExtract = value;
            }
        }

        [DataMember(IsRequired = false), Unit(Unit.m)]
        public double LoopLength
        {
            get
            {
                return this.loopLength ?? double.NaN;
            }
            set
            {
                this.loopLength = value;
            }
        }

        /// <summary>
        /// Gets or set the EF launch condition used.
        /// </summary>
        /// <value>The EF launch condition used.</value>
        [DataMember(IsRequired = false)]
        public EfLaunchConditioner EfLaunchConditioner
        {
            get
            {
                return this.efLaunchConditioner;
            }
            set
            {
                this.efLaunchConditioner = value;
            }
        }

        /// <summary>
        /// Gets and sets the type of measurement.
        /// </summary>
        /// <value>Indicates the type of the measurement like fiber ranger, fault finder, etc.</value>
        [DataMember(IsRequired = false)]
        public string MeasurementType
        {
            get
            {
                return this.measurementType;
            }
            set
            {
                this.measurementType = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets and sets the test cord length limits.
        /// </summary>
        /// <value>The test cord length limits applicable for the measurement.</value>
        [DataMember(IsRequired = false)]
        public TestCordLengthLimits TestCordLengthLimits
        {
            get
            {
                if(this.testCordLengthLimits == null)
                {
                    return TestCordLengthLimits.Default;
                }

                return this.testCordLengthLimits;
            }
            set
            {
                if(value == null)
                {
                    throw new ArgumentNullException();
                }

                this.testCordLengthLimits = value;
            }
        }

        /// <summary>
        /// Gets and sets the custom SOR pulses for the reporting traces.
        /// </summary>
        /// <value>The <see cref="Ralsanex.Olm.CustomSorPulseCollection">CustomSorPulseCollection</see> with the list of custom pulses.</value>
        [DataMember(IsRequired = false)]
        public CustomSorPulseCollection CustomSorPulseTable
        {
            get
            {
                return this.customSorPulseTable;
            }
            set
            {
                if(value == null)
                {
                    throw new ArgumentNullException();
                }

                this.customSorPulseTable = value;
            }
        }

        /// <summary>
        /// Indicates if <see cref="Ralsanex.Otdr.PhysicalEvent"/> in the reporting traces should be forced when saving the OTDR SOR file.
        /// </summary>
        /// <value><c>true</c> indicates if the pulses should be always shown (i.e. for OTDR legacy mode); otherwise, <c>false</c>.</value>
        [DataMember(IsRequired = false)]
        public bool ForceSorPulses
        {
            get
            {
                return this.forceSorPulses;
            }
            set
            {
                this.forceSorPulses = value;
            }
        }

        /// <summary>
        /// Gets and sets the calibration method used in the line fiber.
        /// </summary>
        [DataMember(IsRequired = false)]
        public TestFiberCalibrationMethod LaunchFiberLengthCalibrationMethod
        {
            get
            {
                return this.launchFiberLengthCalibrationMethod;
            }
            set
            {
                this.launchFiberLengthCalibrationMethod = value;
            }
        }

        /// <summary>
        /// Gets and sets the calibration method used in the loop fiber.
        /// </summary>
        [DataMember(IsRequired = false)]
        public TestFiberCalibrationMethod LoopFiberLengthCalibrationMethod
        {
            get
            {
                return this.loopFiberLengthCalibrationMethod;
            }
            set
            {
                this.loopFiberLengthCalibrationMethod = value;
            }
        }

        /// <summary>
        /// Gets and sets the calibration method used in the receive fiber.
        /// </summary>
        [DataMember(IsRequired = false)]
        public TestFiberCalibrationMethod ReceiveFiberLengthCalibrationMethod
        {
            get
            {
                return this.receiveFiberLengthCalibrationMethod;
            }
            set
            {
                this.receiveFiberLengthCalibrationMethod = value;
            }
        }

        /// <summary>
        /// Indicates that this was generated using AIOLM
        /// </summary>
        /// <value><c>true</c> on AIOLM; otherwise, <c>false</c>.</value>
        public bool AdvisorMode
        {
            get
            {
                return !string.IsNullOrEmpty(this.advisorVersion);
            }
        }

        /// <summary>
        /// Gets and sets the advisor version.
        /// </summary>
        /// <value>Currently, this Property supports "Advisor1" which corresponds to AIOLM_Software 1.x.</value>
        [DataMember(IsRequired = false)]
        public string AdvisorVersion
        {
            get
            {
                return this.advisorVersion;
            }
            set
            {
                this.advisorVersion = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets and sets the advisor rating.
        /// </summary>
        /// <value>The rating.</value>
        [DataMember(IsRequired = false)]
        public int AdvisorRating
        {
            get
            {
                return this.advisorRating;
            }
            set
            {
                this.advisorRating = value;
            }
        }

        /// <summary>
        /// Generates a synthetic trace from the results.
        /// </summary>
        /// <returns>A synthetic trace.</returns>
        public SyntheticTraceCollection GenerateSyntheticTrace()
        {
            SyntheticTraceCollection syntheticTraces = new SyntheticTraceCollection();
            List<double> wavelengths = new List<double>();
            if (this.linkElements.Count > 0)
            {
                foreach (OlmPhysicalEvent olmPhysicalEvent in this.linkElements[0].PhysicalEvents)
                {
                    wavelengths.Add(olmPhysicalEvent.Wavelength);
                }
            }
            double maxLength = double.NaN;
            double maxLinkLoss = double.NaN;
            // One synthetic trace is built per wavelength found on the first link element. With no
            // link elements, the collection stays empty.
            for (int wavelengthIndex = 0; wavelengthIndex < wavelengths.Count; wavelengthIndex++)
            {
                double wavelengthMaxLength;
                syntheticTraces.Add(this.GenerateSyntheticTrace(wavelengths[wavelengthIndex], out wavelengthMaxLength));
                maxLength = double.IsNaN(maxLength) ? wavelengthMaxLength : Math.Max(maxLength, wavelengthMaxLength);
                LinkResult linkResult = this.linkResults.FindByWavelength(wavelengths[wavelengthIndex]);
                if (linkResult != null)
                {
                    maxLinkLoss = double.IsNaN(maxLinkLoss) ? linkResult.Loss : Math.Max(maxLinkLoss, linkResult.Loss);
                }
            }
            // If no link result matches any wavelength, the largest cumulative loss of the
            // generated traces is used as the offset instead.
            if (double.IsNaN(maxLinkLoss))
            {
                maxLinkLoss = maxLength;
            }
            // Rounds the vertical offset up to the next multiple of 5 dB, so every synthetic trace
            // starts at a round level. For example, a worst link loss of 12.3 dB gives ceil(2.46)
            // × 5 = 15 dB.
            maxLinkLoss = Math.Ceiling(maxLinkLoss / 5.0) * 5.0;
            foreach (SyntheticTrace syntheticTrace in syntheticTraces)
            {
                double[] yValues = syntheticTrace.YValues;
                for (int yIndex = 0; yIndex < yValues.Length; yIndex++)
                {
                    // NaN points mark a break after a faulty element. They are drawn at 0 rather
                    // than shifted, so the gap sits on the axis instead of floating.
                    if (double.IsNaN(yValues[yIndex]))
                    {
                        yValues[yIndex] = 0.0;
                    }
                    else
                    {
                        yValues[yIndex] += maxLinkLoss;
                    }
                    
                }
                // YMax is shifted by the same offset as the points, so the scale still covers the
                // highest peak.
                syntheticTrace.YMax += maxLinkLoss;
            }
            return syntheticTraces;
        }

        /// <summary>
        /// Syncs unbalanced-splitter thresholds with this measurement's own thresholds and
        /// topology.
        /// </summary>
        public void PerformUnbalancedSplitterSync()
        {
            this.PerformUnbalancedSplitterSync(this.thresholds, this.Topology);
        }

        static bool AreEqual(string a, string b)
        {
            if (string.IsNullOrEmpty(a))
            {
                return string.IsNullOrEmpty(b);
            }

            return string.Equals(a, b);
        }

        /// <summary>
        /// Builds, for each OTDR threshold, one entry per distinct unbalanced splitter in the
        /// topology. It does nothing without a topology and skips the threshold step when
        /// thresholds are null.
        /// </summary>
        internal void PerformUnbalancedSplitterSync(Thresholds thresholds, LinkTopology topology)
        {
            if (topology != null)
            {
                List<LinkElement> unbalancedSplitterList = new List<LinkElement>();

                foreach (LinkElement linkElement in topology.LinkElements)
                {
                    // don't add duplicate splitters
                    if (unbalancedSplitterList.Where(x => ((x.SplitterRatio == linkElement.SplitterRatio) && (AreEqual(x.Tag, linkElement.Tag)) && ((Math.Abs(x.Ratio - linkElement.Ratio) < 0.0001)))).Count() == 0)
                    {
                        if (linkElement.Type == LinkElementType.UnbalancedSplitter)
                        {
                            unbalancedSplitterList.Add(linkElement.Clone() as LinkElement);
                        }
                    }
                }

                // Thresholds can be nulled by the user, if they aren't using any combination of fail levels/IL/ORL.    They may still be in batch mode. 
                if (thresholds != null)
                {
                    foreach (var otdrThreshold in thresholds.Otdr)
                    {
                        var unbalancedSplitterThresholdCollection = new UnbalancedSplitterThresholdCollection();

                        // A missing reflectance threshold is filled in with the default splitter
                        // reflectance.
                        if (otdrThreshold.UnbalancedSplitterReflectance == null)
                        {
                            var defaultThresholds = new DefaultValues();
                            otdrThreshold.UnbalancedSplitterReflectance = new ThresholdValue { Fail = defaultThresholds.DefaultSplitterReflectance, Applicable = true };
                        }

                        foreach (LinkElement test in unbalancedSplitterList)
                        {
                            UnbalancedSplitterThreshold unbalancedSplitterThreshold = otdrThreshold.GetUnbalancedSplitter(test.Ratio, test.SplitterRatio, test.Tag, string.Empty);

                            if (unbalancedSplitterThreshold != null)
                            {
                                unbalancedSplitterThresholdCollection.Add(unbalancedSplitterThreshold);
                            }
                            else
                            {
                                // There are three rules for finding the correct maximum loss:
                                // 1. Use the user specified levels for a ratio tagged named splitter.
                                // 2. Use the user default level for an un-tagged splitter ratio.
                                // 3. Revert to integrity levels when the user specific a tagged named splitter for which they didn't specify custom levels.
                                EditedUnbalancedSplitter editUnbalancedSplitter = this.FindEditedUnbalancedSplitters(test.SplitterRatio, test.Tag);

                                if (editUnbalancedSplitter != null)
                                {
                                    unbalancedSplitterThresholdCollection.Add(UnbalancedSplitterThreshold.CreateDefault(test.Ratio, test.SplitterRatio, editUnbalancedSplitter.TapMaximumLoss, editUnbalancedSplitter.ThruMaximumLoss, test.Tag));
                                }
                                else
                                {
                                    // With no stored threshold and no user edit, the splitter gets
                                    // 0 tap and 0 thru loss.
                                    unbalancedSplitterThresholdCollection.Add(UnbalancedSplitterThreshold.CreateDefault(test.Ratio, test.SplitterRatio, 0.0, 0.0, test.Tag));
                                }
                            }
                        }

                        // A clone is stored, so each OTDR threshold gets its own collection.
                        otdrThreshold.UnbalancedSplitterTypes = unbalancedSplitterThresholdCollection.Clone() as UnbalancedSplitterThresholdCollection;
                    }
                }
            }
        }

        /// <summary>
        /// Performs data synchronization among the current state of the measurement.
        /// </summary>
        public void PerformDataSync()
        {
            OlmMeasurement.PerformDataSync(this.customElements, this.thresholds, this.linkElements);
        }

        /// <summary>
        /// Applies custom-element renames to the named thresholds and link elements, clears names
        /// that no longer exist, then clears the change log. The change log must be cleared last,
        /// or the next sync would repeat the renames.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2")]
        internal static void PerformDataSync(CustomElementCollection customElements, Thresholds thresholds, LinkElementCollection linkElements)
        {
            string[] oldConnectorNames;
            string[] newConnectorNames;

            customElements.GetChangedNames(LinkElementType.Connector, out oldConnectorNames, out newConnectorNames);

            for(int index = 0; index < oldConnectorNames.Length; index++)
            {
                // Update the custom element name of the connector.
                if (thresholds != null)
                {
                    foreach (Ralsanex.Otdr.Threshold.BasicThreshold basicThreshold in thresholds.Otdr)
                    {
                        basicThreshold.NamedConnectorLoss.RenameItem(oldConnectorNames[index], newConnectorNames[index]);
                        basicThreshold.NamedReflectance.RenameItem(oldConnectorNames[index], newConnectorNames[index]);
                    }
                }

                if ((thresholds != null) && (thresholds.Bidir != null))
                {
                    foreach (Ralsanex.Otdr.Threshold.BasicThreshold basicThreshold in thresholds.Bidir)
                    {
                        basicThreshold.NamedConnectorLoss.RenameItem(oldConnectorNames[index], newConnectorNames[index]);
                        basicThreshold.NamedReflectance.RenameItem(oldConnectorNames[index], newConnectorNames[index]);
                    }
                }

                foreach(BaseLinkElement linkElement in linkElements.GetLinkElementsEnumerator(true))
                {
                    if((linkElement != null) && linkElement.CustomElementName.Equals(oldConnectorNames[index]))
                    {
                        // An element of another type that used the old name loses it rather than
                        // taking the new name.
                        linkElement.CustomElementName = linkElement.Type == LinkElementType.Connector ? newConnectorNames[index] : string.Empty;
                    }
                }
            }

            string[] oldSpliceNames;
            string[] newSpliceNames;

            customElements.GetChangedNames(LinkElementType.Splice, out oldSpliceNames, out newSpliceNames);

            for(int index = 0; index < oldSpliceNames.Length; index++)
            {
                // Update the custom element name of the splice.
                if(thresholds != null)
                {
                    foreach(BasicThreshold basicThreshold in thresholds.Otdr)
                    {
                        basicThreshold.NamedSpliceLoss.RenameItem(oldSpliceNames[index], newSpliceNames[index]);
                    }
                }

                if ((thresholds != null) && (thresholds.Bidir != null))
                {
                    foreach (BasicThreshold basicThreshold in thresholds.Bidir)
                    {
                        basicThreshold.NamedSpliceLoss.RenameItem(oldSpliceNames[index], newSpliceNames[index]);
                    }
                }

                foreach(BaseLinkElement linkElement in linkElements.GetLinkElementsEnumerator(true))
                {
                    if((linkElement != null) && linkElement.CustomElementName.Equals(oldSpliceNames[index]))
                    {
                        linkElement.CustomElementName = linkElement.Type == LinkElementType.Splice ? newSpliceNames[index] : string.Empty;
                    }
                }
            }

            // Clean other lists.
            OlmMeasurement.UpdateCustomElement(customElements, thresholds);
            foreach(BaseLinkElement linkElement in linkElements.GetLinkElementsEnumerator(true))
            {
                if((linkElement != null) && !string.IsNullOrEmpty(linkElement.CustomElementName))
                {
                    switch(linkElement.Type)
                    {
                        case LinkElementType.Connector:
                        {
                            CustomElement customConnector = customElements.Find(linkElement.CustomElementName, linkElement.Type);

                            if(customConnector == null)
                            {
                                linkElement.CustomElementName = string.Empty;
                            }

                            break;
                        }

                        case LinkElementType.Splice:
                        {
                            CustomElement customSplice = customElements.Find(linkElement.CustomElementName, linkElement.Type);

                            if(customSplice == null)
                            {
                                linkElement.CustomElementName = string.Empty;
                            }

                            break;
                        }
                    }
                }
            }

            customElements.ClearChanges();
        }

        /// <summary>
        /// Trims the named thresholds to the current custom names. Missing names get single-mode or
        /// multimode defaults, chosen by the threshold wavelength. Bidirectional thresholds only
        /// get the connector and splice lists.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference")]
        internal static void UpdateCustomElement(CustomElementCollection customElements, Thresholds thresholds)
        {
            // Custom Elements is optional and is handled in the "ConfigurationManager.Download Method" and must be able to stand on its own 
            // when the full master configuration file is downloaded. 
            if (thresholds == null)
            {
                return;
            }

            string[] connectorNames      = customElements.GetNames(LinkElementType.Connector);
            string[] spliceNames         = customElements.GetNames(LinkElementType.Splice);
            string[] couplerNames        = customElements.GetNames(LinkElementType.Coupler);
            string[] splitterNames       = customElements.GetNames(LinkElementType.Splitter);
            string[] unbalancedSpliitter = customElements.GetNames(LinkElementType.UnbalancedSplitter);

            // Default Values for Named (Custom Element) thresholds
            DefaultValues defaults = new DefaultValues();

            BasicThreshold singleModeNamedThreshold =  new BasicThreshold();
            BasicThreshold multiModeNamedThreshold  =  new BasicThreshold();

            singleModeNamedThreshold.ConnectorLoss = new ThresholdValue();
            singleModeNamedThreshold.ConnectorLoss.Applicable   = true;
            multiModeNamedThreshold.ConnectorLoss  = new ThresholdValue();
            multiModeNamedThreshold.ConnectorLoss.Applicable    = true;
            singleModeNamedThreshold.Reflectance   = new ThresholdValue();
            singleModeNamedThreshold.Reflectance.Applicable     = true;
            multiModeNamedThreshold.Reflectance    = new ThresholdValue();
            multiModeNamedThreshold.Reflectance.Applicable      = true;

            singleModeNamedThreshold.SpliceLoss    = new ThresholdValue();
            singleModeNamedThreshold.SpliceLoss.Applicable      = true;
            multiModeNamedThreshold.SpliceLoss     = new ThresholdValue();
            multiModeNamedThreshold.SpliceLoss.Applicable       = true;

            ThresholdValue couplerLossThreshold    = new ThresholdValue() { Applicable = true };
            ThresholdValue couplerReflectanceThreshold = new ThresholdValue() { Applicable = true };
            ThresholdValue splitterLossThreshold   = new ThresholdValue() { Applicable = true };
            ThresholdValue splitterReflectanceThreshold = new ThresholdValue() { Applicable = true };
            ThresholdValue unbalancedSplitterLossThreshold = new ThresholdValue() { Applicable = true };
            ThresholdValue unbalancedSplitterReflectanceThreshold = new ThresholdValue() { Applicable = true };

            singleModeNamedThreshold.ConnectorLoss.Fail  = defaults.DefaultSmConnectorLoss;
            multiModeNamedThreshold.ConnectorLoss.Fail   = defaults.DefaultMmConnectorLoss;
            singleModeNamedThreshold.Reflectance.Fail    = defaults.DefaultSmConnectorReflectance;
            multiModeNamedThreshold.Reflectance.Fail     = defaults.DefaultMmConnectorReflectance;
            singleModeNamedThreshold.SpliceLoss.Fail     = defaults.DefaultSmSpliceLoss;
            multiModeNamedThreshold.SpliceLoss.Fail      = defaults.DefaultMmSpliceLoss;

            couplerLossThreshold.Fail                         = defaults.DefaultCouplerLoss;
            couplerReflectanceThreshold.Fail                  = defaults.DefaultCouplerReflectance;
            splitterLossThreshold.Fail                        = defaults.DefaultSplitterLoss;
            splitterReflectanceThreshold.Fail                 = defaults.DefaultSplitterReflectance;
            unbalancedSplitterLossThreshold.Fail              = defaults.DefaultUnbalancedSplitterLoss;
            unbalancedSplitterReflectanceThreshold.Fail       = defaults.DefaultUnbalancedSplitterReflectance;

            // Remove custom elements from thresholds when they are no longer in our collection.
            foreach (BasicThreshold basicThreshold in thresholds.Otdr)
            {
                basicThreshold.NamedConnectorLoss.CleanCollection(connectorNames, Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(basicThreshold.Wavelength) ? singleModeNamedThreshold.ConnectorLoss: multiModeNamedThreshold.ConnectorLoss);
                basicThreshold.NamedReflectance.CleanCollection(connectorNames, Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(basicThreshold.Wavelength) ? singleModeNamedThreshold.Reflectance: multiModeNamedThreshold.Reflectance);
                basicThreshold.NamedSpliceLoss.CleanCollection(spliceNames, Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(basicThreshold.Wavelength) ? singleModeNamedThreshold.SpliceLoss : multiModeNamedThreshold.SpliceLoss);
                basicThreshold.NamedCouplerLoss.CleanCollection(couplerNames, couplerLossThreshold);
                basicThreshold.NamedCouplerReflectance.CleanCollection(couplerNames, couplerReflectanceThreshold);
                basicThreshold.NamedSplitterLoss.CleanCollection(splitterNames, splitterLossThreshold);
                basicThreshold.NamedSplitterReflectance.CleanCollection(splitterNames, splitterReflectanceThreshold);
                basicThreshold.NamedUnbalancedSplitterLoss.CleanCollection(unbalancedSpliitter, unbalancedSplitterLossThreshold);
                basicThreshold.NamedUnbalancedSplitterReflectance.CleanCollection(unbalancedSpliitter, unbalancedSplitterReflectanceThreshold);
            }

            if (thresholds.Bidir != null)
            {
                foreach (BasicThreshold basicThreshold in thresholds.Bidir)
                {
                    basicThreshold.NamedConnectorLoss.CleanCollection(connectorNames, Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(basicThreshold.Wavelength) ? singleModeNamedThreshold.ConnectorLoss : multiModeNamedThreshold.ConnectorLoss);
                    basicThreshold.NamedReflectance.CleanCollection(connectorNames, Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(basicThreshold.Wavelength) ? singleModeNamedThreshold.Reflectance : multiModeNamedThreshold.Reflectance);
                    basicThreshold.NamedSpliceLoss.CleanCollection(spliceNames, Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(basicThreshold.Wavelength) ? singleModeNamedThreshold.SpliceLoss : multiModeNamedThreshold.SpliceLoss);
                }
            }
        }

        /// <summary>
        /// Converts a trace to a synthetic trace.
        /// </summary>
        /// <param name="wavelength">The wavelength of the trace to generate.</param>
        /// <param name="cumulativeLoss">The cumulative loss along the link.</param>
        /// <returns>The synthetic trace.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        SyntheticTrace GenerateSyntheticTrace(double wavelength, out double cumulativeLoss)
        {
            // Builds a stepped loss profile for one wavelength from the link elements, and returns
            // through cumulativeLoss the total loss accumulated up to the link end.
            SyntheticTrace trace            = new SyntheticTrace() { Wavelength = wavelength };
            FiberCode fiberCode             = FiberCode.Unknown;
            
            // Find the fiber code.
            if(this.singlePulseTraces != null)
            {
                foreach(SinglePulseTrace otdrTrace in this.singlePulseTraces)
                {
                    PhysicalFiberCharacteristicsCollection characteristics = otdrTrace.PhysicalFiberCharacteristics;
                    if((characteristics != null) && (characteristics.Count > 0))
                    {
                        fiberCode = characteristics[0].FiberCode;
                        break;
                    }
                }
            }

            // Fibre code precedence: the first trace that has characteristics, then the first OTDR
            // parameters entry, then Code2 as the last default. The code chooses the typical
            // attenuation used to fill in unknown losses below.
            if((fiberCode == FiberCode.Unknown) && (this.OtdrParameters.Count > 0) && (this.OtdrParameters[0].PhysicalFiberCharacteristics.Count > 0))
            {
                fiberCode = this.OtdrParameters[0].PhysicalFiberCharacteristics[0].FiberCode;
            }

            if(fiberCode == FiberCode.Unknown)
            {
                fiberCode = FiberCode.Code2;
            }

            PhysicalFiberCharacteristics physicalFiber = new PhysicalFiberCharacteristics(wavelength, fiberCode);

            //
            // Find the start of link.
            //
            bool hasStart = !this.CheckLinkStartExistence();

            List<double> positions   = new List<double>();
            List<double> values      = new List<double>();
            cumulativeLoss          = 0.0;
            bool previousSpliceWasFault  = false;
            double maxValue              = 0.0;

            foreach(LinkElement linkElement in this.LinkElements)
            {
                //
                // If no start of link exists, start with the first element.
                // Note: It is possible that more than one start of link exists. In this case, we switch to the first
                // start of link we meet in the list.
                //
                bool isStart = (linkElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart;
                hasStart |= isStart;

                if(hasStart)
                {
                    // If not added by user, update traces and reports.
                    if((linkElement.Status & LinkElementStatus.AddedByUser) != LinkElementStatus.AddedByUser)
                    {
                        foreach(OlmPhysicalEvent olmPhysincalEvent in linkElement.PhysicalEvents)
                        {
                            // Events are matched to the wavelength within 1e-9 rather than with
                            // ==, to tolerate floating-point noise in the stored wavelengths.
                            if(Math.Abs(olmPhysincalEvent.Wavelength - wavelength) < 1.0e-9)
                            {
                                // Fibre loss before the start element is not added, so the profile
                                // begins at 0 dB on the start element.
                                if(!isStart && (olmPhysincalEvent.PreviousFiberSection != null) && !double.IsNaN(olmPhysincalEvent.PreviousFiberSection.Loss))
                                {
                                    cumulativeLoss += olmPhysincalEvent.PreviousFiberSection.Loss;
                                }

                                // After an element whose loss could not be found, the next point
                                // is NaN as well, so the line does not join across the unknown
                                // step.
                                if(previousSpliceWasFault)
                                {
                                    positions.Add(linkElement.Position);
                                    values.Add(double.NaN);
                                }
                                else
                                {
                                    positions.Add(linkElement.Position);
                                    values.Add(-cumulativeLoss);
                                }

                                double loss = olmPhysincalEvent.PhysicalEvent.Loss;
                                // An unknown loss is estimated from the curve levels of this event
                                // and the next element's event at the same wavelength, minus the
                                // fibre loss in between. The estimate is clamped to 0 when it is
                                // negative or still NaN.
                                if(double.IsNaN(loss))
                                {
                                    int nextIndex = this.LinkElements.IndexOf(linkElement) + 1;
                                    if(nextIndex < this.linkElements.Count)
                                    {
                                        LinkElement nextElement = this.LinkElements[nextIndex];
                                        OlmPhysicalEvent nextOlmPhysicalEvent = nextElement.PhysicalEvents.FindByWavelength(olmPhysincalEvent.Wavelength);
                                        if((nextOlmPhysicalEvent != null) && !double.IsNaN(nextOlmPhysicalEvent.PhysicalEvent.CurveLevel))
                                        {
                                            double previousFiberLoss = double.NaN;
                                            if(nextOlmPhysicalEvent.PreviousFiberSection != null)
                                            {
                                                previousFiberLoss = nextOlmPhysicalEvent.PreviousFiberSection.Loss;
                                            }

                                            // When the following fibre section has no loss, it is
                                            // estimated as typical attenuation × distance. For
                                            // example, 0.00035 dB/m over 2000 m gives 0.7 dB.
                                            if(double.IsNaN(previousFiberLoss))
                                            {
                                                double linkLength = nextOlmPhysicalEvent.PhysicalEvent.Position - olmPhysincalEvent.PhysicalEvent.Position;
                                                previousFiberLoss = physicalFiber.TypicalFiberAttenuation * linkLength;
                                            }

                                            loss = olmPhysincalEvent.PhysicalEvent.CurveLevel - nextOlmPhysicalEvent.PhysicalEvent.CurveLevel - previousFiberLoss;
                                            if(loss < 0.0)
                                            {
                                                loss = 0.0;
                                            }

                                            if(double.IsNaN(loss))
                                            {
                                                loss = 0.0;
                                            }
                                        }
                                    }
                                }

                                if(!double.IsNaN(olmPhysincalEvent.PhysicalEvent.Reflectance))
                                {
                                    // Converts the event reflectance into a peak height above the
                                    // current loss level, relative to the normalisation level. For
                                    // example, a reflectance of −45 dB gives 5·log10(1 + 10^((−45
                                    // + 60)/10)) = 5·log10(32.62) ≈ 7.57 dB above −cumulativeLoss.
                                    // The "- -" subtracts a negated level, so the constant is
                                    // added.
                                    double returnLoss = -cumulativeLoss + 5.0 * Math.Log10(1.0 + Math.Pow(10.0, (olmPhysincalEvent.PhysicalEvent.Reflectance - -OlmMeasurement.TRACE_NORMALIZATION_LEVEL) / 10.0));
                                    positions.Add(linkElement.Position);
                                    values.Add(returnLoss);
                                    maxValue = Math.Max(maxValue, returnLoss);
                                }

                                // A loss that is still NaN here means there was no next element to
                                // estimate from. The point becomes a break, and cumulativeLoss is
                                // left unchanged.
                                if(double.IsNaN(loss))
                                {
                                    previousSpliceWasFault = true;
                                    positions.Add(linkElement.Position);
                                    values.Add(double.NaN);
                                }
                                else
                                {
                                    positions.Add(linkElement.Position);
                                    values.Add(-cumulativeLoss - loss);
                                    cumulativeLoss += loss;
                                    previousSpliceWasFault = false;
                                }
                            }
                        }

                        // The walk stops at the first LinkEnd. Elements past it never reach the
                        // profile or the cumulative loss.
                        if((linkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
                        {
                            break;
                        }
                    }
                }
            }

            //
            // Pupulate the trace.
            //
            trace.XValues = positions.ToArray();
            trace.YValues = values.ToArray();
            if(trace.XValues.Length > 0)
            {
                trace.XMin = 0.0;
                // The X range extends 5 % past the last point and is rounded up to 0.1 m. For
                // example, a last position of 1000 m gives ceil(10500)/10 = 1050 m.
                trace.XMax = Math.Ceiling(trace.XValues[trace.XValues.Length - 1] * 1.05 * 10.0) / 10.0;
                trace.YMin = 0.0;
                // The Y maximum is the highest reflective peak, but never more than 15 dB.
                trace.YMax = Math.Min(15.0, maxValue);
            }

            return trace;
        }

        /// <summary>
        /// Find if the link has a start marker.
        /// </summary>
        /// <returns><c>True</c> if a LinkStart exists; otherwise <c>False</c>.</returns>
        bool CheckLinkStartExistence()
        {
            foreach(BaseLinkElement linkStartCandidateElement in this.LinkElements.GetLinkElementsEnumerator())
            {
                if((linkStartCandidateElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Finds the last link start element and the last element holding the launch level.
        /// </summary>
        /// <param name="launchLevelElement">The element holding the launch level, or null.</param>
        /// <returns>The link start element, or null if none exists.</returns>
        BaseLinkElement GetLinkStart(out BaseLinkElement launchLevelElement)
        {
            // Returns the last LinkStart element, and through out the last element that has any
            // launch-level event. Either may be null.
            BaseLinkElement linkStart = null;
            launchLevelElement = null;
            foreach (BaseLinkElement linkStartCandidateElement in this.LinkElements.GetLinkElementsEnumerator())
            {
                foreach (OlmPhysicalEvent olmPhysincalEvent in linkStartCandidateElement.PhysicalEvents)
                {
                    if (olmPhysincalEvent.PhysicalEvent != null && (olmPhysincalEvent.PhysicalEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
                    {
                        launchLevelElement = linkStartCandidateElement;
                    }
                }

                if ((linkStartCandidateElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
                {
                    linkStart = linkStartCandidateElement;
                }
            }
            return linkStart;
        }

        /// <summary>
        /// Tests if an attribute is present.
        /// </summary>
        /// <param name="value">The settings to test.</param>
        /// <param name="attribute">The attribute to find.</param>
        /// <returns><c>True</c> if <paramref name="attribute"/> is present; otherwise, <c>false</c>.</returns>
        static bool FindAttribute(string value, string attribute)
        {
            // This is a plain substring test, not a token match. A value that contains the
            // attribute inside a longer token also counts as found.
            return value.IndexOf(attribute, StringComparison.Ordinal) >= 0;
        }

        /// <summary>
        /// Applies an attribute and returns the result.
        /// </summary>
        /// <param name="value">The settings to test.</param>
        /// <param name="attribute">The attribute to add.</param>
        /// <returns>The new settings.</returns>
        static string ApplyAttribute(string value, string attribute)
        {
            // Appends only when the text is not already present anywhere in the string, using
            // ordinal substring search, and joins with a single space. Applying the same attribute
            // twice leaves the string unchanged.
            if(!OlmMeasurement.FindAttribute(value, attribute))
            {
                if(value.Length == 0)
                {
                    value = attribute;
                }
                else
                    {
                    value = value + " " + attribute;
                    }
                }

            return value;
        }

        /// <summary>
        /// Removes an attribute.
        /// </summary>
        /// <param name="value">The settings to test.</param>
        /// <param name="attribute">The attribute to remove.</param>
        /// <returns>The new settings.</returns>
        static string RemoveAttribute(string value, string attribute)
        {
            // Removes the first ordinal occurrence of the attribute together with one adjoining
            // space. A trailing space is taken when text follows; otherwise, a leading space is
            // taken. For example, in "A B C", removing "B" leaves "A C", and removing "C" leaves
            // "A B".
            int found = value.IndexOf(attribute, StringComparison.Ordinal);

            if(found >= 0)
            {
                int length;

                if(found + attribute.Length < value.Length)
                {
                    length = attribute.Length + 1;
                }
                else
                {
                    length = attribute.Length;

                    if(found > 0 && value[found - 1] == ' ')
                    {
                        found--;
                        length++;
                    }
                }

                value = value.Remove(found, length);
            }

            return value;
        }

        /// <summary>
        /// Reads the text after "name=" up to the next space, or up to the end of the string. For
        /// example, "A=1 B=2" with "B" gives "2". Returns null when the attributes are empty or the
        /// name is absent, and throws when the name is empty.
        /// </summary>
        public static string GetAttributeValue(string attributes, string attributeName)
        {
            if (string.IsNullOrEmpty(attributeName))
            {
                throw new ArgumentNullException("attributeName");
            }

            if (string.IsNullOrEmpty(attributes))
            {
                return null;
            }
            string attributeValue = null;
            string beginString = attributeName + "=";
            int attributeBegin = attributes.IndexOf(beginString, StringComparison.Ordinal);
            if (attributeBegin >= 0)
            {
                int attributeEnd = attributes.IndexOf(" ", attributeBegin, StringComparison.Ordinal);
                if (attributeEnd < 0)
                {
                    attributeEnd = attributes.Length;
                }
                attributeBegin += beginString.Length;
                // Quotes are not stripped, so a value written as B="x" comes back with its quotes.
                attributeValue = attributes.Substring(attributeBegin, attributeEnd - attributeBegin);
            }
            return attributeValue;
        }

        /// <summary>
        /// Replaces any existing name=value pair, then appends the new one at the end. A quoted old
        /// value is removed up to its closing quote and the following space. Throws when the new
        /// value is empty.
        /// </summary>
        public static string SetAttributeValue(string attributes, string attributeName, string value)
        {
            if(string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }

            string key = attributeName + "=";
            int currentValueIndex = attributes.IndexOf(key, StringComparison.Ordinal);
            if (currentValueIndex >= 0)
            {
                string trailerString;
                int valueIndex = currentValueIndex + key.Length;
                if (valueIndex < attributes.Length && attributes[valueIndex] == '"')
                {
                    trailerString = "\" ";
                }
                else
                {
                    trailerString = " ";
                }

                // The search starts at the key itself. For a quoted value it looks for a quote
                // followed by a space, so spaces inside the quotes do not end the value early.
                int endOfValueIndex = attributes.IndexOf(trailerString, currentValueIndex, StringComparison.Ordinal);
                if (endOfValueIndex == -1)
                {
                    endOfValueIndex = attributes.Length;
                }
                else
                {
                    // The end index stops on the last character of the trailer, so the extracted
                    // pair excludes the separating space. RemoveAttribute then takes that space
                    // out.
                    endOfValueIndex += trailerString.Length - 1;
                }
                string keyValuePair = attributes.Substring(currentValueIndex, endOfValueIndex - currentValueIndex);
                attributes = RemoveAttribute(attributes, keyValuePair);
            }

            return ApplyAttribute(attributes, attributeName + "=" + value);
        }

        /// <summary>
        /// Tests if a trace is a link overview.
        /// </summary>
        /// <param name="trace">The trace to test.</param>
        /// <returns><c>True</c> if <paramref name="trace"/> is a link overview; otherwise, <c>false</c>.</returns>
        public static bool IsTraceLinkOverview(SinglePulseTrace trace)
        {
            return OlmMeasurement.FindAttribute(trace.TemplateComment, OlmMeasurement.TraceLinkOverviewAttribute);
        }

        /// <summary>
        /// Tests if a trace is an internal RBS.
        /// </summary>
        /// <param name="trace">The trace to test.</param>
        /// <returns><c>True</c> if <paramref name="trace"/> is an internal RBS; otherwise, <c>false</c>.</returns>
        public static bool IsTraceInternalRbs(SinglePulseTrace trace)
        {
            return OlmMeasurement.FindAttribute(trace.TemplateComment, OlmMeasurement.TraceConnectionValidationAttribute);
        }

        /// <summary>
        /// Sets a trace link overview attribute.
        /// </summary>
        /// <param name="trace">The trace to update.</param>
        /// <param name="newValue">The value.</param>
        public static void SetTraceLinkOverview(SinglePulseTrace trace, bool newValue)
        {
            trace.TemplateComment = newValue ? OlmMeasurement.ApplyAttribute(trace.TemplateComment, OlmMeasurement.TraceLinkOverviewAttribute) : OlmMeasurement.RemoveAttribute(trace.TemplateComment, OlmMeasurement.TraceLinkOverviewAttribute);
        }

        /// <summary>
        /// Tests if a trace is an internal RBS.
        /// </summary>
        /// <param name="trace">The trace to test.</param>
        /// <returns><c>True</c> if <paramref name="trace"/> is an internal RBS; otherwise, <c>false</c>.</returns>
        public static bool IsTraceConnectionValidation(SinglePulseTrace trace)
        {
            return OlmMeasurement.FindAttribute(trace.TemplateComment, OlmMeasurement.TraceConnectionValidationAttribute);
        }

        /// <summary>
        /// Sets a trace RBS attribute.
        /// </summary>
        /// <param name="trace">The trace to update.</param>
        /// <param name="newValue">The value.</param>
        public static void SetTraceConnectionValidation(SinglePulseTrace trace, bool newValue)
        {
            trace.TemplateComment = newValue ? OlmMeasurement.ApplyAttribute(trace.TemplateComment, OlmMeasurement.TraceConnectionValidationAttribute) : OlmMeasurement.RemoveAttribute(trace.TemplateComment, OlmMeasurement.TraceConnectionValidationAttribute);
        }

        /// <summary>
        /// Tests if a trace is an early analysis trace.
        /// </summary>
        /// <param name="trace">The trace to test.</param>
        /// <returns><c>True</c> if <paramref name="trace"/> is an early analysis trace; otherwise, <c>false</c>.</returns>
        public static bool IsTraceEarlyAnalysis(SinglePulseTrace trace)
        {
            return OlmMeasurement.FindAttribute(trace.TemplateComment, OlmMeasurement.TraceEarlyAnalysisAttribute);
        }

        /// <summary>
        /// Sets a trace early analysis attribute.
        /// </summary>
        /// <param name="trace">The trace to update.</param>
        /// <param name="newValue">The value.</param>
        public static void SetTraceEarlyAnalysis(SinglePulseTrace trace, bool newValue)
        {
            trace.TemplateComment = newValue ? OlmMeasurement.ApplyAttribute(trace.TemplateComment, OlmMeasurement.TraceEarlyAnalysisAttribute) : OlmMeasurement.RemoveAttribute(trace.TemplateComment, OlmMeasurement.TraceEarlyAnalysisAttribute);
        }

        /// <summary>
        /// Tests if a trace is a final analysis trace.
        /// </summary>
        /// <param name="trace">The trace to test.</param>
        /// <returns><c>True</c> if <paramref name="trace"/> is a final analysis trace; otherwise, <c>false</c>.</returns>
        public static bool IsTraceFinalAnalysis(SinglePulseTrace trace)
        {
            return OlmMeasurement.FindAttribute(trace.TemplateComment, OlmMeasurement.TraceFinalAnalysisAttribute);
        }

        /// <summary>
        /// Sets a trace final analysis attribute.
        /// </summary>
        /// <param name="trace">The trace to update.</param>
        /// <param name="newValue">The value.</param>
        public static void SetTraceFinalAnalysis(SinglePulseTrace trace, bool newValue)
        {
            trace.TemplateComment = newValue ? OlmMeasurement.ApplyAttribute(trace.TemplateComment, OlmMeasurement.TraceFinalAnalysisAttribute) : OlmMeasurement.RemoveAttribute(trace.TemplateComment, OlmMeasurement.TraceFinalAnalysisAttribute);
        }

        /// <summary>
        /// Tests if a trace is a trace with default stitch gain
        /// </summary>
        /// <param name="trace">The trace to test.</param>
        /// <returns><c>True</c> if <paramref name="trace"/> is a trace with default stitch gain; otherwise, <c>false</c>.</returns>
        public static bool IsTraceDefaultStitchGain(SinglePulseTrace trace)
        {
            return OlmMeasurement.FindAttribute(trace.TemplateComment, OlmMeasurement.DefaultStitchGain);
        }

        /// <summary>
        /// The three stitch-gain markers are kept mutually exclusive: setting one removes the other
        /// two.
        /// </summary>
        public static void SetTraceDefaultStitchGain(SinglePulseTrace trace)
        {
            trace.TemplateComment = OlmMeasurement.ApplyAttribute(trace.TemplateComment, OlmMeasurement.DefaultStitchGain);
            trace.TemplateComment = OlmMeasurement.RemoveAttribute(trace.TemplateComment, OlmMeasurement.AbsoluteStitchGain);
            trace.TemplateComment = OlmMeasurement.RemoveAttribute(trace.TemplateComment, OlmMeasurement.RelativeStitchGain);
        }

        /// <summary>
        /// Tests if a trace is an absolute stitch gain trace.
        /// </summary>
        /// <param name="trace">The trace to test.</param>
        /// <returns><c>True</c> if <paramref name="trace"/> is an absolute stitch gain trace; otherwise, <c>false</c>.</returns>
        public static bool IsTraceAbsoluteStitchGain(SinglePulseTrace trace)
        {
            return OlmMeasurement.FindAttribute(trace.TemplateComment, OlmMeasurement.AbsoluteStitchGain);
        }
        
        public static void SetTraceAbsoluteStitchGain(SinglePulseTrace trace)
        {
            trace.TemplateComment = OlmMeasurement.ApplyAttribute(trace.TemplateComment, OlmMeasurement.AbsoluteStitchGain);
            trace.TemplateComment = OlmMeasurement.RemoveAttribute(trace.TemplateComment, OlmMeasurement.DefaultStitchGain);
            trace.TemplateComment = OlmMeasurement.RemoveAttribute(trace.TemplateComment, OlmMeasurement.RelativeStitchGain);
        }

        /// <summary>
        /// Tests if a trace is an relative stitch gain trace.
        /// </summary>
        /// <param name="trace">The trace to test.</param>
        /// <returns><c>True</c> if <paramref name="trace"/> is an relative stitch gain trace; otherwise, <c>false</c>.</returns>
        public static bool IsTraceRelativeStitchGain(SinglePulseTrace trace)
        {
            return OlmMeasurement.FindAttribute(trace.TemplateComment, OlmMeasurement.RelativeStitchGain);
        }

        /// <summary>
        /// Tests if a trace is an compensated trace.
        /// </summary>
        /// <param name="trace">The trace to test.</param>
        /// <returns><c>True</c> if <paramref name="trace"/> is an compensated trace; otherwise, <c>false</c>.</returns>
        public static bool IsTraceCompensatedInitial(SinglePulseTrace trace)
        {
            return OlmMeasurement.FindAttribute(trace.TemplateComment, OlmMeasurement.CompensatedInitial);
        }

        /// <summary>
        /// Tests if a trace is an compensated diff gain trace.
        /// </summary>
        /// <param name="trace">The trace to test.</param>
        /// <returns><c>True</c> if <paramref name="trace"/> is an compensated diff gain trace; otherwise, <c>false</c>.</returns>
        public static bool IsTraceCompensatedDiffGain(SinglePulseTrace trace)
        {
            return OlmMeasurement.FindAttribute(trace.TemplateComment, OlmMeasurement.CompensatedDiffGain);
        }

        /// <summary>
        /// Indicates if a trace is part of the scanning monitoring acquisition.
        /// </summary>
        /// <param name="trace">The trace to test.</param>
        /// <returns><c>True</c> if <paramref name="trace"/> is part of the scanning monitoring acquisition; otherwise, <c>false</c>.</returns>
        public static bool IsTraceScanMonitoring(SinglePulseTrace trace)
        {
            return OlmMeasurement.FindAttribute(trace.TemplateComment, OlmMeasurement.ScanMonitoringAttribute);
        }

        /// <summary>
        /// Tests if a trace is an compensated final trace.
        /// </summary>
        /// <param name="trace">The trace to test.</param>
        /// <returns><c>True</c> if <paramref name="trace"/> is an compensated trace; otherwise, <c>false</c>.</returns>
        public static bool IsTraceCompensatedFinal(SinglePulseTrace trace)
        {
            return OlmMeasurement.FindAttribute(trace.TemplateComment, OlmMeasurement.CompensatedFinal);
        }

        /// <summary>
        /// Sets a trace to have a relative stitch gain.
        /// </summary>
        /// <param name="trace">The trace to update.</param>
        public static void SetTraceRelativeStitchGain(SinglePulseTrace trace)
        {
            trace.TemplateComment = OlmMeasurement.ApplyAttribute(trace.TemplateComment, OlmMeasurement.RelativeStitchGain);
            trace.TemplateComment = OlmMeasurement.RemoveAttribute(trace.TemplateComment, OlmMeasurement.DefaultStitchGain);
            trace.TemplateComment = OlmMeasurement.RemoveAttribute(trace.TemplateComment, OlmMeasurement.AbsoluteStitchGain);
        }

        /// <summary>
        /// Tests if a trace is an HRD detection trace.
        /// </summary>
        /// <param name="trace">The trace to test.</param>
        /// <returns><c>True</c> if <paramref name="trace"/> is an HRD detection trace; otherwise, <c>false</c>.</returns>
        public static bool IsTraceHrdDetection(SinglePulseTrace trace)
        {
            if(trace == null)
            {
                return false;
            }

            return OlmMeasurement.FindAttribute(trace.TemplateComment, OlmMeasurement.TraceHrdDetectionAttribute);
        }

        public static bool IsTraceHrdDesaturation(SinglePulseTrace trace)
        {
            if (trace == null)
            {
                return false;
            }

            return OlmMeasurement.FindAttribute(trace.TemplateComment, OlmMeasurement.TraceHrdDesaturationAttribute);
        }

        public static bool IsTraceUpcDetection(SinglePulseTrace trace)
        {
            if (trace == null)
            {
                return false;
            }

            return OlmMeasurement.FindAttribute(trace.TemplateComment, OlmMeasurement.TraceUpcDetectionAttribute);
        }

        public static bool IsTraceOntDetection(SinglePulseTrace trace)
        {
            if (trace == null)
            {
                return false;
            }

            return OlmMeasurement.FindAttribute(trace.TemplateComment, OlmMeasurement.TraceOntDetectionAttribute);
        }

        /// <summary>
        /// Sets an HRD detection trace attribute.
        /// </summary>
        /// <param name="trace">The trace to update.</param>
        public static void SetTraceHrdDetectionAttribute(SinglePulseTrace trace)
        {
            trace.TemplateComment = OlmMeasurement.ApplyAttribute(trace.TemplateComment, OlmMeasurement.TraceHrdDetectionAttribute);
        }

        /// <summary>
        /// Tests if a trace is a signature detection trace.
        /// </summary>
        /// <param name="trace">The trace to test.</param>
        /// <returns><c>True</c> if <paramref name="trace"/> is a signature detection trace; otherwise, <c>false</c>.</returns>
        public static bool IsSignatureIdentificationTrace(SinglePulseTrace trace)
        {
            return OlmMeasurement.FindAttribute(trace.TemplateComment, OlmMeasurement.TraceSignatureIdentification);
        }

        /// <summary>
        /// Sets an signature detection trace attribute.
        /// </summary>
        /// <param name="trace">The trace to update.</param>
        public static void SetTraceSignatureIdentificationAttribute(SinglePulseTrace trace)
        {
            trace.TemplateComment = OlmMeasurement.ApplyAttribute(trace.TemplateComment, OlmMeasurement.TraceSignatureIdentification);
        }

        /// <summary>
        /// Removes signature identification attribute.
        /// </summary>
        /// <param name="trace">The trace to update.</param>
        public static void RemoveTraceSignatureIdentificationAttribute(SinglePulseTrace trace)
        {
            trace.TemplateComment = OlmMeasurement.RemoveAttribute(trace.TemplateComment, OlmMeasurement.TraceSignatureIdentification);
        }
       
        /// <summary>
        /// Sets Fiber Ranger trace specific attributes.
        /// </summary>
        /// <param name="trace">The trace to update.</param>
        /// <param name="attributeValue">The <see cref="TraceSegmentId"/> representing the segment.</param>
        public static void SetFiberRangerTraceAttribute(SinglePulseTrace trace, string attributeValue)
        {
            trace.TemplateComment = OlmMeasurement.SetAttributeValue(trace.TemplateComment, OlmMeasurement.FiberRangerTrace, attributeValue);
        }

        /// <summary>
        /// Tests if a trace is a Fiber Ranger trace.
        /// </summary>
        /// <param name="trace">The trace to test.</param>
        /// <returns><c>True</c> if <paramref name="trace"/> is a Fiber Ranger trace; otherwise, <c>false</c>.</returns>
        public static bool IsFiberRangerTrace(SinglePulseTrace trace)
        {
            return OlmMeasurement.FindAttribute(trace.TemplateComment, OlmMeasurement.FiberRangerTrace);
        }

        /// <summary>
        /// Tests if a trace is a Fiber Ranger trace with the given segment value.
        /// </summary>
        /// <param name="trace">The trace to test.</param>
        /// <param name="attributeValue">The segment value to compare.</param>
        /// <returns><c>True</c> if <paramref name="trace"/> is a Fiber Ranger trace with that value; otherwise, <c>false</c>.</returns>
        public static bool IsFiberRangerTrace(SinglePulseTrace trace, string attributeValue)
        {
            string value = GetAttributeValue(trace.TemplateComment, OlmMeasurement.FiberRangerTrace);

            return (value != null) && value.CompareTo(attributeValue) == 0;
        }

        /// <summary>
        /// Sets Fault Finder trace specific attributes.
        /// </summary>
        /// <param name="trace">The trace to update.</param>
        /// <param name="attributeValue">The <see cref="TraceSegmentId"/> representing the segment.</param>
        public static void SetFaultFinderTraceAttribute(SinglePulseTrace trace, string attributeValue)
        {
            trace.TemplateComment = OlmMeasurement.SetAttributeValue(trace.TemplateComment, OlmMeasurement.FaultFinderTrace, attributeValue);
        }

        /// <summary>
        /// Tests if a trace is a Fault Finder trace.
        /// </summary>
        /// <param name="trace">The trace to test.</param>
        /// <returns><c>True</c> if <paramref name="trace"/> is a Fault Finder trace; otherwise, <c>false</c>.</returns>
        public static bool IsFaultFinderTrace(SinglePulseTrace trace)
        {
            return OlmMeasurement.FindAttribute(trace.TemplateComment, OlmMeasurement.FaultFinderTrace);
        }

        public static bool IsLinkMapperTrace(SinglePulseTrace trace)
        {
            return OlmMeasurement.FindAttribute(trace.TemplateComment, OlmMeasurement.LinkMapperTrace);
        }

        /// <summary>
        /// Tests if a Link Mapper trace is a Fresnel saturation trace.
        /// </summary>
        /// <param name="trace">The trace to test.</param>
        /// <returns><c>True</c> if <paramref name="trace"/> is a Fresnel saturation trace; otherwise, <c>false</c>.</returns>
        public static bool IsFresnelSaturationTrace(SinglePulseTrace trace)
        {
            return OlmMeasurement.FindAttribute(trace.TemplateComment, OlmMeasurement.FresnelSaturationTrace);
        }

        public static bool IsFirstSplitterTrace(SinglePulseTrace trace)
        {
            return OlmMeasurement.FindAttribute(trace.TemplateComment, OlmMeasurement.FirstSplitterTrace);
        }

        public static bool IsAnScanTrace(SinglePulseTrace trace)
        {
            return OlmMeasurement.FindAttribute(trace.TemplateComment, OlmMeasurement.ScanMonitoringAttribute) ||
                   OlmMeasurement.FindAttribute(trace.TemplateComment, OlmMeasurement.ScanMonitoringTarget) ||
                   OlmMeasurement.FindAttribute(trace.TemplateComment, OlmMeasurement.ScanMonitoringStitchingTraceAttribute);
        }

        public static bool IsHighestDynamicRangePonTrace(SinglePulseTrace trace)
        {
            return OlmMeasurement.FindAttribute(trace.TemplateComment, OlmMeasurement.HighestDynamicRangePonTrace);
        }

        /// <summary>
        /// Apply a series of attributes to a trace.
        /// </summary>
        /// <param name="trace">The trace to test.</param>
        /// <param name="attributes">A list of attributes.</param>
        public static void ApplyTraceAttributes(SinglePulseTrace trace, params string[] attributes)
        {
            if(attributes != null)
            {
                foreach(string attribute in attributes)
                {
                    trace.TemplateComment = OlmMeasurement.ApplyAttribute(trace.TemplateComment, attribute);
                }
            }
        }

        public static void SetGoldenTraceAttribute(SinglePulseTrace trace)
        {
            trace.TemplateComment = OlmMeasurement.ApplyAttribute(trace.TemplateComment, OlmMeasurement.GoldenTrace);
        }

        /// <summary>
        /// Value of the TemplateComment.
        /// </summary>
        public static readonly string TraceLinkOverviewAttribute = "LinkOverview=\"true\"";
        public static readonly string TraceConnectionValidationAttribute = "InternalRbs=\"true\"";
        public static readonly string TraceEarlyAnalysisAttribute = "EarlyAnalysis=\"true\"";
        public static readonly string TraceFinalAnalysisAttribute = "FinalAnalysis=\"true\"";
        public static readonly string ScanMonitoringAttribute = "ScanMonitoring=\"true\"";
        public static readonly string ScanMonitoringTarget = "ScanMonitoringTarget=\"true\"";
        public static readonly string ScanMonitoringStitchingTraceAttribute = "ScanMonitoringStitchingTrace=\"true\"";
        public static readonly string TraceOtdrConnectorLossAttribute = string.Format(CultureInfo.InvariantCulture, "Goal=\"{0}\"", "OtdrConnectorAndLaunchCheck");

        public static readonly string TraceHrdDetectionAttribute = "HrdDetection=\"true\"";
        public static readonly string TraceHrdDesaturationAttribute = "HrdDesaturation=\"true\"";

        public static readonly string TraceUpcDetectionAttribute = "UpcDetection=\"true\"";
        public static readonly string TraceOntDetectionAttribute = "OntDetection=\"true\"";

        public static readonly string DefaultStitchGain = "DefaultStitchGain=\"true\"";
        public static readonly string AbsoluteStitchGain = "AbsoluteStitchGain=\"true\"";
        public static readonly string RelativeStitchGain = "RelativeStitchGain=\"true\"";

        public static readonly string OpenedSwitchDetectionStage = "OpenedSwitchDetectionStage";

        public static readonly string CompensatedInitial = string.Format(CultureInfo.InvariantCulture, "Goal=\"{0}\"", "CompensatedInitial");
        public static readonly string CompensatedDiffGain = string.Format(CultureInfo.InvariantCulture, "Goal=\"{0}\"", "CompensatedDiffGain");
        public static readonly string CompensatedFinal = string.Format(CultureInfo.InvariantCulture, "Goal=\"{0}\"", "CompensatedFinal");

        public static readonly string TraceSignatureIdentification = string.Format(CultureInfo.InvariantCulture, "Goal=\"{0}\"", "Signatures");
        public static readonly string FiberRangerTrace           = "FiberRangerTrace";

        public static readonly string FaultFinderTrace           = "FaultFinderTrace";
        public static readonly string LinkMapperTrace            = "LinkMapperTrace";
        public static readonly string FresnelSaturationTrace     = "FresnelSaturationTrace";

        public static readonly string TraceIdForCloning          = "TraceID";

        public static readonly string GoldenTrace                = string.Format(CultureInfo.InvariantCulture, "Goal=\"GoldenTrace\"");

        public static readonly string EndOfLinkAttribute = string.Format(CultureInfo.InvariantCulture, "\"EndOfLink\"");
        public static readonly string BridgeAttribute = "\"Bridge\"";
        public static readonly string HighDynamicEndOfLinkAttribute = string.Format(CultureInfo.InvariantCulture, "\"HighDynamicEndOfLink\"");

        public static readonly string FirstSplitterTrace = "Goal=\"FirstSplitter\"";
        public static readonly string HighestDynamicRangePonTrace = "Goal=\"HighestDynamicRangePonAcquisition\"";

        /// <summary>
        /// Indicates if the measurement is empty (no traces nor LinkElements).
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // The measurement is not empty when it has link elements, traces or any step with
                // acquisition data. Steps with no data do not count.
                if ((this.linkElements.Count > 0) || (this.singlePulseTraces.Count > 0))
                {
                    return false;
                }

                if (this.measurementSteps.Count > 0)
                {
                    foreach (MeasurementStep measurementStep in this.measurementSteps)
                    {
                        if (measurementStep.AcquisitionDatas.Count > 0)
                        {
                           return false; 
                        }
                    }
                }

                return true;
            }
        }

        public bool IsTwoByNSplitter
        {
            get
            {
                foreach (LinkElement element in this.expectedLinkElements)
                {
                    if (element.TwoByNSplitter)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Handle unbalanced splitters.
        /// </summary>
        public int MinSplitterRatio
        {
            get
            {
                // Returns −1 when there are no expected elements. Otherwise, it returns the
                // smallest splitter ratio among them, whatever their type.
                int minRatio = -1; ;

                foreach (LinkElement element in this.expectedLinkElements)
                {
                    if (minRatio < 0 || minRatio > element.SplitterRatio) minRatio = element.SplitterRatio;
                }
                return minRatio;
            }
        }

        public int MaxSplitterRatio
        {
            get
            {
                int maxRatio = -1; ;
                foreach (LinkElement element in this.expectedLinkElements)
                {
                    if (maxRatio < element.SplitterRatio) maxRatio = element.SplitterRatio;

                }
                return maxRatio;
            }
        }

        [DataMember(IsRequired = false)]
        public OpticalSwitchCollection OpticalSwitches
        {
            get
            {
                return this.opticalSwitches;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                this.opticalSwitches = value;
            }
        }

        [DataMember(IsRequired = false)]
        public TestFiberCollection TestFibers
        {
            get
            {
                return this.testFibers;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                this.testFibers = value;
            }
        }

        /// <summary>
        /// Gets or sets the channel name.
        /// </summary>
        /// <value>The name of the channel.</value>
        /// <remarks>This property is supported for OTDR applications.</remarks>
        [DataMember(IsRequired = false)]
        public string ChannelName
        {
            get
            {
                return this.channelName;
            }
            set
            {
                this.channelName = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets and sets the enumerator representing the coupler detection type.
        /// </summary>
        [DataMember(IsRequired = false)]
        public CouplerDetectionType CouplerDetection
        {
            get
            {
                return this.couplerDetection;
            }
            set
            {
                this.couplerDetection = value;
            }
        }

        [DataMember(IsRequired = false)]
        public double MacrobendDetectionThreshold
        {
            get
            {
                return this.macrobendDetectionThreshold ?? 0.5;
            }
            set
            {
                this.macrobendDetectionThreshold = value;
            }
        }

        /// <summary>
        /// Gets and sets if the PIIL is to select the best wavelengths or if only those defined in DefaultValues.xml are used.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool AutoWavelengths
        {
            get
            {
                return this.autoWavelengths;
            }
            set
            {
                this.autoWavelengths = value;
            }
        }

        /// <summary>
        /// Indicates if the cumulated loss acquisition would allow to compute the cumulated distance that is shorter than the link length (shorter by 1 meter only).
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool CumulatedLossAllowShorterLink
        {
            get
            {
                return this.cumulatedLossAllowShorterLink;
            }
            set
            {
                this.cumulatedLossAllowShorterLink = value;
            }
        }

        /// <summary>
        /// Gets and sets the distance for cumulative loss acquisitions.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double CumulatedLossDistance
        {
            get
            {
                return this.cumulatedLossDistance;
            }
            set
            {
                this.cumulatedLossDistance = value;
            }
        }

        /// <summary>
        /// Gets and sets the name of the configuration used for this measurement.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ConfigurationName
        {
            get
            {
                return this.configurationName;
            }
            set
            {
                this.configurationName = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets and setes the results of OPM acquisitions.
        /// </summary>
        [DataMember(IsRequired = false)]
        public OpmResultCollection OpmResults
        {
            get
            {
                if (this.opmResults == null)
                {
                    this.opmResults = new OpmResultCollection();
                }

                return this.opmResults;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                this.opmResults = value;
            }
        }

        /// <summary>
        /// Gets and sets the link topology information (with either topology model validation or splitter detection). 
        /// </summary>
        [DataMember(IsRequired = false)]
        public LinkTopology Topology
        {
            get
            {
                return this.topology;
            }
            set
            {
                this.topology = value;
            }
        }

        public EditedUnbalancedSplitterCollection EditedUnbalancedSplitters
        {
            get
            {
                return this.editedUnbalancedSplitters;
            }
            set
            {
                this.editedUnbalancedSplitters = value;
            }
        }

        /// <summary>
        /// Gets and sets the port out number to measure.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int OutputPort
        {
            get
            {
                return this.outputPort;
            }
            set
            {
                this.outputPort = value;
            }
        }

        /// <summary>
        /// Indicates if fibers are MonoMode or not. If it is Mixed, 
        /// False is returned
        /// </summary>
        /// <value><c>true</c> if mono-mode fiber is used; otherwise, <c>false</c>.</value>
        public bool IsMonoMode
        {
            get
            {
                bool result = true;
                if (this.otdrParameters.Count > 0 && this.otdrParameters[0].PhysicalFiberCharacteristics.Count > 0)
                {
                    result = PhysicalFiberCharacteristics.IsMonoModeFiber(this.otdrParameters[0].PhysicalFiberCharacteristics[0].FiberCode);
                }

                return result;
            }

        }

        /// <summary>
        /// Indicates if fibers are MultiMode or not. If it is Mixed, 
        /// False is returned
        /// </summary>
        /// <value><c>true</c> if multi-mode fiber is used; otherwise, <c>false</c>.</value>
        public bool IsMultiMode
        {
            get
            {
                bool result = false;
                if (this.otdrParameters.Count > 0 && this.otdrParameters[0].PhysicalFiberCharacteristics.Count > 0)
                {
                    result = PhysicalFiberCharacteristics.IsMultiModeFiber(this.otdrParameters[0].PhysicalFiberCharacteristics[0].FiberCode);
                }

                return result;
            }
        }

        /// <summary>
        /// If CR2009 is detected, return true, indicates if that configuration file is to be used (should be used in file name)
        /// </summary>
        public bool IsMPO
        {
            get
            {
                return ((this.OpticalSwitches.Count > 0 && this.Line == null) || this.TestFibers.ContainsMultifiberReference()); //If CR2009 is detecter, Line is null
            }
        }

        /// <summary>
        /// Gets the version information of the product.
        /// </summary>
        /// <remarks>Returns null if there is no version number.</remarks>
        public AssemblyInformation GetProductVersion()
        {
            // Finds the first entry whose name starts with the product prefix, and returns a clone
            // with the prefix removed; null when there is none.
            foreach(AssemblyInformation version in this.SoftwareVersions)
            {
                if(version.AssemblyName.StartsWith(OlmMeasurement.PRODUCT_VERSION_NAME))
                {
                    AssemblyInformation assemblyInformation = (AssemblyInformation) version.Clone();
                    assemblyInformation.AssemblyName = version.AssemblyName.Remove(0, OlmMeasurement.PRODUCT_VERSION_NAME.Length);
                    return assemblyInformation;
                }
            }

            return null;
        }

        /// <summary>
        /// Updates the version information of the product.
        /// </summary>
        public void SetProductVersion(AssemblyInformation assemblyInfo)
        {
            bool versionFound = false;

            // Updates every prefixed entry. If there is none, the caller's object itself is
            // prefixed and added, so that object's name is changed.
            foreach(AssemblyInformation version in this.SoftwareVersions)
            {
                if(version.AssemblyName.StartsWith(OlmMeasurement.PRODUCT_VERSION_NAME))
                {
                    version.FileVersion = assemblyInfo.FileVersion;
                    version.AssemblyName = OlmMeasurement.PRODUCT_VERSION_NAME + assemblyInfo.AssemblyName;
                    version.ProductVersion = assemblyInfo.ProductVersion;
                    versionFound = true;
                }
            }

            if(versionFound == false)
            {
                assemblyInfo.AssemblyName = OlmMeasurement.PRODUCT_VERSION_NAME + assemblyInfo.AssemblyName;
                this.SoftwareVersions.Add(assemblyInfo);
            }
        }

        /// <summary>
        /// Creates an <see cref="OtdrData"/> instance from this instance using the reporting traces.
        /// </summary>
        /// <returns>An <see cref="OtdrData"/> instance.</returns>
        public OtdrData ConvertToOtdrData()
        {
            return this.ConvertToOtdrData(false);
        }

        /// <summary>
        /// Creates an <see cref="OtdrData"/> instance from this instance using the reporting traces.
        /// </summary>
        /// <param name="hiddenSupported">If <c>true</c>, add the missing elements. Otherwise, don't add missing elements.</param>
        /// <returns>A <see cref="OtdrData"/> instance.</returns>
        public OtdrData ConvertToOtdrData(bool hiddenSupported)
        {
            return this.ConvertToOtdrData(hiddenSupported, -1);
        }

        /// <summary>
        /// Creates an <see cref="OtdrData"/> instance from this instance using the reporting traces.
        /// </summary>
        /// <param name="hiddenSupported">If <c>true</c>, add the missing elements. Otherwise, don't add missing elements.</param>
        /// <param name="traceIndex">The trace index to convert. If less than zero, convert all traces.</param>
        /// <returns>A <see cref="OtdrData"/> instance.</returns>
        public OtdrData ConvertToOtdrData(bool hiddenSupported, int traceIndex)
        {
            //
            // Check if iOLM has been completed.
            //
            if (this.completionStatus != CompletionStatus.Completed)
            {
                throw new ArgumentException("The iOLM acquisition must be completed before to be converted to OTDR.");
            }

            SinglePulseTraceCollection singlePulseTraces;

            //
            // Select the reporting traces.
            //
            if (this.IsMeasurementType(OlmMeasurement.MeasurementTypeOtdrConsolidated))
            {
                if (traceIndex >= 0)
                {
                    singlePulseTraces = new SinglePulseTraceCollection();
                    singlePulseTraces.Add((SinglePulseTrace)((Measure)this.singlePulseTraces[traceIndex]).Clone());
                }
                else
                {
                    singlePulseTraces = (SinglePulseTraceCollection)this.singlePulseTraces.Clone();
                }
            }
            else
            {
                if (this.reportingTraces.Count == 0)
                {
                    throw new ArgumentException("There is no reporting traces to convert iOLM to OTDR.");
                }

                if (traceIndex >= 0)
                {
                    singlePulseTraces = new SinglePulseTraceCollection();
                    singlePulseTraces.Add((SinglePulseTrace)((Measure)this.reportingTraces[traceIndex]).Clone());
                }
                else
                {
                    singlePulseTraces = (SinglePulseTraceCollection)this.reportingTraces.Clone();
                }
            }
   
            //
            // Determine if spans start and end flags will be included in the trace.
            //
            bool includeSpanStart = true;
            bool includeSpanEnd = true;

            // Span start and end flags are dropped when any element is both a link start (or end)
            // and not on the link.
            foreach (BaseLinkElement element in this.LinkElements.GetLinkElementsEnumerator())
            {
                if ((element.Status & (LinkElementStatus.LinkStart | LinkElementStatus.NotOnLink)) == (LinkElementStatus.LinkStart | LinkElementStatus.NotOnLink))
                {
                    includeSpanStart = false;
                }

                if ((element.Status & (LinkElementStatus.LinkEnd | LinkElementStatus.NotOnLink)) == (LinkElementStatus.LinkEnd | LinkElementStatus.NotOnLink))
                {
                    includeSpanEnd = false;
                }
            }

            OtdrData otdrData = new OtdrData();
            //
            // Converts each trace one by one.
            //
            foreach (SinglePulseTrace singlePulseTrace in singlePulseTraces)
            {
                singlePulseTrace.IncludeSpanStart = includeSpanStart;
                singlePulseTrace.IncludeSpanEnd = includeSpanEnd;
                singlePulseTrace.Permissions = TracePermission.None;

                //
                // Take the common data from the global configuration
                //
                if (this.CableInformation != null)
                    singlePulseTrace.CableInformation = (CableInformation)this.CableInformation.Clone();

                singlePulseTrace.CustomIDConfigurationList = (CustomIDConfigurationCollection)this.CustomIDConfigurationList.Clone();
                singlePulseTrace.CustomIDList = (CustomIDCollection)this.CustomIDList.Clone();

                if (this.FiberInformation != null)
                    singlePulseTrace.FiberInformation = (FiberInformation)this.FiberInformation.Clone();

                if (!string.IsNullOrEmpty(singlePulseTrace.Comment) && !this.IsMeasurementType(OlmMeasurement.MeasurementTypeOtdrConsolidated))
                {
                    singlePulseTrace.Comment = string.Format("{0} {1}", Resources.OtdrAnalysisComment, singlePulseTrace.Comment);
                }

                if (this.JobInformation == null)
                {
                    singlePulseTrace.JobInformation = new JobInformation();
                    if (string.IsNullOrEmpty(singlePulseTrace.Comment) && !this.IsMeasurementType(OlmMeasurement.MeasurementTypeOtdrConsolidated))
                    {
                        singlePulseTrace.Comment = Resources.OtdrAnalysisComment;
                    }
                }
                else
                {
                    singlePulseTrace.JobInformation = (JobInformation)this.JobInformation.Clone();
                    if (string.IsNullOrEmpty(singlePulseTrace.Comment))
                    {
                        if (this.IsMeasurementType(OlmMeasurement.MeasurementTypeOtdrConsolidated))
                        {
                            singlePulseTrace.Comment = singlePulseTrace.JobInformation.Comment;

                        }
                        else
                        singlePulseTrace.Comment = string.IsNullOrEmpty(singlePulseTrace.JobInformation.Comment) ? Resources.OtdrAnalysisComment : string.Format("{0} {1}", Resources.OtdrAnalysisComment, singlePulseTrace.JobInformation.Comment);
                    }
                }

                if (this.LocationInformation != null)
                    singlePulseTrace.LocationInformation = (LocationInformation)this.LocationInformation.Clone();

                foreach (Ralsanex.Kernos.Optical.CustomID customID in (CustomIDCollection)singlePulseTrace.CustomIDList)
                {
                    if (!string.IsNullOrEmpty(customID.Value))
                    {
                        if (string.Equals(customID.Name, "Cable ID", StringComparison.OrdinalIgnoreCase))
                        {
                            if (singlePulseTrace.CableInformation == null)
                            {
                                singlePulseTrace.CableInformation = new CableInformation() { Id = customID.Value };
                            }
                            else if (string.IsNullOrEmpty(singlePulseTrace.CableInformation.Id))
                            {
                                singlePulseTrace.CableInformation.Id = customID.Value;
                            }                        
                        }
                        else if (string.Equals(customID.Name, "Fiber ID", StringComparison.OrdinalIgnoreCase))
                        {
                            if (singlePulseTrace.FiberInformation == null)
                            {
                                singlePulseTrace.FiberInformation = new FiberInformation() { Id = customID.Value };
                            }
                            else if (string.IsNullOrEmpty(singlePulseTrace.FiberInformation.Id))
                            {
                                singlePulseTrace.FiberInformation.Id = customID.Value;
                            }                        
                        }
                        else if (string.Equals(customID.Name, "Location", StringComparison.OrdinalIgnoreCase) ||
                                 string.Equals(customID.Name, "Location A", StringComparison.OrdinalIgnoreCase))
                        {
                            if (singlePulseTrace.FiberInformation == null)
                            {
                                singlePulseTrace.FiberInformation = new FiberInformation() { LocationA = customID.Value };
                            }
                            else if (string.IsNullOrEmpty(singlePulseTrace.FiberInformation.LocationA))
                            {
                                singlePulseTrace.FiberInformation.LocationA = customID.Value;
                            }
                        }
                        else if (string.Equals(customID.Name, "Location B", StringComparison.OrdinalIgnoreCase))
                        {
                            if (singlePulseTrace.FiberInformation == null)
                            {
                                singlePulseTrace.FiberInformation = new FiberInformation() { LocationB = customID.Value };
                            }
                            else if (string.IsNullOrEmpty(singlePulseTrace.FiberInformation.LocationB))
                            {
                                singlePulseTrace.FiberInformation.LocationB = customID.Value;
                            }
                        }
                    }
                }
                singlePulseTrace.OperatorA = this.OperatorA;
                singlePulseTrace.OperatorB = this.OperatorB;
                if (this.PathInformation != null)
                    singlePulseTrace.PathInformation = (PathInformation)this.PathInformation.Clone();

                foreach (AssemblyInformation version in this.SoftwareVersions)
                    singlePulseTrace.SoftwareVersions.UpdateAssemblyInformation((AssemblyInformation)version.Clone());

                if (this.UnitA != null)
                {
                    singlePulseTrace.UnitA = (Ralsanex.Kernos.Optical.UnitInformation)this.UnitA.Clone();

                    // " (iOLM)" is appended to the model name once only; a name that already
                    // contains it is left alone.
                    if (singlePulseTrace.UnitA.ModelName.IndexOf("iOLM") == -1)
                    {
                        singlePulseTrace.UnitA.ModelName += " (iOLM)";
                    }
                }

                if (this.UnitB != null)
                    singlePulseTrace.UnitB = (Ralsanex.Kernos.Optical.UnitInformation)this.UnitB.Clone();


                OtdrParameters otdrParams = this.OtdrParameters.CreateForWavelength(singlePulseTrace.Wavelength);

                singlePulseTrace.PhysicalFiberCharacteristics = otdrParams.PhysicalFiberCharacteristics;
                singlePulseTrace.ChannelName = this.ChannelName;

                //
                // Update the thresholds to take the global ones.
                //

                FiberTypes fiberTypes;

                // To avoid issues with software upgrades in the field it is possible to construct instances of these objects that are partially initialized.
                // Guard against this occurence by checking that the collection is not null and not empty.
                if (TestConfigurationConverter.AreExtraFiberTypesPresent(this) || ThresholdsValidator.IsThresholdsContainStandards(this.Thresholds))
                {
                    fiberTypes = this.FiberTypes;
                    // if fibertype is not included, we still need to select correct thresholds
                    if (fiberTypes == FiberTypes.None && !double.IsNaN(singlePulseTrace.Wavelength))
                    {
                        // fibertype is not included
                        fiberTypes = Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(singlePulseTrace.Wavelength) ? FiberTypes.g652 : FiberTypes.g651;
                    }
                }
                else
                {
                    fiberTypes = FiberTypes.Unspecified;
                }

                bool isDynamicBudgetApplicable = true;
                BasicThreshold localOtdrThreshold = this.Thresholds.Otdr.FindByWavelength(singlePulseTrace.Wavelength, fiberTypes);
                if (localOtdrThreshold != null && !localOtdrThreshold.IsIncludeFiberAttenuationInDynamicLossBudgetLoaded)
                {
                    isDynamicBudgetApplicable = false;
                }

                // Generic thresholds (any wavelength) are merged into the wavelength-specific set,
                // or used alone when no specific set exists. If either set does not load the
                // fibre-attenuation budget flag, fibre-section thresholds are turned off.
                BasicThreshold genericOtdrThreshold = this.Thresholds.Otdr.FindByWavelength((double)Wavelength.Any, fiberTypes);
                if (genericOtdrThreshold != null)
                {
                    if (!genericOtdrThreshold.IsIncludeFiberAttenuationInDynamicLossBudgetLoaded)
                    {
                        isDynamicBudgetApplicable = false;
                    }

                    if (localOtdrThreshold != null)
                    {
                        localOtdrThreshold = (BasicThreshold)localOtdrThreshold.Clone();
                        localOtdrThreshold.Combine(genericOtdrThreshold, copyFromSimpleMode: true);
                    }
                    else
                    {
                        localOtdrThreshold = genericOtdrThreshold;
                    }
                }

                // Convert to BasicThreshold in case a subclass is requested by OlmMeasurement.Thresholds.Otdr (typically custom threshold).
                if (localOtdrThreshold != null)
                {
                    // set thresholds only if they are loaded by Otdr
                    if (this.Thresholds.Enabled)
                   {
                        singlePulseTrace.Thresholds = (BasicThreshold)localOtdrThreshold.Clone();
                    }
                    else
                    {
                        singlePulseTrace.Thresholds = new BasicThreshold();
                    }

                    singlePulseTrace.Thresholds.Wavelength = singlePulseTrace.Wavelength;
                    singlePulseTrace.Thresholds.FiberTypes = this.FiberTypes;

                    if (singlePulseTrace.Thresholds.FiberSectionAttenuation == null ||  double.IsNaN(singlePulseTrace.Thresholds.FiberSectionAttenuation.Fail))
                    {
                        // Disable until legacy glass threshold is implemented.
                        singlePulseTrace.Thresholds.FiberSectionAttenuation = new ThresholdValue()
                        {
                            Applicable = false,
                            Fail = 0.0004
                        };
                    }
                    else if(!isDynamicBudgetApplicable)
                    { 
                        // Disable trace level fiber section thresholds if they aren't being used by the current measurement. 
                         singlePulseTrace.Thresholds.FiberSectionAttenuation.Applicable = false;
                    }

                    if (!this.Thresholds.Enabled && singlePulseTrace.Thresholds.FiberSectionAttenuation != null)
                    {
                        // set applicable to false only if thresholds are disabled
                        singlePulseTrace.Thresholds.FiberSectionAttenuation.Applicable = false;

                    }

                    // A span-loss threshold that has a NaN fail value is replaced by a
                    // non-applicable default of 20 dB for single-mode and 12 dB otherwise.
                    if (singlePulseTrace.Thresholds.MaximumSpanLoss != null && double.IsNaN(singlePulseTrace.Thresholds.MaximumSpanLoss.Fail))
                    {
                        singlePulseTrace.Thresholds.MaximumSpanLoss = new ThresholdValue()
                        {
                            Applicable = false,
                            Fail = (double)(Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(singlePulseTrace.Thresholds.Wavelength) ? 20 : 12)
                        };
                    }

                    if (!this.Thresholds.Enabled && singlePulseTrace.Thresholds.MaximumSpanLoss != null)
                    {
                        // set applicable to false only if thresholds are disabled
                        singlePulseTrace.Thresholds.MaximumSpanLoss.Applicable = false;
                    }

                    ThresholdValue min;
                    ThresholdValue max;

                    //
                    // Update the min and max length even if they are unloaded above (Thresholds.Enabled == true) as 
                    // the COLID has not been exposed in the UI yet. COLID are still enabled and disabled.
                    //
                    this.Thresholds.GetUsedLinkLengthThresholds(this, null, out min, out max);
                    if (!this.Thresholds.Enabled)
                    {
                        if (min != null)
                        {
                            min.Applicable = false;
                        }

                        if (max != null)
                        {
                            max.Applicable = false;
                        }
                    }
                    singlePulseTrace.Thresholds.MinimumSpanLength = min;
                    singlePulseTrace.Thresholds.MaximumSpanLength = max;
                }

                //
                // Update launch fiber length.
                //
                if (!double.IsNaN(this.launchFiberLength))
                {
                    singlePulseTrace.LaunchFiberLength = this.launchFiberLength;
                }
                else
                {
                    singlePulseTrace.LaunchFiberLength = 0.0;
                }

                // Add the added link elements.
                this.UpdateOtdrEvents(singlePulseTrace, hiddenSupported);

                otdrData.SinglePulseTraces.Add(singlePulseTrace);
            }

            // OPM results and thresholds are copied only when present, so the returned data shares
            // no collection with this measurement.
            if (OpmResults.Count > 0)
            {
                otdrData.OpmResults = (OpmResultCollection)this.OpmResults.Clone();
            }

            if (this.Thresholds != null && this.Thresholds.Opm != null)
            {
                otdrData.OpmThresholds = (OpmThresholdCollection)this.Thresholds.Opm.Clone();
            }

            return otdrData;
        }

        /// <summary>
        /// Creates a new collection of single pulse traces to comply with the Ralsanex.Otdr API without modifying the original data.
        /// </summary>
        /// <returns>A converted <see cref="SinglePulseTraceCollection"/>.</returns>
        public SinglePulseTraceCollection ConvertToDisplayTraces()
        {
            SinglePulseTraceCollection convertedTraces = new SinglePulseTraceCollection();
            //
            // Convert each trace.
            //
            foreach (SinglePulseTrace trace in this.singlePulseTraces)
            {
                SinglePulseTrace convertedTrace = trace.CloneToDisplayTrace();

                OtdrParameters otdrParams = this.OtdrParameters.CreateForWavelength(convertedTrace.Wavelength);
                convertedTrace.PhysicalFiberCharacteristics = otdrParams.PhysicalFiberCharacteristics;

                //
                // Add the launch LinkElement.
                //
                if (this.linkElements.Count > 0)
                {
                    LinkElement launchElement = this.linkElements[0];
                    OlmPhysicalEvent olmPhysicalEvent = launchElement.PhysicalEvents.FindByWavelength(convertedTrace.Wavelength);
                    if (olmPhysicalEvent != null)
                    {
                        PhysicalEvent launchPhysicalEvent = new PhysicalEvent();
                        launchPhysicalEvent.CursorAIndex = Math.Max(0, convertedTrace.ConvertPositionToSampleIndex(olmPhysicalEvent.PhysicalEvent.Position - launchElement.Position));
                        launchPhysicalEvent.Status = EventStatus.SpanStart;
                        convertedTrace.EventTable.Add(launchPhysicalEvent);
                        convertedTrace.RecalculatePositions();
                    }
                }

                convertedTraces.Add(convertedTrace);
            }

            return convertedTraces;
        }

        /// <summary>
        /// Updates the event table of a trace.
        /// </summary>
        /// <param name="reportingTrace">The trace to update.</param>
        /// <remarks>The trace may be different which is passed to this method.</remarks>
        public void UpdateOtdrEvents(SinglePulseTrace reportingTrace)
        {
            this.UpdateOtdrEvents(reportingTrace, false);
        }

        /// <summary>
        /// Reports the first wavelength of the last link-start element that has one. All three
        /// outputs stay NaN/false when there is none.
        /// </summary>
        public void GetCalibrationElementData(out double loss, out double reflectance, out bool underEstimated)
        {
            // Default to NaN to guarantee that no calibration is done.
            loss = double.NaN;
            reflectance = double.NaN;
            underEstimated = false;

            // Find the first element
            foreach (LinkElement le in LinkElements)
            {
                if ((le.Status & (LinkElementStatus.LinkStart)) == (LinkElementStatus.LinkStart))
                {
                    if (le.PhysicalEvents.Count > 0 && le.PhysicalEvents[0] != null && le.PhysicalEvents[0].PhysicalEvent != null)
                    {
                        PhysicalEvent pe = le.PhysicalEvents[0].PhysicalEvent;     // Should just be one wavelength 
                        loss = pe.Loss;
                        reflectance = pe.Reflectance;
                        underEstimated = (pe.Status & ((EventStatus.UnderEstimatedLoss | EventStatus.LaunchLevel))) == ((EventStatus.UnderEstimatedLoss | EventStatus.LaunchLevel)) || (pe.Status & ((EventStatus.UnderEstimatedLoss | EventStatus.IsFirstEvent))) == ((EventStatus.UnderEstimatedLoss | EventStatus.IsFirstEvent));
                    }
                }
            }
        }

        /// <summary>
        /// Unknown calibration names return NaN.
        /// </summary>
        public double GetCalibrationLength(string calibrationType)
        {
            switch (calibrationType)
            {
                case "LaunchFiber":
                    return LaunchFiberLength;
                case "LoopFiber":
                    return LoopLength;
                case "ReceiveFiber":
                    return ReceiveFiberLength;
                default:
                    return Double.NaN;
            }
        }

        /// <summary>
        /// Updates the event table of a trace.
        /// </summary>
        /// <param name="reportingTrace">The trace to update.</param>
        /// <param name="hiddenSupported">If <c>true</c>, process hidden fibers.</param>
        /// <remarks>The trace may be different which is passed to this method.</remarks>
        public void UpdateOtdrEvents(SinglePulseTrace reportingTrace, bool hiddenSupported)
        {
            this.UpdateOtdrEventsInternal(reportingTrace, hiddenSupported, null, false, LocationsDirection.AToB);
        }

        /// <summary>
        /// Rebuilds the event table of a reporting trace from the link elements, alternating a
        /// physical event with the fibre section before it. Positions are then clamped to the trace
        /// and turned into sample indexes. linkElementsToUse defaults to this measurement's
        /// elements.
        /// </summary>
        internal void UpdateOtdrEventsInternal(SinglePulseTrace reportingTrace, bool hiddenSupported, LinkElementCollection linkElementsToUse, bool bidir, LocationsDirection direction)
        {
            if (linkElementsToUse == null)
            {
                linkElementsToUse = this.linkElements;
            }
            //
            // Update the event table with the ones from the link element collection.
            //
            EventCollection eventTable = new EventCollection();
            bool newFiberAdded = false;
            BidirectionalPhysicalEvent firstValidBidirPhysicalEvent = null;
            // if direction is B->A, reverse visible linkElement

            if (bidir && direction == LocationsDirection.BToA)
            {
                LinkElement [] reverseLinkElementsToUse = new LinkElement[linkElementsToUse.Count];

                linkElementsToUse.CopyTo(reverseLinkElementsToUse, 0);
                Array.Reverse(reverseLinkElementsToUse);
                linkElementsToUse = new LinkElementCollection();
                foreach (LinkElement val in reverseLinkElementsToUse)
                {
                    linkElementsToUse.Add(val);
                }
            }

            foreach (LinkElement element in linkElementsToUse)
            {
                if (!hiddenSupported || !element.Hidden)
                {
                    // Outside bidirectional mode, elements not on the link are skipped unless they
                    // carry the launch level. The other exceptions depend on loopback direction:
                    // the loop end for A→B, and the loop start or end of fibre for B→A and for
                    // non-loopback.
                    if ((element.Status & LinkElementStatus.NotOnLink) == LinkElementStatus.NotOnLink && !bidir)
                    {
                        if (this.LoopbackExtract)
                        {
                            if (base.TestMetadata.FiberInformation.LocationsDirection == LocationsDirection.AToB)
                            {
                                if ((element.Status & LinkElementStatus.LoopEnd) != LinkElementStatus.LoopEnd)
                                {
                                    //
                                    // Unless it's the last element in the link, ignore all NOL elements.
                                    //
                                    if (element.PhysicalEvents.Count > 0 && element.PhysicalEvents[0] != null)
                                    {
                                        if ((element.PhysicalEvents[0].PhysicalEvent.Status & EventStatus.LaunchLevel) != EventStatus.LaunchLevel)
                                        {
                                            continue;
                                        }
                                    }
                                }
                            }
                            else if (base.TestMetadata.FiberInformation.LocationsDirection == LocationsDirection.BToA)
                            {
                                if ((element.Status & LinkElementStatus.LoopStart) != LinkElementStatus.LoopStart
                                    && (element.Status & LinkElementStatus.EndOfFiber) != LinkElementStatus.EndOfFiber)
                                {
                                    //
                                    // Unless it's the last element in the link, ignore all NOL elements.
                                    //
                                    if (element.PhysicalEvents.Count > 0 && element.PhysicalEvents[0] != null)
                                    {
                                        if ((element.PhysicalEvents[0].PhysicalEvent.Status & EventStatus.LaunchLevel) != EventStatus.LaunchLevel)
                                        {
                                            continue;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            //
                            // Unless it's the last element in the link, ignore all NOL elements.
                            //
                            if (element.PhysicalEvents.Count > 0 && element.PhysicalEvents[0] != null)
                            {
                                if ((element.PhysicalEvents[0].PhysicalEvent.Status & EventStatus.LaunchLevel) != EventStatus.LaunchLevel
                                    && (element.Status & LinkElementStatus.EndOfFiber) != LinkElementStatus.EndOfFiber)
                                {
                                    continue;
                                }
                            }
                        }
                    }

                    foreach (OlmPhysicalEvent olmPhysicalEvent in element.PhysicalEvents)
                    {
                        // An event is used when its wavelength matches either the nominal or the
                        // exact trace wavelength.
                        if (Wavelength.Equals(olmPhysicalEvent.Wavelength, reportingTrace.Wavelength)
                            || Wavelength.Equals(olmPhysicalEvent.Wavelength, reportingTrace.ExactWavelength))
                        {
                            PhysicalEvent physicalEvent = null;
                            FiberSection fiberSection = null;
                            BidirectionalPhysicalEvent bidirectionalPhysicalEvent = olmPhysicalEvent.PhysicalEvent as BidirectionalPhysicalEvent;
                            PhysicalEvent olmOtdrPhysical = olmPhysicalEvent.PhysicalEvent;
                            if (bidirectionalPhysicalEvent != null)
                            {
                                // Bidirectional events supply the directional half that matches
                                // the requested direction. Any other direction keeps the combined
                                // event.
                                switch (direction)
                                {
                                    case Ralsanex.Kernos.Optical.LocationsDirection.AToB:
                                        olmOtdrPhysical = (PhysicalEvent)bidirectionalPhysicalEvent.EventAB;
                                        break;
                                    case Ralsanex.Kernos.Optical.LocationsDirection.BToA:
                                        olmOtdrPhysical = (PhysicalEvent)bidirectionalPhysicalEvent.EventBA;
                                        break;
                                    default:
                                        break;
                                }
                            }

                            // Event can be null or it can call itself an Event but be empty.    When dealing with synthetic traces, ones that were exposed but unused, we need to clean up the properties something other then just peak and length.
                            double shiftOtdrPosition = 0.0;
                            double initialOtdrPosition = 0.0;
                            if (olmOtdrPhysical != null)
                            {
                                // The event is cloned so that the edits below never touch the
                                // stored link element data.
                                physicalEvent = (PhysicalEvent)olmOtdrPhysical.Clone();
                                FillOtdrPhysicalFromLinkElement(element, olmOtdrPhysical, physicalEvent, null);
                                physicalEvent.Changed = element.Changed;

                                if (bidir && direction == LocationsDirection.BToA && bidirectionalPhysicalEvent != null)
                                {
                                    // In B→A, all positions are measured from the first valid
                                    // bidirectional event seen. That is why
                                    // firstValidBidirPhysicalEvent is set only once.
                                    if (firstValidBidirPhysicalEvent == null)
                                        firstValidBidirPhysicalEvent = bidirectionalPhysicalEvent;
                                    shiftOtdrPosition = firstValidBidirPhysicalEvent.EventBA.Position;
                                    initialOtdrPosition = firstValidBidirPhysicalEvent.Position;
                                    // need to exchange start/end
                                    Ralsanex.Otdr.EventStatus newStatus = physicalEvent.Status;
                                    // Reversing direction swaps the LinkStart and LinkEnd flags.
                                    // Both tests read the original status, so one flag cannot undo
                                    // the other.
                                    if ((physicalEvent.Status & EventStatus.SpanEnd) == EventStatus.SpanEnd)
                                    {
                                        newStatus &= ~EventStatus.SpanEnd;
                                        newStatus |= EventStatus.SpanStart;
                                    }
                                    if ((physicalEvent.Status & EventStatus.SpanStart) == EventStatus.SpanStart)
                                    {
                                        newStatus &= ~EventStatus.SpanStart;
                                        newStatus |= EventStatus.SpanEnd;
                                    }
                                    physicalEvent.Status = newStatus;
                                }
                                else if (bidir && direction == LocationsDirection.AToB && bidirectionalPhysicalEvent != null)
                                {
                                    shiftOtdrPosition = ((BidirectionalPhysicalEvent)bidirectionalPhysicalEvent).EventAB.Position - element.Position;
                                }
                                else
                                {
                                    shiftOtdrPosition = physicalEvent.Position - element.Position;
                                }
                                // The event is placed at the element position. With a B→A base, it
                                // is placed at base − element position, which mirrors the
                                // distance.
                                physicalEvent.Position = (initialOtdrPosition == 0.0 )? element.Position : initialOtdrPosition - element.Position;
                                physicalEvent.CursorA = physicalEvent.Position;
                                double cursorB = physicalEvent.CursorB - shiftOtdrPosition;
                                // CursorB may not fall before CursorA. If it would, the span is
                                // rebuilt as CursorA + |Length|.
                                if (cursorB < physicalEvent.CursorA)
                                {
                                    cursorB = physicalEvent.CursorA + Math.Abs(physicalEvent.Length) ;
                                }
                                physicalEvent.CursorB = cursorB;
                                // Launch-level events start their sub-span at CursorA. Other
                                // events shift their sub-span by the same offset as the cursors.
                                if ((physicalEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
                                {
                                    physicalEvent.SubCursorA = physicalEvent.CursorA;
                                }
                                else
                                {
                                    physicalEvent.SubCursorA -= shiftOtdrPosition;
                                }
                                if (physicalEvent.SubCursorA > physicalEvent.CursorA)
                                {
                                    physicalEvent.SubCursorA = physicalEvent.CursorA;
                                }
                                cursorB = physicalEvent.SubCursorB - shiftOtdrPosition;
                                physicalEvent.SubCursorB = cursorB < physicalEvent.CursorB ? physicalEvent.CursorB : cursorB;
                                physicalEvent.Comment = element.Comment;
                                physicalEvent.Length = physicalEvent.CursorB - physicalEvent.CursorA;

                                // Curve levels are stored against the 60 dB normalisation level.
                                // Subtracting (60 − InjectionLevel) brings them onto this trace's
                                // scale; for example, an injection level of 20 dB lowers every
                                // level by 40 dB.
                                double stitchingLevel = TRACE_NORMALIZATION_LEVEL - reportingTrace.InjectionLevel;
                                physicalEvent.CurveLevel -= stitchingLevel;

                                // Sub-events are rebuilt from the sub-elements, and each is
                                // clamped so that it never starts before its parent's CursorA.
                                if (element.SubLinkElements.Count > 0)
                                {
                                    physicalEvent.SubEvents.Clear();
                                    foreach (SubLinkElement subLinkElement in element.SubLinkElements)
                                    {
                                        if (!hiddenSupported || !subLinkElement.Hidden)
                                        {
                                            foreach (OlmPhysicalEvent olmSubPhysical in subLinkElement.PhysicalEvents)
                                            {
                                                if (Wavelength.Equals(olmSubPhysical.Wavelength, reportingTrace.Wavelength)
                                                    || Wavelength.Equals(olmSubPhysical.Wavelength, reportingTrace.ExactWavelength))
                                                {
                                                    SubEvent subEvent = new SubEvent();
                                                    subEvent.Position = Math.Max(physicalEvent.CursorA, initialOtdrPosition == 0.0 ? subLinkElement.Position : initialOtdrPosition - subLinkElement.Position);
                                                    subEvent.PeakPosition = Math.Max(physicalEvent.CursorA, olmSubPhysical.PhysicalEvent.Position - shiftOtdrPosition);
                                                    FillOtdrPhysicalFromLinkElement(subLinkElement, olmSubPhysical.PhysicalEvent, null, subEvent);
                                                    subEvent.Loss = olmSubPhysical.PhysicalEvent.Loss;
                                                    subEvent.Reflectance = olmSubPhysical.PhysicalEvent.Reflectance;
                                                    subEvent.PeakLevel = olmSubPhysical.PhysicalEvent.PeakLevel;
                                                    subEvent.Tag = olmSubPhysical.PhysicalEvent.Tag;

                                                    physicalEvent.SubEvents.Add(subEvent);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // In B→A mode, a fibre section comes from the BA half of a
                            // bidirectional section, shifted like the events.
                            if (bidir && direction == LocationsDirection.BToA)
                            {
                                BidirectionalFiberSection bidirectionalFiberSection = olmPhysicalEvent.PreviousFiberSectionVisible as BidirectionalFiberSection;

                                if (bidirectionalFiberSection != null)
                                {
                                    fiberSection = (FiberSection)bidirectionalFiberSection.EventBA.Clone();
                                    fiberSection.Position = fiberSection.Position - shiftOtdrPosition;
                                    fiberSection.CursorA = fiberSection.CursorA - shiftOtdrPosition;
                                    double cursorB = fiberSection.CursorB - shiftOtdrPosition;
                                    if (cursorB < fiberSection.CursorA)
                                    {
                                        cursorB = fiberSection.CursorA;
                                    }

                                    fiberSection.CursorB = cursorB;
                                }
                            }
                            else if (eventTable.Count > 0)
                            {
                                if (olmPhysicalEvent.PreviousFiberSectionVisible != null)
                                {
                                    if (hiddenSupported)
                                    {
                                        if (bidir && direction == LocationsDirection.AToB)
                                        {
                                            BidirectionalFiberSection bidirectionalFiberSection = olmPhysicalEvent.PreviousFiberSectionVisible as BidirectionalFiberSection;

                                            if (bidirectionalFiberSection != null)
                                            {
                                                fiberSection = (FiberSection)bidirectionalFiberSection.EventAB.Clone();
                                            }
                                            else
                                            {
                                                fiberSection = (FiberSection)olmPhysicalEvent.PreviousFiberSectionVisible.Clone();
                                            }
                                        }
                                        else
                                        {
                                            fiberSection = (FiberSection)olmPhysicalEvent.PreviousFiberSectionVisible.Clone();
                                        }
                                    }
                                    else
                                    {
                                        // Without hidden support, the fibre is taken from
                                        // PreviousFiberSection, the section before this element.
                                        fiberSection = (FiberSection)olmPhysicalEvent.PreviousFiberSection.Clone();
                                    }
                                    // The fibre is placed to end at the element: it starts at
                                    // element position − section length.
                                    fiberSection.Position = element.Position - element.PreviousFiberSection.Length;
                                    fiberSection.CursorA = fiberSection.Position;
                                    double cursorB = fiberSection.CursorB - shiftOtdrPosition;
                                    if (cursorB < fiberSection.CursorA)
                                    {
                                        cursorB = fiberSection.CursorA;
                                    }

                                    fiberSection.CursorB = cursorB;
                                    fiberSection.Length = element.PreviousFiberSection.Length;
                                    fiberSection.Comment = element.PreviousFiberSection.Comment;
                                }
                                else
                                {
                                    OlmFiberSection olmFiberSectionCurrent;
                                    if (hiddenSupported)
                                    {
                                        olmFiberSectionCurrent = element.PreviousFiberSectionVisible;
                                    }
                                    else
                                    {
                                        olmFiberSectionCurrent = element.PreviousFiberSection;
                                    }
                                    if (olmFiberSectionCurrent != null)
                                    {
                                        if (bidir && direction == LocationsDirection.LocationAToLocationA)
                                        {
                                            fiberSection = new BidirectionalFiberSection();
                                        }
                                        else
                                        {
                                            fiberSection = new FiberSection();
                                        }
                                        fiberSection.Length = olmFiberSectionCurrent.Length;
                                    }
                                }

                                if (fiberSection != null)
                                {
                                    eventTable.Add(fiberSection);
                                    fiberSection = null;
                                }
                            }

                            // In bidirectional mode, a single bridge event and fibre are inserted
                            // before the first matched event. The bridge is skipped when that
                            // event already holds the launch level, and it is only written when
                            // the shift is non-zero.
                            if (bidir && !newFiberAdded)
                            {
                                bool bridgeExist = true;
                                if (physicalEvent != null)
                                {
                                    if ((physicalEvent.Status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
                                    {
                                        bridgeExist = false;
                                    }
                                }

                                if (bridgeExist)
                                {
                                    PhysicalEvent bridgePhysicalEvent;
                                    FiberSection bridgeFiberSection;
                                    double bridgeShift = shiftOtdrPosition;
                                    if (direction == Ralsanex.Kernos.Optical.LocationsDirection.LocationAToLocationA)
                                    {
                                        BaseLinkElement launchLevelElement;
                                        BaseLinkElement linkStart = this.GetLinkStart(out launchLevelElement);
                                        if (linkStart != null && launchLevelElement != null)
                                        {
                                            double beginningPosition = 0.0;
                                            double endPosition = 0.0;
                                            foreach (OlmPhysicalEvent olmValue in launchLevelElement.PhysicalEvents)
                                            {
                                                if (Wavelength.Equals(olmValue.Wavelength, reportingTrace.Wavelength) || Wavelength.Equals(olmValue.Wavelength, reportingTrace.ExactWavelength))
                                                {
                                                    if (olmValue.PhysicalEvent != null)
                                                    {
                                                        beginningPosition = olmValue.PhysicalEvent.Position;
                                                        break;
                                                    }
                                                }
                                            }
                                            foreach (OlmPhysicalEvent olmValue in linkStart.PhysicalEvents)
                                            {
                                                if (Wavelength.Equals(olmValue.Wavelength, reportingTrace.Wavelength) || Wavelength.Equals(olmValue.Wavelength, reportingTrace.ExactWavelength))
                                                {
                                                    if (olmValue.PhysicalEvent != null)
                                                    {
                                                        endPosition = olmValue.PhysicalEvent.Position;
                                                        break;
                                                    }
                                                }
                                            }
                                            // The bridge shift grows by the distance from the
                                            // launch-level element to the link start, both taken
                                            // at this wavelength.
                                            bridgeShift = bridgeShift + (endPosition - beginningPosition);
                                        }

                                        BidirectionalPhysicalEvent bidirectionalPhysicalEventBridge = new BidirectionalPhysicalEvent();

                                        PhysicalEvent physicalEventBridgeAB = new PhysicalEvent();
                                        physicalEventBridgeAB.Type = Ralsanex.Otdr.EventType.ReflectiveEvent;
                                        physicalEventBridgeAB.Status = EventStatus.LaunchLevel;
                                        physicalEventBridgeAB.Position = physicalEventBridgeAB.Position - bridgeShift;
                                        physicalEventBridgeAB.CursorA = physicalEventBridgeAB.CursorA - bridgeShift;
                                        physicalEventBridgeAB.CursorB = physicalEventBridgeAB.CursorB - bridgeShift;
                                        bidirectionalPhysicalEventBridge.EventAB = physicalEventBridgeAB;
                                        bridgePhysicalEvent = bidirectionalPhysicalEventBridge;


                                        BidirectionalFiberSection bidirectionalFiberSectionBridge = new BidirectionalFiberSection();

                                        FiberSection fiberSectionBridgeAB = new FiberSection();
                                        fiberSectionBridgeAB.Position = bridgePhysicalEvent.Position;
                                        fiberSectionBridgeAB.CursorA = bridgePhysicalEvent.Position;
                                        fiberSectionBridgeAB.Length = Math.Abs(bridgeShift);
                                        bidirectionalFiberSectionBridge.EventAB = fiberSectionBridgeAB;
                                        bridgeFiberSection = bidirectionalFiberSectionBridge;
                                    }
                                    else
                                    {
                                        bridgePhysicalEvent = new PhysicalEvent();
                                        bridgeFiberSection = new FiberSection();
                                    }
                                    if (bridgeShift != 0.0)
                                    {
                                        bridgePhysicalEvent.Type = Ralsanex.Otdr.EventType.ReflectiveEvent;
                                        bridgePhysicalEvent.Status = EventStatus.LaunchLevel;
                                        bridgePhysicalEvent.Position = bridgePhysicalEvent.Position - bridgeShift;
                                        bridgePhysicalEvent.CursorA = bridgePhysicalEvent.CursorA - bridgeShift;
                                        bridgePhysicalEvent.CursorB = bridgePhysicalEvent.CursorB - bridgeShift;
                                        eventTable.Add(bridgePhysicalEvent);

                                        bridgeFiberSection.Position = bridgePhysicalEvent.Position;
                                        bridgeFiberSection.CursorA = bridgePhysicalEvent.Position;
                                        bridgeFiberSection.Length = Math.Abs(bridgeShift);
                                        eventTable.Add(bridgeFiberSection);
                                    }
                                }
                                newFiberAdded = true;
                            }

                            if (physicalEvent != null)
                            {
                                eventTable.Add(physicalEvent);
                            }

                            if (fiberSection != null)
                            {
                                eventTable.Add(fiberSection);
                                fiberSection = null;
                            }
                        }
                    }
                }
            }

            //
            // Remove the last fiber of the link.
            //
            if ((eventTable.Count > 0) && (eventTable[eventTable.Count - 1] is FiberSection))
            {
                eventTable.RemoveAt(eventTable.Count - 1);
            }

            //
            // Reset marker positions. To avoid marker overlapping in the event table plots.
            //
            for (int eventIndex = 1; eventIndex < eventTable.Count - 1; eventIndex++)
            {
                FiberSection fiberSection = eventTable[eventIndex] as FiberSection;

                if (fiberSection != null)
                {
                    PhysicalEvent prevEvent = eventTable[eventIndex - 1] as PhysicalEvent;
                    PhysicalEvent nextEvent = eventTable[eventIndex + 1] as PhysicalEvent;

                    if ((prevEvent != null) && (nextEvent != null))
                    {
                        fiberSection.CursorA = prevEvent.CursorA;
                        fiberSection.CursorB = nextEvent.CursorA;
                    }
                }
            }

            //
            // Update the trace.
            //
            reportingTrace.EventTable = eventTable;
            // The last sample position is computed after the table is assigned, but it depends
            // only on the raw samples and the first event of the trace.
            double positionOfLastSample = ComputePositionOfLastSample(reportingTrace);

            foreach (Event excptionalEvents in reportingTrace.EventTable)
            {
                PhysicalEvent physicalEvent = excptionalEvents as PhysicalEvent;
                if (physicalEvent != null)
                {
                    // SubCursorB is saved before clamping, so a sub-span that collapses to index 0
                    // can fall back to its unclamped end.
                    double temporarySpanB = physicalEvent.SubCursorB; // hold the value before CursorB-CursorA calculus
                    if (bidir)
                    {
                        physicalEvent.CursorB = physicalEvent.CursorA + Math.Abs(physicalEvent.Length);
                        physicalEvent.SubCursorA = physicalEvent.CursorA;
                        physicalEvent.SubCursorB = physicalEvent.CursorB;
                    }

                    physicalEvent.CursorA = Math.Min(positionOfLastSample, physicalEvent.CursorA);
                    physicalEvent.CursorAIndex = ConvertPositionToIndex(reportingTrace, physicalEvent.CursorA);
                    physicalEvent.CursorB = Math.Min(positionOfLastSample, physicalEvent.CursorB);
                    physicalEvent.CursorBIndex = ConvertPositionToIndex(reportingTrace, physicalEvent.CursorB);
                    physicalEvent.SubCursorA = Math.Min(positionOfLastSample, physicalEvent.SubCursorA);
                    physicalEvent.SubCursorAIndex = ConvertPositionToIndex(reportingTrace, physicalEvent.SubCursorA);
                    physicalEvent.SubCursorB = Math.Min(positionOfLastSample, physicalEvent.SubCursorB);
                    physicalEvent.SubCursorBIndex = ConvertPositionToIndex(reportingTrace, physicalEvent.SubCursorB);

                    // An event whose sub-span lands on index 0 at both ends would not render. The
                    // original end is restored, and if both indexes are still 0 the end is pushed
                    // to index 1.
                    if (physicalEvent.SubCursorAIndex == 0 && physicalEvent.SubCursorBIndex == 0)
                    {
                        // too small event to be rendered
                        // in case of monoMode, we might have a positive, but small subcursorB, and 0 subcursorA due to rounding
                        // we want instead an artificially bigger, but visible event than
                        // the likelylihood of mm has been cut ;)                       
                        physicalEvent.SubCursorB = temporarySpanB;
                        physicalEvent.SubCursorBIndex = ConvertPositionToIndex(reportingTrace, physicalEvent.SubCursorB);
                        if (physicalEvent.SubCursorAIndex == 0 && physicalEvent.SubCursorBIndex == 0)
                        {
                            // all value were 0
                            physicalEvent.SubCursorBIndex++;
                        }
                    }

                    if (physicalEvent.SubEvents.Count > 0)
                    {
                        foreach (SubEvent subEvent in physicalEvent.SubEvents)
                        {
                            subEvent.PeakPosition = Math.Min(positionOfLastSample, subEvent.PeakPosition);
                            subEvent.Position = Math.Min(positionOfLastSample, subEvent.Position);
                            subEvent.PeakPositionIndex = ConvertPositionToIndex(reportingTrace, subEvent.PeakPosition);
                            subEvent.PositionIndex = ConvertPositionToIndex(reportingTrace, subEvent.Position);
                        }
                    }
                }
                else
                {
                    FiberSection fiberSectionEvent = excptionalEvents as FiberSection;
                    if (fiberSectionEvent != null)
                    {
                        if (bidir)
                        {
                            fiberSectionEvent.Position = fiberSectionEvent.CursorA;
                            fiberSectionEvent.CursorB = fiberSectionEvent.CursorA + Math.Abs(fiberSectionEvent.Length);
                        }
                        fiberSectionEvent.CursorA = Math.Min(positionOfLastSample, fiberSectionEvent.CursorA);
                        fiberSectionEvent.CursorAIndex = ConvertPositionToIndex(reportingTrace, fiberSectionEvent.CursorA);
                        fiberSectionEvent.CursorB = Math.Min(positionOfLastSample, fiberSectionEvent.CursorB);
                        fiberSectionEvent.CursorBIndex = ConvertPositionToIndex(reportingTrace, fiberSectionEvent.CursorB);
                        // A fibre section with both indexes at 0 gets CursorBIndex 1, so it keeps
                        // a non-zero width and the exporters do not index past it.
                        if (fiberSectionEvent.CursorAIndex == 0 && fiberSectionEvent.CursorBIndex == 0)
                        {
                            // too small event to be rendered   
                            // In event of a small fiber section, the exporters will crash, as they write
                            //    splitter.CursorAIndex + splitter.SplitterRatio - 1

                            fiberSectionEvent.CursorBIndex++;
                        }
                    }
                }
            }

            // The span length is the link length, and loss and ORL come from the link result at
            // this wavelength. If several results match, the last one wins.
            reportingTrace.SpansLength = this.LinkLength;
            foreach (LinkResult linkResult in this.LinkResults)
            {
                if (Wavelength.Equals(linkResult.Wavelength, reportingTrace.Wavelength)
                    || Wavelength.Equals(linkResult.Wavelength, reportingTrace.ExactWavelength))
                {
                    reportingTrace.SpansLoss = linkResult.Loss;
                    reportingTrace.SpansOrl = linkResult.Orl;
                }
            }
        }

        /// <summary>
        /// Copies only the test-fibre lengths, methods and fibres from another measurement. The
        /// fibre collection is cloned.
        /// </summary>
        public void CopyTestFiberCalibration(OlmMeasurement measurement)
        {
            if (measurement == null)
            {
                throw new ArgumentNullException("measurement");
            }

            this.launchFiberLength = measurement.launchFiberLength;
            this.launchFiberLengthCalibrationMethod = measurement.launchFiberLengthCalibrationMethod;

            this.receiveFiberLength = measurement.receiveFiberLength;
            this.receiveFiberLengthCalibrationMethod = measurement.receiveFiberLengthCalibrationMethod;

            this.loopLength = measurement.loopLength;
            this.loopFiberLengthCalibrationMethod = measurement.loopFiberLengthCalibrationMethod;

            this.testFibers = (TestFiberCollection)measurement.testFibers.Clone();
        }

        /// <summary>
        /// Populate this class with test fiber values.
        /// </summary>
        /// <param name="testFibers">The collection of test fiber values.</param>
        public void CopyTestFiberCalibration(TestFiberCollection testFibers)
        {
            if (testFibers == null)
            {
                throw new ArgumentNullException("testFibers");
            }

            // Each length and method is replaced only when a fibre with that name exists; the
            // other lengths are kept.
            this.testFibers = (TestFiberCollection)testFibers.Clone();
            TestFiber launchTestFiber = this.testFibers.FindByName(TestFiber.LaunchName);
            if (launchTestFiber != null)
            {
                this.launchFiberLength = launchTestFiber.Length;
                this.launchFiberLengthCalibrationMethod = launchTestFiber.CalibrationMethod;
            }

            TestFiber receiveTestFiber = this.testFibers.FindByName(TestFiber.ReceiveName);
            if (receiveTestFiber != null)
            {
                this.receiveFiberLength = receiveTestFiber.Length;
                this.receiveFiberLengthCalibrationMethod = receiveTestFiber.CalibrationMethod;
            }

            TestFiber loopTestFiber = this.testFibers.FindByName(TestFiber.LoopName);
            if (loopTestFiber != null)
            {
                this.loopLength = loopTestFiber.Length;
                this.loopFiberLengthCalibrationMethod = loopTestFiber.CalibrationMethod;
            }
        }

        /// <summary>
        /// Return a list of threshold names that pass the wavelength and fiber type tested.
        /// </summary>
        /// <returns>A list of threshold names including a single "CUSTOM" value using iOLM fail levels.</returns>
        public List<string> GetApplicableStandardsNames()
        {
            List<string> applicableSetNames = new List<string>();

            // Convert double array to Wavelength array.
            double[] wavelengths = this.WavelengthsResults;
            Wavelength[] wavelengthArray = new Wavelength[wavelengths.Length];
            for (int wavelengthIndex = 0; wavelengthIndex < wavelengths.Length; wavelengthIndex++)
            {
                wavelengthArray[wavelengthIndex] = new Wavelength(wavelengths[wavelengthIndex]);
            }

            // Fibre type is resolved only when generic thresholds or standards exist. Legacy or
            // undefined becomes G.652 for single-mode and G.651 otherwise, based on the first
            // result wavelength.
            FiberTypes fiberTypes = FiberTypes.Unspecified;
            // Default fiber type to avoid ConnectorEvaluator.GetSettingsValues() overflow error condition (GAP 2.1)
            if (this.thresholds.Otdr.FindByWavelength(Wavelength.Any.Value) != null || this.Thresholds.Names.Length != 0)
            {
                fiberTypes = this.FiberTypes;
                if (fiberTypes == FiberTypes.None || fiberTypes == FiberTypes.Unspecified)
                {
                    // fibertype is not included
                    if (wavelengthArray.Length > 0 && !double.IsNaN((double)wavelengthArray[0]))
                    {
                        // fibertype is not included
                        fiberTypes = Ralsanex.Otdr.Helper.Wavelength.IsSingleMode((double)wavelengthArray[0]) ? FiberTypes.g652 : FiberTypes.g651;
                    }
                }
            }

            // Always show the tab for iOLM limits. They are always applicable unless there is no PIIL level set.
            foreach (Wavelength wavelength in wavelengthArray)
            {
                if (this.Thresholds != null && this.Thresholds.Enabled)
                {
                    if (!applicableSetNames.Contains("CUSTOM"))
                    {
                        applicableSetNames.Add("CUSTOM");
                    }
                }

                foreach (string standardName in this.Thresholds.Names)
                {
                    bool isStandardApplicableForFiberTypeAndWavelength = false;

                    Ralsanex.Otdr.Threshold.Standard.Standard standard = Ralsanex.Otdr.Threshold.Standard.StandardsRepository.Instance.FindStandardByKey(standardName);
                    if (standard != null)
                    {
                        isStandardApplicableForFiberTypeAndWavelength = standard.Values.IsAnyApplicable(fiberTypes, wavelengthArray, true);
                    }

                    if (isStandardApplicableForFiberTypeAndWavelength && !applicableSetNames.Contains(standardName))
                    {
                        applicableSetNames.Add(standardName);
                    }
                }
            }

            return applicableSetNames;
        }

        /// <summary>
        /// Gets a list of iOLM, IL/ORL, and standard thresholds that are board compatible with the test conditions. 
        /// </summary>
        /// <returns>A dictionary keyed by standard name with pass fail statuses.</returns>
        /// <remarks>SP1305. </remarks>
        public Dictionary<string, MeasureState> GetDetailedStatus()
        {
            // The custom entry comes first, when thresholds are enabled. Each standard is then
            // checked for applicability, and an empty name is always added without a check.
            Dictionary<string, MeasureState> detailedStatus = new Dictionary<string, MeasureState>();

            // Convert double array to Wavelength array.
            double[] wavelengths = this.WavelengthsResults;
            Ralsanex.Otdr.Value.Wavelength[] wavelengthArray = new Ralsanex.Otdr.Value.Wavelength[wavelengths.Length];
            for (int wavelengthIndex = 0; wavelengthIndex < wavelengths.Length; wavelengthIndex++)
            {
                wavelengthArray[wavelengthIndex] = new Ralsanex.Otdr.Value.Wavelength(wavelengths[wavelengthIndex]);
            }
            
            ThresholdsValidator thresholdsValidator;

            // First deal with iOLM and our threhold limits.
            if (this.Thresholds != null && this.Thresholds.Enabled)
            {
                thresholdsValidator = new ThresholdsValidator(this.Thresholds, double.NaN, this, true);
                detailedStatus.Add("CUSTOM", thresholdsValidator.GetMeasureStateForSingleThreshold(string.Empty));
            }

            // Second deal with all other IL/ORL standards. 
            if (this.Thresholds != null && this.Thresholds.Names != null)
            {
                foreach (string standardName in this.Thresholds.Names)
                {
                    thresholdsValidator = new ThresholdsValidator(this.Thresholds, double.NaN, this, true);
                    bool checkIfIsApplicable = true;

                    // Do not create a new limit when the standard name is of zero length; this indicates that the standard 
                    // itself is out of wavelength range. 
                    if (!string.IsNullOrEmpty(standardName))
                    {
                        // Only the iOLM limits and associated standards must be checked. 
                        FiberTypes fiberTypes = this.FiberTypes != FiberTypes.Unspecified || wavelengthArray.Length == 0 ? this.FiberTypes 
                            : Ralsanex.Otdr.Helper.Wavelength.IsSingleMode((double)wavelengthArray[0]) ? Ralsanex.Otdr.FiberTypes.g652 : Ralsanex.Otdr.FiberTypes.g651;

                        Ralsanex.Otdr.Threshold.Standard.Standard standard = Ralsanex.Otdr.Threshold.Standard.StandardsRepository.Instance.FindStandardByKey(standardName);
                        if (standard != null)
                        {
                            checkIfIsApplicable = standard.Values.IsAnyApplicable(fiberTypes, wavelengthArray, true);
                        }
                    }

                    // Note the check PIIL fail levels must be flagged false, that is why checkIfIsApplicable is not a parameters.
                    if (checkIfIsApplicable)
                    {
                        detailedStatus.Add(standardName, thresholdsValidator.GetMeasureStateForSingleThreshold(standardName));
                    }
                }
            }

            return OlmData.SortDetailedStatus(detailedStatus);
        }

        /// <summary>
        /// Sorts key value pairs so that pass results come before not done which comes before fail results.
        /// </summary>
        /// <param name="detailedStatus">A dictionary keyed by standard name with pass fail statuses.</param>
        /// <returns>A sorted dictionary.</returns>
        /// <remarks>SP1305. </remarks>
        public static Dictionary<string,MeasureState> SortDetailedStatus(Dictionary<string,MeasureState> detailedStatus)
        {
            // Pull out the pass results.
            Dictionary<string,MeasureState> sortedDictionary = new Dictionary<string,MeasureState>();
            // Orders the entries as pass, not done, then fail. Any other state is dropped.
            foreach (KeyValuePair<string, MeasureState> threshold in detailedStatus)
            {
                if (MeasureState.Passed == threshold.Value)
                {
                    sortedDictionary.Add(threshold.Key, threshold.Value);
                }
            }

            // Add the not done results.
            foreach (KeyValuePair<string, MeasureState> threshold in detailedStatus)
            {
                if (MeasureState.NotDone == threshold.Value)
                {
                    sortedDictionary.Add(threshold.Key, threshold.Value);     
                }
            }

            // Add the failed results.
            foreach (KeyValuePair<string, MeasureState> threshold in detailedStatus)
            {
                if (MeasureState.Failed == threshold.Value)
                {
                    sortedDictionary.Add(threshold.Key, threshold.Value);
                }
            }
            return sortedDictionary;
        }

        /// <summary>
        /// Look for an exact match to the string key within the MeasruementType attribute. 
        /// </summary>
        /// <param name="measurementType">The type of iOLM test</param>
        /// <returns>True on a match, false otherwise</returns>
        /// <remarks>Strings are case insensitive. </remarks>
        public bool IsMeasurementType(string measurementType)
        {
            return IsMeasurementType(this.measurementType, measurementType); 
        }

        /// <summary>
        /// Matching is a case-insensitive prefix test on the root name of the type to check. For
        /// example, "Link Mapper;x=1" matches "link mapper". An empty stored type only matches an
        /// empty query.
        /// </summary>
        public static bool IsMeasurementType(string measurementType, string measurementTypeToCheck)
        {
            if (string.IsNullOrEmpty(measurementType))
            {
                return string.IsNullOrEmpty(measurementTypeToCheck);
            }
            return !string.IsNullOrEmpty(measurementTypeToCheck) && measurementType.StartsWith(GetMeasurementTypeName(measurementTypeToCheck), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns the root of the specified measurement type (the part before ';').
        /// </summary>
        /// <param name="measurementType">The measurement type string to process.</param>
        /// <returns>The root name.</returns>
        public static string GetMeasurementTypeName(string measurementType)
        {
            // Returns the part before the first ';'; for example, "Fault Finder;a=1" gives "Fault
            // Finder". Null or empty input is returned as is.
            if (!string.IsNullOrEmpty(measurementType))
            {
                int sep = measurementType.IndexOf(OlmMeasurement.MeasurementTypeSeparatorCharacter);

                if (sep != -1)
                {
                    return measurementType.Substring(0, sep);
                }
            }

            return measurementType;
        }

        /// <summary>
        /// Combines a new measurement type with this object's current one.
        /// </summary>
        /// <param name="newMeasurementType">The new measurement type.</param>
        public void CombineMeasurementType(string newMeasurementType)
        {
            // Only merges when both root names are equal, ignoring case. Each ";name=value" of the
            // new type replaces the parameter with the same name and is then inserted right after
            // the root. For example, "Link Mapper;a=1" combined with "Link Mapper;a=2" becomes
            // "Link Mapper;a=2".
            string rootName = GetMeasurementTypeName(this.measurementType);

            if (string.Equals(rootName, GetMeasurementTypeName(newMeasurementType), StringComparison.OrdinalIgnoreCase))
            {
                string[] newParams = newMeasurementType.Split(new char[] { OlmMeasurement.MeasurementTypeSeparatorCharacter });
                for (int i = 1; i < newParams.Length; i++)
                {
                    string param = newParams[i];
                    string[] paramNames = param.Split(new char[] { '=' });
                    int start = measurementType.IndexOf(paramNames[0], StringComparison.OrdinalIgnoreCase);
                    // start > 0 excludes a match at position 0, which would be inside the root
                    // name. The start is stepped back one character so that the preceding ';' is
                    // removed with the parameter.
                    if (start > 0)
                    {
                        int end = measurementType.IndexOf(';', start);
                        if (end < 0)
                        {
                            end = measurementType.Length;
                        }
                        start--;
                        measurementType = measurementType.Remove(start, end - start);
                    }

                    // Parameters are inserted at the front of the list one by one, so several new
                    // parameters end up in reverse order.
                    measurementType = measurementType.Insert(rootName.Length, ";" + param);
                }
            }
        }

        /// <summary>
        /// Gets an optimode parameter value from a measurement type given as a string.
        /// </summary>
        /// <param name="measurementType">The string to be parsed.</param>
        /// <param name="paramName">The name of the optimode parameter.</param>
        /// <param name="defaultValue">The default value to return if the parameter doesn't exist.</param>
        /// <returns>The value of the parameter.</returns>
        public static string GetOptimodeParameter(string measurementType, string paramName, string defaultValue)
        {
            // Returns the text after the first '=' of the first segment that starts with
            // paramName, using a case-sensitive prefix test. The default is returned when there is
            // no ';' at all.
            string value = defaultValue;
            string[] mTypes = measurementType.Split(new char[] { OlmMeasurement.MeasurementTypeSeparatorCharacter });
            if (mTypes.Length > 1)
            {
                foreach (string s in mTypes)
                {
                    if (s.StartsWith(paramName))
                    {
                        string[] kv = s.Split(new char[] { '=' });
                        if (kv.Length > 1)
                        {
                            return value = kv[1];
                        }
                    }
                }
            }

            return value;
        }

        public static double GetOptimodeParameter(string measurementType, string paramName, double defaultValue)
        {
            double value = defaultValue;

            string str = OlmMeasurement.GetOptimodeParameter(measurementType, paramName, string.Empty);
            if (!string.IsNullOrEmpty(str))
            {
                // Parsing uses the invariant culture, so saved values always use '.' as the
                // decimal separator. Text that is not a number throws a FormatException.
                value = double.Parse(str, CultureInfo.InvariantCulture);
            }

            return value;
        }

        public static bool GetOptimodeParameter(string measurementType, string paramName, bool defaultValue)
        {
            bool value = defaultValue;

            string str = OlmMeasurement.GetOptimodeParameter(measurementType, paramName, string.Empty);
            if (!string.IsNullOrEmpty(str))
            {
                // Any text other than "True" (in any case) reads as false, not as the default.
                value = string.Equals(str, bool.TrueString, StringComparison.OrdinalIgnoreCase);
            }

            return value;
        }

        /// <summary>
        /// Given an Advisor numeric rating, return a bool per the unknown rule.
        /// </summary>
        /// <param name="advisorRating">A PON fiber quality rating on a 100 point scale.</param>
        /// <returns>True or False</returns>
        public static bool IsAdvisorRatingUnknown(int advisorRating)
        {
            bool unknown = false;

            if (advisorRating < 0)
            {
                unknown = true;
            }

            return unknown;
        }

        /// <summary>
        /// Given an Advisor numeric rating, return a bool per the unspecified rule.
        /// </summary>
        /// <param name="advisorRating">A PON fiber quality rating on a 100 point scale.</param>
        /// <returns>True or False</returns>
        public static bool IsAdvisorRatingUnspecified(int advisorRating)
        {
            bool unspecified = false;

            if (advisorRating == 0)
            {
                unspecified = true; 
            }

            return unspecified;
        }

        /// <summary>
        /// Convert the iOLM Advisor rating to a percent metric
        /// </summary>
        /// <param name="advisorRating">A PON fiber quality rating on a 100 point scale.</param>
        /// <returns>A percent value from 0 - 100, or null if the rating is unspecified.</returns>
        public static int? ConvertAdvisorRatingToPercent(int advisorRating) 
        {
            double? fiveStarRating = ConvertAdvisorRatingToFiveStarRating(advisorRating);

            // Unspecified culture dependent results are null. 
            if (!fiveStarRating.HasValue)
            {
                return null;
            }
            
            // Unknown rating is 0
            if (fiveStarRating == 0.0)
            {
                return 0;
            }

            // If we've gotten to this point we should have a valid 5 star rating metric containing 0.5 ticks.
            // The returned value (which becomes an integer) must be rounded as the double "4 + (0.4/5) --> 4.0799999997" 
            // beyond double precision. The placement of the tick marks is far less then a percent. 
            return (int) Math.Round(fiveStarRating.Value * 20.0);
        }

        /// <summary>
        /// Given an Advisor numeric rating, convert it to a five star rating in half star unit.
        /// </summary>
        /// <param name="advisorRating">A PON fiber quality rating.</param>
        /// <returns>A Five star rating (on 0.5 star (tick) boundaries.</returns>
        public static double? ConvertAdvisorRatingToFiveStarRating(int advisorRating)
        {
            // The unspecified check (0) must come before the unknown check (< 0); the two ranges
            // do not overlap, so the order only decides which case returns first.
            if (OlmMeasurement.IsAdvisorRatingUnspecified(advisorRating))
            {
                return null;
            }

            if (OlmMeasurement.IsAdvisorRatingUnknown(advisorRating))
            {
                return 0.0;
            }

            // An advisor rating of 96 - 100 must go to 5 stars.
            return Math.Min(5.0,  Math.Round((advisorRating + 0.01) / 10.0) / 2.0);
        }

        /// <summary>
        /// Gets the wavelength results.
        /// </summary>
        /// <value>The wavelength results.</value>
        [XmlIgnore]
        public double[] WavelengthsResults
        {
            // Result wavelengths are returned sorted ascending, with duplicates kept.
            get
            {
                List<double> wavelengths = new List<double>();
                foreach (LinkResult pathway in this.LinkResults)
                {
                    wavelengths.Add(pathway.Wavelength);
                };
                double[] wavelengthsArray = wavelengths.ToArray();
                Array.Sort(wavelengthsArray);
                return wavelengthsArray;
            }
        }

        /// <summary>
        /// Gets the frequencies results.
        /// </summary>
        /// <value>The frequencies results.</value>
        [XmlIgnore]
        public double[] FrequenciesResults
        {
            get
            {
                double[] wavelengths = this.WavelengthsResults;
                double[] frequencies = new double[wavelengths.Length];
                for (int wavelengthIndex = 0; wavelengthIndex < wavelengths.Length; wavelengthIndex++)
                {
                    frequencies[wavelengthIndex] = (double)new Wavelength(wavelengths[wavelengthIndex]).ToFrequency();
                }

                double[] value = frequencies.ToArray();
                Array.Sort(value);
                return value;
            }
        }

        /// <summary>
        /// Gets the typical fiber attenuation.
        /// </summary>
        /// <param name="olmMeasurement">The measurement.</param>
        /// <param name="wavelength">Wavelength.</param>
        /// <returns>Typical fiber attenuation.</returns>
        public static double GetTypicalFiberAttenuation(OlmMeasurement olmMeasurement, double wavelength)
        {
            double typicalFiberAttenuation = double.NaN;
            PhysicalFiberCharacteristics physicalFiberCharacteristics = GetPhysicalFiberCharacteristics(olmMeasurement, wavelength);

            if (physicalFiberCharacteristics != null)
            {
                typicalFiberAttenuation = physicalFiberCharacteristics.TypicalFiberAttenuation;
            }

            return typicalFiberAttenuation;
        }

        /// <summary>
        /// Gets the physical fiber characteristics.
        /// </summary>
        /// <param name="olmMeasurement">Olm measurement</param>
        /// <param name="wavelength">Wavelength.</param>
        public static PhysicalFiberCharacteristics GetPhysicalFiberCharacteristics(OlmMeasurement olmMeasurement, double wavelength)
        {
            // The matching OTDR parameters take precedence over trace data. Null is returned when
            // neither has characteristics for the wavelength.
            PhysicalFiberCharacteristics physicalFiberCharacteristics = null;
            if (olmMeasurement == null)
            {
                return null;
            }

            // In Hitman test results, the first otdr parameter should be that of the fiber tested; the others are for 
            // specific vendor optics and are populated only for the largest cable. This is not true of physical 
            // fiber characteristics embedded in the trace objects. 
            OtdrParameters otdrParameter = olmMeasurement.OtdrParameters.FindByWavelength(wavelength);
            if (otdrParameter != null && otdrParameter.PhysicalFiberCharacteristics.Count > 0)
            {
                physicalFiberCharacteristics = otdrParameter.PhysicalFiberCharacteristics[0];
            }

            // SINCE OLM CANNOT COME BACK WITH OTDR TRACES AND SINCE WE NEED THE PhysicalFiberCharacteristics preserved in 
            // OTDR MEASURE FILES, ASSUME THAT THE FIRST USED WAVELENGTH IS A GOOD PrimaryWavelength
            if (physicalFiberCharacteristics == null)
            {
                SinglePulseTrace singlePulseTrace = olmMeasurement.SinglePulseTraces.FindByWavelength(wavelength);
                if (singlePulseTrace != null && singlePulseTrace.FirstPhysicalFiberCharacteristics != null)
                {
                    physicalFiberCharacteristics = singlePulseTrace.FirstPhysicalFiberCharacteristics;
                }
            }

            return physicalFiberCharacteristics;
        }
        /// <summary>
        /// Converts a distance along the trace into a sample index, counted from the first physical
        /// event. Metres per sample = c × SamplingPeriod × (100 − HelixFactor) / (2 × 100 × Ior).
        /// The factor 2 is there because the light travels out and back. For example, with a 10 ns
        /// period, a helix factor of 0 and an Ior of 1.4682, one sample is about 1.021 m, so a
        /// point 100 m past the start maps to index 98.
        /// </summary>
        private static int ConvertPositionToIndex(SinglePulseTrace trace, double position)
        {
            PhysicalFiberCharacteristics physicalFiberCharacteristics = trace.FirstPhysicalFiberCharacteristics;

            double startingPoint = 0.0;
            if (trace.PhysicalEvents.Count > 0)
            {
                startingPoint = trace.PhysicalEvents[0].Position;
            }

            // The speed of light is written as a literal in m/s. HelixFactor is a percentage, so
            // 100 − HelixFactor scales the fibre length down to the cable length.
            double sampleIndex = (position - startingPoint) / ((2.99792458E+08) * trace.SamplingPeriod * (100.0 - physicalFiberCharacteristics.HelixFactor) / (2.0 * 100.0 * physicalFiberCharacteristics.Ior));
            //
            // The round instruction is on purpose.
            //
            if (sampleIndex >= 0)
            {
                sampleIndex += 0.5;
            }
            else
            {
                sampleIndex -= 0.5;
            }

            // When raw samples are present, the index is capped at the last valid sample, so a
            // rounding error at the far edge cannot step past the end of the array. Without raw
            // samples there is no upper cap, and negative positions stay negative.
            if (trace.RawSamples != null)
            {
                // When communicating the PhysicalEvent position's into the thresholds object, we often submit events near the end of the raw sample array range. 
                // The computed index sometimes has rounding errors at the edges that it get submitted back as a value that is one index too many.  It caused array out of
                // index exception/crashes on Hitman, and was fixed by capping the sampleIndex at the max legal index value
                return Math.Min((int) sampleIndex, trace.RawSamples.Length - 1);
            }
            else
            {
                return (int)sampleIndex;
            }
        }

        /// <summary>
        /// Returns the distance of the last raw sample, using the same metres-per-sample formula as
        /// ConvertPositionToIndex, offset by the first event's position. With no raw samples, the
        /// last index is taken as 0, so the result is just that starting point.
        /// </summary>
        private static double ComputePositionOfLastSample(SinglePulseTrace trace)
        {
            PhysicalFiberCharacteristics physicalFiberCharacteristics = trace.FirstPhysicalFiberCharacteristics;

            int lastSampleIndex = 0;
            if (trace.RawSamples != null)
            {
                lastSampleIndex = trace.RawSamples.Length - 1;
            }
            double startingPoint = 0.0;
            if (trace.PhysicalEvents.Count > 0)
            {
                startingPoint = trace.PhysicalEvents[0].Position;
            }
            // This must stay in step with the formula in ConvertPositionToIndex. Otherwise,
            // positions clamped here would not map back to the last index.
            double position = (2.99792458E+08) * trace.SamplingPeriod * (100.0 - physicalFiberCharacteristics.HelixFactor) / (2.0 * 100.0 * physicalFiberCharacteristics.Ior) * (double)lastSampleIndex;



            return position + startingPoint;
        }

        /// <summary>
        /// Fills an OTDR physical event from a link element.
        /// </summary>
        /// <param name="linkElement">The source link element.</param>
        /// <param name="olmOtdrPhysical">The source OTDR event of the link element.</param>
        /// <param name="otdrPhysical">The OTDR event to fill, or null.</param>
        /// <param name="otdrSubEvent">The OTDR sub event to fill, or null.</param>
        private static void FillOtdrPhysicalFromLinkElement(BaseLinkElement linkElement, PhysicalEvent olmOtdrPhysical, PhysicalEvent otdrPhysical, SubEvent otdrSubEvent)
        {
            int splitterRatio = 0;
            EventType eventType;
            switch (linkElement.Type)
            {
                case LinkElementType.Connector:
                    eventType = EventType.ReflectiveEvent;
                    break;
                case LinkElementType.Splitter:
                case LinkElementType.CouplerPort:
                case LinkElementType.Switch:
                case LinkElementType.Tam:
                case LinkElementType.Coupler:
                case LinkElementType.UnbalancedSplitter:
                    if (double.IsNaN(olmOtdrPhysical.Reflectance))
                    {
                        eventType = olmOtdrPhysical.Loss < 0 ? EventType.PositiveSplice : EventType.NegativeSplice;
                    }
                    else
                    {
                        eventType = EventType.ReflectiveEvent;
                    }
                    break;
                case LinkElementType.Splice:
                case LinkElementType.Macrobend:
                    eventType = olmOtdrPhysical.Loss < 0 ? EventType.PositiveSplice : EventType.NegativeSplice;
                    break;
                case LinkElementType.OutOfRange:
                    eventType = EventType.EndOfFiber;
                    break;
                default:
                    eventType = EventType.Unknown;
                    break;
            }

            // Link-derived flags are cleared from the source status and then re-derived from the
            // element. Otherwise, stale start, end or splitter flags would survive.
            EventStatus eventStatus = olmOtdrPhysical.Status & ~(EventStatus.Added | EventStatus.EndOfFiber | EventStatus.SpanStart | EventStatus.SpanEnd | EventStatus.Splitter | EventStatus.CouplerPort | EventStatus.Initial);

            if (linkElement.Type == LinkElementType.Coupler || linkElement.Type == LinkElementType.CouplerPort)
            {
                eventStatus |= EventStatus.CouplerPort;
            }

            if (linkElement.Type == LinkElementType.Splitter)
            {
                eventStatus |= EventStatus.Splitter;
                splitterRatio = linkElement.SplitterRatio;
            }

            if (linkElement.Type == LinkElementType.OutOfRange)
            {
                eventStatus |= (EventStatus.EndOfFiber | EventStatus.SpanEnd);
            }

            if ((linkElement.Status & LinkElementStatus.AddedByUser) == LinkElementStatus.AddedByUser)
            {
                eventStatus |= EventStatus.Added;
            }

            if ((linkElement.Status & LinkElementStatus.EndOfFiber) == LinkElementStatus.EndOfFiber)
            {
                eventStatus |= EventStatus.EndOfFiber;
            }

            if ((linkElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
            {
                eventStatus |= EventStatus.SpanStart;
            }

            if ((linkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
            {
                eventStatus |= EventStatus.SpanEnd;
            }

            // An unbalanced splitter in pass-through is reported as a coupler; otherwise, it is
            // reported as a splitter with its ratio.
            if (linkElement.Type == LinkElementType.UnbalancedSplitter)
            {
                if (linkElement.UnbalancedSplitterPassThru)
                {
                    eventStatus |= EventStatus.CouplerPort;
                }
                else
                {
                    eventStatus |= EventStatus.Splitter;
                    splitterRatio = linkElement.SplitterRatio;
                }
            }

            if (otdrPhysical != null)
            {
                otdrPhysical.Type = eventType;
                otdrPhysical.Status = eventStatus;
                otdrPhysical.SplitterRatio = splitterRatio;
            }

            if (otdrSubEvent != null)
            {
                otdrSubEvent.Type = eventType;
                otdrSubEvent.Status = eventStatus;
            }
        }

        private static EventStatus ConvertLinkElementStatusToEventStatus(LinkElementType elementType, LinkElementStatus elementStatus, PhysicalEvent otdrPhysical)
        {
            EventStatus eventStatus = otdrPhysical.Status & ~(EventStatus.Added | EventStatus.EndOfFiber | EventStatus.SpanStart | EventStatus.SpanEnd | EventStatus.Splitter | EventStatus.CouplerPort | EventStatus.Initial);

            if ((elementType == LinkElementType.Coupler) || (elementType == LinkElementType.CouplerPort))
            {
                eventStatus |= EventStatus.CouplerPort;
            }

            if (elementType == LinkElementType.Splitter)
            {
                eventStatus |= EventStatus.Splitter;
            }

            if ((elementStatus & LinkElementStatus.AddedByUser) == LinkElementStatus.AddedByUser)
            {
                eventStatus |= EventStatus.Added;
            }

            if ((elementStatus & LinkElementStatus.EndOfFiber) == LinkElementStatus.EndOfFiber)
            {
                eventStatus |= EventStatus.EndOfFiber;
            }

            if ((elementStatus & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
            {
                eventStatus |= EventStatus.SpanStart;
            }

            if ((elementStatus & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
            {
                eventStatus |= EventStatus.SpanEnd;
            }

            return eventStatus;
        }
        private static EventType ConvertLinkElementTypeToEventType(LinkElementType elementType, PhysicalEvent otdrPhysical)
        {
            EventType eventType;
            switch (elementType)
            {
                case LinkElementType.Connector:
                    eventType = EventType.ReflectiveEvent;
                    break;

                case LinkElementType.Splitter:
                case LinkElementType.CouplerPort:
                case LinkElementType.Switch:
                case LinkElementType.Coupler:
                case LinkElementType.UnbalancedSplitter:
                    if (double.IsNaN(otdrPhysical.Reflectance))
                    {
                        eventType = otdrPhysical.Loss < 0 ? EventType.PositiveSplice : EventType.NegativeSplice;
                    }
                    else
                    {
                        eventType = EventType.ReflectiveEvent;
                    }
                    break;

                case LinkElementType.Splice:
                case LinkElementType.Macrobend:
                    eventType = otdrPhysical.Loss < 0 ? EventType.PositiveSplice : EventType.NegativeSplice;
                    break;

                case LinkElementType.OutOfRange:
                    eventType = EventType.EndOfFiber;
                    otdrPhysical.Status |= EventStatus.EndOfFiber | EventStatus.SpanEnd;
                    break;

                default:
                    eventType = EventType.Unknown;
                    break;
            }
            return eventType;
        }

        internal void UpdateTracesInMultiPulseData()
        {
            // An empty element list is re-run through its own deserialization hook before the
            // walk.
            if (this.linkElements.Count == 0)
            {
                this.linkElements.OnDeserialized(new StreamingContext());
            }

            foreach (BaseLinkElement linkElement in this.linkElements.GetLinkElementsEnumerator())
            {
                if (linkElement.PhysicalEvents.Count == 0)
                {
                    // This is costly but it the ony way to fix the link
                    linkElement.PhysicalEvents.OnDeserialized(new StreamingContext());
                }

                foreach (OlmPhysicalEvent olmPhysicalEvent in linkElement.PhysicalEvents)
                {
                    if (olmPhysicalEvent.MultiPulseData != null)
                    {
                        // Trace indexes are refreshed before the shared collection is attached, so
                        // each event's data resolves against this measurement's traces.
                        olmPhysicalEvent.MultiPulseData.UpdateAllTraceIndex();
                        olmPhysicalEvent.MultiPulseData.Traces = this.singlePulseTraces;
                    }
                }
            }
        }

        public static bool IsAddedByUserAsATag(BaseLinkElement element)
        {
            // A user element counts as a tag when it has no events, or when its first event has no
            // multi-pulse data.
            return (element.Status & LinkElementStatus.AddedByUser) == LinkElementStatus.AddedByUser &&
                   (element.PhysicalEvents.Count == 0 || element.PhysicalEvents[0].MultiPulseData == null);
        }

        public EditedUnbalancedSplitter FindEditedUnbalancedSplitters(int splitterRatio, string tag)
        {
            EditedUnbalancedSplitter splitter = null;
            if (this.editedUnbalancedSplitters != null)
            {
                // With several matches, the last one wins. The name comparison is an exact ordinal
                // match.
                foreach (EditedUnbalancedSplitter item in this.editedUnbalancedSplitters)
                {
                    if (item.Name == tag && item.SplitterRatio == splitterRatio)
                    {
                        splitter = item;
                    }
                }
            }
            return splitter;
        }

        /// <summary>
        /// Indicates if the EndOfFiber is a module.
        /// </summary>
        /// <value><c>true</c> if the EndOfFiber is a module; otherwise <c>false</c>.</value>
        public bool EndOfFiberIsOtdrModule
        {
            get
            {
                return this.UnitB is ModuleInformation;
            }
        }

        /// <summary>
        /// Gets the effective length of the receive fiber, which includes the internal fiber if a module is present.
        /// </summary>
        /// <value>The length of the receive fiber in meter.</value>
        /// <remarks>This property is used to force the distance at the beginning of the module when the end of fiber is an iOLM module.</remarks>
        [Unit(Unit.m)]
        public double EffectiveReceiveFiberLength
        {
            get
            {
                ModuleInformation moduleInformation = this.UnitB as ModuleInformation;
                if (moduleInformation != null)
                {
                    // When the far unit is a module, its internal fibre is added; for example, 500
                    // m + 20 m gives 520 m.
                    return this.receiveFiberLength + moduleInformation.InternalFiberLength;
                }
                return this.receiveFiberLength;
            }
        }
        #endregion
    }
}
