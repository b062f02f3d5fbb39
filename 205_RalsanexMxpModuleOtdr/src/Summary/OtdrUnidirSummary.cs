namespace Ralsanex.Mxp.Module.Otdr.Summary
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Kernos.Threshold;
    using Ralsanex.Mxp.Module.Common;
    using Ralsanex.Mxp.Module.Common.Artifacts;
    using Ralsanex.Mxp.Module.Common.Summary;
    using Ralsanex.Otdr;
    using Ralsanex.Otdr.SignalProcessing;
    using Ralsanex.Otdr.Threshold;

    /// <summary>
    /// The OtdrUnidirSummary class handles the generation of code fragments
    /// for the XML summary file format.
    /// </summary>
    internal class OtdrUnidirSummary : OtdrSummary
    {
        /// <summary>
        /// The macro bending event collection
        /// </summary>
        private MacroBendingEventCollection macroBendingEventCollection;

        /// <summary>
        /// The macrobending error message
        /// </summary>
        private EMacrobendMessage macroBendMessage;

        /// <summary>
        /// The Filenames for every trace
        /// </summary>
        private readonly Dictionary<string, string> filenameList;

        /// <summary>
        /// The module Pm formatter
        /// </summary>
        private readonly PMFormatter pmFormatter;

        /// <summary>
        /// The module Metadata
        /// </summary>
        protected Metadata Metadata;

        /// <summary>
        /// Initializes a new instance of the <see cref="OtdrUnidirSummary"/> class.
        /// </summary>
        /// <param name="summaryName">
        /// The summary Name.
        /// </param>
        /// <param name="otdrData">
        /// The otdr Data.
        /// </param>
        /// <param name="metadata">
        /// Used to access metadata info
        /// </param>
        /// <param name="measureImages">
        /// The measureImages Data.
        /// </param>
        /// <param name="newMacroBendingEventCollection">
        /// The newMacroBendingEventCollection.
        /// </param>
        /// <param name="newMacroBendMessage">
        /// The newMacroBendMessage.
        /// </param>
        /// <param name="filenameList">
        /// The filenameList.
        /// </param>
        public OtdrUnidirSummary(
               string summaryName,
               OtdrData otdrData,
               Metadata metadata,
               MeasureImages measureImages,
               MacroBendingEventCollection newMacroBendingEventCollection,
               EMacrobendMessage newMacroBendMessage,
               Dictionary<string, string> filenameList)
            : base(summaryName, otdrData, metadata, measureImages)
        {
            // The formatter is the shared current instance, so the power unit and infinity symbols
            // set below also apply to every other user of it, not only to this summary.
            this.pmFormatter = PMFormatter.CurrentFormatter;
            this.pmFormatter.PowerUnit = Ralsanex.Kernos.Unit.dBm;
            // The power format provider is cast to CultureInfo and changed in place; a provider
            // that is not a CultureInfo throws InvalidCastException here.
            CultureInfo cf = (CultureInfo)this.pmFormatter.Power;
            // Infinite power values format as "Low" or "High" instead of the culture's infinity
            // symbols; -Infinity becomes "Low" and +Infinity becomes "High".
            cf.NumberFormat.NegativeInfinitySymbol = "Low";
            cf.NumberFormat.PositiveInfinitySymbol = "High";

            this.Metadata = metadata;
            this.macroBendingEventCollection = newMacroBendingEventCollection;
            this.macroBendMessage = newMacroBendMessage;
            this.filenameList = filenameList;

            // The whole summary is built during construction, so every field it reads must be
            // assigned above this call.
            this.BuildSummary();
        }

        /// <summary>
        /// Build the summary for each trace in otdrData summary for display
        /// </summary>
        private void BuildSummary()
        {
            // One test summary node is shared by all traces; each trace below adds its own test
            // info node under it, one per wavelength.
            XmlNode testSummaryNode = this.GetTestSummaryNode();

            foreach (SinglePulseTrace trace in this.OtdrData.SinglePulseTraces)
            {
                XmlNode testInfoNode = this.GetTestInfoNode(testSummaryNode);

                this.BuildTestInfo(testInfoNode, trace);
                this.BuildParameters(testInfoNode, trace);

                // Macrobend results are recomputed for each trace and can replace the collection
                // and message fields through ref. This must run before BuildResults, which writes
                // both fields into the fixed and variable results of the same trace.
                ResultsData.UpdateMacrobendResults(this.OtdrData, trace, ref this.macroBendingEventCollection, ref this.macroBendMessage);
                
                // The image is looked up by the formatted wavelength of the trace, so it must use
                // the same wavelength format that keyed the images; no match gives a null image,
                // and then no image blob is written.
                this.BuildResults(
                        testInfoNode,
                        trace, 
                        this.GetImage(this.MeasureImages, OtdrFormatter.CurrentFormatter.FormatWavelengthExactOrNot(trace, false)),
                        this.OtdrData.PMMeasures);
            }
        }

        #region TestInformation

        /// <summary>
        /// Build the 'TestInformation' node for a specific trace.
        /// </summary>
        /// <param name="testInfoNode">
        /// The test info node.
        /// </param>
        /// <param name="trace">
        /// The trace object
        /// </param>
        private void BuildTestInfo(XmlNode testInfoNode, SinglePulseTrace trace)
        {
            // The sections are written in the order the summary lists them: system fields, job,
            // cable and fiber, equipment, then dates.
            XmlNode testInformationNode = this.GetTestInformationNode(testInfoNode);

            this.BuildTestInfoSystemFields(testInformationNode, trace);

            this.BuildTestJobInfo(testInformationNode, trace);

            this.BuidTestCableFiberInfo(testInformationNode, trace);

            this.BuildTestInfoEquipment(testInformationNode, trace);

            this.BuildTestInfoDateTimeFields(testInformationNode, trace);
        }

        /// <summary>
        /// Build the 'TestInformation' node for a specific trace. Include 'SystemFields' section.
        /// </summary>
        /// <param name="testInformationNode">
        /// The test information node.
        /// </param>
        /// <param name="trace">
        /// The trace that contains the information
        /// </param>
        private void BuildTestInfoSystemFields(XmlNode testInformationNode, SinglePulseTrace trace)
        {
            // System
            this.AddTestInfoElement(testInformationNode, "test-name", "com.dorlerex.ECOTDR");

            // The test name, version numbers and operator id are fixed values and do not depend on
            // the trace.
            this.AddTestInfoElement(testInformationNode, "major-number", "6");

            this.AddTestInfoElement(testInformationNode, "minor-number", "2001");

            this.AddTestInfoElement(testInformationNode, "module-serial-number", TestInfoData.GetSerialNumberA(trace));

            this.AddTestInfoElement(testInformationNode, "customer-name", Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetCustomerName(trace.JobInformation));

            this.AddTestInfoElement(testInformationNode, "job-id", Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetJobId(trace.JobInformation));

            this.AddTestInfoElement(testInformationNode, "contractor-name", Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetCompanyName(trace.JobInformation));

            this.AddTestInfoElement(testInformationNode, "operator-id", "0");

            // A trace without job information gets an empty comment element rather than no
            // element.
            this.AddTestInfoElement(testInformationNode, "comment", trace.JobInformation != null ? trace.JobInformation.Comment : string.Empty);

            // With no file name dictionary, or no entry under the key for wavelength 0, the
            // metadata file name is used as is.
            if (this.filenameList == null || !this.filenameList.ContainsKey(OtdrFileBuilder.FormatWavelengthDictionaryKey(0)))
            {
                this.AddTestInfoElement(testInformationNode, "file-name", this.Metadata.FileName);
            }
            else
            {
                // The extension check ignores case, so ".TRC" also matches. A .trc file takes the
                // name under key 0, the single shared entry; any other file takes the name stored
                // for this trace's wavelength.
                if (this.Metadata.FileName.ToLower().EndsWith(".trc"))
                {
                    this.AddTestInfoElement(testInformationNode, "file-name", OtdrFileBuilder.TryGetWavelengthDictionaryValue(0, this.filenameList, true));
                }
                else
                {
                    this.AddTestInfoElement(testInformationNode, "file-name", OtdrFileBuilder.TryGetWavelengthDictionaryValue(trace.Wavelength, this.filenameList, true));
                }
            }

            // The timestamp element carries both a raw time stamp and a date formatted using the
            // metadata.
            this.AddTestInfoElement(
                testInformationNode, 
                "timestamp", 
                Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetTimeStamp(trace.DateTime), 
                Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetTestDate(trace.DateTime, this.Metadata));
        }

        /// <summary>
        /// Build the 'TestInformation' node for a specific trace. Include 'JobInformation' section.
        /// </summary>
        /// <param name="testInformationNode">
        /// The test information node.
        /// </param>
        /// <param name="trace">
        /// The trace that contains the information
        /// </param>
        private void BuildTestJobInfo(XmlNode testInformationNode, SinglePulseTrace trace)
        {
            // JobInformation
            this.AddTestInfoElement(testInformationNode, "maintenance-reason", Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetMaintenanceReason(trace.JobInformation));

            // Operator A and operator B are written as they stand on the trace, with no null check
            // here.
            this.AddTestInfoElement(testInformationNode, "operator", trace.OperatorA);

            this.AddTestInfoElement(testInformationNode, "operator-b", trace.OperatorB);
        }

        /// <summary>
        /// Build the 'TestInformation' node for a specific trace. Include 'CableFiberInformation' section.
        /// </summary>
        /// <param name="testInformationNode">
        /// The test information node.
        /// </param>
        /// <param name="trace">
        /// The trace that contains the information
        /// </param>
        private void BuidTestCableFiberInfo(XmlNode testInformationNode, SinglePulseTrace trace)
        {
            // CableFiberInformation
            this.AddTestInfoElement(testInformationNode, "cable-id", Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetCableId(trace.CableInformation, trace.CustomIDList));

            this.AddTestInfoElement(testInformationNode, "fiber-id", Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetFiberId(trace.FiberInformation, trace.CustomIDList));

            // The last argument picks the end: true for location A, false for location B.
            this.AddTestInfoElement(testInformationNode, "location", Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetLocation(trace.FiberInformation, trace.CustomIDList, true));

            this.AddTestInfoElement(testInformationNode, "location-b", Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetLocation(trace.FiberInformation, trace.CustomIDList, false));

            this.AddTestInfoElement(testInformationNode, "subset-id", Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetSubsetId(trace.FiberInformation));

            this.AddTestInfoElement(testInformationNode, "color-id", Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetColorId(trace.FiberInformation));

            this.AddTestInfoElement(testInformationNode, "cable-manufacturer", Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetCableManufacturer(trace.CableInformation));

            this.AddTestInfoElement(testInformationNode, "cable-type", Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetCableType(trace.CableInformation));
        }

        /// <summary>
        /// Build the 'TestInformation' node for a specific trace. Include 'Equipment' section.
        /// </summary>
        /// <param name="testInformationNode">
        /// The test information node.
        /// </param>
        /// <param name="trace">
        /// The trace that contains the information
        /// </param>
        private void BuildTestInfoEquipment(XmlNode testInformationNode, SinglePulseTrace trace)
        {
            // MxP LbC section uses “Unit-Id” for model name
            // ModuleSerialNumber is used for the module serial number (Laser can be S/N of module)
            // UnitSerialNumber is for the chassis serial number
            this.AddTestInfoElement(testInformationNode, "unit-id", TestInfoData.GetModelA(trace));

            // The "-b" elements hold the second unit's data; the model goes under unit-id, as the
            // comment above describes.
            this.AddTestInfoElement(testInformationNode, "unit-id-b", TestInfoData.GetModelB(trace));

            this.AddTestInfoElement(testInformationNode, "module-serial-number-b", TestInfoData.GetSerialNumberB(trace));

            // The unit serial number reuses the module serial number A, the same value written to
            // module-serial-number in the system fields.
            this.AddTestInfoElement(testInformationNode, "unit-serial-number", TestInfoData.GetSerialNumberA(trace));

            this.AddTestInfoElement(testInformationNode, "unit-serial-number-b", TestInfoData.GetSerialNumberB(trace));
        }

        /// <summary>
        /// Build the 'TestInformation' node for a specific trace. Include 'DateTime' section.
        /// </summary>
        /// <param name="testInformationNode">
        /// The test information node.
        /// </param>
        /// <param name="trace">
        /// The trace that contains the information
        /// </param>
        private void BuildTestInfoDateTimeFields(XmlNode testInformationNode, SinglePulseTrace trace)
        {
            // DateTime
            this.AddTestInfoElement(testInformationNode, "calibration-date", TestInfoData.GetCalibrationDateTimeSpamp(trace.UnitA), TestInfoData.GetCalibrationDate(trace.UnitA, this.Metadata));

            // Calibration dates are written for both units, each as a time stamp and a date
            // formatted using the metadata.
            this.AddTestInfoElement(testInformationNode, "calibration-date-b", TestInfoData.GetCalibrationDateTimeSpamp(trace.UnitB), TestInfoData.GetCalibrationDate(trace.UnitB, this.Metadata)); 

            this.AddTestInfoElement(testInformationNode, "test-duration", Ralsanex.Mxp.Module.Common.Summary.TestInfoData.FormatTimeSpan(trace.Duration));  
        }

        #endregion

        #region Parameters

        /// <summary>
        /// Build the 'Parameters' node for a specific trace.
        /// </summary>
        /// <param name="testInfoNode">
        /// The test info node.
        /// </param>
        /// <param name="trace">
        /// The trace object
        /// </param>
        private void BuildParameters(XmlNode testInfoNode, SinglePulseTrace trace)
        {
            // Order: test parameters, then threshold settings, then macrobend settings.
            XmlNode testParametersNode = this.GetTestParametersNode(testInfoNode);

            this.BuildParametersTest(testParametersNode, trace);

            this.BuildThresholdsParameters(testParametersNode, trace);

            this.BuildMacrobendsParameters(testParametersNode, trace);
        }

        /// <summary>
        /// Build the 'Parameters' node for a specific trace. Include 'Test' section.
        /// </summary>
        /// <param name="testParametersNode">
        /// The test parameters node.
        /// </param>
        /// <param name="trace">
        /// The trace that contains the information
        /// </param>
        private void BuildParametersTest(XmlNode testParametersNode, SinglePulseTrace trace)
        {
            Unit temp;
            // Only the first physical fiber's characteristics are used here and below, even if the
            // trace has several.
            string wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(trace, string.Empty, trace.FirstPhysicalFiberCharacteristics.FiberCode);
            string thresholdsWavelength = wavelength;
            // A tunable wavelength trace formats its threshold wavelength from the nominal
            // wavelength and fiber code, so it can differ from the displayed wavelength.
            if (trace.TunableWavelength)
            {
                thresholdsWavelength = OtdrFormatter.CurrentFormatter.FormatWavelengthByFiberCode(trace.Wavelength, trace.PhysicalFiberCharacteristics[0].FiberCode, true);
            }

            this.AddParameterElement(testParametersNode, wavelength, "wavelength", Unit.nm.ToString());
            this.AddParameterElement(testParametersNode, thresholdsWavelength, "thresholdWavelength", Unit.nm.ToString());

            this.AddParameterElement(testParametersNode, ParametersData.GetFiberType(trace.FirstPhysicalFiberCharacteristics), "fiberType", Unit.None.ToString());

            this.AddParameterElement(testParametersNode, ParametersData.GetDistanceRange(trace.Range), "distanceRange", Ralsanex.Mxp.Module.Common.Summary.Services.GetDistanceUnit(this.Metadata.DistanceUnit).ToString());

            // GetPulse picks the unit for the pulse value, which is why the unit comes back
            // through out rather than being fixed.
            this.AddParameterElement(testParametersNode, ParametersData.GetPulse(trace.Pulse, out temp), "pulse", temp.ToString());

            this.AddParameterElement(testParametersNode, ParametersData.GetAcquisitionTime(trace), "acquisitionTime", Unit.s.ToString());

            this.AddParameterElement(testParametersNode, ParametersData.GetIor(trace.FirstPhysicalFiberCharacteristics), "iOR");

            this.AddParameterElement(testParametersNode, ParametersData.GetBackscatter(trace.FirstPhysicalFiberCharacteristics), "backScatter", Unit.dB.ToString());

            this.AddParameterElement(testParametersNode, ParametersData.GetHelixFactor(trace.FirstPhysicalFiberCharacteristics), "helixFactor", "%");

            // Invariant culture keeps the flag as "True" or "False" whatever the current culture.
            this.AddParameterElement(testParametersNode, trace.HighResolution.ToString(CultureInfo.InvariantCulture), "highResolutionMode");

            this.AddParameterElement(testParametersNode, ParametersData.GetSpliceLossThreshold(trace.EventDetectionThresholds), "spliceLossThreshold", Unit.dB.ToString());

            this.AddParameterElement(testParametersNode, ParametersData.GetUseSplitterLossThreshold(trace.EventDetectionThresholds), "useSplitterLossThreshold");

            this.AddParameterElement(testParametersNode, ParametersData.GetSplitterLossThreshold(trace.EventDetectionThresholds), "splitterLossThreshold", Unit.dB.ToString());

            this.AddParameterElement(testParametersNode, ParametersData.GetReflectanceThreshold(trace.EventDetectionThresholds), "reflectanceThreshold", Unit.dB.ToString());

            this.AddParameterElement(testParametersNode, ParametersData.GetEndFiberThreshold(trace), "endOfFiberThreshold", Unit.dB.ToString());

            this.AddParameterElement(testParametersNode, ParametersData.GetDirection(trace.FiberInformation), "direction");
        }

        /// <summary>
        /// Build the 'Parameters' node for a specific trace. Include 'Thresholds' section.
        /// </summary>
        /// <param name="testParametersNode">
        /// The test parameters node.
        /// </param>
        /// <param name="trace">
        /// The trace that contains the information
        /// </param>
        private void BuildThresholdsParameters(XmlNode testParametersNode, SinglePulseTrace trace)
        {
            // The threshold group key takes the wavelength with the flag set to true; the
            // macrobend group and event details use false.
            XmlNode thresholdsGroupNode = this.GetParameterGroupNode(testParametersNode, "thresholdsGroup", OtdrFormatter.CurrentFormatter.FormatWavelengthExactOrNot(trace, true));

            // Splice Loss            
            bool thresholdApplicability = ParametersData.GetSpliceLossThresholdApplicable(trace.Thresholds);
            // Each threshold always writes its apply flag, but writes its value only when the flag
            // is true, so a reader must expect the value element to be absent.
            this.AddParameterElement(thresholdsGroupNode, thresholdApplicability.ToString(CultureInfo.InvariantCulture), "applySpliceLoss");
            if (thresholdApplicability)
            {
                this.AddParameterElement(thresholdsGroupNode, ParametersData.GetSpliceLossThresholdValue(trace.Thresholds), "spliceLoss", Unit.dB.ToString());
            }

            // Connector Loss
            thresholdApplicability = ParametersData.GetConnectorLossThresholdApplicable(trace.Thresholds);
            this.AddParameterElement(thresholdsGroupNode, thresholdApplicability.ToString(CultureInfo.InvariantCulture), "applyConnectorLoss");
            if (thresholdApplicability)
            {
                this.AddParameterElement(thresholdsGroupNode, ParametersData.GetConnectorLossThresholdValue(trace.Thresholds), "connectorLoss", Unit.dB.ToString());
            }

            // Splitter Loss
            thresholdApplicability = ParametersData.GetSplitterLossThresholdApplicable(trace.Thresholds);
            this.AddParameterElement(thresholdsGroupNode, thresholdApplicability.ToString(CultureInfo.InvariantCulture), "applySplitterLoss");
            if (thresholdApplicability)
            {
                this.AddParameterElement(thresholdsGroupNode, ParametersData.GetSplitterLossThresholdValue(trace.Thresholds), "splitterLoss", Unit.dB.ToString());
            }

            // Reflection
            thresholdApplicability = ParametersData.GetReflectanceThresholdApplicable(trace.Thresholds);
            this.AddParameterElement(thresholdsGroupNode, thresholdApplicability.ToString(CultureInfo.InvariantCulture), "applyReflectance");
            if (thresholdApplicability)
            {
                this.AddParameterElement(thresholdsGroupNode, ParametersData.GetReflectanceThresholdValue(trace.Thresholds), "reflectance", Unit.dB.ToString());
            }

            // Attenuation
            thresholdApplicability = ParametersData.GetAttenuationThresholdApplicable(trace.Thresholds);
            this.AddParameterElement(thresholdsGroupNode, thresholdApplicability.ToString(CultureInfo.InvariantCulture), "applyAttenuation");
            if (thresholdApplicability)
            {
                // The attenuation threshold is always in dB/km, whatever distance unit the
                // metadata sets.
                this.AddParameterElement(thresholdsGroupNode, ParametersData.GetAttenuationThresholdValue(trace.Thresholds), "attenuation", Unit.dB.ToString() + @"/" + Unit.km.ToString());
            }

            // Span Loss
            thresholdApplicability = ParametersData.GetSpanLossThresholdApplicable(trace.Thresholds);
            this.AddParameterElement(thresholdsGroupNode, thresholdApplicability.ToString(CultureInfo.InvariantCulture), "applySpanLoss");
            if (thresholdApplicability)
            {
                this.AddParameterElement(thresholdsGroupNode, ParametersData.GetSpanLossThresholdValue(trace.Thresholds), "spanLoss", Unit.dB.ToString());
            }

            // Span Length
            thresholdApplicability = ParametersData.GetSpanLengthThresholdApplicable(trace.Thresholds);
            this.AddParameterElement(thresholdsGroupNode, thresholdApplicability.ToString(CultureInfo.InvariantCulture), "applySpanLength");
            if (thresholdApplicability)
            {
                // The span length threshold is the one threshold written in the metadata distance
                // unit.
                this.AddParameterElement(thresholdsGroupNode, ParametersData.GetSpanLengthThresholdValue(trace.Thresholds), "spanLength", Ralsanex.Mxp.Module.Common.Summary.Services.GetDistanceUnit(this.Metadata.DistanceUnit).ToString());
            }

            // Span ORL
            thresholdApplicability = ParametersData.GetSpanOrlThresholdApplicable(trace.Thresholds);
            this.AddParameterElement(thresholdsGroupNode, thresholdApplicability.ToString(CultureInfo.InvariantCulture), "applySpanOrl");
            if (thresholdApplicability)
            {
                this.AddParameterElement(thresholdsGroupNode, ParametersData.GetSpanOrlThresholdValue(trace.Thresholds), "spanOrl", Unit.dB.ToString());
            }
        }

        /// <summary>
        /// Build the 'Parameters' node for a specific trace. Include 'Macrobends' section.
        /// </summary>
        /// <param name="testParametersNode">
        /// The test parameters node.
        /// </param>
        /// <param name="trace">
        /// The trace that contains the information
        /// </param>
        private void BuildMacrobendsParameters(XmlNode testParametersNode, SinglePulseTrace trace)
        {
            // Macrobend Threshold is unique for all traces when combining traces
            XmlNode macrobendGroupNode = this.GetParameterGroupNode(testParametersNode, "macrobendGroup", OtdrFormatter.CurrentFormatter.FormatWavelengthExactOrNot(trace, false) + "2");

            // The macrobend threshold is shared by all traces when traces are combined, so every
            // trace writes the same values under its own group.
            MacrobendDetectionThreshold macrobendThreshold = ParametersData.GetMacrobendDetectionThreshold(trace);

            // Lower Wavelength
            string lowerWavelength = ParametersData.GetMacrobendLowerWavelength(macrobendThreshold);
            // Empty or null strings mean the value is not set, and no element is written for it.
            if (!string.IsNullOrEmpty(lowerWavelength))
            {
                this.AddParameterElement(macrobendGroupNode, lowerWavelength, "lowerWavelength", Unit.nm.ToString());
            }

            // Upper Wavelength
            string upperWavelength = ParametersData.GetMacrobendUpperWavelength(macrobendThreshold);
            if (!string.IsNullOrEmpty(upperWavelength))
            {
                this.AddParameterElement(macrobendGroupNode, upperWavelength, "upperWavelength", Unit.nm.ToString());
            }

            // Delta Loss
            string deltaLoss = ParametersData.GetMacrobendDeltaLoss(macrobendThreshold);
            if (!string.IsNullOrEmpty(deltaLoss))
            {
                this.AddParameterElement(macrobendGroupNode, deltaLoss, "deltaLoss", Unit.dB.ToString());
            }
        }

        #endregion

        #region Results

        /// <summary>
        /// Build the 'Results' node for a specific trace.
        /// </summary>
        /// <param name="testInfoNode">
        /// The test info node.
        /// </param>
        /// <param name="trace">
        /// The trace object
        /// </param>
        /// <param name="measureImage">
        /// The measured image which will be included in the results
        /// </param>
        /// <param name="pmMeasures">
        /// The pm measures.
        /// </param>
        private void BuildResults(XmlNode testInfoNode, SinglePulseTrace trace, MeasureImage measureImage, PMMeasureCollection pmMeasures)
        {
            // With no thresholds on the trace, the validator stays null and is passed on as null
            // to every status lookup below.
            ThresholdsValidator thresholdsValidator = null;
            if (trace.Thresholds != null)
            {
                // The trace's single threshold set is wrapped in a collection because the
                // validator takes a collection.
                BasicThresholdCollection thresholds = new BasicThresholdCollection();
                thresholds.Add(trace.Thresholds);
                thresholdsValidator = new ThresholdsValidator(thresholds, trace.Wavelength, trace);
            }

            XmlNode testResultNode = this.GetTestResultNode(testInfoNode);

            // Fixed Results
            this.BuildFixedResults(testResultNode, trace, thresholdsValidator);

            // Variable Results
            this.BuildVariableResults(testResultNode, trace, thresholdsValidator, pmMeasures);

            // Variable Results (blob)
            this.BuildVariableResultsBlob(testResultNode, measureImage);
        }

        /// <summary>
        /// Build the 'Results' node for a specific trace. Include 'FixedResults' section.
        /// </summary>
        /// <param name="testResultNode">
        /// The test result node.
        /// </param>
        /// <param name="trace">
        /// The trace
        /// </param>
        /// <param name="thresholdsValidator">
        /// The thresholds validator.
        /// </param>
        private void BuildFixedResults(XmlNode testResultNode, SinglePulseTrace trace, ThresholdsValidator thresholdsValidator)
        {
            XmlNode fixedResultsNode = this.GetFixedResultsNode(testResultNode);

            string temp;

            this.AddResultElement(fixedResultsNode, ResultsData.GetTraceStatus(trace, thresholdsValidator), "globalStatus");

            this.AddResultElement(fixedResultsNode, ResultsData.GetSpanLength(trace.SpansLength), "spanLength", Ralsanex.Mxp.Module.Common.Summary.Services.GetDistanceUnit(this.Metadata.DistanceUnit).ToString());

            this.AddResultElement(fixedResultsNode, ResultsData.GetSpanLengthStatus(trace.SpansLength, thresholdsValidator), "spanLengthStatus");

            this.AddResultElement(fixedResultsNode, ResultsData.GetSpanLoss(trace.SpansLoss), "spanLoss", Unit.dB.ToString());

            this.AddResultElement(
                fixedResultsNode, 
                ResultsData.GetSpanLossStatus(trace.SpansLoss, trace.UnderEstimatedSpansLoss, thresholdsValidator), 
                "spanLossStatus");

            // The average loss uses the metadata distance unit, while event attenuation below is
            // always per kilometer.
            this.AddResultElement(fixedResultsNode, ResultsData.GetAverageLoss(trace.SpansAttenuation), "averageLoss", Unit.dB.ToString() + "/" + Ralsanex.Mxp.Module.Common.Summary.Services.GetDistanceUnit(this.Metadata.DistanceUnit).ToString());

            this.AddResultElement(fixedResultsNode, ResultsData.GetAverageSpliceLoss(trace.AverageSpliceLoss), "averageSpliceLoss", Unit.dB.ToString());

            this.AddResultElement(fixedResultsNode, ResultsData.GetMaxSpliceLoss(trace.MaximumSpliceLoss), "maximumSpliceLoss", Unit.dB.ToString());

            // The out string is a second form of the span ORL value, passed to AddResultElement as
            // an extra argument.
            this.AddResultElement(fixedResultsNode, ResultsData.GetSpanOrl(trace.SpansOrl, out temp), "spanOrl", Unit.dB.ToString(), temp);

            this.AddResultElement(fixedResultsNode, ResultsData.GetSpanOrlStatus(trace.SpansOrl, thresholdsValidator), "spanOrlStatus");

            // This message is the value last set by UpdateMacrobendResults for this trace.
            this.AddResultElement(fixedResultsNode, this.macroBendMessage.ToString(), "macrobendMessage");

            this.AddResultElement(fixedResultsNode, ResultsData.GetInjectionLevel(trace.InjectionLevel), "injectionLevel", Unit.dB.ToString());

            this.AddResultElement(fixedResultsNode, ResultsData.HasCommentString(trace.EventTable), "hasComments");
        }

        /// <summary>
        /// Build the 'Results' node for a specific trace. Include 'VariableResults' section.
        /// </summary>
        /// <param name="testResultNode">
        /// The test result node.
        /// </param>
        /// <param name="trace">
        /// The trace
        /// </param>
        /// <param name="thresholdsValidator">
        /// The thresholds validator.
        /// </param>
        /// <param name="pmMeasures">
        /// The pm measures.
        /// </param>
        private void BuildVariableResults(XmlNode testResultNode, SinglePulseTrace trace, ThresholdsValidator thresholdsValidator, PMMeasureCollection pmMeasures)
        {
            XmlNode testVariableResultsNode = this.GetVariableResultsNode(testResultNode);

            this.BuildEventResults(testVariableResultsNode, trace, thresholdsValidator);

            this.BuildMarkerResults(testVariableResultsNode, trace);

            this.BuildMacrobendResults(testVariableResultsNode);

            // When split measures are generated, OPM results are left out of the OTDR summary.
            if (!this.Metadata.GenerateSplitMeasures)
            {
                this.BuildOpmResults(testVariableResultsNode, pmMeasures);
            }
        }

        /// <summary>
        /// Build the 'Results' node for a specific trace. Include 'VariableResults-Details' section.
        /// </summary>
        /// <param name="testVariableResultsNode">
        /// The test variable results node.
        /// </param>
        /// <param name="trace">
        /// The trace
        /// </param>
        /// <param name="thresholdsValidator">
        /// The thresholds validator.
        /// </param>
        private void BuildEventResults(XmlNode testVariableResultsNode, SinglePulseTrace trace, ThresholdsValidator thresholdsValidator)
        {
            string temp;
            // eventNumber counts every entry in the event table, including entries that are
            // neither physical events nor sections, because the increment sits outside both
            // branches.
            int eventNumber = 0;

            foreach (Event ev in trace.EventTable)
            {
                // add 'event-details' node
                XmlNode eventDetailsNode = this.GetVariableResultGroupNode(testVariableResultsNode, "event-details", OtdrFormatter.CurrentFormatter.FormatWavelengthExactOrNot(trace, false));

                // Physical event.
                if (ev is PhysicalEvent)
                {
                    var physicalEvent = ev as PhysicalEvent;

                    this.AddResultElement(eventDetailsNode, ResultsData.GetEventTypePhysical(physicalEvent), "eventType");

                    this.AddResultElement(eventDetailsNode, ResultsData.GetEventTypeModified(physicalEvent), "eventChanged");

                    this.AddResultElement(eventDetailsNode, ResultsData.GetEventTypeAdded(physicalEvent), "eventAdded");

                    this.AddResultElement(eventDetailsNode, ResultsData.GetEventNumber(trace, physicalEvent), "eventNumber");

                    this.AddResultElement(eventDetailsNode, ResultsData.GetEventLocation(ev), "location", Ralsanex.Mxp.Module.Common.Summary.Services.GetDistanceUnit(this.Metadata.DistanceUnit).ToString());

                    this.AddResultElement(eventDetailsNode, ResultsData.GetEventLoss(physicalEvent, out temp), "loss", Unit.dB.ToString(), temp);

                    this.AddResultElement(eventDetailsNode, ResultsData.GetEventLossStatus(trace, physicalEvent, thresholdsValidator), "lossStatus");

                    this.AddResultElement(eventDetailsNode, ResultsData.GetEventReflectance(physicalEvent, out temp), "reflection", Unit.dB.ToString(), temp);

                    this.AddResultElement(eventDetailsNode, ResultsData.GetEventReflectanceStatus(trace, physicalEvent, thresholdsValidator), "reflectanceStatus");

                    // Cumulative loss is looked up by position in the event table, not by the
                    // event's displayed number.
                    this.AddResultElement(eventDetailsNode, ResultsData.GetEventCumulativeLoss(trace, eventNumber), "cumulativeLoss", Unit.dB.ToString());

                    this.AddResultElement(eventDetailsNode, ev.Comment, "comment");
                }
                else if (ev is FiberSection) // Fiber section.
                {
                    var fiberSection = ev as FiberSection;

                    // Fiber sections have no event type of their own, so the fixed text "Section"
                    // is written.
                    this.AddResultElement(eventDetailsNode, "Section", "eventType");

                    this.AddResultElement(eventDetailsNode, ResultsData.GetEventLength(ev), "length", Ralsanex.Mxp.Module.Common.Summary.Services.GetDistanceUnit(this.Metadata.DistanceUnit).ToString());

                    this.AddResultElement(eventDetailsNode, ResultsData.GetEventLoss(fiberSection), "loss", Unit.dB.ToString());

                    this.AddResultElement(eventDetailsNode, ResultsData.GetEventAttenuation(fiberSection), "attenuation", Unit.dB.ToString() + "/" + Unit.km.ToString());

                    this.AddResultElement(eventDetailsNode, ResultsData.GetEventAttenuationStatus(trace, fiberSection, thresholdsValidator), "attenuationStatus");

                    this.AddResultElement(eventDetailsNode, ResultsData.GetEventCumulativeLoss(trace, eventNumber), "cumulativeLoss", Unit.dB.ToString());

                    this.AddResultElement(eventDetailsNode, ev.Comment, "comment");
                }

                eventNumber++;
            }
        }

        /// <summary>
        /// Build the 'Results' node for a specific trace. Include 'VariableResults-Details' section.
        /// </summary>
        /// <param name="testVariableResultsNode">
        /// The test variable results node.
        /// </param>
        /// <param name="trace">
        /// The trace
        /// </param>
        private void BuildMarkerResults(XmlNode testVariableResultsNode, SinglePulseTrace trace)
        {
            string temp;

            // The cursor measurements are computed once here and shared by all A-B values below.
            var traceMeasurements = new TraceMeasurements(trace);

            XmlNode markerDetailsNode = this.GetVariableResultGroupNode(testVariableResultsNode, "marker-details");

            this.AddResultElement(markerDetailsNode, ResultsData.GetSubCursorAPosition(trace.SoftwareContext), "subCursorAPosition", Ralsanex.Mxp.Module.Common.Summary.Services.GetDistanceUnit(this.Metadata.DistanceUnit).ToString());

            this.AddResultElement(markerDetailsNode, ResultsData.GetCursorAPosition(trace.SoftwareContext), "cursorAPosition", Ralsanex.Mxp.Module.Common.Summary.Services.GetDistanceUnit(this.Metadata.DistanceUnit).ToString());

            this.AddResultElement(markerDetailsNode, ResultsData.GetCursorBPosition(trace.SoftwareContext), "cursorBPosition", Ralsanex.Mxp.Module.Common.Summary.Services.GetDistanceUnit(this.Metadata.DistanceUnit).ToString());

            this.AddResultElement(markerDetailsNode, ResultsData.GetSubCursorBPosition(trace.SoftwareContext), "subCursorBPosition", Ralsanex.Mxp.Module.Common.Summary.Services.GetDistanceUnit(this.Metadata.DistanceUnit).ToString());

            this.AddResultElement(markerDetailsNode, ResultsData.GetSubCursorAValue(trace), "subCursorAValue", Unit.dB.ToString());

            this.AddResultElement(markerDetailsNode, ResultsData.GetCursorAValue(trace), "cursorAValue", Unit.dB.ToString());

            this.AddResultElement(markerDetailsNode, ResultsData.GetCursorBValue(trace), "cursorBValue", Unit.dB.ToString());

            this.AddResultElement(markerDetailsNode, ResultsData.GetSubCursorBValue(trace), "subCursorBValue", Unit.dB.ToString());

            this.AddResultElement(markerDetailsNode, ResultsData.GetMarkerLsaAttenuation(traceMeasurements), "abLsaAttenuation", Unit.dB.ToString() + "/" + Unit.km.ToString());

            this.AddResultElement(markerDetailsNode, ResultsData.GetMarkerAverageLoss(traceMeasurements), "abAverageLoss", Unit.dB.ToString() + "/" + Unit.km.ToString());

            this.AddResultElement(markerDetailsNode, ResultsData.GetMarkerLsaLoss(traceMeasurements, out temp), "abLsaLoss", Unit.dB.ToString(), temp);

            this.AddResultElement(markerDetailsNode, ResultsData.GetMarkerPointsEventLoss(traceMeasurements, out temp), "fourPointsEventLoss", Unit.dB.ToString(), temp);

            this.AddResultElement(markerDetailsNode, ResultsData.GetMarkerLsaOrl(traceMeasurements, out temp), "abLsaOrl", Unit.dB.ToString(), temp);

            this.AddResultElement(markerDetailsNode, ResultsData.GetMarkerMaxReflectance(traceMeasurements, out temp), "maxReflectance", Unit.dB.ToString(), temp);
        }

        /// <summary>
        /// Build the 'Results' node for a specific trace. Include 'VariableResults-Details' section.
        /// </summary>
        /// <param name="testVariableResultsNode">
        /// The test variable results node.
        /// </param>
        private void BuildMacrobendResults(XmlNode testVariableResultsNode)
        {
            // A null or empty collection writes no macrobend-details node at all.
            if (this.macroBendingEventCollection == null || this.macroBendingEventCollection.Count == 0)
            {
                return;
            }

            foreach (MacroBendingEvent macrobendEvent in this.macroBendingEventCollection)
            {
                XmlNode macrobendDetailsNode = this.GetVariableResultGroupNode(testVariableResultsNode, "macrobend-details");

                this.AddResultElement(macrobendDetailsNode, ResultsData.GetPositionResult(macrobendEvent), "position", Ralsanex.Mxp.Module.Common.Summary.Services.GetDistanceUnit(this.Metadata.DistanceUnit).ToString());

                this.AddResultElement(macrobendDetailsNode, ResultsData.GetDeltaLossResult(macrobendEvent), "deltaLoss", Unit.dB.ToString());
            }
        }

        /// <summary>
        /// Build the 'Results' node for a specific trace. Include 'VariableResultsBlob' section.
        /// </summary>
        /// <param name="testResultNode">
        /// The test result node.
        /// </param>
        /// <param name="measureImage">
        /// The measureImage.
        /// </param>
        private void BuildVariableResultsBlob(XmlNode testResultNode, MeasureImage measureImage)
        {
            XmlNode variableResultsBlobNode = this.GetVariableResultsBlobNode(testResultNode);
            // The trace blob type is "109" for .sor files, with case ignored, and "101" otherwise.
            string traceType = "101";
            if (this.Metadata.FileName.ToLower().EndsWith(".sor"))
            {
                traceType = "109";
            }

            this.AddResultBlobNode(variableResultsBlobNode, traceType, this.Metadata.FileName);

            // The image blob, type "204", is written only when an image was found for this
            // wavelength.
            if (measureImage != null)
            {
                this.AddResultBlobNode(variableResultsBlobNode, "204", measureImage.FileName);
            }
        }
        #endregion

        #region OPM

        /// <summary>
        /// Build the 'Parameters' node for a specific trace. Include 'Opm' section.
        /// </summary>
        /// <param name="testParamOpmNode">
        /// The test Param OPM node.
        /// </param>
        /// <param name="pmMeasure">
        /// The pm measure.
        /// </param>
        private void BuildOpmParameters(XmlNode testParamOpmNode, PMMeasure pmMeasure)
        {
            // Min Absolute Power
            bool thresholdApplicability = false;

            if (pmMeasure.Thresholds != null && pmMeasure.Thresholds.Elements.Count > 0)
            {
                foreach (BasicPMThreshold singleThreshold in pmMeasure.Thresholds.Elements)
                {
                    // Wavelengths match only when they are equal within 1e-18, which in practice
                    // means exactly equal; the first match ends the search.
                    if (Math.Abs(singleThreshold.Wavelength - pmMeasure.Measures[0].Wavelength) < 1e-18)
                    {
                        thresholdApplicability = singleThreshold.MinimumPower.Applicable;
                        break;
                    }
                }
            }
            // The apply flag is always written, false when there are no thresholds or none at this
            // wavelength.
            this.AddParameterElement(testParamOpmNode, thresholdApplicability.ToString(CultureInfo.InvariantCulture), "applyMinAbsolutePowerThreshold");

            if (thresholdApplicability)
            {
                this.AddParameterElement(testParamOpmNode, this.GetMinPowerThreshold(pmMeasure.Thresholds, pmMeasure.Measures[0].Wavelength), "minAbsolutePowerThreshold", Unit.dBm.ToString());
            }

            // Max Absolute Power
            thresholdApplicability = false;
            if (pmMeasure.Thresholds != null && pmMeasure.Thresholds.Elements.Count > 0)
            {
                foreach (BasicPMThreshold singleThreshold in pmMeasure.Thresholds.Elements)
                {
                    if (Math.Abs(singleThreshold.Wavelength - pmMeasure.Measures[0].Wavelength) < 1e-18)
                    {
                        thresholdApplicability = singleThreshold.MaximumPower.Applicable;
                        break;
                    }
                }
            }
            this.AddParameterElement(testParamOpmNode, thresholdApplicability.ToString(CultureInfo.InvariantCulture), "applyMaxAbsolutePowerThreshold");

            if (thresholdApplicability)
            {
                this.AddParameterElement(testParamOpmNode, this.GetMaxPowerThreshold(pmMeasure.Thresholds, pmMeasure.Measures[0].Wavelength), "maxAbsolutePowerThreshold", Unit.dBm.ToString());
            }
        }

        /// <summary>
        /// Build the 'Results' node for a specific trace. Include OPM results.
        /// </summary>
        /// <param name="testVariableResultsNode">
        /// The test variable results node.
        /// </param>
        /// <param name="pmMeasures">
        /// The instrument OPM pmMeasures.
        /// </param>
        protected void BuildOpmResults(XmlNode testVariableResultsNode, PMMeasureCollection pmMeasures)
        {
            if (pmMeasures == null || pmMeasures.Count <= 0)
            {
                return;
            }

            // PON status is taken from the first measure only, even if it is skipped below as
            // invalid.
            this.BuildVariablePonStatus(testVariableResultsNode, pmMeasures.FindByIndex(0));

            foreach (PMMeasure pmMeasure in pmMeasures)
            {
                // Measures with no first reading are skipped, since every field below reads
                // Measures[0].
                if (pmMeasure.Measures.Count == 0 || pmMeasure.Measures[0] == null)
                {
                    // not a valid pmMeasure
                    continue;
                }

                // add 'opm-details' node
                XmlNode pmDetailsNode = this.GetVariableResultGroupNode(testVariableResultsNode, "pmDetails", Ralsanex.Mxp.Module.Common.Summary.Services.GetFormattedWavelength(pmMeasure.Measures[0].Wavelength));

                // build 'opm-details' node
                this.BuildOpmResult(pmDetailsNode, pmMeasure);
            }
        }

        /// <summary>
        /// Build the 'Results' node for a specific trace. Include OPM results.
        /// </summary>
        /// <param name="testVariableResultNode">
        /// The test variable result node.
        /// </param>
        /// <param name="opm">
        /// The instrument OPM pmMeasure.
        /// </param>
        protected void BuildOpmResult(XmlNode testVariableResultNode, PMMeasure opm)
        {
            // Set the wavelength 
            this.AddResultElement(testVariableResultNode, Ralsanex.Mxp.Module.Common.Summary.Services.GetFormattedWavelength(opm.Measures[0].Wavelength), "wavelength", Unit.nm.ToString());

            // Min Absolute Power
            bool thresholdApplicability = false;
            // Unlike BuildOpmParameters, this loop does not stop at a match, so if several
            // thresholds share the wavelength, the last one decides the flag.
            if (opm.Thresholds != null && opm.Thresholds.Elements.Count > 0)
            {
                foreach (BasicPMThreshold singleThreshold in opm.Thresholds.Elements)
                {
                    if (Math.Abs(singleThreshold.Wavelength - opm.Measures[0].Wavelength) < 1e-18)
                    {
                        thresholdApplicability = singleThreshold.MinimumPower.Applicable;
                    }
                }
            }

            this.AddResultElement(testVariableResultNode, thresholdApplicability.ToString(CultureInfo.InvariantCulture), "applyMinPowerThreshold");

            if (thresholdApplicability)
            {
                this.AddResultElement(testVariableResultNode, this.GetMinPowerThreshold(opm.Thresholds, opm.Measures[0].Wavelength), "minPowerThreshold", Unit.dBm.ToString());
            }

            // Max Absolute Power
            thresholdApplicability = false;
            if (opm.Thresholds != null && opm.Thresholds.Elements.Count > 0)
            {
                foreach (BasicPMThreshold singleThreshold in opm.Thresholds.Elements)
                {
                    if (Math.Abs(singleThreshold.Wavelength - opm.Measures[0].Wavelength) < 1e-18)
                    {
                        thresholdApplicability = singleThreshold.MaximumPower.Applicable;
                    }
                }
            }

            this.AddResultElement(testVariableResultNode, thresholdApplicability.ToString(CultureInfo.InvariantCulture), "applyMaxPowerThreshold");

            if (thresholdApplicability)
            {
                this.AddResultElement(testVariableResultNode, this.GetMaxPowerThreshold(opm.Thresholds, opm.Measures[0].Wavelength), "maxPowerThreshold", Unit.dBm.ToString());
            }

            this.AddResultElement(testVariableResultNode, ResultsData.GetPonName(opm), "ponName");

            // The display value is empty for infinite or NaN power, while the report value always
            // formats the power, which can give "Low" or "High".
            this.AddResultElement(testVariableResultNode, this.GetFormattedPower(opm), "powerAbsolute", Unit.dBm.ToString(), this.GetFormattedPowerForReport(opm));

            this.AddResultElement(testVariableResultNode, GetPowerStatus(opm), "powerAbsoluteStatus");
        }

        /// <summary>
        /// This method gets the maximum power threshold.
        /// </summary>
        /// <param name="thresholds">
        /// The thresholds with the maximum power thresholds.
        /// </param>
        /// <param name="wavelength">
        /// The wavelength corresponding to the power value to get the maximum threshold.
        /// </param>
        /// <returns>
        /// Return the maximum power threshold.
        /// </returns>
        protected string GetMaxPowerThreshold(BasicPMThresholdGroup thresholds, double wavelength)
        {
            if (thresholds != null && thresholds.Elements.Count > 0)
            {
                foreach (BasicPMThreshold singleThreshold in thresholds.Elements)
                {
                    if (Math.Abs(singleThreshold.Wavelength - wavelength) < 1e-18)
                    {
                        // Returns the first matching threshold's fail limit; with no match, the
                        // result is the empty string.
                        return this.GetFormattedThresholdPower(singleThreshold.MaximumPower.Fail);
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// This method gets the minimum power threshold.
        /// </summary>
        /// <param name="thresholds">
        /// The thresholds with the minimum power thresholds.
        /// </param>
        /// <param name="wavelength">
        /// The wavelength corresponding to the power value to get the minimum threshold.
        /// </param>
        /// <returns>
        /// Return the minimum power threshold.
        /// </returns>
        protected string GetMinPowerThreshold(BasicPMThresholdGroup thresholds, double wavelength)
        {
            if (thresholds != null && thresholds.Elements.Count > 0)
            {
                foreach (BasicPMThreshold singleThreshold in thresholds.Elements)
                {
                    if (Math.Abs(singleThreshold.Wavelength - wavelength) < 1e-18)
                    {
                        return this.GetFormattedThresholdPower(singleThreshold.MinimumPower.Fail);
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// This method gets the formatted 'powerValue'.
        /// </summary>
        /// <param name="powerValue">
        /// The power value which needs to be formatted.
        /// </param>
        /// <returns>
        /// Return the 'powerValue' formatted into 'pmFormatter'.
        /// </returns>
        protected string GetFormattedThresholdPower(double powerValue)
        {
            return this.pmFormatter.FormatThresholdPower(powerValue);
        }

        /// <summary>
        /// Adds the pon status result.
        /// </summary>
        /// <param name="testResultNode">
        /// The test result node.
        /// </param>
        /// <param name="pmMeasure">
        /// The pmMeasure.
        /// </param>
        private void BuildVariablePonStatus(XmlNode testResultNode, PMMeasure pmMeasure)
        {
            bool isPon = ResultsData.IsMeasurePon(pmMeasure);

            // Set the PON status in the summary
            this.AddResultElement(testResultNode, isPon.ToString(), "ponStatus");
        }

        /// <summary>
        /// This method gets the formatted power.
        /// </summary>
        /// <param name="pmMeasure">
        /// The pmMeasure.
        /// </param>
        /// <returns>
        /// Return the power value formatted into 'pmFormatter'.
        /// </returns>
        protected string GetFormattedPower(PMMeasure pmMeasure)
        {
            // An infinite or NaN corrected power gives an empty string instead of a formatted
            // value.
            if (!double.IsInfinity(pmMeasure.Measures[0].Power.CorrectedValue) && !double.IsNaN(pmMeasure.Measures[0].Power.CorrectedValue))
            {
                return this.pmFormatter.FormatPower(pmMeasure.Measures[0].Power, pmMeasure.DetectorType);
            }

            return string.Empty;
        }

        /// <summary>
        /// This method gets the formatted power for report.
        /// </summary>
        /// <param name="pmMeasure">
        /// The pmMeasure.
        /// </param>
        /// <returns>
        /// Return the power value formatted into 'pmFormatter'.
        /// </returns>
        protected string GetFormattedPowerForReport(PMMeasure pmMeasure)
        {
            return this.pmFormatter.FormatPower(pmMeasure.Measures[0].Power, pmMeasure.DetectorType);
        }

        /// <summary>
        /// Gets power status of a specific power measure.
        /// </summary>
        /// <param name="pmMeasure">
        /// The power measure object containing all information.
        /// </param>
        /// <returns>
        /// Returns a string which represents power measure status.
        /// </returns>
        internal static string GetPowerStatus(PMMeasure pmMeasure)
        {
            return Ralsanex.Mxp.Module.Common.Summary.Services.GetStatus(GetPowerMeasureState(pmMeasure));
        }

        /// <summary>
        /// Gets the Power measure state.
        /// </summary>
        /// <param name="pmMeasure">
        /// The pm measure.
        /// </param>
        /// <returns>
        /// Returns the pm measure state.
        /// </returns>
        internal static MeasureState GetPowerMeasureState(PMMeasure pmMeasure)
        {
            // With no thresholds, the measure always passes.
            if (pmMeasure.Thresholds != null)
            {
                var thresholdsValidator = new PMThresholdsValidator(pmMeasure.Thresholds.Elements, pmMeasure.Measures[0].Wavelength, pmMeasure.DetectorType);

                MeasureState resultmax = thresholdsValidator.ValidateMaximumPower(pmMeasure.Measures[0].Power);

                MeasureState resultmin = thresholdsValidator.ValidateMinimumPower(pmMeasure.Measures[0].Power);

                // Take worst result
                if (resultmin == MeasureState.Fail || resultmax == MeasureState.Fail)
                {
                    return MeasureState.Fail;
                }

                if (resultmin == MeasureState.Warning || resultmax == MeasureState.Warning)
                {
                    return MeasureState.Warning;
                }
            }

            return MeasureState.Pass;
        }

        #endregion
    }
}
