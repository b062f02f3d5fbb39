using System;
using System.Xml.Serialization;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// An OTDR measure: its event table, the fiber it was taken on and the module's conditions. A
    /// trace with samples is a <see cref="SinglePulseTrace"/>; a plain Trace carries only these
    /// common values. Levels are in dB on the OTDR's 5·log10 scale, lengths in meters.
    /// </summary>
    [Serializable]
    public class Trace : Measure
    {
        private EventCollection eventTable = new EventCollection();
        private PhysicalFiberCharacteristicsCollection physicalFiberCharacteristics = new PhysicalFiberCharacteristicsCollection();
        private EventDetectionThresholds eventDetectionThresholds = new EventDetectionThresholds();
        private SoftwareContext softwareContext = new SoftwareContext();
        private string referenceFileName = string.Empty;
        private string templateComment = string.Empty;

        public Trace()
        {
            this.MeasureType = Umm.MeasureType.OTDR;
            this.Permissions = TracePermission.All;
        }

        /// <summary>
        /// The trace that GetObjectData wrote, as 207's OLM storage reads it back (its serialization surrogate calls
        /// this constructor): the measure's part, then each field of the trace's own classes.
        /// </summary>
        [CLSCompliant(false)]
        protected Trace(Kernos.ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            foreach (System.Reflection.FieldInfo field in SerializedFields(this, typeof(Measure)))
            {
                field.SetValue(this, info.GetValue(field.DeclaringType.Name + "." + field.Name, field.FieldType));
            }
        }

        /// <summary>The trace the binary formatter wrote (Measure's GetObjectData hands it the same values).</summary>
        protected Trace(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : this(new Kernos.SerializationInfoWrapper(info), context)
        {
        }

        [CLSCompliant(false)]
        public override void GetObjectData(Kernos.ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            foreach (System.Reflection.FieldInfo field in SerializedFields(this, typeof(Measure)))
            {
                info.AddValue(field.DeclaringType.Name + "." + field.Name, field.GetValue(this), field.FieldType);
            }
        }

        // The fields declared by the classes of an OTDR part of a measure, from its own down to the 195 class above them
        // (Measure, UnitInformation), which writes its own.
        internal static System.Collections.Generic.IEnumerable<System.Reflection.FieldInfo> SerializedFields(object part, Type above)
        {
            for (Type type = part.GetType(); type != above; type = type.BaseType)
            {
                foreach (System.Reflection.FieldInfo field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    if (!field.IsNotSerialized && !typeof(Delegate).IsAssignableFrom(field.FieldType))
                    {
                        yield return field;
                    }
                }
            }
        }

        public EventCollection EventTable
        {
            get { return this.eventTable; }
            set { this.eventTable = value; }
        }

        /// <summary>The physical events of the event table, a live view of it.</summary>
        [XmlIgnore]
        public PhysicalEventCollection PhysicalEvents
        {
            get { return new PhysicalEventCollection(new CollectionFilter<PhysicalEvent>(this.eventTable)); }
        }

        public PhysicalFiberCharacteristicsCollection PhysicalFiberCharacteristics
        {
            get { return this.physicalFiberCharacteristics; }
            set { this.physicalFiberCharacteristics = value; }
        }

        public EventDetectionThresholds EventDetectionThresholds
        {
            get { return this.eventDetectionThresholds; }
            set { this.eventDetectionThresholds = value; }
        }

        public SoftwareContext SoftwareContext
        {
            get { return this.softwareContext; }
            set { this.softwareContext = value; }
        }

        /// <summary>
        /// The version of the analysis that analysed the trace, as its software context records it; null when it records
        /// none that reads as a version.
        /// </summary>
        public Ralsanex.Kernos.AssemblyInformation GetAnalysisVersion()
        {
            Version version;
            if (this.softwareContext == null || !Version.TryParse(this.softwareContext.AnalysisVersion, out version))
            {
                return null;
            }

            return new Ralsanex.Kernos.AssemblyInformation { FileVersion = version, ProductVersion = version };
        }

        /// <summary>The fiber of the first section, else the invariant fiber (read-only): a view that no format stores.</summary>
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public PhysicalFiberCharacteristics FirstPhysicalFiberCharacteristics
        {
            get
            {
                return this.PhysicalFiberCharacteristics != null && this.PhysicalFiberCharacteristics.Count > 0
                    ? this.PhysicalFiberCharacteristics[0]
                    : Otdr.PhysicalFiberCharacteristics.InvariantFiber;
            }
        }

        public TracePermission Permissions { get; set; }
        public DataOrigin DataOrigin { get; set; }
        public double DisplayRange { get; set; }
        public double InjectionLevel { get; set; }
        public double FiberCInjectionLevelCorrection { get; set; }
        public double RbsInternalModuleFiber { get; set; }
        public double RmsNoise { get; set; }
        public double SpansLength { get; set; }
        public double SpansLoss { get; set; }
        public double SpansOrl { get; set; }
        public double LiveFiberPower { get; set; }

        /// <summary>Temperatures of the APD and of the module, in kelvins.</summary>
        public double ApdTemperature { get; set; }
        public double ModuleTemperature { get; set; }

        /// <summary>Data of the acquiring application, kept as is.</summary>
        public byte[] BinaryBlock { get; set; }

        public string ReferenceFileName
        {
            get { return this.referenceFileName; }
            set { this.referenceFileName = value ?? string.Empty; }
        }

        public string TemplateComment
        {
            get { return this.templateComment; }
            set { this.templateComment = value ?? string.Empty; }
        }

        public bool TemplateSuccess { get; set; }
        public bool RemovedUnmatchedEvents { get; set; }
        public bool UsedAsReference { get; set; }

        protected override void CloneReferenceMembers()
        {
            base.CloneReferenceMembers();
            this.eventTable = this.eventTable == null ? null : (EventCollection)this.eventTable.Clone();
            this.physicalFiberCharacteristics = this.physicalFiberCharacteristics == null ? null : (PhysicalFiberCharacteristicsCollection)this.physicalFiberCharacteristics.Clone();
            this.eventDetectionThresholds = this.eventDetectionThresholds == null ? null : (EventDetectionThresholds)this.eventDetectionThresholds.Clone();
            this.softwareContext = this.softwareContext == null ? null : (SoftwareContext)this.softwareContext.Clone();
            this.BinaryBlock = this.BinaryBlock == null ? null : (byte[])this.BinaryBlock.Clone();
        }
    }
}
