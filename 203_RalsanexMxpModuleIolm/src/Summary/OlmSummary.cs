using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Globalization;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Otdr.Value;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Module.Common.Summary;
using Ralsanex.Mxp.Module.Common.Artifacts;
using Ralsanex.Otdr.Globalization.Properties;
using Ralsanex.Kernos.Optical;
using System.Xml.Serialization;
using Ralsanex.Otdr.Helper;
using ThresholdsValidator = Ralsanex.Olm.ThresholdsValidator;

namespace Ralsanex.Mxp.Module.Iolm.Summary
{
    /// <summary>
    /// OLM Summary
    /// </summary>
    class OlmSummary : SummaryBase
    {
        #region Members

        /// <summary>
        /// Per-measurement OLM data. BuildElementResult reads only the first entry's
        /// HasBidirResult, so the list must hold at least one entry before element results are
        /// written.
        /// </summary>
        protected List<OlmData> OlmDataList;
        /// <summary>
        /// Source of the distance unit, used by the constructor for the OTDR formatter and by every
        /// length and position written below.
        /// </summary>
        protected Metadata Metadata;
        protected MeasureImages MeasureImages;
        protected SplitMeasures SplitMeasures;
        /// <summary>
        /// Formatter taken from PMFormatter.CurrentFormatter in the constructor; every power value
        /// and power threshold string in this class goes through it.
        /// </summary>
        private readonly PMFormatter pmFormatter;

        /// <summary>
        /// Validator stored by the constructor. The result builders further down take their own
        /// ThresholdsValidator parameter and use that one instead of this field.
        /// </summary>
        protected readonly ThresholdsValidator thresholdsValidator;

        /// <summary>
        /// Dictionary containing the group ID for each link wavelength.
        /// </summary>
        protected Dictionary<int, int> LinkGroupId = new Dictionary<int, int>();

        /// <summary>
        /// Dictionary containing the group ID for each element wavelength.
        /// </summary>
        protected Dictionary<int, int> ElementGroupId = new Dictionary<int, int>();

        /// <summary>
        /// Dictionary containing the group ID for each certification name.
        /// </summary>
        protected Dictionary<string, int> CertificationGroupIds = new Dictionary<string, int>();
        /// <summary>
        /// List containing the group ID for each certification / wavelength.
        /// </summary>
        protected List<int> CertificationWavelengthGroupIds = new List<int>();

        #endregion

        #region Constructors

