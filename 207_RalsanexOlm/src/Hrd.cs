namespace Ralsanex.Olm
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Ralsanex.Kernos;
    using Ralsanex.Otdr.Value;

    /// <summary>
    /// Represents an HRD.
    /// </summary>
    [Serializable]
    [DataContract(Name = "OlmHrd")]
    public class Hrd : ICloneable, ISerializableInfo
    {
        /// <summary>
        /// Individual culture data.
        /// </summary>
        [OptionalField]
        private CultureDependentData cultureDependent;

        /// <summary>
        /// The HRD's ID. It typically is and should be unique on the line.
        /// </summary>
        private string id = string.Empty;

        /// <summary>
        /// If constructed, the HRD's nominal reflectance.
        /// </summary>
        private double nominalOnReflectance;

        /// <summary>
        /// If constructed, the HRD's maximum off reflectance.
        /// </summary>
        private double maxOffReflectance;

        /// <summary>
        /// The HRD's reflective wavelength.
        /// </summary>
        private double reflectiveWavelength;

        /// <summary>
        /// The HRD's position in meters.
        /// </summary>
        private double position;

        /// <summary>
        /// The total loss in dB.
        /// </summary>
        private double totalLoss = double.NaN;

        /// <summary>
        /// The loss in dB.
        /// </summary>
        private double loss = double.NaN;

        /// <summary>
        /// The initial loss in dB.
        /// </summary>
        private double initialLoss = double.NaN;

        /// <summary>
        /// The reference loss in dB.
        /// </summary>
        private double referenceLoss = double.NaN;

        /// <summary>
        /// The link reports attached to this HRD.
        /// </summary>
        private LinkReportCollection linkReports;

        /// <summary>
        /// The measure status.
        /// </summary>
        private HrdStatus status;

        /// <summary>
        /// If this HRD is in conflict.
        /// </summary>
        private bool inConflict;

        /// <summary>
        /// If this HRD is a possible echo.
        /// </summary>
        private bool possibleEcho;

        /// <summary>
        /// The allowed loss budget in dB.
        /// </summary>
        private double lossBudget = double.NaN;

        /// <summary>
        /// Identifies how accurate the loss is.
        /// </summary>
        private ValueAccuracy lossAccuracy;

        /// <summary>
        /// Identifies how accurate the reference loss is.
        /// </summary>
        private ValueAccuracy referenceLossAccuracy;

        /// <summary>
        /// This HRD's measure state.
        /// </summary>
        [OptionalField]
        private MeasureState hrdFaultStatus;

        /// <summary>
        /// The optical fault attached to this HRD.
        /// </summary>
        [OptionalField]
        private OpticalFault opticalFault;

        /// <summary>
        /// This HRD is marked in other context as being the most valuable one for easier identification.
        /// </summary>
        [OptionalField]
        private bool mostValuable;

        /// <summary>
        /// Initializes a new instance of the <see cref="Hrd"/> class.
        /// </summary>
        public Hrd()
        {
            // The collection is created eagerly so LinkReports and XmlLinkReports never see null
            // on a newly built HRD; the serialization constructor does not run this line and
            // relies on the stored value instead.
            this.linkReports = new LinkReportCollection();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Hrd"/> class.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The serialization context.</param>
        [CLSCompliant(false)]
        [DebuggerNonUserCode]
        protected Hrd(ISerializationInfo info, StreamingContext context)
        {
            // A null info cannot be read at all, so it is rejected before the try block, whose
            // catch would otherwise hide the failure.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Fields are read in the order they are written by GetObjectData. When a key is
            // missing, the SerializationException ends reading at that point and is swallowed.
            // Fields before it keep their stored values; fields after it keep their defaults.
            // Because of this, newer optional keys such as hrdFaultStatus, opticalFault and
            // mostValuable must stay at the end.
            try
            {
                this.id = info.GetString("id");
                this.nominalOnReflectance = info.GetDouble("nominalOnReflectance");
                this.maxOffReflectance = info.GetDouble("maxOffReflectance");
                this.reflectiveWavelength = info.GetDouble("reflectiveWavelength");
                this.position = info.GetDouble("position");
                this.totalLoss = info.GetDouble("totalLoss");
                this.loss = info.GetDouble("loss");
                this.initialLoss = info.GetDouble("initialLoss");
                this.referenceLoss = info.GetDouble("referenceLoss");
                // This can be null if the stored data held null. The LinkReports getter recreates
                // an empty collection on demand, but direct field users such as XmlLinkReports and
                // GetObjectData see the null.
                this.linkReports = (LinkReportCollection)info.GetValue("linkReports", typeof(LinkReportCollection));
                // Enums are stored as Int32 and cast back without range checking, so an unknown
                // stored number gives an enum value that has no named member.
                this.status = (HrdStatus)info.GetInt32("status");
                this.inConflict = info.GetBoolean("inConflict");
                this.possibleEcho = info.GetBoolean("possibleEcho");
                this.lossBudget = info.GetDouble("lossBudget");
                this.lossAccuracy = (ValueAccuracy)info.GetInt32("lossAccuracy");
                this.referenceLossAccuracy = (ValueAccuracy)info.GetInt32("referenceLossAccuracy");
                this.hrdFaultStatus = (MeasureState)info.GetInt32("hrdFaultStatus");
                this.opticalFault = (OpticalFault)info.GetValue("opticalFault", typeof(OpticalFault));
                this.mostValuable = info.GetBoolean("mostValuable");
            }
            catch (SerializationException)
            {
            }
        }

        /// <summary>
        /// Gets the object's individual culture data.
        /// </summary>
        /// <value>The culture dependent data.</value>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DataMember(IsRequired = false)]
        public CultureDependentData CultureDependent
        {
            get { return this.cultureDependent; }
            set { this.cultureDependent = value; }
        }

        /// <summary>
        /// Gets or sets this HRD's ID. It typically is and should be unique on the line.
        /// </summary>
        /// <value>The ID.</value>
        [DataMember(IsRequired = false)]
        public string ID
        {
            get
            {
                // The getter and setter both map null to empty, so callers can compare ID without
                // a null check.
                return this.id ?? string.Empty;
            }

            set
            {
                this.id = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets this HRD's nominal reflectance.
        /// </summary>
        /// <value>The nominal reflectance in dB.</value>
        [DataMember(IsRequired = false)]
        [Kernos.Unit(Unit.dB)]
        public double NominalOnReflectance
        {
            get { return this.nominalOnReflectance; }
            set { this.nominalOnReflectance = value; }
        }

        /// <summary>
        /// Gets or sets this HRD's maximum off reflectance.
        /// </summary>
        /// <value>The maximum off reflectance in dB.</value>
        [DataMember(IsRequired = false)]
        [Kernos.Unit(Unit.dB)]
        public double MaxOffReflectance
        {
            get { return this.maxOffReflectance; }
            set { this.maxOffReflectance = value; }
        }

        /// <summary>
        /// Gets or sets this HRD's reflective wavelength.
        /// </summary>
        /// <value>The reflective wavelength in meters.</value>
        [DataMember(IsRequired = false)]
        [Kernos.Unit(Unit.m)]
        public double ReflectiveWavelength
        {
            get { return this.reflectiveWavelength; }
            set { this.reflectiveWavelength = value; }
        }

        /// <summary>
        /// Gets or sets the position of this HRD in meters.
        /// </summary>
        /// <value>The position in meters.</value>
        [DataMember(IsRequired = false)]
        [Kernos.Unit(Unit.m)]
        public double Position
        {
            get { return this.position; }
            set { this.position = value; }
        }

        /// <summary>
        /// Gets or sets the total loss in dB.
        /// </summary>
        /// <value>The total loss in dB.</value>
        [DataMember(IsRequired = false)]
        [Kernos.Unit(Unit.dB)]
        public double TotalLoss
        {
            get { return this.totalLoss; }
            set { this.totalLoss = value; }
        }

        /// <summary>
        /// Gets or sets the loss added in dB relative to the link's initial measure.
        /// </summary>
        /// <value>The loss in dB.</value>
        [DataMember(IsRequired = false)]
        [Kernos.Unit(Unit.dB)]
        public double Loss
        {
            get { return this.loss; }
            set { this.loss = value; }
        }

        /// <summary>
        /// Gets or sets the reference loss in dB relative of the HRD measure and the next link connector.
        /// </summary>
        /// <value>The reference loss in dB.</value>
        [DataMember(IsRequired = false)]
        [Kernos.Unit(Unit.dB)]
        public double ReferenceLoss
        {
            get { return this.referenceLoss; }
            set { this.referenceLoss = value; }
        }

        /// <summary>
        /// Gets or sets the initial global loss in dB.
        /// </summary>
        /// <value>The initial loss in dB.</value>
        [DataMember(IsRequired = false)]
        [Kernos.Unit(Unit.dB)]
        public double InitialLoss
        {
            get { return this.initialLoss; }
            set { this.initialLoss = value; }
        }

        /// <summary>
        /// Gets or sets the link reports attached to this HRD.
        /// </summary>
        /// <value>The link reports.</value>
        [XmlIgnore]
        public LinkReportCollection LinkReports
        {
            get
            {
                // This lazy creation covers instances whose field was left null, for example after
                // deserialization stored a null collection.
                if (this.linkReports == null)
                {
                    this.linkReports = new LinkReportCollection();
                }

                return this.linkReports;
            }

            set
            {
                // Null is refused so the field always points at a real collection; to clear the
                // reports, assign an empty collection instead.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                this.linkReports = value;
            }
        }

        /// <summary>
        /// Gets or sets the link reports attached to this HRD, for XML serialization.
        /// </summary>
        /// <value>The link reports.</value>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlArray("LinkReports")]
        [XmlArrayItem("LinkReport")]
        [DataMember(Name = "LinkReports", IsRequired = false)]
        public LinkReportCollection XmlLinkReports
        {
            // The getter returns a new collection built over the current reports rather than the
            // field itself, so serializers that add items to the returned object do not change
            // this HRD. Incoming data is applied only through the setter.
            get { return new LinkReportCollection(this.linkReports, true); }
            set
            {
                // A null or empty incoming list leaves the existing reports untouched, so
                // deserializing an empty LinkReports element never clears reports that are already
                // present. The items are converted to typed reports before they are stored.
                if (value != null && value.Count > 0)
                {
                    this.LinkReports = LinkReportCollection.CreateTypedCollection(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the status of the HRD.
        /// </summary>
        /// <value>The status.</value>
        [DataMember(IsRequired = false)]
        public HrdStatus Status
        {
            get { return this.status; }
            set { this.status = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this HRD is in conflict.
        /// </summary>
        /// <value><c>true</c> if in conflict; otherwise, <c>false</c>.</value>
        [DataMember(IsRequired = false)]
        public bool InConflict
        {
            get { return this.inConflict; }
            set { this.inConflict = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this is a possible echo.
        /// </summary>
        /// <value><c>true</c> if this is a possible echo; otherwise, <c>false</c>.</value>
        [DataMember(IsRequired = false)]
        public bool PossibleEcho
        {
            get { return this.possibleEcho; }
            set { this.possibleEcho = value; }
        }

        /// <summary>
        /// Gets or sets the allowed loss budget in dB.
        /// </summary>
        /// <value>The loss budget in dB.</value>
        [DataMember(IsRequired = false)]
        [Kernos.Unit(Unit.dB)]
        public double LossBudget
        {
            get { return this.lossBudget; }
            set { this.lossBudget = value; }
        }

        /// <summary>
        /// Gets or sets a value showing accuracy of the calculation of the loss value.
        /// </summary>
        /// <value>Value accuracy.</value>
        [DataMember(IsRequired = false)]
        public ValueAccuracy LossAccuracy
        {
            get { return this.lossAccuracy; }
            set { this.lossAccuracy = value; }
        }

        /// <summary>
        /// Gets or sets a value showing accuracy of the calculation of the reference loss value.
        /// </summary>
        /// <value>Value accuracy.</value>
        [DataMember(IsRequired = false)]
        public ValueAccuracy ReferenceLossAccuracy
        {
            get { return this.referenceLossAccuracy; }
            set { this.referenceLossAccuracy = value; }
        }

        /// <summary>
        /// Gets or sets the measure state for this HRD's complete measure.
        /// </summary>
        /// <value>Measure state.</value>
        [DataMember(IsRequired = false)]
        public MeasureState HrdFaultStatus
        {
            get { return this.hrdFaultStatus; }
            set { this.hrdFaultStatus = value; }
        }

        /// <summary>
        /// Gets or sets the optical fault attached to this HRD.
        /// </summary>
        /// <value>The optical fault.</value>
        [DataMember(IsRequired = false)]
        public OpticalFault OpticalFault
        {
            get { return this.opticalFault; }
            set { this.opticalFault = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this HRD in other context is marked as being most valuable.
        /// This is a visual aide and has no meaning for the link.
        /// Only one HRD in a link can have this set to true.
        /// </summary>
        /// <value>If true, this HRD is most valuable.</value>
        [DataMember(IsRequired = false)]
        public bool MostValuable
        {
            get { return this.mostValuable; }
            set { this.mostValuable = value; }
        }

        /// <summary>
        /// Writes the serialized info.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The serialization context.</param>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // The key names here must match the ones read in the serialization constructor
            // exactly, because a renamed key stops that read and every read after it.
            info.AddValue("id", this.id);
            info.AddValue("nominalOnReflectance", this.nominalOnReflectance);
            info.AddValue("maxOffReflectance", this.maxOffReflectance);
            info.AddValue("reflectiveWavelength", this.reflectiveWavelength);
            info.AddValue("position", this.position);
            info.AddValue("totalLoss", this.totalLoss);
            info.AddValue("loss", this.loss);
            info.AddValue("initialLoss", this.initialLoss);
            info.AddValue("referenceLoss", this.referenceLoss);
            info.AddValue("linkReports", this.linkReports);
            // Enums are written as Int32 so the stored form does not depend on the enum type.
            // Renumbering an existing member would change the meaning of stored data.
            info.AddValue("status", (int)this.status);
            info.AddValue("inConflict", this.inConflict);
            info.AddValue("possibleEcho", this.possibleEcho);
            info.AddValue("lossBudget", this.lossBudget);
            info.AddValue("lossAccuracy", (int)this.lossAccuracy);
            info.AddValue("referenceLossAccuracy", (int)this.referenceLossAccuracy);
            info.AddValue("hrdFaultStatus", (int)this.hrdFaultStatus);
            info.AddValue("opticalFault", this.opticalFault);
            info.AddValue("mostValuable", this.mostValuable);
        }

        /// <summary>
        /// Gets a value indicating whether this HRD is present on the line.
        /// </summary>
        /// <value><c>true</c> if this HRD has been measured; otherwise, <c>false</c>.</value>
        public bool IsPresentOnLine
        {
            get
            {
                // An HRD counts as present only when it has a measured reference loss of at least
                // 0.1 dB, is not flagged as a possible echo, and is neither removed nor still
                // waiting to be detected. NaN, the default meaning "not measured", makes the HRD
                // absent. For example, a reference loss of 0.05 dB is treated as absent.
                return !Double.IsNaN(this.referenceLoss)
                    && this.referenceLoss >= 0.1
                    && !this.possibleEcho
                    && (this.status != HrdStatus.Removed)
                    && (this.status != HrdStatus.Detect);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [this is to detect].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [this is to detect]; otherwise, <c>false</c>.
        /// </value>
        public bool IsToDetect
        {
            get
            {
                bool detect = false;

                if (this.status == HrdStatus.Detect)
                {
                    detect = true;
                }

                return detect;
            }
        }

        /// <summary>
        /// Represents an HRD's culture dependent data.
        /// </summary>
        [Serializable]
        [XmlType(TypeName = "OlmHrdCultureDependentData")]
        [DataContract(Name = "OlmHrdCultureDependentData")]
        public class CultureDependentData : ICloneable
        {
            /// <summary>
            /// The textual HRD's position in meters.
            /// </summary>
            private string position = string.Empty;

            /// <summary>
            /// The textual loss in dB.
            /// </summary>
            private string loss = string.Empty;

            /// <summary>
            /// The textual total loss in dB.
            /// </summary>
            private string totalLoss = string.Empty;

            /// <summary>
            /// The textual reference loss in dB.
            /// </summary>
            private string referenceLoss = string.Empty;

            /// <summary>
            /// The textual initial loss in dB.
            /// </summary>
            private string initialLoss = string.Empty;

            /// <summary>
            /// The HRD's measure state.
            /// </summary>
            private MeasureState measureState;

            /// <summary>
            /// The textual loss budget in dB.
            /// </summary>
            private string lossBudget = string.Empty;

            /// <summary>
            /// The HRD's loss budget state.
            /// </summary>
            private MeasureState lossBudgetState;

            /// <summary>
            /// The HRD's loss state.
            /// </summary>
            private MeasureState linkLossState;

            /// <summary>
            /// The HRD's loss deviation state.
            /// </summary>
            private MeasureState linkLossDeviationState;

            /// <summary>
            /// The HRD's length state.
            /// </summary>
            private MeasureState linkLengthState;

            /// <summary>
            /// The HRD's textual loss limit in dB.
            /// </summary>
            [OptionalField]
            private string lossLimit = string.Empty;

            /// <summary>
            /// The link reports attached to this HRD.
            /// </summary>
            private LinkReportCollection linkReports;

            /// <summary>
            /// Initializes a new instance of the CultureDependentData class.
            /// </summary>
            public CultureDependentData()
            {
                this.linkReports = new LinkReportCollection();
            }

            /// <summary>
            /// Initializes a new instance of the CultureDependentData class.
            /// </summary>
            /// <param name="obj">The object to construct the class' values with.</param>
            public CultureDependentData(Hrd obj)
            {
                // Each value is formatted when this object is built, so the text does not follow
                // later changes to the HRD. A NaN loss is formatted by Loss as it sees fit.
                this.position = new Distance(obj.Position).ToString();
                this.loss = new Loss(obj.Loss, obj.LossAccuracy).ToString();
                this.totalLoss = new Loss(obj.TotalLoss).ToString();
                this.referenceLoss = new Loss(obj.ReferenceLoss, obj.ReferenceLossAccuracy).ToString();
                this.initialLoss = new Loss(obj.InitialLoss).ToString();
                this.lossBudget = new Loss(obj.LossBudget).ToString();
                // The HRD's reports are not copied here; this object starts with its own empty
                // collection.
                this.linkReports = new LinkReportCollection();
            }

            /// <summary>
            /// Gets or sets the textual HRD's position in meters.
            /// </summary>
            /// <value>The position.</value>
            [DataMember(IsRequired = false)]
            public string Position
            {
                get
                {
                    return this.position ?? string.Empty;
                }

                set
                {
                    // Null and empty both end up stored as empty, so the getter never returns
                    // null.
                    this.position = string.IsNullOrEmpty(value) ? string.Empty : value;
                }
            }

            /// <summary>
            /// Gets or sets the textual loss in dB.
            /// </summary>
            /// <value>The textual loss in dB.</value>
            [DataMember(IsRequired = false)]
            public string Loss
            {
                get
                {
                    return this.loss ?? string.Empty;
                }

                set
                {
                    this.loss = string.IsNullOrEmpty(value) ? string.Empty : value;
                }
            }

            /// <summary>
            /// Gets or sets the textual total loss in dB.
            /// </summary>
            /// <value>The total loss in dB.</value>
            [DataMember(IsRequired = false)]
            public string TotalLoss
            {
                get
                {
                    return this.totalLoss ?? string.Empty;
                }

                set
                {
                    this.totalLoss = string.IsNullOrEmpty(value) ? string.Empty : value;
                }
            }

            /// <summary>
            /// Gets or sets the textual reference loss in dB.
            /// </summary>
            /// <value>The reference loss in dB.</value>
            [DataMember(IsRequired = false)]
            public string ReferenceLoss
            {
                get
                {
                    return this.referenceLoss ?? string.Empty;
                }

                set
                {
                    this.referenceLoss = string.IsNullOrEmpty(value) ? string.Empty : value;
                }
            }

            /// <summary>
            /// Gets or sets the textual initial loss in dB.
            /// </summary>
            /// <value>The initial loss in dB.</value>
            [DataMember(IsRequired = false)]
            public string InitialLoss
            {
                get
                {
                    return this.initialLoss ?? string.Empty;
                }

                set
                {
                    this.initialLoss = string.IsNullOrEmpty(value) ? string.Empty : value;
                }
            }

            /// <summary>
            /// Gets or sets the HRD's measure state.
            /// </summary>
            /// <value>The measure state.</value>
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
            /// Gets or sets the textual loss budget in dB.
            /// </summary>
            /// <value>The loss budget in dB.</value>
            [DataMember(IsRequired = false)]
            public string LossBudget
            {
                get
                {
                    return this.lossBudget ?? string.Empty;
                }

                set
                {
                    this.lossBudget = string.IsNullOrEmpty(value) ? string.Empty : value;
                }
            }

            /// <summary>
            /// Gets or sets the HRD's loss budget state.
            /// </summary>
            /// <value>The loss budget state.</value>
            [DataMember(IsRequired = false)]
            public MeasureState LossBudgetState
            {
                get
                {
                    return this.lossBudgetState;
                }

                set
                {
                    this.lossBudgetState = value;
                }
            }

            /// <summary>
            /// Gets or sets the HRD's link loss state.
            /// </summary>
            /// <value>The link loss state.</value>
            [DataMember(IsRequired = false)]
            public MeasureState LinkLossState
            {
                get
                {
                    return this.linkLossState;
                }

                set
                {
                    this.linkLossState = value;
                }
            }

            /// <summary>
            /// Gets or sets the HRD's loss deviation state.
            /// </summary>
            /// <value>The loss deviation state.</value>
            [DataMember(IsRequired = false)]
            public MeasureState LinkLossDeviationState
            {
                get
                {
                    return this.linkLossDeviationState;
                }

                set
                {
                    this.linkLossDeviationState = value;
                }
            }

            /// <summary>
            /// Gets or sets the HRD's length state.
            /// </summary>
            /// <value>The length state.</value>
            [DataMember(IsRequired = false)]
            public MeasureState LinkLengthState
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
            /// Gets or sets the loss limit.
            /// </summary>
            /// <value>The loss limit.</value>
            [DataMember(IsRequired = false)]
            public string LossLimit
            {
                get
                {
                    return this.lossLimit ?? string.Empty;
                }

                set
                {
                    // This setter maps only null to empty, unlike the other text setters here; the
                    // result is the same because an empty value is stored unchanged.
                    this.lossLimit = value ?? string.Empty;
                }
            }

            /// <summary>
            /// Gets or sets the link reports attached to this HRD.
            /// </summary>
            /// <value>The link reports.</value>
            [XmlIgnore]
            public LinkReportCollection LinkReports
            {
                get
                {
                    if (this.linkReports == null)
                    {
                        this.linkReports = new LinkReportCollection();
                    }

                    return this.linkReports;
                }

                set
                {
                    if (value == null)
                    {
                        throw new ArgumentNullException();
                    }

                    this.linkReports = value;
                }
            }

            /// <summary>
            /// Gets or sets the link reports attached to this HRD, for XML serialization.
            /// </summary>
            /// <value>The link reports.</value>
            [EditorBrowsable(EditorBrowsableState.Never)]
            [XmlArray("LinkReports")]
            [XmlArrayItem("LinkReport")]
            [DataMember(Name = "LinkReports", IsRequired = false)]
            public LinkReportCollection XmlLinkReports
            {
                get { return new LinkReportCollection(this.linkReports, true); }
                set
                {
                    // Same rule as on the HRD: an empty or missing incoming list keeps the current
                    // reports.
                    if (value != null && value.Count > 0)
                    {
                        this.LinkReports = LinkReportCollection.CreateTypedCollection(value);
                    }
                }
            }

            /// <summary>
            /// Clones the culture dependent data.
            /// </summary>
            /// <returns>The cloned data.</returns>
            public virtual object Clone()
            {
                // MemberwiseClone copies field references, so the collection is replaced
                // afterwards to keep the clone from sharing it with this object.
                CultureDependentData clone = (CultureDependentData)this.MemberwiseClone();
                clone.CloneReferenceMembers();
                return clone;
            }

            /// <summary>
            /// Clones the reference members.
            /// </summary>
            protected virtual void CloneReferenceMembers()
            {
                if (this.linkReports != null)
                {
                    // This runs on the clone, so it replaces the clone's reference while leaving
                    // the original's collection alone.
                    this.linkReports = (LinkReportCollection)this.linkReports.Clone();
                }
            }
        }

        /// <summary>
        /// Called when the object is deserialized.
        /// </summary>
        /// <param name="context">The serialization context.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [OnDeserializing]
        internal void OnDeserializing(StreamingContext context)
        {
            // This runs before the stored fields are read. The losses start as NaN so that values
            // missing from older data keep meaning "not measured", matching the field
            // initializers, which deserialization does not run.
            this.totalLoss = Double.NaN;
            this.loss = Double.NaN;
            this.initialLoss = Double.NaN;
            this.referenceLoss = Double.NaN;
            this.lossBudget = Double.NaN;
        }

        /// <summary>
        /// Clones this HRD.
        /// </summary>
        /// <returns>The cloned HRD.</returns>
        public virtual object Clone()
        {
            // This gives a shallow copy first; the overridable CloneReferenceMembers then
            // deep-copies reference fields on the clone, and subclasses extend that method for
            // their own fields.
            Hrd clone = (Hrd)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Clones the culture dependent data.
        /// </summary>
        private void CloneCultureDependent()
        {
            if (this.cultureDependent != null)
            {
                this.cultureDependent = (CultureDependentData)this.cultureDependent.Clone();
            }
        }

        /// <summary>
        /// Clones the reference members.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            // Reports, the fault and the culture data are cloned so that changing the copy does
            // not change the original. Value fields and the ID string are already independent
            // after MemberwiseClone.
            if (this.linkReports != null)
            {
                this.linkReports = (LinkReportCollection)this.linkReports.Clone();
            }

            if (this.opticalFault != null)
            {
                this.opticalFault = (OpticalFault)this.opticalFault.Clone();
            }

            this.CloneCultureDependent();
        }

        /// <summary>
        /// Determines whether the specified HRD type has the same reflective wavelength as this one.
        /// </summary>
        /// <param name="hrdType">The HRD type.</param>
        /// <returns><c>true</c> if the specified HRD type is of the same type; otherwise, <c>false</c>.</returns>
        public bool IsSameType(Hrd hrdType)
        {
            // The wavelengths are compared with an absolute tolerance of 1e-10 instead of exact
            // equality, to allow for floating point rounding. A null argument throws
            // NullReferenceException.
            return Math.Abs(this.reflectiveWavelength - hrdType.ReflectiveWavelength) < 1E-10;
        }
    }
}
