/*
 * Top-level record of one measurement: start time and duration, device temperatures and pulse
 * currents, unit, job, cable and fiber details, operators, custom IDs, software versions, the
 * acquisitions and the SingleEndedCD and SingleEndedPmd results. Members marked DataMember, some
 * under names other than the property's, form its data contract, while members with only XmlIgnore
 * are left out of it. ComputePassFail has both result parts recompute their states and folds them
 * into the stored State, while GlobalState derives a combined state on each read without storing
 * it, using a somewhat different ranking. Clone copies shallowly and then replaces the sub-objects
 * with their own clones.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Umm;

namespace Ralsanex.Seda
{
    [Serializable]
    [DataContract(Name = "SedaData")]
    public class SedaData : System.ICloneable
    {
        /// <summary>
        /// dateTime is only given a UTC or relabelled-as-UTC value through the DateTime setter;
        /// until then it holds default(DateTime) with Unspecified kind.
        /// </summary>
        private DateTime dateTime;
        private TimeSpan duration;
        private UnitInformation unitA;
        private UnitInformation unitB;
        private JobInformation jobInformation;
        private CableInformation cableInformation;
        private FiberInformation fiberInformation;
        /// <summary>
        /// state is written by the State setter and by ComputePassFail; GlobalState doesn't read
        /// it.
        /// </summary>
        private MeasureState state;
        private DateTime convertionDate;
        /// <summary>
        /// OptionalField lets serialized data lacking geoPosition still deserialize through the
        /// runtime serializer, leaving the field null.
        /// </summary>
        [OptionalField]
        private GeoCoordinate geoPosition;
        /// <summary>
        /// These strings start empty rather than null; only saveSoftwareVersion and comment keep
        /// that through their setters, as OperatorA, OperatorB, Converter and ConverterVersion
        /// store null as given.
        /// </summary>
        private string saveSoftwareVersion = string.Empty;
        private string operatorA = string.Empty;
        private string operatorB = string.Empty;
        private string comment = string.Empty;
        private string converter = string.Empty;
        private string converterVersion = string.Empty;
        private AssemblyInformationCollection softwareVersions;
        /// <summary>
        /// measureType and originalFileFormat hold enum values as int, converted by casts in
        /// MeasureType and OriginalFileFormat; a cast never fails, so an int with no matching
        /// member reads back as an unnamed enum value.
        /// </summary>
        private int measureType;
        private int originalFileFormat;
        private string testName;
        /// <summary>
        /// customIDs backs CustomIDList and starts null, like softwareVersions and the other object
        /// fields without an initializer.
        /// </summary>
        private CustomIDCollection customIDs;

        //
        // Construction and finalization.
        //

        /// <summary>
        /// Initializes a new instance of the <see cref="SedaData"/> class.
        /// </summary>
        public SedaData()
        {
        }

        /// <summary>
        /// FileFormatVersion is get-only and set to 1.0 for each instance the constructor builds;
        /// no code here changes it.
        /// </summary>
        [DataMember(Name = "FileFormatVersion")]
        public Version FileFormatVersion { get; } = new Version("1.0");

        [DataMember(Name = "SaveSoftwareVersion")]
        public string SaveSoftwareVersion
        {
            get
            {
                return saveSoftwareVersion;
            }

            set
            {
                // Null and empty both become string.Empty, so after any set the getter returns
                // non-null.
                if (string.IsNullOrEmpty(value))
                {
                    saveSoftwareVersion = string.Empty;
                    return;
                }

                saveSoftwareVersion = value;
            }
        }

        [DataMember(IsRequired = false)]
        public DateTime DateTime
        {
            get
            {
                return dateTime;
            }

            set
            {
                // Unspecified is relabelled as UTC without shifting the clock, so 14:30
                // Unspecified is stored as 14:30 UTC; a Local value throws ArgumentException
                // instead of being converted.
                if (value.Kind == DateTimeKind.Unspecified)
                {
                    value = DateTime.SpecifyKind(value, DateTimeKind.Utc);
                }
                else if (value.Kind != DateTimeKind.Utc)
                {
                    throw new ArgumentException("The given DateTime is not UTC.");
                }

                dateTime = value;
            }
        }

        /// <summary>
        /// XmlIgnore leaves Duration out of XmlSerializer output while DataMember keeps it in the
        /// data contract.
        /// </summary>
        [XmlIgnore]
        [DataMember(IsRequired = false)]
        public TimeSpan Duration
        {
            get
            {
                return duration;
            }
            set
            {
                duration = value;
            }
        }

        [DataMember(Name = "TemperaturePcbRxTop")]
        public double TemperaturePcbRxTop { get; set; }

        [DataMember(Name = "TemperaturePcbRxBottom")]
        public double TemperaturePcbRxBottom { get; set; }

        [DataMember(Name = "TemperatureApd1")]
        public double TemperatureApd1 { get; set; }

        [DataMember(Name = "TemperatureApd2")]
        public double TemperatureApd2 { get; set; }

        [DataMember(Name = "TemperatureTecSOA")]
        public double TemperatureTecSOA { get; set; }

        [DataMember(Name = "TemperatureMonochromator")]
        public double TemperatureMonochromator { get; set; }

        [DataMember(Name = "TemperaturePcbTx")]
        public double TemperaturePcbTx { get; set; }

        [DataMember(Name = "CurrentPulsor1")]
        public double CurrentPulsor1 { get; set; }

        [DataMember(Name = "CurrentPulsor2")]
        public double CurrentPulsor2 { get; set; }

        /// <summary>
        /// AcquisitionCollection starts as an empty collection, unlike the other object members,
        /// which start null.
        /// </summary>
        [DataMember(Name = "AcquisitionCollection")]
        public AcquisitionCollection AcquisitionCollection { get; set; } = new AcquisitionCollection();

        [DataMember(Name = "CDPmdAnalysisParameters")]
        public CDPmdAnalysisParameters CDPmdAnalysisParameters { get; set; }

        /// <summary>
        /// UnitA is written under the contract name Unit, so renaming that string changes the
        /// serialized format; UnitB keeps its property name.
        /// </summary>
        [DataMember(Name = "Unit", IsRequired = false)]
        public UnitInformation UnitA
        {
            get
            {
                return unitA;
            }
            set
            {
                unitA = value;
            }
        }

        [DataMember(Name = "JobInformation", IsRequired = false)]
        public JobInformation JobInformation
        {
            get
            {
                return jobInformation;
            }
            set
            {
                jobInformation = value;
            }
        }

        [DataMember(IsRequired = false)]
        public UnitInformation UnitB
        {
            get
            {
                return unitB;
            }
            set
            {
                unitB = value;
            }
        }

        [DataMember(Name = "CableInformation", IsRequired = false)]
        public CableInformation CableInformation
        {
            get
            {
                return cableInformation;
            }
            set
            {
                cableInformation = value;
            }
        }

        [DataMember(Name = "FiberInformation", IsRequired = false)]
        public FiberInformation FiberInformation
        {
            get
            {
                return fiberInformation;
            }
            set
            {
                fiberInformation = value;
            }
        }

        [DataMember(Name = "OperatorA", IsRequired = false)]
        public string OperatorA
        {
            get
            {
                return operatorA;
            }
            set
            {
                operatorA = value;
            }
        }

        [DataMember(Name = "OperatorB", IsRequired = false)]
        public string OperatorB
        {
            get
            {
                return operatorB;
            }
            set
            {
                operatorB = value;
            }
        }

        [DataMember(IsRequired = false)]
        public string Comment
        {
            get
            {
                return comment;
            }

            set
            {
                // Comment normalizes null and empty to string.Empty the same way as
                // SaveSoftwareVersion.
                if (string.IsNullOrEmpty(value))
                {
                    comment = string.Empty;
                    return;
                }

                comment = value;
            }
        }

        [DataMember(Name = "State", IsRequired = false)]
        public MeasureState State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
            }
        }

        /// <summary>
        /// With DataContract on the class, DataContractSerializer writes only DataMember members,
        /// so ConvertionDate and the other XmlIgnore-only members below are left out of both
        /// XmlSerializer and DataContractSerializer output.
        /// </summary>
        [XmlIgnore]
        public DateTime ConvertionDate
        {
            get
            {
                return convertionDate;
            }
            set
            {
                convertionDate = value;
            }
        }

        /// <summary>
        /// CustomIDList is named CustomIDCollection in the contract; the property and its field
        /// customIDs are the same data.
        /// </summary>
        [DataMember(Name = "CustomIDCollection")]
        public CustomIDCollection CustomIDList
        {
            get { return customIDs; }
            set { customIDs = value; }
        }

        [DataMember(Name = "CustomIDConfigurationCollection")]
        public CustomIDConfigurationCollection CustomIDConfigurationList { get; set; }

        [DataMember(IsRequired = false)]
        public GeoCoordinate GeoPosition
        {
            get
            {
                return geoPosition;
            }
            set
            {
                geoPosition = value;
            }
        }

        [DataMember(IsRequired = false)]
        public AssemblyInformationCollection SoftwareVersions
        {
            get
            {
                return softwareVersions;
            }
            set
            {
                // Null is refused here, but the field starts null and stays so until first set, so
                // readers can still see null.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                softwareVersions = value;
            }
        }

        [DataMember(Name = "TestName", IsRequired = false)]
        public string TestName
        {
            get
            {
                return testName;
            }

            set
            {
                testName = value;
            }
        }

        [XmlIgnore]
        public string Converter
        {
            get
            {
                return converter;
            }
            set
            {
                converter = value;
            }
        }

        [XmlIgnore]
        public string ConverterVersion
        {
            get
            {
                return converterVersion;
            }
            set
            {
                converterVersion = value;
            }
        }

        [XmlIgnore]
        public MeasureType MeasureType
        {
            get
            {
                return (MeasureType)measureType;
            }

            set
            {
                measureType = (int)value;
            }
        }

        [XmlIgnore]
        public FileFormat OriginalFileFormat
        {
            get
            {
                return (FileFormat)originalFileFormat;
            }

            set
            {
                originalFileFormat = (int)value;
            }
        }

        [DataMember(Name = "SingleEndedCD")]
        public SingleEndedCD SingleEndedCD { get; set; }

        [DataMember(Name = "SingleEndedPmd")]
        public SingleEndedPmd SingleEndedPmd { get; set; }

        [DataMember(Name = "PhysicalFiberCharacteristic")]
        public PhysicalFiberCharacteristics PhysicalFiberCharacteristic { get; set; }

        [DataMember(Name = "FiberLength")]
        public double? FiberLength { get; set; }

        /// <summary>
        /// States are combined by the first match in the order FailBreak, FailSat, Fail,
        /// FailTimeout, FailWavelength, each checked on either part; with no match State becomes
        /// Done. For example CD Fail with Pmd FailTimeout gives Fail, and CD FailBreak with Pmd
        /// FailSat gives FailBreak. A missing part makes its ?. read null, which matches no state,
        /// so with neither part State is Done.
        /// </summary>
        public void ComputePassFail()
        {
            // Both parts recompute before their states are read below; reading first would combine
            // the previous results.
            if (SingleEndedCD != null) { SingleEndedCD.ComputePassFail(); }
            if (SingleEndedPmd != null) { SingleEndedPmd.ComputePassFail(); }

            if (SingleEndedCD?.State == MeasureState.FailBreak || SingleEndedPmd?.State == MeasureState.FailBreak)
            {
                State = MeasureState.FailBreak;
            }
            else if (SingleEndedCD?.State == MeasureState.FailSat || SingleEndedPmd?.State == MeasureState.FailSat)
            {
                State = MeasureState.FailSat;
            }
            else if (SingleEndedCD?.State == MeasureState.Fail || SingleEndedPmd?.State == MeasureState.Fail)
            {
                State = MeasureState.Fail;
            }
            else if (SingleEndedCD?.State == MeasureState.FailTimeout || SingleEndedPmd?.State == MeasureState.FailTimeout)
            {
                State = MeasureState.FailTimeout;
            }
            else if (SingleEndedCD?.State == MeasureState.FailWavelength || SingleEndedPmd?.State == MeasureState.FailWavelength)
            {
                State = MeasureState.FailWavelength;
            }
            else
            {
                State = MeasureState.Done;
            }
        }

        /// <summary>
        /// GlobalState reads the parts' current states as they are and doesn't call their
        /// ComputePassFail, so it can differ from the stored State.
        /// </summary>
        public MeasureState? GlobalState
        {
            get
            {
                // With no parts the result is Done; with exactly one part, the next two checks
                // return that part's state unchanged.
                if (SingleEndedCD == null && SingleEndedPmd == null)
                {
                    return MeasureState.Done;
                }

                if (SingleEndedCD != null && SingleEndedPmd == null)
                {
                    return SingleEndedCD.State;
                }

                if (SingleEndedCD == null && SingleEndedPmd != null)
                {
                    return SingleEndedPmd.State;
                }

                // Both parts are present from here, so the ?. has no effect; equal states return
                // that shared state.
                if (SingleEndedPmd?.State == SingleEndedCD.State)
                {
                    return SingleEndedCD.State;
                }

                // For differing states the more severe wins by the ranking FailSat, FailBreak,
                // Fail, FailTimeout, FailWavelength; for example CD FailTimeout with Pmd Fail
                // returns Fail, and CD Fail with Pmd FailWavelength returns Fail.
                switch (SingleEndedCD.State)
                {
                    // A CD state of Done defers fully to the Pmd state, whatever it is.
                    case MeasureState.Done:
                        return SingleEndedPmd.State;
                    // Pmd states outside the four listed, such as Done, leave FailWavelength as
                    // the result.
                    case MeasureState.FailWavelength:
                        if (SingleEndedPmd?.State == MeasureState.FailTimeout
                         || SingleEndedPmd?.State == MeasureState.Fail
                         || SingleEndedPmd?.State == MeasureState.FailBreak
                         || SingleEndedPmd?.State == MeasureState.FailSat)
                        {
                            return SingleEndedPmd.State;
                        }
                        else
                        {
                            return MeasureState.FailWavelength;
                        }

                    case MeasureState.FailTimeout:
                        if (SingleEndedPmd?.State == MeasureState.Fail
                         || SingleEndedPmd?.State == MeasureState.FailBreak
                         || SingleEndedPmd?.State == MeasureState.FailSat)
                        {
                            return SingleEndedPmd.State;
                        }
                        else
                        {
                            return MeasureState.FailTimeout;
                        }

                    case MeasureState.Fail:
                        if (SingleEndedPmd?.State == MeasureState.FailBreak
                         || SingleEndedPmd?.State == MeasureState.FailSat)
                        {
                            return SingleEndedPmd.State;
                        }
                        else
                        {
                            return MeasureState.Fail;
                        }

                    // Here FailSat outranks FailBreak, the reverse of ComputePassFail: CD
                    // FailBreak with Pmd FailSat gives FailSat here but a stored State of
                    // FailBreak.
                    case MeasureState.FailBreak:
                        if (SingleEndedPmd?.State == MeasureState.FailSat)
                        {
                            return SingleEndedPmd.State;
                        }

                        return MeasureState.FailBreak;

                    case MeasureState.FailSat:
                        return MeasureState.FailSat;
                }

                // A CD state not handled by the switch falls through to the Pmd state.
                return SingleEndedPmd.State;
            }
        }

        #region ICloneable Members

        public object Clone()
        {
            // CloneReferenceMembers runs on the clone, whose fields still point at this instance's
            // objects until each is replaced.
            SedaData clone = (SedaData)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Unlike the other types' hooks, this one is not virtual, so a subclass can't add to it by
        /// override.
        /// </summary>
        protected void CloneReferenceMembers()
        {
            if(this.PhysicalFiberCharacteristic != null)
            {
                this.PhysicalFiberCharacteristic = (PhysicalFiberCharacteristics)this.PhysicalFiberCharacteristic.Clone();
            }
            if (AcquisitionCollection != null)
            {
                AcquisitionCollection = (AcquisitionCollection)AcquisitionCollection.Clone();
            }

            if (SingleEndedCD != null)
            {
                SingleEndedCD = (SingleEndedCD)SingleEndedCD.Clone();
            }

            if (SingleEndedPmd != null)
            {
                SingleEndedPmd = (SingleEndedPmd)SingleEndedPmd.Clone();
            }

            if (CDPmdAnalysisParameters != null)
            {
                CDPmdAnalysisParameters = (CDPmdAnalysisParameters)CDPmdAnalysisParameters.Clone();
            }

            // The null test reads the CableInformation property and the clone reads its field
            // cableInformation; both refer to the same data.
            if (CableInformation != null)
            {
                CableInformation = (CableInformation)cableInformation.Clone();
            }

            if (fiberInformation != null)
            {
                fiberInformation = (FiberInformation)fiberInformation.Clone();
            }

            if (jobInformation != null)
            {
                jobInformation = (JobInformation)jobInformation.Clone();
            }

            if (unitA != null)
            {
                unitA = (UnitInformation)unitA.Clone();
            }

            if (unitB != null)
            {
                unitB = (UnitInformation)unitB.Clone();
            }

            if (customIDs != null)
            {
                customIDs = (CustomIDCollection)customIDs.Clone();
            }

            if (CustomIDConfigurationList != null)
            {
                CustomIDConfigurationList = (CustomIDConfigurationCollection)CustomIDConfigurationList.Clone();
            }

            // The null check skips the setter, which refuses null, leaving an unset list null in
            // the copy.
            if (SoftwareVersions != null)
            {
                SoftwareVersions = (AssemblyInformationCollection)SoftwareVersions.Clone();
            }

            // GeoPosition is only cloned when present; data lacking it, as OptionalField allows,
            // leaves it null in the copy too.
            if (GeoPosition != null)
            {
                GeoPosition = (GeoCoordinate)GeoPosition.Clone();
            }
        }

        #endregion ICloneable Members

        /// <summary>
        /// Temperatures print with two decimals; with UnitA null, the ?. yields null and
        /// string.Format prints SN and CalibDate as empty. The currents use default formatting.
        /// </summary>
        public override string ToString()
        {
            // Whole seconds are printed as a total and milliseconds as three digits: 65.25 s
            // prints as 65.250.
            return string.Format(
                "Duration:{0:00}.{1:000} "
              + "Apd1:{2:0.00}°C "
              + "Apd2:{3:0.00}°C "
              + "pcbRxB:{4:0.00}°C "
              + "pcbRxT:{5:0.00}°C "
              + "Mono:{6:0.00}°C "
              + "pcbTx:{7:0.00}°C "
              + "Tec:{8:0.00}°C "
              + "SN:{9} "
              + "CalibDate:{10} "
              + "Cur.Puls1:{11} "
              + "Cur.Puls2:{12}",
                (long)Duration.TotalSeconds,
                Duration.Milliseconds,
                TemperatureApd1,
                TemperatureApd2,
                TemperaturePcbRxBottom,
                TemperaturePcbRxTop,
                TemperatureMonochromator,
                TemperaturePcbTx,
                TemperatureTecSOA,
                UnitA?.SerialNumber,
                UnitA?.LastCalibrationDate,
                CurrentPulsor1,
                CurrentPulsor2);
        }
    }
}