        /// <summary>
        /// Stores the data sources and sets up power and distance formatting, so the formatting
        /// rules are in place before any parameter or result value is turned into text.
        /// </summary>
        protected OlmSummary(string summaryName, List<OlmData> olmDataList, Metadata metadata, MeasureImages measureImages, SplitMeasures splitMeasures, ThresholdsValidator thresholdsValidator)
            : base(summaryName)
        {
            pmFormatter = PMFormatter.CurrentFormatter;
            // From here on powers and power thresholds are formatted in dBm.
            pmFormatter.PowerUnit = Unit.dBm;

            // The formatter's Power member is cast to a CultureInfo, and that culture's
            // NumberFormat is edited in place.
            var cultureInfo = (CultureInfo)pmFormatter.Power;
            // With these symbols, any negative or positive infinity formatted with this culture
            // reads Low or High instead of the culture's infinity signs.
            cultureInfo.NumberFormat.NegativeInfinitySymbol = "Low";
            cultureInfo.NumberFormat.PositiveInfinitySymbol = "High";

            // Distances follow the unit named in the metadata, mapped through
            // Services.GetDistanceUnit, with automatic distance formatting switched on.
            OtdrFormatter.CurrentFormatter.DistanceUnit = Services.GetDistanceUnit(metadata.DistanceUnit);
            OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;

            this.thresholdsValidator = thresholdsValidator;

            OlmDataList = olmDataList;
            Metadata = metadata;
            MeasureImages = measureImages;
            SplitMeasures = splitMeasures;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Marks both the maximum and the minimum link length as not applied; bool.ToString gives
        /// the literal text False whatever the culture.
        /// </summary>
        protected void AddNoThresholds(XmlNode testParametersNode)
        {
            AddParameterElement(testParametersNode, false.ToString(), "applyMaxLinkLength");
            AddParameterElement(testParametersNode, false.ToString(), "applyMinLinkLength");
        }

        /// <summary>
        /// Builds the elements the dynamic loss budget expects in the link at one wavelength,
        /// returning an empty collection when the dynamic budget status is off. The list feeds
        /// CheckThresholdsUsed as expectedLinkElements, so a threshold can be reported as used
        /// because the budget counts such an element even when the trace found none.
        /// </summary>
        protected LinkElementCollection GetExpectedLinkElements(OlmMeasurement olm, double wavelength)
        {
            LinkElementCollection list = new LinkElementCollection();

            if (olm.Thresholds.Otdr.DynamicBudgetLossStatus)
            {
                // Threshold for this wavelength and the measurement's fiber types. A first or last
                // connector limit counts only when it exists and its Fail value is a number rather
                // than NaN.
                var threshold = olm.Thresholds.Otdr.FindByWavelength(wavelength, olm.FiberTypes);
                bool hasStart = threshold.FirstConnectorLoss != null && !Double.IsNaN(threshold.FirstConnectorLoss.Fail);
                bool hasEnd = threshold.LastConnectorLoss != null && !Double.IsNaN(threshold.LastConnectorLoss.Fail);

                // We use the number of Connectors for max link loss - 2 because both connectors
                // are inserter into the link loss combination
                // if the fiber is continuous at the end, we only remove one
                // if the return fiber is present, the last connector loss is not used in DBL
                int numberOfConnectors = olm.NumberOfConnectorsUsedForMaximumLinkLoss - (hasStart ? 1 : 0);
                // Example: 3 connectors in the budget with a start limit leave 2; with no end
                // limit and a receive fiber longer than 0 the offset is 0, so 2 > 0 adds a
                // connector entry. With 2 connectors, a start limit and offset 1, 1 - 1 = 0 and no
                // connector entry is added.
                int lastConnectorOffset = (!hasEnd && olm.ReceiveFiberLength > 0) ? 0 : 1;

                // A single connector entry stands for any number of budget connectors, since
                // ElementInLinkView matches unnamed connectors on type alone.
                if (numberOfConnectors - lastConnectorOffset > 0)
                {
                    list.Add(new LinkElement { Type = LinkElementType.Connector });
                }
                // Likewise one splice entry represents every splice counted in the budget.
                if (olm.NumberOfSplicesUsedForMaximumLinkLoss > 0)
                {
                    list.Add(new LinkElement { Type = LinkElementType.Splice });
                }

                // The first connector is modeled as an element whose single physical event carries
                // SpanStart, the flag that CheckFirstConnectorThresholdsUsed searches for.
                if (hasStart)
                {
                    OlmPhysicalEventCollection physicalEvents = new OlmPhysicalEventCollection() { new OlmPhysicalEvent() { PhysicalEvent = new Otdr.PhysicalEvent() { Status = EventStatus.SpanStart } } };
                    list.Add(new LinkElement { PhysicalEvents = physicalEvents });
                }
                // The last connector entry needs both an end limit and a receive fiber; its event
                // carries SpanEnd for CheckLastConnectorThresholdsUsed.
                if (hasEnd && olm.ReceiveFiberLength > 0)
                {
                    OlmPhysicalEventCollection physicalEvents = new OlmPhysicalEventCollection() { new OlmPhysicalEvent() { PhysicalEvent = new Otdr.PhysicalEvent() { Status = EventStatus.SpanEnd } } };
                    list.Add(new LinkElement { PhysicalEvents = physicalEvents });
                }
                // Each custom element counted in the budget adds one entry with its type and name,
                // so a named threshold can match it through CustomElementName.
                foreach (var custom in olm.CustomElements)
                {
                    if (custom.NumberUsedForMaximumLinkLoss > 0)
                    {
                        list.Add(new LinkElement { Type = custom.Type, CustomElementName = custom.Name });
                    }
                }
                // Expected splitters are copied unchanged, but only when none of them has ratio 0;
                // one zero-ratio splitter suppresses all of them. Example: ratios 8 and 32 are
                // both added, while ratios 8 and 0 add nothing.
                var expectedSplitter = olm.ExpectedLinkElements.Where(ele => ele.Type == LinkElementType.Splitter).ToList();
                bool haveZeroRatioSplitter = false;
                foreach (var splitter in expectedSplitter)
                {
                    if (splitter.SplitterRatio == 0)
                    {
                        haveZeroRatioSplitter = true;
                    }
                }
                if (!haveZeroRatioSplitter)
                {
                    foreach (var splitter in expectedSplitter)
                    {
                        list.Add(splitter);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Link-only variant: opens the wavelength group for the threshold and writes just its link
        /// limits, with no element groups.
        /// </summary>
        protected void BuildThresholdParameters(XmlNode testParametersNode, BasicThreshold threshold, Ralsanex.Olm.Thresholds thresholds)
        {
            var parameterNode = GetParameterGroupNode(testParametersNode, "wavelengthGroup", Services.GetFormattedWavelength(threshold.Wavelength));
            BuildLinkThresholdParameters(parameterNode, threshold, thresholds);
        }

        /// <summary>
        /// Opens one wavelengthGroup keyed by the threshold's formatted wavelength and fills it
        /// with link limits, element limits and, when a bidirectional threshold is given, a
        /// bidirectional element group.
        /// </summary>
        protected void BuildThresholdParameters(XmlNode testParametersNode, BasicThreshold threshold, BasicThreshold bidirThresholds, LinkElementCollection linkElements, LinkElementCollection expectedLinkElements, Ralsanex.Olm.Thresholds thresholds)
        {
            var parameterNode = GetParameterGroupNode(testParametersNode, "wavelengthGroup", Services.GetFormattedWavelength(threshold.Wavelength));

            BuildLinkThresholdParameters(parameterNode, threshold, thresholds);
            BuildElementThresholdParameters(parameterNode, threshold, linkElements, expectedLinkElements);

            // A null bidirThresholds means no elementBidirThresholdsGroup is written for this
            // wavelength.
            if (bidirThresholds != null)
            {
                BuildElementBidirThresholdParameters(parameterNode, bidirThresholds, linkElements, expectedLinkElements);
            }
        }

        /// <summary>
        /// Each flag writer below emits one boolean parameter formatted with the invariant culture,
        /// giving the text True or False.
        /// </summary>
        protected void BuildFixedLinkThresholdParameters(XmlNode linkThresholdsGroupNode, bool isFixedLinkLossEnable)
        {
            AddParameterElement(linkThresholdsGroupNode, isFixedLinkLossEnable.ToString(CultureInfo.InvariantCulture), "fixedLinkLoss");
        }

        protected void BuildDynamicLinkThresholdParameters(XmlNode linkThresholdsGroupNode, bool isDynamicBudgetLossEnable)
        {
            AddParameterElement(linkThresholdsGroupNode, isDynamicBudgetLossEnable.ToString(CultureInfo.InvariantCulture), "dynamicBudgetLoss");
        }

        protected void BuildCustomPassFaillThresholdDynamicParameters(XmlNode linkThresholdsGroupNode, bool customPassFaillDynamicStatus)
        {
            AddParameterElement(linkThresholdsGroupNode, customPassFaillDynamicStatus.ToString(CultureInfo.InvariantCulture), "customPassFailDynamic");
        }

        protected void BuildApplicableOnElementsThreshold(XmlNode linkThresholdsGroupNode, bool applicableOnElements)
        {
            AddParameterElement(linkThresholdsGroupNode, applicableOnElements.ToString(CultureInfo.InvariantCulture), "applicableOnElements");
        }

        protected void BuildCustomThresholdsApplicableOnElements(XmlNode linkThresholdsGroupNode, bool applicableOnElements)
        {
            AddParameterElement(linkThresholdsGroupNode, applicableOnElements.ToString(CultureInfo.InvariantCulture), "customThresholdsApplicableOnElements");
        }

        protected void BuildCustomThresholdsBidirUsed(XmlNode linkThresholdsGroupNode, bool bidirUsed)
        {
            AddParameterElement(linkThresholdsGroupNode, bidirUsed.ToString(CultureInfo.InvariantCulture), "customThresholdsInBidirUsed");
        }

        /// <summary>
        /// Writes one certificationGroup for a named certification: global limits from the
        /// threshold found with Wavelength.Any, then one per-wavelength group for each tested
        /// wavelength.
        /// </summary>
        protected void BuildCertificationThresholdParameters(XmlNode testParametersNode, OlmMeasurement olm, string certificationName)
        {
            BasicThreshold basicThreshold = ParametersData.GetBasicThreshold(olm, (double)Otdr.Value.Wavelength.Any, certificationName);

            // Without a threshold for this certification nothing is written and no certification
            // ID is created.
            if (basicThreshold == null)
            {
                return;
            }

            // The group ID is drawn through CreateUniqueRandomID together with
            // CertificationGroupIds and the certification name.
            string certificationId = ParametersData.CreateUniqueRandomID(CertificationGroupIds, certificationName);
            var parameterNode = GetParameterGroupNode(testParametersNode, "certificationGroup", certificationId);

            // Name and global limits come first in the group, followed by the per-wavelength
            // sub-groups built from the same measurement and name.
            BuildCertificationNameParameter(parameterNode, certificationName);
            BuildMaxLinkLengthParameter(parameterNode, basicThreshold);
            BuildMaxSpliceLossParameter(parameterNode, basicThreshold);
            BuildMaxConnectorLossParameter(parameterNode, basicThreshold);
            BuildMaxConnectorReflectanceParameter(parameterNode, basicThreshold);

            BuildCertificationElementThresholdsParameters(parameterNode, olm, certificationName);
        }
        private void BuildCertificationNameParameter(XmlNode groupNode, string certificationName)
        {
            AddParameterElement(groupNode, certificationName, "certificationName");
        }
        private void BuildMaxLinkLengthParameter(XmlNode groupNode, BasicThreshold basicThreshold)
        {
            // Length text from ParametersData, tagged with the metadata's current distance unit.
            string value = ParametersData.GetLengthThresholdValue(basicThreshold.MaximumSpanLength);
            AddParameterElement(groupNode, value, "maxLinkLength", CurrentDistanceUnit);
        }
        private void BuildMaxSpliceLossParameter(XmlNode certificationThresholdGroupNode, BasicThreshold basicThreshold)
        {
            // Global splice, connector and reflectance limits are all written with dB as unit.
            string value = ParametersData.GetLossThresholdValue(basicThreshold.SpliceLoss);
            AddParameterElement(certificationThresholdGroupNode, value, "maxSpliceLoss", Unit.dB.ToString());
        }
        private void BuildMaxConnectorLossParameter(XmlNode certificationThresholdGroupNode, BasicThreshold basicThreshold)
        {
            string value = ParametersData.GetLossThresholdValue(basicThreshold.ConnectorLoss);
            AddParameterElement(certificationThresholdGroupNode, value, "maxConnectorLoss", Unit.dB.ToString());
        }
        private void BuildMaxConnectorReflectanceParameter(XmlNode certificationThresholdGroupNode, BasicThreshold basicThreshold)
        {
            // In this certification group the reflectance limit is formatted with
            // GetLossThresholdValue.
            string value = ParametersData.GetLossThresholdValue(basicThreshold.Reflectance);
            AddParameterElement(certificationThresholdGroupNode, value, "maxReflectance", Unit.dB.ToString());
        }
        /// <summary>
        /// One sub-group per tested wavelength, each with its own threshold lookup for the
        /// certification.
        /// </summary>
        private void BuildCertificationElementThresholdsParameters(XmlNode certificationThresholdGroupNode, OlmMeasurement olm, string certificationName)
        {
            foreach (double testedWavelength in olm.WavelengthsUsed)
            {
                double wavelength = (double)testedWavelength;

                // if trace type is MultiWavelength, we must use the wavelength associated to the thresholds
                if (olm.OtdrTraceType == OtdrTraceType.MWM && olm.OtdrParameters.Count > 0)
                    wavelength = olm.OtdrParameters[0].Wavelength;

                // For a multi-wavelength trace that has OTDR parameters, every pass uses the first
                // parameter's wavelength, so each sub-group carries that same wavelength and its
                // threshold.
                BasicThreshold basicThreshold = ParametersData.GetBasicThreshold(olm, wavelength, certificationName);
                BuildCertificationElementThresholdPerWavelengthParameters(certificationThresholdGroupNode, basicThreshold, wavelength);
            }
        }
        private void BuildCertificationElementThresholdPerWavelengthParameters(XmlNode certificationThresholdGroupNode, BasicThreshold basicThreshold, double wavelength)
        {
            // Per-wavelength IDs are drawn against CertificationWavelengthGroupIds, a list shared
            // by every certification written by this summary.
            string certificationWavelengthId = ParametersData.CreateUniqueRandomID(CertificationWavelengthGroupIds);
            var parameterNode = GetParameterGroupNode(certificationThresholdGroupNode, "certificationLinkThresholdsGroup", certificationWavelengthId);

            // Wavelength first, then link attenuation, fiber section attenuation, minimum and
            // maximum link loss, in that order.
            BuildWavelengthParameter(parameterNode, wavelength);

            BuildLinkAttenuationLossParameter(parameterNode, basicThreshold);
            BuildSectionAttenuationLossParameter(parameterNode, basicThreshold);
            BuildMinLinkLossParameter(parameterNode, basicThreshold);
            BuildMaxLinkLossParameter(parameterNode, basicThreshold);
        }
        private void BuildWavelengthParameter(XmlNode wavelenthThresholdGroupNode, double wavelength)
        {
            AddParameterElement(wavelenthThresholdGroupNode, Services.GetFormattedWavelength(wavelength), "wavelength", Unit.m.ToString());
        }
        private void BuildMinLinkLossParameter(XmlNode wavelenthThresholdGroupNode, BasicThreshold basicThreshold)
        {
            string value = ParametersData.GetLossThresholdValue(basicThreshold.MinimumSpanLoss);
            AddParameterElement(wavelenthThresholdGroupNode, value, "minLinkLoss", Unit.dB.ToString());
        }
        private void BuildMaxLinkLossParameter(XmlNode wavelenthThresholdGroupNode, BasicThreshold basicThreshold)
        {
            string value = ParametersData.GetLossThresholdValue(basicThreshold.GetMaximumSpanLoss());
            AddParameterElement(wavelenthThresholdGroupNode, value, "maxLinkLoss", Unit.dB.ToString());
        }
        private void BuildLinkAttenuationLossParameter(XmlNode wavelenthThresholdGroupNode, BasicThreshold basicThreshold)
        {
            // When fiber attenuation is not part of the dynamic loss budget the value is an empty
            // string; the parameter is still written, with its attenuation unit.
            string value = basicThreshold.IncludeFiberAttenuationInDynamicLossBudget ? ParametersData.GetAttenuation(basicThreshold.FiberAttenuationDynamicLossBudget) : String.Empty;
            AddParameterElement(wavelenthThresholdGroupNode, value, "linkAttenuation", ParametersData.GetAttenuationUnit());
        }
        private void BuildSectionAttenuationLossParameter(XmlNode wavelenthThresholdGroupNode, BasicThreshold basicThreshold)
        {
            // Section attenuation comes from the threshold's getter and is formatted as an
            // attenuation limit.
            string value = ParametersData.GetAttenuationThresholdValue(basicThreshold.GetFiberSectionAttenuation());
            AddParameterElement(wavelenthThresholdGroupNode, value, "fiberSectionAttenuation", ParametersData.GetAttenuationUnit());
        }
        /// <summary>
        /// Evaluated on every access from Metadata.DistanceUnit through Services.GetDistanceUnit.
        /// </summary>
        private string CurrentDistanceUnit
        {
            get
            {
                return Services.GetDistanceUnit(Metadata.DistanceUnit).ToString();
            }
        }

        /// <summary>
        /// Writes one linkThresholdsGroup for the threshold's wavelength, holding span loss, ORL,
        /// length and attenuation limits.
        /// </summary>
        private void BuildLinkThresholdParameters(XmlNode thresholdsGroupNode, BasicThreshold threshold, Ralsanex.Olm.Thresholds thresholds)
        {
            var intWave = Services.GetFormattedIntWavelength(threshold.Wavelength);
            // The group ID is tied to the integer form of the wavelength through LinkGroupId.
            var uniqueId = ParametersData.CreateUniqueRandomID(LinkGroupId, intWave);
            var parameterNode = GetParameterGroupNode(thresholdsGroupNode, "linkThresholdsGroup", uniqueId);
            // Link attenuation counts as applied only when a dynamic loss budget exists, is
            // applicable, and the threshold includes fiber attenuation in it (combined at the last
            // builder call).
            var toggleDynamicFlag = (threshold.GetDynamicLossBudget() != null) && threshold.GetDynamicLossBudget().Applicable;

            // Without extra fiber types the length limits come from the Thresholds object as a
            // whole; with them each wavelength threshold supplies its own minimum and maximum
            // length.
            var maxSpanLength = (!TestConfigurationConverter.AreExtraFiberTypesPresent(thresholds)) ?
                                    thresholds.MaximumLinkLength : threshold.GetMaximumSpanLength();

            var minSpanLength = (!TestConfigurationConverter.AreExtraFiberTypesPresent(thresholds)) ?
                                 thresholds.MinimumLinkLength : threshold.GetMinimumSpanLength();            
            
            AddParameterElement(parameterNode, Services.GetFormattedWavelength(threshold.Wavelength), "wavelength", Unit.m.ToString());            
            // Each builder below except the attenuation one returns early on a null
            // ThresholdValue, so a missing limit leaves no used, apply or value entries at all
            // rather than False ones.
            BuildMinSpanLossThresholdParameters(parameterNode, threshold.MinimumSpanLoss);
            BuildSpanLossThresholdParameters(parameterNode, threshold.SpanLoss);
            BuildSpanOrlThresholdParameters(parameterNode, threshold.GetSpanOrl());
            BuildMaxLengthThresholdParameters(parameterNode, maxSpanLength);
            BuildMinLengthThresholdParameters(parameterNode, minSpanLength);
            BuildFiberSectionAttenuationThresholdParameters(parameterNode, threshold.FiberSectionAttenuation);
            BuildLinkAttenuationThresholdParameters(parameterNode, threshold.FiberAttenuationDynamicLossBudget, threshold.IncludeFiberAttenuationInDynamicLossBudget && toggleDynamicFlag);
        }

        /// <summary>
        /// Writes used and apply with the same applicability value, then the formatted limit in dB.
        /// </summary>
        private void BuildMinSpanLossThresholdParameters(XmlNode linkThresholdsGroupNode, ThresholdValue thresholdValue)
        {
            if (thresholdValue == null)
            {
                return;
            }

            bool value = ParametersData.GetThresholdApplicable(thresholdValue);

            AddParameterElement(linkThresholdsGroupNode, value.ToString(CultureInfo.InvariantCulture), "usedMinLinkLoss");
            AddParameterElement(linkThresholdsGroupNode, value.ToString(CultureInfo.InvariantCulture), "applyMinLinkLoss");
            AddParameterElement(linkThresholdsGroupNode, ParametersData.GetLossThresholdValue(thresholdValue), "minLinkLoss", Unit.dB.ToString());
        }

        /// <summary>
        /// Same pattern as the minimum-loss builder, for the maximum link loss.
        /// </summary>
        private void BuildSpanLossThresholdParameters(XmlNode linkThresholdsGroupNode, ThresholdValue thresholdValue)
        {
            if (thresholdValue == null)
            {
                return;
            }

            bool value = ParametersData.GetThresholdApplicable(thresholdValue);

            AddParameterElement(linkThresholdsGroupNode, value.ToString(CultureInfo.InvariantCulture), "usedMaxLinkLoss");
            AddParameterElement(linkThresholdsGroupNode, value.ToString(CultureInfo.InvariantCulture), "applyMaxLinkLoss");
            AddParameterElement(linkThresholdsGroupNode, ParametersData.GetLossThresholdValue(thresholdValue), "maxLinkLoss", Unit.dB.ToString());
        }

        /// <summary>
        /// Same pattern for link ORL; the value is formatted with GetOrlThresholdValue.
        /// </summary>
        private void BuildSpanOrlThresholdParameters(XmlNode linkThresholdsGroupNode, ThresholdValue thresholdValue)
        {
            if (thresholdValue == null)
            {
                return;
            }

            bool value = ParametersData.GetThresholdApplicable(thresholdValue);

            AddParameterElement(linkThresholdsGroupNode, value.ToString(CultureInfo.InvariantCulture), "usedMaxLinkOrl");
            AddParameterElement(linkThresholdsGroupNode, value.ToString(CultureInfo.InvariantCulture), "applyMaxLinkOrl");
            AddParameterElement(linkThresholdsGroupNode, ParametersData.GetOrlThresholdValue(thresholdValue), "maxLinkOrl", Unit.dB.ToString());
        }

        /// <summary>
        /// Same pattern for fiber section attenuation, written in ParametersData's attenuation unit
        /// rather than dB.
        /// </summary>
        private void BuildFiberSectionAttenuationThresholdParameters(XmlNode linkThresholdsGroupNode, ThresholdValue thresholdValue)
        {
            if (thresholdValue == null)
            {
                return;
            }

            bool value = ParametersData.GetThresholdApplicable(thresholdValue);

            AddParameterElement(linkThresholdsGroupNode, value.ToString(CultureInfo.InvariantCulture), "usedFiberSectionAttenuation");
            AddParameterElement(linkThresholdsGroupNode, value.ToString(CultureInfo.InvariantCulture), "applyFiberSectionAttenuation");
            AddParameterElement(linkThresholdsGroupNode, ParametersData.GetAttenuationThresholdValue(thresholdValue), "fiberSectionAttenuation", ParametersData.GetAttenuationUnit());
        }

        /// <summary>
        /// No null guard here: the attenuation is a plain double and is always written, with
        /// applicability decided by the caller.
        /// </summary>
        private void BuildLinkAttenuationThresholdParameters(XmlNode linkThresholdsGroupNode, double attenuationFail, bool attenuationApplicable)
        {
            AddParameterElement(linkThresholdsGroupNode, attenuationApplicable.ToString(CultureInfo.InvariantCulture), "usedLinkAttenuation");
            AddParameterElement(linkThresholdsGroupNode, attenuationApplicable.ToString(CultureInfo.InvariantCulture), "applyLinkAttenuation");
            AddParameterElement(linkThresholdsGroupNode, ParametersData.GetAttenuation(attenuationFail), "linkAttenuation", ParametersData.GetAttenuationUnit());
        }

        /// <summary>
        /// Same pattern for the maximum length, written in the metadata's distance unit.
        /// </summary>
        private void BuildMaxLengthThresholdParameters(XmlNode linkThresholdsGroupNode, ThresholdValue thresholdValue)
        {
            if (thresholdValue == null)
            {
                return;
            }

            bool value = ParametersData.GetThresholdApplicable(thresholdValue);

            AddParameterElement(linkThresholdsGroupNode, value.ToString(CultureInfo.InvariantCulture), "usedMaxLinkLength");
            AddParameterElement(linkThresholdsGroupNode, value.ToString(CultureInfo.InvariantCulture), "applyMaxLinkLength");
            AddParameterElement(linkThresholdsGroupNode, ParametersData.GetLengthThresholdValue(thresholdValue), "maxLinkLength", Services.GetDistanceUnit(Metadata.DistanceUnit).ToString());
        }

        /// <summary>
        /// Same pattern for the minimum length, also in the metadata's distance unit.
        /// </summary>
        private void BuildMinLengthThresholdParameters(XmlNode linkThresholdsGroupNode, ThresholdValue thresholdValue)
        {
            if (thresholdValue == null)
            {
                return;
            }

            bool value = ParametersData.GetThresholdApplicable(thresholdValue);

            AddParameterElement(linkThresholdsGroupNode, value.ToString(CultureInfo.InvariantCulture), "usedMinLinkLength");
            AddParameterElement(linkThresholdsGroupNode, value.ToString(CultureInfo.InvariantCulture), "applyMinLinkLength");
            AddParameterElement(linkThresholdsGroupNode, ParametersData.GetLengthThresholdValue(thresholdValue), "minLinkLength", Services.GetDistanceUnit(Metadata.DistanceUnit).ToString());
        }

        /// <summary>
        /// Writes one elementThresholdsGroup for a wavelength: each element type's limit plus a
        /// used flag telling whether any measured element, or with the dynamic budget any expected
        /// element, would be judged by it.
        /// </summary>
        private void BuildElementThresholdParameters(XmlNode thresholdsGroupNode, BasicThreshold threshold, IEnumerable<LinkElement> linkElements, IEnumerable<LinkElement> expectedLinkElements)
        {
            int wavelength = Services.GetFormattedIntWavelength(threshold.Wavelength);
            // The group ID is tied to the integer wavelength through ElementGroupId, the
            // dictionary that BuildSectionResult later reads.
            string uniqueID = ParametersData.CreateUniqueRandomID(ElementGroupId, wavelength);
            var parameterNode = GetParameterGroupNode(thresholdsGroupNode, "elementThresholdsGroup", uniqueID);
            // The dynamic flag lets loss limits count expected elements; the reflectance builders
            // are not given it and look only at measured elements.
            var toggleDynamicFlag = (threshold.GetDynamicLossBudget() != null && threshold.GetDynamicLossBudget().Applicable);

            // The calls below fix the order of parameters inside the group: splice, connector,
            // first and last connector, reflectance, coupler, unbalanced splitter, then splitter
            // entries.
            AddParameterElement(parameterNode, Services.GetFormattedWavelength(threshold.Wavelength), "wavelength", Unit.m.ToString());

            BuildSpliceLossParameters(parameterNode, threshold.GetSpliceLoss(String.Empty), linkElements, toggleDynamicFlag, expectedLinkElements);
            BuildCustomSpliceLossParameters(parameterNode, threshold.GetNamedSpliceLoss(), linkElements, toggleDynamicFlag, expectedLinkElements);
            BuildConnectorLossParameters(parameterNode, threshold.GetConnectorLoss(String.Empty), linkElements, toggleDynamicFlag, expectedLinkElements);
            BuildFirstConnectorLossParameters(parameterNode, threshold.GetFirstConnectorLoss(), linkElements, toggleDynamicFlag, expectedLinkElements);
            BuildLastConnectorLossParameters(parameterNode, threshold.GetLastConnectorLoss(), linkElements, toggleDynamicFlag, expectedLinkElements);
            BuildCustomConnectorLossParameters(parameterNode, threshold.GetNamedConnectorLoss(), linkElements, toggleDynamicFlag, expectedLinkElements);
            BuildConnectorReflectanceParameters(parameterNode, threshold.GetReflectance(String.Empty), linkElements);
            BuildFirstConnectorReflectanceParameters(parameterNode, threshold.GetFirstConnectorReflectance(), linkElements);
            BuildLastConnectorReflectanceParameters(parameterNode, threshold.GetLastConnectorReflectance(), linkElements);
            BuildCustomReflectanceParameters(parameterNode, threshold.GetNamedReflectance(), linkElements);
            BuildCustomCouplerLossParameters(parameterNode, threshold.GetNamedCouplerLoss(), linkElements, toggleDynamicFlag, expectedLinkElements);
            BuildCustomCouplerReflectanceParameters(parameterNode, threshold.GetNamedCouplerReflectance(), linkElements, toggleDynamicFlag, expectedLinkElements);
            BuildCustomUnbalancedSplitterLossParameters(parameterNode, threshold.GetNamedUnbalancedSplitterLoss(), linkElements, toggleDynamicFlag, expectedLinkElements);
            BuildCustomUnbalancedSplitterReflectanceParameters(parameterNode, threshold.GetNamedUnbalancedSplitterReflectance(), linkElements, toggleDynamicFlag, expectedLinkElements);
            BuildUnbalancedSplitterLossParameters(parameterNode, threshold.UnbalancedSplitterTypes, linkElements);
            BuildUnbalancedSplitterReflectanceParameters(parameterNode, threshold.UnbalancedSplitterTypes, threshold.GetUnbalancedSplitterReflectance(String.Empty), linkElements);
            BuildCustomSplitterLossParameters(parameterNode, threshold.GetNamedSplitterLoss(), linkElements, toggleDynamicFlag, expectedLinkElements);
            BuildCustomSplitterReflectanceParameters(parameterNode, threshold.GetNamedSplitterReflectance(), linkElements, toggleDynamicFlag, expectedLinkElements);
            BuildSplitterParameters(parameterNode, threshold.GetSplitterTypes(), Services.GetFormattedWavelength(threshold.Wavelength), linkElements, toggleDynamicFlag, expectedLinkElements);
            BuildSplitterTwoByNParameters(parameterNode, threshold.GetTwoByNSplitterTypes(), Services.GetFormattedWavelength(threshold.Wavelength), linkElements, toggleDynamicFlag, expectedLinkElements);
            BuildSplitterReflectanceParameters(parameterNode, threshold.GetSplitterReflectance(String.Empty), linkElements);
        }

        /// <summary>
        /// Bidirectional counterpart holding only splice and connector limits, with no coupler or
        /// splitter entries. Its group ID is drawn from the same ElementGroupId dictionary as the
        /// unidirectional group.
        /// </summary>
        private void BuildElementBidirThresholdParameters(XmlNode thresholdsGroupNode, BasicThreshold threshold, IEnumerable<LinkElement> linkElements, IEnumerable<LinkElement> expectedLinkElements)
        {
            int wavelength = Services.GetFormattedIntWavelength(threshold.Wavelength);
            string uniqueID = ParametersData.CreateUniqueRandomID(ElementGroupId, wavelength);
            var parameterNode = GetParameterGroupNode(thresholdsGroupNode, "elementBidirThresholdsGroup", uniqueID);
            var toggleDynamicFlag = (threshold.GetDynamicLossBudget() != null && threshold.GetDynamicLossBudget().Applicable);

            AddParameterElement(parameterNode, Services.GetFormattedWavelength(threshold.Wavelength), "wavelength", Unit.m.ToString());

            BuildSpliceLossParameters(parameterNode, threshold.GetSpliceLoss(String.Empty), linkElements, toggleDynamicFlag, expectedLinkElements);
            BuildCustomSpliceLossParameters(parameterNode, threshold.GetNamedSpliceLoss(), linkElements, toggleDynamicFlag, expectedLinkElements);
            BuildConnectorLossParameters(parameterNode, threshold.GetConnectorLoss(String.Empty), linkElements, toggleDynamicFlag, expectedLinkElements);
            BuildFirstConnectorLossParameters(parameterNode, threshold.GetFirstConnectorLoss(), linkElements, toggleDynamicFlag, expectedLinkElements);
            BuildLastConnectorLossParameters(parameterNode, threshold.GetLastConnectorLoss(), linkElements, toggleDynamicFlag, expectedLinkElements);
            BuildCustomConnectorLossParameters(parameterNode, threshold.GetNamedConnectorLoss(), linkElements, toggleDynamicFlag, expectedLinkElements);
            BuildConnectorReflectanceParameters(parameterNode, threshold.GetReflectance(String.Empty), linkElements);
            BuildFirstConnectorReflectanceParameters(parameterNode, threshold.GetFirstConnectorReflectance(), linkElements);
            BuildLastConnectorReflectanceParameters(parameterNode, threshold.GetLastConnectorReflectance(), linkElements);
            BuildCustomReflectanceParameters(parameterNode, threshold.GetNamedReflectance(), linkElements);
        }

        /// <summary>
        /// Only this builder writes applyElementThreshold, so that flag appears once per element
        /// group, taken from the default splice limit, and is absent when that limit is null.
        /// </summary>
        private void BuildSpliceLossParameters(XmlNode elementThresholdsGroupNode, ThresholdValue thresholdValue, IEnumerable<LinkElement> linkElements, bool dynamic, IEnumerable<LinkElement> expectedLinkElements)
        {
            if (thresholdValue == null)
            {
                return;
            }

            bool value = ParametersData.GetThresholdApplicable(thresholdValue);
            AddParameterElement(elementThresholdsGroupNode, value.ToString(CultureInfo.InvariantCulture), "applyElementThreshold");

            // Example: with the default splice limit applicable, any measured splice without a
            // custom name makes used True; with the dynamic budget on, the splice entry from
            // GetExpectedLinkElements does the same even if applicability is off.
            bool used = CheckThresholdsUsed(LinkElementType.Splice, String.Empty, false, false, 0, 0, value, dynamic, linkElements, expectedLinkElements, String.Empty);
            AddParameterElement(elementThresholdsGroupNode, used.ToString(CultureInfo.InvariantCulture), "usedSpliceLossThreshold");
            AddParameterElement(elementThresholdsGroupNode, ParametersData.GetLossThresholdValue(thresholdValue), "maxSpliceLoss", Unit.dB.ToString());
        }

        private void BuildConnectorLossParameters(XmlNode elementThresholdsGroupNode, ThresholdValue thresholdValue, IEnumerable<LinkElement> linkElements, bool dynamic, IEnumerable<LinkElement> expectedLinkElements)
        {
            if (thresholdValue == null)
            {
                return;
            }

            // Matches only connectors without a custom name; named connectors are reported by
            // BuildCustomConnectorLossParameters.
            bool used = CheckThresholdsUsed(LinkElementType.Connector, String.Empty, false, false, 0, 0, thresholdValue.Applicable, dynamic, linkElements, expectedLinkElements, String.Empty);
            AddParameterElement(elementThresholdsGroupNode, used.ToString(CultureInfo.InvariantCulture), "usedConnectorLossThreshold");
            AddParameterElement(elementThresholdsGroupNode, ParametersData.GetLossThresholdValue(thresholdValue), "maxConnectorLoss", Unit.dB.ToString());
        }

        private void BuildConnectorReflectanceParameters(XmlNode elementThresholdsGroupNode, ThresholdValue thresholdValue, IEnumerable<LinkElement> linkElements)
        {
            if (thresholdValue == null)
            {
                return;
            }

            // Reflectance is checked against measured elements only: dynamic is false and no
            // expected list is passed.
            bool used = CheckThresholdsUsed(LinkElementType.Connector, String.Empty, false, false, 0, 0, thresholdValue.Applicable, false, linkElements, null, String.Empty);
            AddParameterElement(elementThresholdsGroupNode, used.ToString(CultureInfo.InvariantCulture), "usedReflectanceThreshold");
            AddParameterElement(elementThresholdsGroupNode, ParametersData.GetReflectanceThresholdValue(thresholdValue), "maxReflectance", Unit.dB.ToString());
        }

        /// <summary>
        /// There is no null guard: a null limit counts as applied, and used becomes True as soon as
        /// any measured element or sub-element is a splitter of any ratio or name.
        /// </summary>
        private void BuildSplitterReflectanceParameters(XmlNode elementThresholdsGroupNode, ThresholdValue thresholdValue, IEnumerable<LinkElement> linkElements)
        {
            bool used = CheckSplitterUsed((thresholdValue == null || thresholdValue.Applicable), linkElements);
            AddParameterElement(elementThresholdsGroupNode, used.ToString(CultureInfo.InvariantCulture), "usedSplitterReflectanceThreshold");
            AddParameterElement(elementThresholdsGroupNode, ParametersData.GetReflectanceThresholdValue(thresholdValue), "maxSplitterReflectance", Unit.dB.ToString());
        }

        /// <summary>
        /// Each unbalanced splitter type yields two groups, pass-through (thru) and tap, each with
        /// its own name, used flag and loss limit. Nothing is written for a null or empty
        /// collection.
        /// </summary>
        private void BuildUnbalancedSplitterLossParameters(XmlNode elementThresholdsGroupNode, UnbalancedSplitterThresholdCollection unbalancedSplitterTypes, IEnumerable<LinkElement> linkElements)
        {
            bool used = false;

            if (unbalancedSplitterTypes == null || unbalancedSplitterTypes.Count == 0)
                return;

            // Sorted by unbalanced ratio descending, then tag, then balanced ratio, so the output
            // order does not depend on the collection's order. Example: ratios 0.3 and 0.1 put the
            // 0.3 pair first.
            var sortedUnbalancedSplitterList = unbalancedSplitterTypes.OrderByDescending(x => x.Ratio).ThenBy(x => x.Tag).ThenBy(x => x.SplitterRatio).ToList();
            foreach (var ubSplitter in sortedUnbalancedSplitterList)
            {
                // Thru

                string ubUniqueID = ParametersData.CreateUniqueRandomID();
                // Each thru and tap group gets a fresh random ID, not one tied to a wavelength
                // dictionary.
                var ubThruParameterNode = GetParameterGroupNode(elementThresholdsGroupNode, "unbalancedSplitterThresholdGroup", ubUniqueID);

                string unbalancedSplitterName = string.Empty;
                // Untagged splitters get a name generated from their ratios; tagged ones use the
                // tag as the base of their name.
                if (String.IsNullOrEmpty(ubSplitter.Tag))
                {
                    unbalancedSplitterName = FormatUnbalancedSplitterName(ubSplitter.Ratio, ubSplitter.SplitterRatio, true);
                }
                else
                {
                    unbalancedSplitterName = FormatEditedUnbalancedSplitterName(ubSplitter.Tag, ubSplitter.SplitterRatio, true);
                }

                AddParameterElement(ubThruParameterNode, unbalancedSplitterName, "name");

                // The thru check passes passThru true; with a tag, ElementInLinkView can match on
                // tag and balanced ratio without comparing the unbalanced ratio.
                bool usedThru = CheckThresholdsUsed(LinkElementType.UnbalancedSplitter, String.Empty, false, true, ubSplitter.Ratio, ubSplitter.SplitterRatio, ubSplitter.ThruLoss.Applicable, false, linkElements, null, ubSplitter.Tag);
                used |= usedThru;
                AddParameterElement(ubThruParameterNode, usedThru.ToString(CultureInfo.InvariantCulture), "used");
                AddParameterElement(ubThruParameterNode, ParametersData.GetLossThresholdValue(ubSplitter.ThruLoss), "maxUnbalancedSplitterLoss", Unit.dB.ToString());

                // Tap

                ubUniqueID = ParametersData.CreateUniqueRandomID();
                var ubTapParameterNode = GetParameterGroupNode(elementThresholdsGroupNode, "unbalancedSplitterThresholdGroup", ubUniqueID);

                unbalancedSplitterName = string.Empty;
                if (String.IsNullOrEmpty(ubSplitter.Tag))
                {
                    unbalancedSplitterName = FormatUnbalancedSplitterName(ubSplitter.Ratio, ubSplitter.SplitterRatio, false);
                }
                else
                {
                    unbalancedSplitterName = FormatEditedUnbalancedSplitterName(ubSplitter.Tag, ubSplitter.SplitterRatio, false);
                }

                AddParameterElement(ubTapParameterNode, unbalancedSplitterName, "name");

                // The tap side repeats the search with passThru false against the tap loss limit,
                // reusing the same variable for its result.
                usedThru = CheckThresholdsUsed(LinkElementType.UnbalancedSplitter, String.Empty, false, false, ubSplitter.Ratio, ubSplitter.SplitterRatio, ubSplitter.TapLoss.Applicable, false, linkElements, null, ubSplitter.Tag);
                used |= usedThru;
                AddParameterElement(ubTapParameterNode, usedThru.ToString(CultureInfo.InvariantCulture), "used");
                AddParameterElement(ubTapParameterNode, ParametersData.GetLossThresholdValue(ubSplitter.TapLoss), "maxUnbalancedSplitterLoss", Unit.dB.ToString());
            }

            // The summary flag is written only when at least one side was used; otherwise it is
            // left out rather than written as False.
            if (used)
            {
                AddParameterElement(elementThresholdsGroupNode, used.ToString(CultureInfo.InvariantCulture), "usedUnbalancedSplitterLossThreshold");
            }
        }
        
        /// <summary>
        /// Reflectance counterpart: the same thru and tap pairs in the same order, but every group
        /// shares one reflectance limit, and a null limit counts as applied.
        /// </summary>
        private void BuildUnbalancedSplitterReflectanceParameters(XmlNode elementThresholdsGroupNode, UnbalancedSplitterThresholdCollection unbalancedSplitterTypes, ThresholdValue unbalancedSplitterReflectanceValue, IEnumerable<LinkElement> linkElements)
        {
            if (unbalancedSplitterTypes == null || unbalancedSplitterTypes.Count == 0)
                return;

            var sortedUnbalancedSplitterList = unbalancedSplitterTypes.OrderByDescending(x => x.Ratio).ThenBy(x => x.Tag).ThenBy(x => x.SplitterRatio).ToList();
            foreach (var ubSplitter in sortedUnbalancedSplitterList)
            {
                // Thru

                string ubUniqueID = ParametersData.CreateUniqueRandomID();
                var ubThruReflectanceParameterNode = GetParameterGroupNode(elementThresholdsGroupNode, "unbalancedSplitterReflectanceThresholdsGroup", ubUniqueID);

                string unbalancedSplitterName = string.Empty;
                if (String.IsNullOrEmpty(ubSplitter.Tag))
                {
                    unbalancedSplitterName = FormatUnbalancedSplitterName(ubSplitter.Ratio, ubSplitter.SplitterRatio, true);
                }
                else
                {
                    unbalancedSplitterName = FormatEditedUnbalancedSplitterName(ubSplitter.Tag, ubSplitter.SplitterRatio, true);
                }

                AddParameterElement(ubThruReflectanceParameterNode, unbalancedSplitterName, "name");

                // No aggregate used flag is accumulated in this method, unlike the loss version.
                bool used = CheckThresholdsUsed(LinkElementType.UnbalancedSplitter, String.Empty, false, true, ubSplitter.Ratio, ubSplitter.SplitterRatio, (unbalancedSplitterReflectanceValue == null || unbalancedSplitterReflectanceValue.Applicable), false, linkElements, null, ubSplitter.Tag);
                AddParameterElement(ubThruReflectanceParameterNode, used.ToString(CultureInfo.InvariantCulture), "used");
                AddParameterElement(ubThruReflectanceParameterNode, ParametersData.GetReflectanceThresholdValue(unbalancedSplitterReflectanceValue), "maxUnbalancedSplitterReflectance", Unit.dB.ToString());

                // Tap

                ubUniqueID = ParametersData.CreateUniqueRandomID();
                var ubTapReflectanceParameterNode = GetParameterGroupNode(elementThresholdsGroupNode, "unbalancedSplitterReflectanceThresholdsGroup", ubUniqueID);

                unbalancedSplitterName = string.Empty;
                if (String.IsNullOrEmpty(ubSplitter.Tag))
                {
                    unbalancedSplitterName = FormatUnbalancedSplitterName(ubSplitter.Ratio, ubSplitter.SplitterRatio, false);
                }
                else
                {
                    unbalancedSplitterName = FormatEditedUnbalancedSplitterName(ubSplitter.Tag, ubSplitter.SplitterRatio, false);
                }

                AddParameterElement(ubTapReflectanceParameterNode, unbalancedSplitterName, "name");
                used = CheckThresholdsUsed(LinkElementType.UnbalancedSplitter, String.Empty, false, false, ubSplitter.Ratio, ubSplitter.SplitterRatio, (unbalancedSplitterReflectanceValue == null || unbalancedSplitterReflectanceValue.Applicable), false, linkElements, null, ubSplitter.Tag);
                AddParameterElement(ubTapReflectanceParameterNode, used.ToString(CultureInfo.InvariantCulture), "used");
                AddParameterElement(ubTapReflectanceParameterNode, ParametersData.GetReflectanceThresholdValue(unbalancedSplitterReflectanceValue), "maxUnbalancedSplitterReflectance", Unit.dB.ToString());
            }
        }

        /// <summary>
        /// One group per named unbalanced splitter limit, matched on type and custom name only;
        /// ratio, side and tag are not compared by the custom-name rule in ElementInLinkView.
        /// </summary>
        private void BuildCustomUnbalancedSplitterLossParameters(XmlNode elementThresholdsGroupNode, NamedThresholdCollection namedThresholds, IEnumerable<LinkElement> linkElements, bool dynamic, IEnumerable<LinkElement> expectedLinkElements)
        {
            if (namedThresholds == null || namedThresholds.Count == 0)
            {
                return;
            }

            bool used = false;

            foreach (NamedThreshold customThreshold in namedThresholds)
            {
                string uniqueID = ParametersData.CreateUniqueRandomID();
                var parameterNode = GetParameterGroupNode(elementThresholdsGroupNode, "customUnbalancedSplitterLossThresholdsGroup", uniqueID);
                AddParameterElement(parameterNode, ParametersData.GetCustomName(customThreshold), "name");

                // A name that is null or empty falls through to the unnamed rules of
                // ElementInLinkView instead of the custom-name rule.
                bool usedThreshold = CheckThresholdsUsed(LinkElementType.UnbalancedSplitter, customThreshold.Name, false, false, 0, 0, customThreshold.Value.Applicable, dynamic, linkElements, expectedLinkElements, String.Empty);
                used |= usedThreshold;
                AddParameterElement(parameterNode, usedThreshold.ToString(CultureInfo.InvariantCulture), "used");
                AddParameterElement(parameterNode, ParametersData.GetLossThresholdValue(customThreshold), "maxCustomUnbalancedSplitterLoss", Unit.dB.ToString());
            }

            // The aggregate flag is written only when some named limit was used, never as False.
            if (used)
            {
                AddParameterElement(elementThresholdsGroupNode, used.ToString(CultureInfo.InvariantCulture), "usedUnbalancedSplitterLossThreshold");
            }
        }

        /// <summary>
        /// Reflectance counterpart of the named unbalanced splitter loss builder; its aggregate
        /// flag is usedUnbalancedSplitterReflectanceThreshold.
        /// </summary>
        private void BuildCustomUnbalancedSplitterReflectanceParameters(XmlNode elementThresholdsGroupNode, NamedThresholdCollection namedThresholds, IEnumerable<LinkElement> linkElements, bool dynamic, IEnumerable<LinkElement> expectedLinkElements)
        {
            if (namedThresholds == null || namedThresholds.Count == 0)
            {
                return;
            }

            bool used = false;

            foreach (NamedThreshold customThreshold in namedThresholds)
            {
                string uniqueID = ParametersData.CreateUniqueRandomID();
                var parameterNode = GetParameterGroupNode(elementThresholdsGroupNode, "customUnbalancedSplitterReflectanceThresholdsGroup", uniqueID);
                AddParameterElement(parameterNode, ParametersData.GetCustomName(customThreshold), "name");

                // Unlike the connector reflectance builders, this check still considers the
                // dynamic flag and expected elements.
                bool usedThreshold = CheckThresholdsUsed(LinkElementType.UnbalancedSplitter, customThreshold.Name, false, false, 0, 0, customThreshold.Value.Applicable, dynamic, linkElements, expectedLinkElements, String.Empty);
                used |= usedThreshold;
                AddParameterElement(parameterNode, usedThreshold.ToString(CultureInfo.InvariantCulture), "used");
                AddParameterElement(parameterNode, ParametersData.GetReflectanceThresholdValue(customThreshold), "maxCustomUnbalancedSplitterReflectance", Unit.dB.ToString());
            }

            if (used)
            {
                AddParameterElement(elementThresholdsGroupNode, used.ToString(CultureInfo.InvariantCulture), "usedUnbalancedSplitterReflectanceThreshold");
            }
        }

        /// <summary>
        /// Named splice limits: each gets its own random-ID group and a per-name used flag, with no
        /// aggregate flag afterwards.
        /// </summary>
        private void BuildCustomSpliceLossParameters(XmlNode elementThresholdsGroupNode, NamedThresholdCollection namedThresholds, IEnumerable<LinkElement> linkElements, bool dynamic, IEnumerable<LinkElement> expectedLinkElements)
        {
            if (namedThresholds == null || namedThresholds.Count == 0)
            {
                return;
            }

            foreach (NamedThreshold customThreshold in namedThresholds)
            {
                string uniqueID = ParametersData.CreateUniqueRandomID();
                var parameterNode = GetParameterGroupNode(elementThresholdsGroupNode, "customSpliceLossThresholdsGroup", uniqueID);
                AddParameterElement(parameterNode, ParametersData.GetCustomName(customThreshold), "name");

                // Expected elements can match here when the budget lists a custom element of
                // splice type with the same name.
                bool used = CheckThresholdsUsed(LinkElementType.Splice, customThreshold.Name, false, false, 0, 0, customThreshold.Value.Applicable, dynamic, linkElements, expectedLinkElements, String.Empty);
                AddParameterElement(parameterNode, used.ToString(CultureInfo.InvariantCulture), "used");
                AddParameterElement(parameterNode, ParametersData.GetLossThresholdValue(customThreshold), "maxCustomSpliceLoss", Unit.dB.ToString());
            }
        }

        /// <summary>
        /// Named connector loss limits, same shape as the named splice builder.
        /// </summary>
        private void BuildCustomConnectorLossParameters(XmlNode elementThresholdsGroupNode, NamedThresholdCollection namedThresholds, IEnumerable<LinkElement> linkElements, bool dynamic, IEnumerable<LinkElement> expectedLinkElements)
        {
            if (namedThresholds == null || namedThresholds.Count == 0)
            {
                return;
            }

            foreach (NamedThreshold customThreshold in namedThresholds)
            {
                string uniqueID = ParametersData.CreateUniqueRandomID();
                var parameterNode = GetParameterGroupNode(elementThresholdsGroupNode, "customConnectorLossThresholdsGroup", uniqueID);
                AddParameterElement(parameterNode, ParametersData.GetCustomName(customThreshold), "name");

                bool used = CheckThresholdsUsed(LinkElementType.Connector, customThreshold.Name, false, false, 0, 0, customThreshold.Value.Applicable, dynamic, linkElements, expectedLinkElements, String.Empty);
                AddParameterElement(parameterNode, used.ToString(CultureInfo.InvariantCulture), "used");
                AddParameterElement(parameterNode, ParametersData.GetLossThresholdValue(customThreshold), "maxCustomConnectorLoss", Unit.dB.ToString());
            }
        }

        /// <summary>
        /// Named connector reflectance limits, checked against measured elements only.
        /// </summary>
        private void BuildCustomReflectanceParameters(XmlNode elementThresholdsGroupNode, NamedThresholdCollection namedThresholds, IEnumerable<LinkElement> linkElements)
        {
            if (namedThresholds == null || namedThresholds.Count == 0)
            {
                return;
            }

            foreach (NamedThreshold customThreshold in namedThresholds)
            {
                string uniqueID = ParametersData.CreateUniqueRandomID();
                var parameterNode = GetParameterGroupNode(elementThresholdsGroupNode, "customReflectanceThresholdsGroup", uniqueID);
                AddParameterElement(parameterNode, ParametersData.GetCustomName(customThreshold), "name");

                bool used = CheckThresholdsUsed(LinkElementType.Connector, customThreshold.Name, false, false, 0, 0, customThreshold.Value.Applicable, false, linkElements, null, String.Empty);
                AddParameterElement(parameterNode, used.ToString(CultureInfo.InvariantCulture), "used");
                AddParameterElement(parameterNode, ParametersData.GetReflectanceThresholdValue(customThreshold), "maxCustomReflectance", Unit.dB.ToString());
            }
        }

        /// <summary>
        /// First-connector loss counts as used when a measured element, or with the dynamic budget
        /// an expected one, has a physical event flagged SpanStart.
        /// </summary>
        private void BuildFirstConnectorLossParameters(XmlNode elementThresholdsGroupNode, ThresholdValue thresholdValue, IEnumerable<LinkElement> linkElements, bool dynamic, IEnumerable<LinkElement> expectedLinkElements)
        {
            if (thresholdValue == null)
            {
                return;
            }

            bool used = CheckFirstConnectorThresholdsUsed(thresholdValue.Applicable, dynamic, linkElements, expectedLinkElements);
            AddParameterElement(elementThresholdsGroupNode, used.ToString(CultureInfo.InvariantCulture), "usedFirstConnectorLossThreshold");
            AddParameterElement(elementThresholdsGroupNode, ParametersData.GetLossThresholdValue(thresholdValue), "maxFirstConnectorLoss", Unit.dB.ToString());
        }

        /// <summary>
        /// Last-connector loss follows the same rule with SpanEnd.
        /// </summary>
        private void BuildLastConnectorLossParameters(XmlNode elementThresholdsGroupNode, ThresholdValue thresholdValue, IEnumerable<LinkElement> linkElements, bool dynamic, IEnumerable<LinkElement> expectedLinkElements)
        {
            if (thresholdValue == null)
            {
                return;
            }

            bool used = CheckLastConnectorThresholdsUsed(thresholdValue.Applicable, dynamic, linkElements, expectedLinkElements);
            AddParameterElement(elementThresholdsGroupNode, used.ToString(CultureInfo.InvariantCulture), "usedLastConnectorLossThreshold");
            AddParameterElement(elementThresholdsGroupNode, ParametersData.GetLossThresholdValue(thresholdValue), "maxLastConnectorLoss", Unit.dB.ToString());
        }

        /// <summary>
        /// First-connector reflectance looks only at measured elements for a SpanStart event.
        /// </summary>
        private void BuildFirstConnectorReflectanceParameters(XmlNode elementThresholdsGroupNode, ThresholdValue thresholdValue, IEnumerable<LinkElement> linkElements)
        {
            if (thresholdValue == null)
            {
                return;
            }

            bool used = CheckFirstConnectorThresholdsUsed(thresholdValue.Applicable, false, linkElements, null);
            AddParameterElement(elementThresholdsGroupNode, used.ToString(CultureInfo.InvariantCulture), "usedFirstConnectorReflectanceThreshold");
            AddParameterElement(elementThresholdsGroupNode, ParametersData.GetReflectanceThresholdValue(thresholdValue), "maxFirstConnectorReflectance", Unit.dB.ToString());
        }

        /// <summary>
        /// Last-connector reflectance looks only at measured elements for a SpanEnd event.
        /// </summary>
        private void BuildLastConnectorReflectanceParameters(XmlNode elementThresholdsGroupNode, ThresholdValue thresholdValue, IEnumerable<LinkElement> linkElements)
        {
            if (thresholdValue == null)
            {
                return;
            }

            bool used = CheckLastConnectorThresholdsUsed(thresholdValue.Applicable, false, linkElements, null);
            AddParameterElement(elementThresholdsGroupNode, used.ToString(CultureInfo.InvariantCulture), "usedLastConnectorReflectanceThreshold");
            AddParameterElement(elementThresholdsGroupNode, ParametersData.GetReflectanceThresholdValue(thresholdValue), "maxLastConnectorReflectance", Unit.dB.ToString());
        }

        /// <summary>
        /// Named coupler loss limits; the aggregate usedCouplerLossThreshold is added only when one
        /// of them was used.
        /// </summary>
        private void BuildCustomCouplerLossParameters(XmlNode elementThresholdsGroupNode, NamedThresholdCollection namedThresholds, IEnumerable<LinkElement> linkElements, bool dynamic, IEnumerable<LinkElement> expectedLinkElements)
        {
            if (namedThresholds == null || namedThresholds.Count == 0)
            {
                return;
            }

            bool used = false;

            foreach (NamedThreshold customThreshold in namedThresholds)
            {
                string uniqueID = ParametersData.CreateUniqueRandomID();
                var parameterNode = GetParameterGroupNode(elementThresholdsGroupNode, "customCouplerLossThresholdsGroup", uniqueID);
                AddParameterElement(parameterNode, ParametersData.GetCustomName(customThreshold), "name");

                bool usedThreshold = CheckThresholdsUsed(LinkElementType.Coupler, customThreshold.Name, false, false, 0, 0, customThreshold.Value.Applicable, dynamic, linkElements, expectedLinkElements, String.Empty);
                used |= usedThreshold;
                AddParameterElement(parameterNode, usedThreshold.ToString(CultureInfo.InvariantCulture), "used");
                AddParameterElement(parameterNode, ParametersData.GetLossThresholdValue(customThreshold), "maxCustomCouplerLoss", Unit.dB.ToString());
            }

            if (used)
            {
                AddParameterElement(elementThresholdsGroupNode, used.ToString(CultureInfo.InvariantCulture), "usedCouplerLossThreshold");
            }
        }

        /// <summary>
        /// Named coupler reflectance limits, with the aggregate usedCouplerReflectanceThreshold
        /// under the same rule.
        /// </summary>
        private void BuildCustomCouplerReflectanceParameters(XmlNode elementThresholdsGroupNode, NamedThresholdCollection namedThresholds, IEnumerable<LinkElement> linkElements, bool dynamic, IEnumerable<LinkElement> expectedLinkElements)
        {
            if (namedThresholds == null || namedThresholds.Count == 0)
            {
                return;
            }

            bool used = false;

            foreach (NamedThreshold customThreshold in namedThresholds)
            {
                string uniqueID = ParametersData.CreateUniqueRandomID();
                var parameterNode = GetParameterGroupNode(elementThresholdsGroupNode, "customCouplerReflectanceThresholdsGroup", uniqueID);
                AddParameterElement(parameterNode, ParametersData.GetCustomName(customThreshold), "name");

                bool usedThreshold = CheckThresholdsUsed(LinkElementType.Coupler, customThreshold.Name, false, false, 0, 0, customThreshold.Value.Applicable, dynamic, linkElements, expectedLinkElements, String.Empty);
                used |= usedThreshold;
                AddParameterElement(parameterNode, usedThreshold.ToString(CultureInfo.InvariantCulture), "used");
                AddParameterElement(parameterNode, ParametersData.GetReflectanceThresholdValue(customThreshold), "maxCustomCouplerReflectance", Unit.dB.ToString());
            }

            if (used)
            {
                AddParameterElement(elementThresholdsGroupNode, used.ToString(CultureInfo.InvariantCulture), "usedCouplerReflectanceThreshold");
            }
        }

        /// <summary>
        /// Named splitter loss limits, with the aggregate usedSplitterLossThreshold under the same
        /// rule.
        /// </summary>
        private void BuildCustomSplitterLossParameters(XmlNode elementThresholdsGroupNode, NamedThresholdCollection namedThresholds, IEnumerable<LinkElement> linkElements, bool dynamic, IEnumerable<LinkElement> expectedLinkElements)
        {
            if (namedThresholds == null || namedThresholds.Count == 0)
            {
                return;
            }

            bool used = false;

            foreach (NamedThreshold customThreshold in namedThresholds)
            {
                string uniqueID = ParametersData.CreateUniqueRandomID();
                var parameterNode = GetParameterGroupNode(elementThresholdsGroupNode, "customSplitterLossThresholdsGroup", uniqueID);
                AddParameterElement(parameterNode, ParametersData.GetCustomName(customThreshold), "name");

                bool usedThreshold = CheckThresholdsUsed(LinkElementType.Splitter, customThreshold.Name, false, false, 0, 0, customThreshold.Value.Applicable, dynamic, linkElements, expectedLinkElements, String.Empty);
                used |= usedThreshold;
                AddParameterElement(parameterNode, usedThreshold.ToString(CultureInfo.InvariantCulture), "used");
                AddParameterElement(parameterNode, ParametersData.GetLossThresholdValue(customThreshold), "maxCustomSplitterLoss", Unit.dB.ToString());
            }

            if (used)
            {
                AddParameterElement(elementThresholdsGroupNode, used.ToString(CultureInfo.InvariantCulture), "usedSplitterLossThreshold");
            }
        }

        /// <summary>
        /// Named splitter reflectance limits; its aggregate flag is
        /// usedSplitterReflectanceThreshold.
        /// </summary>
        private void BuildCustomSplitterReflectanceParameters(XmlNode elementThresholdsGroupNode, NamedThresholdCollection namedThresholds, IEnumerable<LinkElement> linkElements, bool dynamic, IEnumerable<LinkElement> expectedLinkElements)
        {
            if (namedThresholds == null || namedThresholds.Count == 0)
            {
                return;
            }

            bool used = false;

            foreach (NamedThreshold customThreshold in namedThresholds)
            {
                string uniqueID = ParametersData.CreateUniqueRandomID();
                var parameterNode = GetParameterGroupNode(elementThresholdsGroupNode, "customSplitterReflectanceThresholdsGroup", uniqueID);
                AddParameterElement(parameterNode, ParametersData.GetCustomName(customThreshold), "name");

                bool usedThreshold = CheckThresholdsUsed(LinkElementType.Splitter, customThreshold.Name, false, false, 0, 0, customThreshold.Value.Applicable, dynamic, linkElements, expectedLinkElements, String.Empty);
                used |= usedThreshold;
                AddParameterElement(parameterNode, usedThreshold.ToString(CultureInfo.InvariantCulture), "used");
                AddParameterElement(parameterNode, ParametersData.GetReflectanceThresholdValue(customThreshold), "maxCustomSplitterReflectance", Unit.dB.ToString());
            }

            if (used)
            {
                AddParameterElement(elementThresholdsGroupNode, used.ToString(CultureInfo.InvariantCulture), "usedSplitterReflectanceThreshold");
            }
        }
        
        /// <summary>
        /// One group per standard splitter ratio; the ID is the formatted wavelength followed by
        /// the ratio, so it is deterministic rather than random.
        /// </summary>
        private void BuildSplitterParameters(XmlNode elementThresholdsGroupNode, SplitterThresholdCollection splitterThresholds, string wavelength, IEnumerable<LinkElement> linkElements, bool dynamic, IEnumerable<LinkElement> expectedLinkElements)
        {
            if (splitterThresholds == null || splitterThresholds.Count == 0)
            {
                return;
            }

            foreach (SplitterThreshold splitterThreshold in splitterThresholds)
            {
                var parameterNode = GetParameterGroupNode(elementThresholdsGroupNode, "elementSplitterThresholdsGroup", wavelength + splitterThreshold.Ratio.ToString(CultureInfo.InvariantCulture));
                AddParameterElement(parameterNode, ParametersData.GetSplitterRatio(splitterThreshold), "splitterRatio");

                // Matches unnamed splitters that are not 2xN and share the balanced ratio; the
                // unbalanced ratio argument 0 is not compared for standard splitters.
                bool used = CheckThresholdsUsed(LinkElementType.Splitter, String.Empty, false, false, 0, splitterThreshold.Ratio, splitterThreshold.Loss.Applicable, dynamic, linkElements, expectedLinkElements, String.Empty);
                AddParameterElement(parameterNode, used.ToString(CultureInfo.InvariantCulture), "used");
                AddParameterElement(parameterNode, ParametersData.GetLossThresholdValue(splitterThreshold), "maxSplitterLoss", Unit.dB.ToString());
            }
        }

        /// <summary>
        /// For 2xN splitters the ratio is appended twice to the ID, keeping it apart from the
        /// standard group of the same ratio: ratio 32 gives the wavelength text followed by 3232
        /// instead of 32.
        /// </summary>
        private void BuildSplitterTwoByNParameters(XmlNode elementThresholdsGroupNode, SplitterThresholdCollection splitterThresholds, string wavelength, IEnumerable<LinkElement> linkElements, bool dynamic, IEnumerable<LinkElement> expectedLinkElements)
        {
            if (splitterThresholds == null || splitterThresholds.Count == 0)
            {
                return;
            }

            foreach (SplitterThreshold splitterThreshold in splitterThresholds)
            {
                var parameterNode = GetParameterGroupNode(elementThresholdsGroupNode, "elementTwoByNSplitterThresholdsGroup", wavelength + splitterThreshold.Ratio.ToString(CultureInfo.InvariantCulture) + splitterThreshold.Ratio.ToString(CultureInfo.InvariantCulture));
                AddParameterElement(parameterNode, ParametersData.GetSplitterRatio(splitterThreshold), "splitterRatio");

                // The twoByNSplitter argument is true, so only elements flagged as 2xN with the
                // same ratio match.
                bool used = CheckThresholdsUsed(LinkElementType.Splitter, String.Empty, true, false, 0, splitterThreshold.Ratio, splitterThreshold.Loss.Applicable, dynamic, linkElements, expectedLinkElements, String.Empty);
                AddParameterElement(parameterNode, used.ToString(CultureInfo.InvariantCulture), "used");
                AddParameterElement(parameterNode, ParametersData.GetLossThresholdValue(splitterThreshold), "maxSplitterLoss", Unit.dB.ToString());
            }
        }

        /// <summary>
        /// True when the limit is applied and any measured element or sub-element matches, or when
        /// the dynamic budget is on and any expected element or sub-element matches; the first
        /// match ends the search. A null list is skipped.
        /// </summary>
        private static bool CheckThresholdsUsed(LinkElementType elementType, string customName, bool twoByNSplitter, bool passThru, float ratio, int splitterRatio, bool applied, bool dynamic, IEnumerable<LinkElement> linkElements, IEnumerable<LinkElement> expectedLinkElements, string tag)
        {
            if (applied && linkElements != null)
            {
                foreach (var element in linkElements)
                {
                    if (ElementInLinkView(elementType, customName, twoByNSplitter, passThru, ratio, splitterRatio, element, tag))
                        return true;

                    if (element.SubLinkElements != null)
                    {
                        foreach (var subElement in element.SubLinkElements)
                        {
                            if (ElementInLinkView(elementType, customName, twoByNSplitter, passThru, ratio, splitterRatio, subElement, tag))
                                return true;
                        }
                    }
                }
            }

            // Expected elements are searched whatever the applied flag says, so the dynamic budget
            // alone can mark a limit as used.
            if (dynamic && expectedLinkElements != null)
            {
                foreach (var element in expectedLinkElements)
                {
                    if (ElementInLinkView(elementType, customName, twoByNSplitter, passThru, ratio, splitterRatio, element, tag))
                        return true;

                    if (element.SubLinkElements != null)
                    {
                        foreach (var subElement in element.SubLinkElements)
                        {
                            if (ElementInLinkView(elementType, customName, twoByNSplitter, passThru, ratio, splitterRatio, subElement, tag))
                                return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Decides whether one element is judged by the described limit; the rules are tried in
        /// order and any single match returns True.
        /// </summary>
        private static bool ElementInLinkView(LinkElementType elementType, string customName, bool twoByNSplitter, bool passThru, float ratio, int splitterRatio, BaseLinkElement element, string tag)
        {
            // Rule 1: unnamed standard splitter with the same balanced ratio and the same 2xN
            // flag. Example: a limit for ratio 32 matches a 1x32 element but not a 2x32 one.
            if (String.IsNullOrEmpty(customName) && String.IsNullOrEmpty(element.CustomElementName) && 
                element.Type == LinkElementType.Splitter && element.Type == elementType && element.SplitterRatio == splitterRatio &&
                element.TwoByNSplitter == twoByNSplitter)
                return true;
            // Rule 2: a named limit matches an element of the same type and custom name, for
            // splices, connectors, couplers, splitters and unbalanced splitters.
            if (!String.IsNullOrEmpty(customName) && (element.Type == LinkElementType.Splice || element.Type == LinkElementType.Connector || element.Type == LinkElementType.Coupler || element.Type == LinkElementType.Splitter || element.Type == LinkElementType.UnbalancedSplitter))
            {
                if (element.Type == elementType && element.CustomElementName == customName)
                    return true;
            }
            // Rule 3: a tagged unbalanced splitter matches on tag, balanced ratio and thru or tap
            // side, ignoring the unbalanced ratio and custom names.
            if (!String.IsNullOrEmpty(tag) && element.Type == LinkElementType.UnbalancedSplitter && element.Type == elementType && element.Tag == tag && 
                element.SplitterRatio == splitterRatio && element.UnbalancedSplitterPassThru == passThru) // if tag is used, we do not really know if unbalanced or not
                return true;
            // Rule 4: unnamed unbalanced splitter with the same balanced ratio, the same
            // unbalanced ratio (exact float equality) and the same side.
            if (String.IsNullOrEmpty(customName) && String.IsNullOrEmpty(element.CustomElementName) && element.Type == LinkElementType.UnbalancedSplitter && element.Type == elementType && 
                element.SplitterRatio == splitterRatio && element.Ratio == ratio && element.UnbalancedSplitterPassThru == passThru)
                return true;
            // Rule 5: any other unnamed element whose type equals the limit's, such as a plain
            // splice or connector; an element with a custom name never matches an unnamed limit
            // here.
            if (String.IsNullOrEmpty(customName) && String.IsNullOrEmpty(element.CustomElementName) && element.Type == elementType && element.Type != LinkElementType.Splitter && element.Type != LinkElementType.UnbalancedSplitter)
                return true;
            return false;
        }

        /// <summary>
        /// Same two-pass search as CheckThresholdsUsed, but the criterion is a SpanStart flag on
        /// any physical event of an element that passes the status test; sub-elements are not
        /// searched.
        /// </summary>
        private static bool CheckFirstConnectorThresholdsUsed(bool applied, bool dynamic, IEnumerable<LinkElement> linkElements, IEnumerable<LinkElement> expectedLinkElements)
        {
            if (applied && linkElements != null)
            {
                foreach (var element in linkElements)
                {
                    // If we are not a common fiber link, we decide if we check on start or on end.
                    if ((element.Status & ~LinkElementStatus.None) != ~LinkElementStatus.None)
                    {
                        foreach (var physicalEvent in element.PhysicalEvents)
                        {
                            if ((physicalEvent.PhysicalEvent.Status & EventStatus.SpanStart) == EventStatus.SpanStart)
                                return true;
                        }
                    }
                }
            }

            // The expected elements built by GetExpectedLinkElements for the first connector carry
            // exactly such a SpanStart event.
            if (dynamic && expectedLinkElements != null)
            {
                foreach (var element in expectedLinkElements)
                {
                    // If we are not a common fiber link, we decide if we check on start or on end.
                    if ((element.Status & ~LinkElementStatus.None) != ~LinkElementStatus.None)
                    {
                        foreach (var physicalEvent in element.PhysicalEvents)
                        {
                            if ((physicalEvent.PhysicalEvent.Status & EventStatus.SpanStart) == EventStatus.SpanStart)
                                return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Mirror of the first-connector check, looking for SpanEnd instead of SpanStart.
        /// </summary>
        private static bool CheckLastConnectorThresholdsUsed(bool applied, bool dynamic, IEnumerable<LinkElement> linkElements, IEnumerable<LinkElement> expectedLinkElements)
        {
            if (applied && linkElements != null)
            {
                foreach (var element in linkElements)
                {
                    // If we are not a common fiber link, we decide if we check on start or on end.
                    if ((element.Status & ~LinkElementStatus.None) != ~LinkElementStatus.None)
                    {
                        foreach (var physicalEvent in element.PhysicalEvents)
                        {
                            if ((physicalEvent.PhysicalEvent.Status & EventStatus.SpanEnd) == EventStatus.SpanEnd)
                                return true;
                        }
                    }
                }
            }

            if (dynamic && expectedLinkElements != null)
            {
                foreach (var element in expectedLinkElements)
                {
                    // If we are not a common fiber link, we decide if we check on start or on end.
                    if ((element.Status & ~LinkElementStatus.None) != ~LinkElementStatus.None)
                    {
                        foreach (var physicalEvent in element.PhysicalEvents)
                        {
                            if ((physicalEvent.PhysicalEvent.Status & EventStatus.SpanEnd) == EventStatus.SpanEnd)
                                return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Measured elements only: True for the first splitter found at top or sub-element level,
        /// whatever its ratio or name; False when not applied or when the list is null.
        /// </summary>
        private static bool CheckSplitterUsed(bool applied, IEnumerable<LinkElement> linkElements)
        {
            if (!applied || linkElements == null)
                return false;

            foreach (var element in linkElements)
            {
                if (element.Type == LinkElementType.Splitter)
                    return true;

                if (element.SubLinkElements != null)
                {
                    foreach (var subElement in element.SubLinkElements)
                    {
                        if (subElement.Type == LinkElementType.Splitter)
                            return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Writes the result fields for one link element at one wavelength, taking loss,
        /// reflectance and direction from the physical event and statuses and diagnostics from the
        /// validator.
        /// </summary>
        protected void BuildElementResult(XmlNode testVariableResultNode, LinkElement element, OlmPhysicalEvent physicalEvent, ThresholdsValidator thresholdsValidator, LinkElementCollection linkElements, int index)
        {
            // In a bidirectional test the A-to-B measurement decides the trace type; a
            // multi-wavelength trace gets the exact wavelength text, other traces the standard
            // formatting.
            OlmMeasurement wavelengthUsedMeasurement = thresholdsValidator.BidirectionalMeasurement != null ? thresholdsValidator.BidirectionalMeasurement.MeasurementAB : thresholdsValidator.Measurement;
            string wavelength = String.Empty;

            if (wavelengthUsedMeasurement.OtdrTraceType == OtdrTraceType.MWM)
                wavelength = OtdrFormatter.CurrentFormatter.FormatExactWavelength(physicalEvent.Wavelength, false);
            else
                wavelength = Services.GetFormattedWavelength(physicalEvent.Wavelength);

            AddResultElement(testVariableResultNode, wavelength, "wavelength", Unit.m.ToString());
            // The element number comes from ResultsData, from the collection and the element's
            // index in it.
            AddResultElement(testVariableResultNode, ResultsData.GetElementNumber(linkElements, index), "elementNumber");
            // Position is tagged with the metadata's distance unit, like every position and length
            // in the results.
            AddResultElement(testVariableResultNode, ResultsData.GetElementPosition(element.Position), "position", Services.GetDistanceUnit(Metadata.DistanceUnit).ToString());
            AddResultElement(testVariableResultNode, ResultsData.GetElementType(element), "type");
            AddResultElement(testVariableResultNode, element.Changed.ToString(CultureInfo.InvariantCulture), "changed");
            AddResultElement(testVariableResultNode, element.Status.ToString(), "typeAdditionnalInfo");

            // Splitters add their balanced ratio with the 2xN flag; unbalanced splitters add the
            // balanced ratio, the unbalanced ratio and the thru or tap side.
            if (element.Type == LinkElementType.Splitter)
            {
                AddResultElement(testVariableResultNode, ResultsData.GetElementSplitterRatio(element.SplitterRatio, element.TwoByNSplitter), "splitterRatio");
            }
            else if (element.Type == LinkElementType.UnbalancedSplitter)
            {
                AddResultElement(testVariableResultNode, ResultsData.GetElementSplitterRatio(element.SplitterRatio, false), "splitterRatio");
                AddResultElement(testVariableResultNode, ResultsData.GetElementRatio(element.Ratio), "ratio");
                AddResultElement(testVariableResultNode, element.UnbalancedSplitterPassThru.ToString(CultureInfo.InvariantCulture), "unbalancedSplitterPassThru");
            }

            AddResultElement(testVariableResultNode, ResultsData.GetElementLossDirection(physicalEvent), "lossDirection");
            AddResultElement(testVariableResultNode, ResultsData.GetElementLoss(physicalEvent), "loss", Unit.dB.ToString(), ResultsData.GetElementLossComment(physicalEvent));
            // Loss and reflectance statuses pass null as sub-element, so they are judged for the
            // element itself.
            AddResultElement(testVariableResultNode, ResultsData.GetElementLossStatus(element, null, physicalEvent, thresholdsValidator), "lossStatus");
            AddResultElement(testVariableResultNode, ResultsData.GetElementReflectance(physicalEvent), "reflectance", Unit.dB.ToString(), ResultsData.GetElementReflectanceComment(physicalEvent));
            AddResultElement(testVariableResultNode, ResultsData.GetElementReflectanceStatus(element, null, physicalEvent, thresholdsValidator), "reflectanceStatus");
            // Cumulative loss is derived from the whole collection up to this event.
            AddResultElement(testVariableResultNode, ResultsData.GetElementAccumulatedLoss(linkElements, physicalEvent), "cumulativeLoss", Unit.dB.ToString());

            // Optional fields (tag, direction, diagnostic, custom name) are written only when
            // present, so absent ones leave no empty result element.
            if (!String.IsNullOrEmpty(element.Tag))
            {
                AddResultElement(testVariableResultNode, element.Tag, "tag");
            }
            
            // Direction is added only when the first OLM data entry has a bidirectional result.
            if (OlmDataList[0].HasBidirResult)
            {
                AddResultElement(testVariableResultNode, ResultsData.GetBidirectionalDirection(physicalEvent), "elementDirection");
            }

            // The diagnostic text is stored as one result value when it is not empty.
            string htmlDiagnostic = ResultsData.GetElementDiagnostics(element, null, thresholdsValidator);

            if (!String.IsNullOrEmpty(htmlDiagnostic))
            {
                AddResultElement(testVariableResultNode, htmlDiagnostic, "diagnostic");
            }

            if (!String.IsNullOrEmpty(element.CustomElementName))
            {
                AddResultElement(testVariableResultNode, element.CustomElementName, "customElementName");
            }
        }

        /// <summary>
        /// Sub-element counterpart: position is the sub-element's and groupPosition the parent's;
        /// there is no element number or cumulative loss.
        /// </summary>
        protected void BuildSubElementResult(XmlNode testVariableResultNode, LinkElement element, SubLinkElement subElement, OlmPhysicalEvent physicalEvent, ThresholdsValidator thresholdsValidator)
        {
            OlmMeasurement wavelengthUsedMeasurement = thresholdsValidator.BidirectionalMeasurement != null ? thresholdsValidator.BidirectionalMeasurement.MeasurementAB : thresholdsValidator.Measurement;
            string wavelength = String.Empty;

            if (wavelengthUsedMeasurement.OtdrTraceType == OtdrTraceType.MWM)
                wavelength = OtdrFormatter.CurrentFormatter.FormatExactWavelength(physicalEvent.Wavelength, false);
            else
                wavelength = Services.GetFormattedWavelength(physicalEvent.Wavelength);

            AddResultElement(testVariableResultNode, wavelength, "wavelength", Unit.m.ToString());
            AddResultElement(testVariableResultNode, ResultsData.GetElementPosition(subElement.Position), "position", Services.GetDistanceUnit(Metadata.DistanceUnit).ToString());
            AddResultElement(testVariableResultNode, ResultsData.GetElementPosition(element.Position), "groupPosition", Services.GetDistanceUnit(Metadata.DistanceUnit).ToString());
            AddResultElement(testVariableResultNode, subElement.Type.ToString(), "type");
            AddResultElement(testVariableResultNode, subElement.Changed.ToString(CultureInfo.InvariantCulture), "changed");
            AddResultElement(testVariableResultNode, subElement.Status.ToString(), "typeAdditionnalInfo");

            // The splitter ratio is written when the parent element is a splitter, using the
            // sub-element's ratio and 2xN flag; an unbalanced sub-element writes its own ratio
            // fields.
            if (element.Type == LinkElementType.Splitter)
            {
                AddResultElement(testVariableResultNode, ResultsData.GetElementSplitterRatio(subElement.SplitterRatio, subElement.TwoByNSplitter), "splitterRatio");
            }

            if (subElement.Type == LinkElementType.UnbalancedSplitter)
            {
                AddResultElement(testVariableResultNode, ResultsData.GetElementSplitterRatio(subElement.SplitterRatio, false), "splitterRatio");
                AddResultElement(testVariableResultNode, ResultsData.GetElementRatio(subElement.Ratio), "ratio");
                AddResultElement(testVariableResultNode, subElement.UnbalancedSplitterPassThru.ToString(CultureInfo.InvariantCulture), "unbalancedSplitterPassThru");
            }

            AddResultElement(testVariableResultNode, ResultsData.GetElementLossDirection(physicalEvent), "lossDirection");
            AddResultElement(testVariableResultNode, ResultsData.GetElementLoss(physicalEvent), "loss", Unit.dB.ToString(), ResultsData.GetElementLossComment(physicalEvent));
            // Statuses receive both the parent element and the sub-element.
            AddResultElement(testVariableResultNode, ResultsData.GetElementLossStatus(element, subElement, physicalEvent, thresholdsValidator), "lossStatus");
            AddResultElement(testVariableResultNode, ResultsData.GetElementReflectance(physicalEvent), "reflectance", Unit.dB.ToString(), ResultsData.GetElementReflectanceComment(physicalEvent));
            AddResultElement(testVariableResultNode, ResultsData.GetElementReflectanceStatus(element, subElement, physicalEvent, thresholdsValidator), "reflectanceStatus");

            // Direction is written for every sub-element, without the bidirectional check used for
            // elements.
            AddResultElement(testVariableResultNode, ResultsData.GetBidirectionalDirection(physicalEvent), "elementDirection");

            if (!String.IsNullOrEmpty(subElement.Tag))
            {
                AddResultElement(testVariableResultNode, subElement.Tag, "tag");
            }
                        
            string htmlDiagnostic = ResultsData.GetElementDiagnostics(element, subElement, thresholdsValidator);
            
            if (!String.IsNullOrEmpty(htmlDiagnostic))
            {
                AddResultElement(testVariableResultNode, htmlDiagnostic, "diagnostic");
            }
            
            if (!String.IsNullOrEmpty(subElement.CustomElementName))
            {
                AddResultElement(testVariableResultNode, subElement.CustomElementName, "customElementName");
            }
        }

        /// <summary>
        /// Writes a sectionDetails result for the fiber section ending at this event; nothing is
        /// written when the event has no visible previous section.
        /// </summary>
        protected void BuildSectionResult(XmlNode testVariableResultsNode, LinkElement element, OlmPhysicalEvent physicalEvent, ThresholdsValidator thresholdsValidator, LinkElementCollection linkElements, int elementIndex, double length)
        {
            if (physicalEvent.PreviousFiberSectionVisible == null)
                return;

            // The group ID is the ElementGroupId entry for this integer wavelength; the Dictionary
            // indexer throws KeyNotFoundException when there is none. The element index becomes
            // the elementId attribute.
            var testVariableResultNode = GetVariableResultGroupElementNode(testVariableResultsNode, "sectionDetails", ElementGroupId[Services.GetFormattedIntWavelength(physicalEvent.Wavelength)].ToString(CultureInfo.InvariantCulture), elementIndex.ToString(CultureInfo.InvariantCulture));

            OlmMeasurement wavelengthUsedMeasurement = thresholdsValidator.BidirectionalMeasurement != null ? thresholdsValidator.BidirectionalMeasurement.MeasurementAB : thresholdsValidator.Measurement;
            string wavelength = String.Empty;

            if (wavelengthUsedMeasurement.OtdrTraceType == OtdrTraceType.MWM)
                wavelength = OtdrFormatter.CurrentFormatter.FormatExactWavelength(physicalEvent.Wavelength, false);
            else
                wavelength = Services.GetFormattedWavelength(physicalEvent.Wavelength);

            AddResultElement(testVariableResultNode, wavelength, "wavelength", Unit.m.ToString());
            // positionEnd is the section's own position, while length comes from the caller rather
            // than from the section.
            AddResultElement(testVariableResultNode, ResultsData.GetElementPosition(physicalEvent.PreviousFiberSectionVisible.Position), "positionEnd", Services.GetDistanceUnit(Metadata.DistanceUnit).ToString());
            AddResultElement(testVariableResultNode, ResultsData.GetElementPosition(length), "length", Services.GetDistanceUnit(Metadata.DistanceUnit).ToString());
            AddResultElement(testVariableResultNode, ResultsData.GetElementLoss(physicalEvent.PreviousFiberSectionVisible.Loss), "loss", Unit.dB.ToString());
            AddResultElement(testVariableResultNode, ResultsData.GetElementAttenuation(physicalEvent.PreviousFiberSectionVisible.Attenuation), "attenuation", Unit.dB.ToString());
            // The attenuation status is judged by the validator for this element and event.
            AddResultElement(testVariableResultNode, ResultsData.GetElementAttenuationStatus(element, physicalEvent, thresholdsValidator), "attenuationStatus");
            AddResultElement(testVariableResultNode, ResultsData.GetSectionAccumulatedLoss(linkElements, physicalEvent), "cumulativeLoss", Unit.dB.ToString());
        }

        /// <summary>
        /// Tells whether the threshold's wavelength and fiber type are among those tested.
        /// Automatic fiber type is resolved from the first wavelength: single-mode gives Monomode,
        /// otherwise Multimode; with an empty list or a NaN first wavelength it stays Automatic and
        /// then matches only an Automatic threshold.
        /// </summary>
        protected static bool IsWavelengthFiberTypeUsed(IEnumerable<double> wavelengthUsed, FiberTypes fiberTypes, BasicThreshold threshold)
        {
            if (fiberTypes == FiberTypes.Automatic)
            {
                if (wavelengthUsed.Any() && !Double.IsNaN(wavelengthUsed.First()))
                {
                    fiberTypes = Otdr.Helper.Wavelength.IsSingleMode(wavelengthUsed.First()) ? FiberTypes.Monomode : FiberTypes.Multimode;                    
                }
            }

            foreach (var wavelength in wavelengthUsed)
            {
                // The 1E-18 tolerance is much smaller than any realistic wavelength difference, so
                // the values must in practice be equal.
                if (Math.Abs(threshold.Wavelength - wavelength) < 1E-18 && threshold.FiberTypes == fiberTypes)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Writes the PON status from the first PM measure, then one pmDetails group per measure
        /// keyed by its first reading's wavelength. Null or empty input writes nothing.
        /// </summary>
        protected void BuildOpmResults(XmlNode testVariableResultsNode, PMMeasureCollection pmMeasures)
        {
            if (pmMeasures == null || pmMeasures.Count <= 0)
                return;

            BuildVariablePonStatus(testVariableResultsNode, pmMeasures.FindByIndex(0));

            foreach (var pmMeasure in pmMeasures)
            {
                // Measures with no readings or a null first reading are skipped, because
                // BuildOpmResult reads Measures[0] throughout.
                if (pmMeasure.Measures.Count == 0 || pmMeasure.Measures[0] == null)
                    continue;

                var testVariableResultNode = GetVariableResultGroupNode(testVariableResultsNode, "pmDetails", Services.GetFormattedWavelength(pmMeasure.Measures[0].Wavelength));
                BuildOpmResult(testVariableResultNode, pmMeasure);
            }
        }

        /// <summary>
        /// Writes one PM measure: wavelength, minimum and maximum power limits, PON name, absolute
        /// power and its status. Every value is taken from Measures[0], so the caller must skip
        /// measures without readings.
        /// </summary>
        protected void BuildOpmResult(XmlNode testVariableResultNode, Ralsanex.Kernos.Optical.PMMeasure opm)
        {
            AddResultElement(testVariableResultNode, Services.GetFormattedWavelength(opm.Measures[0].Wavelength), "wavelength", Unit.m.ToString());

            bool applyThreshold = false;
            
            // Applicability comes from threshold elements at the reading's wavelength; when
            // several match the last one wins, and with none the flag stays False and no limit
            // value is written.
            if (opm.Thresholds != null && opm.Thresholds.Elements.Count > 0)
                foreach (var threshold in opm.Thresholds.Elements)
                    if (Math.Abs(threshold.Wavelength - opm.Measures[0].Wavelength) < 1E-18)
                        applyThreshold = threshold.MinimumPower.Applicable;

            AddResultElement(testVariableResultNode, applyThreshold.ToString(CultureInfo.InvariantCulture), "applyMinPowerThreshold");
            
            if (applyThreshold)
            {
                AddResultElement(testVariableResultNode, GetMinPowerThreshold(opm.Thresholds, opm.Measures[0].Wavelength), "minPowerThreshold", Unit.dBm.ToString());
            }

            // Reset before the same search is repeated for the maximum power limit.
            applyThreshold = false;
            
            if (opm.Thresholds != null && opm.Thresholds.Elements.Count > 0)
                foreach (var threshold in opm.Thresholds.Elements)
                    if (Math.Abs(threshold.Wavelength - opm.Measures[0].Wavelength) < 1E-18)
                        applyThreshold = threshold.MaximumPower.Applicable;

            AddResultElement(testVariableResultNode, applyThreshold.ToString(CultureInfo.InvariantCulture), "applyMaxPowerThreshold");
            
            if (applyThreshold)
            {
                AddResultElement(testVariableResultNode, GetMaxPowerThreshold(opm.Thresholds, opm.Measures[0].Wavelength), "maxPowerThreshold", Unit.dBm.ToString());
            }

            //Add PON name to the test variables for this wavelength.
            AddResultElement(testVariableResultNode, ResultsData.GetPonName(opm), "ponName");

            // The value is empty for infinite or NaN power, while the report text from
            // GetFormattedPowerForReport formats the power regardless.
            AddResultElement(testVariableResultNode, GetFormattedPower(opm), "powerAbsolute", Unit.dBm.ToString(), GetFormattedPowerForReport(opm));            
            AddResultElement(testVariableResultNode, GetPowerStatus(opm), "powerAbsoluteStatus");
        }

        internal static string GetPowerStatus(PMMeasure pmMeasure)
        {
            // The combined state is turned into status text by Services.GetStatus.
            MeasureState powerMeasureState = GetPowerMeasureState(pmMeasure);
            return Services.GetStatus(powerMeasureState);
        }

        /// <summary>
        /// Pass without thresholds; otherwise Fail if either bound fails, else Warning if either
        /// warns, else Pass. Example: minimum Warning with maximum Fail gives Fail.
        /// </summary>
        internal static MeasureState GetPowerMeasureState(PMMeasure pmMeasure)
        {
            if (pmMeasure.Thresholds != null)
            {
                // The validator is built from the threshold elements, the first reading's
                // wavelength and the detector type.
                var validator = new PMThresholdsValidator(pmMeasure.Thresholds.Elements, pmMeasure.Measures[0].Wavelength, pmMeasure.DetectorType);

                var statusMaximumPower = validator.ValidateMaximumPower(pmMeasure.Measures[0].Power);
                var statusMinimumPower = validator.ValidateMinimumPower(pmMeasure.Measures[0].Power);

                if (statusMinimumPower == MeasureState.Fail || statusMaximumPower == MeasureState.Fail)
                    return MeasureState.Fail;
                if (statusMinimumPower == MeasureState.Warning || statusMaximumPower == MeasureState.Warning)
                    return MeasureState.Warning;
            }

            return MeasureState.Pass;
        }

        /// <summary>
        /// Writes ponStatus as the text True or False from ResultsData.IsMeasurePon.
        /// </summary>
        private void BuildVariablePonStatus(XmlNode testResultNode, Ralsanex.Kernos.Optical.PMMeasure pmMeasure)
        {
            bool ponStatus = ResultsData.IsMeasurePon(pmMeasure);

            if (ponStatus)
                AddResultElement(testResultNode, ponStatus.ToString(), "ponStatus");
            else
                AddResultElement(testResultNode, ponStatus.ToString(), "ponStatus");
        }

        protected string GetFormattedThresholdPower(double powerValue)
        {
            return pmFormatter.FormatThresholdPower(powerValue);
        }

        /// <summary>
        /// Returns an empty string for infinite or NaN corrected power, so the value field never
        /// holds such a number.
        /// </summary>
        protected string GetFormattedPower(Ralsanex.Kernos.Optical.PMMeasure pmMeasure)
        {
            if (!Double.IsInfinity(pmMeasure.Measures[0].Power.CorrectedValue) && !Double.IsNaN(pmMeasure.Measures[0].Power.CorrectedValue))
                return pmFormatter.FormatPower(pmMeasure.Measures[0].Power, pmMeasure.DetectorType);

            return String.Empty;
        }

        /// <summary>
        /// Formats the power without the infinity and NaN check of GetFormattedPower.
        /// </summary>
        protected string GetFormattedPowerForReport(Ralsanex.Kernos.Optical.PMMeasure pmMeasure)
        {
            return pmFormatter.FormatPower(pmMeasure.Measures[0].Power, pmMeasure.DetectorType);
        }

        /// <summary>
        /// Returns the Fail value of the first threshold element at this wavelength, formatted as a
        /// threshold power; empty when none matches or thresholds are null.
        /// </summary>
        protected string GetMaxPowerThreshold(BasicPMThresholdGroup thresholds, double wavelength)
        {
            if (thresholds != null && thresholds.Elements.Count > 0)
                foreach (var threshold in thresholds.Elements)
                    if (Math.Abs(threshold.Wavelength - wavelength) < 1E-18)
                        return GetFormattedThresholdPower(threshold.MaximumPower.Fail);

            return String.Empty;
        }

        /// <summary>
        /// Same lookup as GetMaxPowerThreshold for the minimum power limit.
        /// </summary>
        protected string GetMinPowerThreshold(BasicPMThresholdGroup thresholds, double wavelength)
        {
            if (thresholds != null && thresholds.Elements.Count > 0)
                foreach (var threshold in thresholds.Elements)
                    if (Math.Abs(threshold.Wavelength - wavelength) < 1E-18)
                        return GetFormattedThresholdPower(threshold.MinimumPower.Fail);

            return String.Empty;
        }

        /// <summary>
        /// Creates a variable-result element under the parent with name and group-id attributes and
        /// returns it for the caller to fill.
        /// </summary>
        protected XmlNode GetVariableResultGroupNode(XmlNode parentNode, String nameValue, String idValue)
        {
            XmlElement element = Document.CreateElement("variable-result");
            parentNode.AppendChild(element);

            XmlAttribute nameAttribute = Document.CreateAttribute("name");
            nameAttribute.Value = nameValue;
            element.Attributes.Append(nameAttribute);
            XmlAttribute idAttribute = Document.CreateAttribute("group-id");
            idAttribute.Value = idValue;
            element.Attributes.Append(idAttribute);

            return element;
        }

        /// <summary>
        /// Same element with an elementId attribute added, for results tied to one element of a
        /// group.
        /// </summary>
        protected XmlNode GetVariableResultGroupElementNode(XmlNode parentNode, String nameValue, String idValue, String elementIdValue)
        {
            XmlElement element = Document.CreateElement("variable-result");
            parentNode.AppendChild(element);

            XmlAttribute nameAttribute = Document.CreateAttribute("name");
            nameAttribute.Value = nameValue;
            element.Attributes.Append(nameAttribute);
            XmlAttribute idAttribute = Document.CreateAttribute("group-id");
            idAttribute.Value = idValue;
            element.Attributes.Append(idAttribute);
            XmlAttribute elementIdAttribute = Document.CreateAttribute("elementId");
            elementIdAttribute.Value = elementIdValue;
            element.Attributes.Append(elementIdAttribute);

            return element;
        }

        /// <summary>
        /// Adds subElementId as well, for results tied to a sub-element.
        /// </summary>
        protected XmlNode GetVariableResultGroupNode(XmlNode parentNode, String nameValue, String idValue, String elementIdValue, String subElementIdValue)
        {
            XmlElement element = Document.CreateElement("variable-result");
            parentNode.AppendChild(element);

            XmlAttribute nameAttribute = Document.CreateAttribute("name");
            nameAttribute.Value = nameValue;
            element.Attributes.Append(nameAttribute);
            XmlAttribute idAttribute = Document.CreateAttribute("group-id");
            idAttribute.Value = idValue;
            element.Attributes.Append(idAttribute);
            XmlAttribute elementIdAttribute = Document.CreateAttribute("elementId");
            elementIdAttribute.Value = elementIdValue;
            element.Attributes.Append(elementIdAttribute);
            XmlAttribute subElementIdAttribute = Document.CreateAttribute("subElementId");
            subElementIdAttribute.Value = subElementIdValue;
            element.Attributes.Append(subElementIdAttribute);

            return element;
        }

        /// <summary>
        /// Builds the display name of an untagged unbalanced splitter. A ratio that rounds to 0
        /// percent or less yields the standard splitter label plus 1:N, whichever side is asked
        /// for.
        /// </summary>
        string FormatUnbalancedSplitterName(float unbalancedRatio, int balancedRatio, bool isThru)
        {
            int unbalanced = (int)Math.Round((unbalancedRatio * 100f));
            if (unbalanced > 0)
            {
                int balanced = 100 - unbalanced;

                // Example: ratio 0.3 with balanced ratio 8 gives 30/70 then 1:8, followed by the
                // thru or tap label.
                string progression = string.Format("{0}/{1} ", unbalanced, balanced);
                string ratio = string.Format("1:{0} ", balancedRatio);
                return progression + ratio + (isThru ? Ralsanex.Otdr.Globalization.Properties.Resources.UNBALANCED_SPLITTER_THRU : Ralsanex.Otdr.Globalization.Properties.Resources.UNBALANCED_SPLITTER_TAP);
            }
            return Ralsanex.Otdr.Globalization.Properties.Resources.STANDARD_SPLITTER + string.Format(" 1:{0}", balancedRatio);
        }

        /// <summary>
        /// Tagged splitters: the tag, then 1:N between spaces, then the thru or tap label; tag X
        /// with 16 gives X 1:16 followed by the label.
        /// </summary>
        string FormatEditedUnbalancedSplitterName(string editedName, int balancedRatio, bool isThru)
        {
            string ratio = string.Format(" 1:{0} ", balancedRatio);
            return editedName + ratio + (isThru ? Ralsanex.Otdr.Globalization.Properties.Resources.UNBALANCED_SPLITTER_THRU : Ralsanex.Otdr.Globalization.Properties.Resources.UNBALANCED_SPLITTER_TAP);
        }

        #endregion
    }
}
