/*
 * Holds a summary of one OLM test configuration: its ID, file timestamp, editability, measurement
 * type, fiber type, connector and splice counts, threshold standards, port, wavelengths and
 * splitters. UpdateMetaData fills these fields from an OlmMeasurement, deriving the port from the
 * first wavelength and the live-fiber setting. UpdateMetaDataStatus records the file's write time
 * and editability. GetObjectData writes each field under a named key and the protected constructor
 * reads them back in the same order. Clone returns a copy whose standard list and wavelength list
 * are separate from the source's.
 */
namespace Ralsanex.Catalog.Olm.Models.TestConfiguration
{
    using Ralsanex.Kernos;
    using Ralsanex.Olm;
    using Ralsanex.Otdr;
    using Ralsanex.Otdr.Helper;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable]
    public class OlmTestConfigurationMetadata : ISerializableInfo, ICloneable
    {
        /// <summary>
        /// Initialized here rather than in a constructor, so the deserializing constructor also
        /// starts with an empty list.
        /// </summary>
        private List<string> metadataListOfSelectedStandard = new List<string>();

        public OlmTestConfigurationMetadata()
        {
            MetadataSplitterRatioList = new List<int>();
            MetadataWavelengths = new List<double>();
        }

        public string MetadataID { get; set; }

        public long MetadataLastModifiedTicks { get; set; }

        /// <summary>
        /// Excluded from XML serialization, but still written and read through ISerializableInfo.
        /// </summary>
        [XmlIgnore]
        public bool MetadataLastReadOnlyStatus { get; private set; }

        public string MetadataMeasurementType { get; set; }

        public string MetadataRootTestName { get; set; }

        public FiberTypes MetadataFiberType { get; set; }

        public int MetadataNumberOfConnectors { get; set; }

        public int MetadataNumberOfSplices { get; set; }

        public int MetadataNumberOfUnbalancedSplitters { get; set; }

        public bool MetadataCustomThresholdEnabled { get; set; }

        public List<string> MetadataListOfSelectedStandard
        {
            get { return this.metadataListOfSelectedStandard; }
        }

        public bool MetadataLossBudgetApplicable { get; set; }

        public bool MetadataIsTwoByNSplitter { get; set; }

        public List<int> MetadataSplitterRatioList { get; set; }

        public OtdrTraceType MetadataOtdrTraceType { get; set; }

        public bool MetadataEditable { get; set; }

        public Port MetadataPort { get; set; }

        public List<double> MetadataWavelengths { get; set; }

        public bool MetaDataHasCustomIdentifiers { get; set; }

        public bool MetaDataHasCustomUnbalancedSplitters { get; set; }

        /// <summary>
        /// Reads fields in order until a key is missing. Fields read before the failure keep their
        /// values and later ones keep defaults, and the wavelength and splitter lists stay null
        /// because this constructor does not set them. A failure always leaves
        /// MetadataLastModifiedTicks at -1.
        /// </summary>
        protected OlmTestConfigurationMetadata(
            ISerializationInfo info,
            StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            try
            {
                MetadataID = info.GetString("MetadataID");
                MetadataLastModifiedTicks = info.GetInt64("MetadataLastModifiedTicks");
                MetadataLastReadOnlyStatus = info.GetBoolean("MetadataLastReadOnlyStatus");
                MetadataMeasurementType = info.GetString("MetadataMeasurementType");
                MetadataRootTestName = info.GetString("MetadataRootTestName");
                // Fiber type is stored as a long and cast back; it must stay paired with the long
                // cast in GetObjectData.
                MetadataFiberType = (FiberTypes)info.GetInt64("MetadataFiberType");
                MetadataNumberOfConnectors = info.GetInt32("MetadataNumberOfConnectors");
                MetadataNumberOfSplices = info.GetInt32("MetadataNumberOfSplices");
                MetadataCustomThresholdEnabled = info.GetBoolean("MetadataCustomThresholdEnabled");
                metadataListOfSelectedStandard = ((string[])info.GetValue("MetadataListOfSelectedStandard", typeof(string[]))).ToList();
                MetadataLossBudgetApplicable = info.GetBoolean("MetadataLossBudgetApplicable");
                // The key "MetadataIsTwoByN" differs from the property name and must match the one
                // used in GetObjectData.
                MetadataIsTwoByNSplitter = info.GetBoolean("MetadataIsTwoByN");
                MetadataEditable = info.GetBoolean("MetadataEditable");
                MetadataPort = (Port)info.GetInt32("MetadataPort");
                MetadataWavelengths = ((double[])info.GetValue("MetadataWavelengths", typeof(double[]))).ToList();
                MetaDataHasCustomIdentifiers = info.GetBoolean("MetaDataHasCustomIdentifiers");
                MetadataSplitterRatioList = ((int[])info.GetValue("MetadataSplitterRatioList", typeof(int[]))).ToList();
                MetadataOtdrTraceType = (OtdrTraceType)info.GetInt32("MetadataOtdrTraceType");
                MetadataNumberOfUnbalancedSplitters = info.GetInt32("MetadataNumberOfUnbalancedSplitters");
                MetaDataHasCustomUnbalancedSplitters = info.GetBoolean("MetaDataHasCustomUnbalancedSplitters");
            }
            catch (SerializationException)
            {
                // Special case for changelog backward compatibility (BR8106)
                this.MetadataLastModifiedTicks = -1;
            }
        }

        public virtual void GetObjectData(
            ISerializationInfo info,
            StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("MetadataID", MetadataID);
            info.AddValue("MetadataLastModifiedTicks", MetadataLastModifiedTicks);
            info.AddValue("MetadataLastReadOnlyStatus", MetadataLastReadOnlyStatus);
            info.AddValue("MetadataMeasurementType", MetadataMeasurementType);
            info.AddValue("MetadataRootTestName", MetadataRootTestName);
            info.AddValue("MetadataFiberType", (long)MetadataFiberType);
            info.AddValue("MetadataNumberOfConnectors", MetadataNumberOfConnectors);
            info.AddValue("MetadataNumberOfSplices", MetadataNumberOfSplices);
            info.AddValue("MetadataCustomThresholdEnabled", MetadataCustomThresholdEnabled);
            info.AddValue("MetadataListOfSelectedStandard", MetadataListOfSelectedStandard.ToArray());
            info.AddValue("MetadataLossBudgetApplicable", MetadataLossBudgetApplicable);
            info.AddValue("MetadataIsTwoByN", MetadataIsTwoByNSplitter);
            info.AddValue("MetadataEditable", MetadataEditable);
            info.AddValue("MetadataPort", (int)MetadataPort);
            info.AddValue("MetadataWavelengths", MetadataWavelengths.ToArray());
            info.AddValue("MetaDataHasCustomIdentifiers", MetaDataHasCustomIdentifiers);
            info.AddValue("MetadataSplitterRatioList", MetadataSplitterRatioList.ToArray());
            info.AddValue("MetadataOtdrTraceType", (int)MetadataOtdrTraceType);
            info.AddValue("MetadataNumberOfUnbalancedSplitters", this.MetadataNumberOfUnbalancedSplitters);
            info.AddValue("MetaDataHasCustomUnbalancedSplitters", this.MetaDataHasCustomUnbalancedSplitters);
        }

        public void UpdateMetaDataStatus(string pathWithFileNameExtention)
        {
            // GetLastWriteTime returns local time, and ToFileTimeUtc converts it to a UTC file
            // time in 100-nanosecond ticks.
            MetadataLastModifiedTicks = File.GetLastWriteTime(pathWithFileNameExtention).ToFileTimeUtc();
            // The editability result, computed with the from-measurement flag false, is what gets
            // stored as the read-only status.
            MetadataLastReadOnlyStatus = ConfigAllowedPermission.IsConfigurationEditable(pathWithFileNameExtention, false);
        }

        public void UpdateMetaData(OlmMeasurement olmMeasurement, bool isFromMeasurement)
        {
            var thresholds = olmMeasurement.Thresholds;
            this.MetadataMeasurementType = olmMeasurement.MeasurementType;
            this.MetadataRootTestName = olmMeasurement.RootTestName;
            // Fiber type comes from the first OTDR parameter set only, and is Unknown when there
            // are none.
            this.MetadataFiberType = olmMeasurement.OtdrParameters.Count > 0 ? olmMeasurement.OtdrParameters[0].FirstPhysicalFiberCharacteristics.FiberTypes : FiberTypes.Unknown;
            this.MetadataNumberOfConnectors = olmMeasurement.NumberOfConnectorsUsedForMaximumLinkLoss;
            this.MetadataNumberOfSplices = olmMeasurement.NumberOfSplicesUsedForMaximumLinkLoss;
            this.MetadataCustomThresholdEnabled = thresholds.Enabled;
            // Copies the names so later edits to the measurement's thresholds do not change this
            // list.
            this.metadataListOfSelectedStandard = new List<string>(thresholds.Names);
            this.MetadataLossBudgetApplicable = thresholds.Otdr.DynamicBudgetLossStatus;
            this.MetadataIsTwoByNSplitter = olmMeasurement.IsTwoByNSplitter;
            // The file path is built from the current MetadataID, so the ID must be set before
            // this method is called.
            this.MetadataEditable = ConfigAllowedPermission.IsConfigurationEditable(OlmTestConfiguration.FormatPathFileNameExtention(this.MetadataID), isFromMeasurement);
            this.MetadataPort = GetPredefinedPort(olmMeasurement);
            this.MetadataWavelengths = GetPredefinedWavelengths(olmMeasurement);
            this.MetaDataHasCustomIdentifiers = OlmTestConfiguration.HasCustomIdentifiers(olmMeasurement);
            // Keeps splitter ratios in link-element order: elements [connector, splitter 1:8,
            // splitter 1:2] give [8, 2].
            this.MetadataSplitterRatioList = olmMeasurement
                                                .ExpectedLinkElements
                                                .Where(ele => ele.Type == LinkElementType.Splitter)
                                                .ToList()
                                                .Select(spl => spl.SplitterRatio)
                                                .ToList();
            this.MetadataOtdrTraceType = olmMeasurement.OtdrTraceType;
            // True only when the edited unbalanced splitter collection exists and is not empty.
            this.MetaDataHasCustomUnbalancedSplitters = olmMeasurement.EditedUnbalancedSplitters != null && olmMeasurement.EditedUnbalancedSplitters.Count > 0;
            // Counts every link element in the topology, or gives 0 when there is no topology.
            this.MetadataNumberOfUnbalancedSplitters = olmMeasurement.Topology != null ? olmMeasurement.Topology.LinkElements.Count : 0;
        }

        /// <summary>
        /// Only the first wavelength decides single-mode versus multimode. With live testing, two
        /// or more selected wavelengths give SMPlusSMLive. A single wavelength gives SMLive unless
        /// the instrument reports IsSmPlusSmLiveOnly, in which case it also gives SMPlusSMLive. A
        /// null or empty wavelength array gives Unknown.
        /// </summary>
        private Port GetPredefinedPort(OlmMeasurement olmMeasurement)
        {
            var predefinedPort = Port.Unknown;
            var predefinedWavelengths = olmMeasurement.WavelengthsUsed;

            if (predefinedWavelengths == null || predefinedWavelengths.Length == 0)
            {
                return predefinedPort;
            }

            if (Wavelength.IsSingleMode(predefinedWavelengths[0]))
            {
                if (olmMeasurement.LiveFiberTesting)
                {
                    // Warning, do not add any other condition on the WavelegthUsed number. It is based on the number of selected wavelengths
                    // not the number of live wavelegnths. D6411a can do SM only with 1625nm
                    if (predefinedWavelengths.Length > 1 || Context.Get<IOlmInstrumentService>().IsSmPlusSmLiveOnly)
                    {
                        predefinedPort = Port.SMPlusSMLive;
                    }
                    else
                    {
                        predefinedPort = Port.SMLive;
                    }
                }
                else
                {
                    predefinedPort = Port.SM;
                }
            }
            else
            {
                // Any first wavelength that is not single-mode gives MM, whatever the others are.
                predefinedPort = Port.MM;
            }

            return predefinedPort;
        }

        /// <summary>
        /// Returns a new list, empty when the measurement has no wavelengths, so the metadata never
        /// holds null from this path.
        /// </summary>
        private List<double> GetPredefinedWavelengths(OlmMeasurement olmMeasurement)
        {
            if (olmMeasurement.WavelengthsUsed == null)
            {
                return new List<double>();
            }

            return olmMeasurement.WavelengthsUsed.ToList();
        }

        public virtual object Clone()
        {
            // MemberwiseClone shares every reference member with the source. The standard list and
            // wavelength list are then replaced on the copy, but the splitter ratio list stays
            // shared.
            var c = (OlmTestConfigurationMetadata)this.MemberwiseClone();
            c.CloneReferenceMembers();
            // Rebuilt even when the source list is null, so the clone always has a non-null
            // wavelength list.
            c.MetadataWavelengths = new List<double>();
            if (this.MetadataWavelengths != null)
            {
                foreach (var wvl in this.MetadataWavelengths)
                {
                    c.MetadataWavelengths.Add(wvl);
                }
            }

            return c;
        }

        /// <summary>
        /// Runs on the clone, not the source, and replaces its standard list with a new list
        /// holding the same strings.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (this.metadataListOfSelectedStandard != null)
            {
                this.metadataListOfSelectedStandard = ((string[])this.metadataListOfSelectedStandard.ToArray().Clone()).ToList();
            }
        }
    }
}
