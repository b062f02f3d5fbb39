using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Olm
{
	/// <summary>
	/// Base class for objects that are to be inserted in a link.
	/// </summary>
	[Serializable]
	[DataContract(Name = "OlmBaseLinkElement")]
    [XmlInclude(typeof(LinkElement)), XmlInclude(typeof(SubLinkElement))]
    [KnownType(typeof(LinkElement)), KnownType(typeof(SubLinkElement))]
    public abstract class BaseLinkElement : ICloneable, ISerializableInfo
	{
		/// <summary>
		/// The BaseLinkElement class internal culture dependent object.
		/// </summary>
		[Serializable]
		[XmlType(TypeName = "OlmBaseLinkElementCultureDependentData")]
		[DataContract(Name = "OlmBaseLinkElementCultureDependentData")]
		public class CultureDependentData : ICloneable
		{
			/// <summary>
			/// Display text for the element; each field is a preformatted string or state kept per
			/// culture, alongside the numeric values of the owning BaseLinkElement.
			/// </summary>
			string position = string.Empty;
			MeasureState measureState;
			LinkReportCollection linkReports;

			/// <summary>
			/// Fields marked OptionalField may be missing from older serialized streams and are
			/// then left at their defaults.
			/// </summary>
			[OptionalField]
			string previousFiberSectionLength = string.Empty;
			[OptionalField]
			MeasureState deviationState;
			[OptionalField]
			MeasureState previousFiberSectionState;
			[OptionalField]
			MeasureState previousFiberSectionDeviationState;
			[OptionalField]
			MeasureState cumulativeLossDeviationState;


			/// <summary>
			/// Initializes a new instance of the <see cref="CultureDependentData"/> class.
			/// </summary>
			public CultureDependentData()
			{
				// Reports start empty so the LinkReports getter and Clone never meet a null
				// collection on a freshly built instance.
				this.linkReports = new LinkReportCollection();
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="CultureDependentData"/> class.
			/// </summary>
			/// <param name="obj">The <see cref="BaseLinkElement"/> object with which to initialize the
			/// culture dependent data.</param>
			public CultureDependentData(BaseLinkElement obj)
			{
				// Position and length are turned into text through Distance at construction time,
				// so later changes to the element are not reflected here.
				this.position = new Distance(obj.Position).ToString();

				// Uses the visible section, meaning the shown section when one is set, otherwise
				// the real previous section, so the text matches what the link document displays.
				OlmFiberSection fs = obj.PreviousFiberSectionVisible;
				// With no visible section the length text stays empty rather than null.
				if (fs != null)
					this.previousFiberSectionLength = new Distance(fs.Length).ToString();

				this.linkReports = new LinkReportCollection();
			}

			/// <summary>
			/// Creates a copy of the object.
			/// </summary>
			/// <returns>A copy of the object.</returns>
			public virtual object Clone()
			{
				// MemberwiseClone shares the reports collection, so CloneReferenceMembers must run
				// on the clone to give it its own copy.
				CultureDependentData clone = (CultureDependentData)this.MemberwiseClone();
				clone.CloneReferenceMembers();
				return clone;
			}

			/// <summary>
			/// Clones all reference (object) members.
			/// </summary>
			protected virtual void CloneReferenceMembers()
			{
				// The null check covers instances whose reports were never assigned, for example
				// after deserialization that skipped the field.
				if (this.linkReports != null)
					this.linkReports = (LinkReportCollection)this.linkReports.Clone();
			}

			/// <summary>
			/// Gets/sets the position of the element as a string.
			/// </summary>
			[DataMember(IsRequired = false)]
			public string Position
			{
				// Null and empty are treated alike; the getter never returns null.
				get { return (this.position == null ? string.Empty : this.position); }
				set { this.position = String.IsNullOrEmpty(value) ? string.Empty : value; }
			}

			/// <summary>
			/// Gets/sets the MeasureState of the position.
			/// </summary>
			[DataMember(IsRequired = false)]
			public MeasureState MeasureState
			{
				get { return this.measureState; }
				set { this.measureState = value; }
			}

			/// <summary>
			/// Gets/sets the link reports that is associated with the element.
			/// </summary>
			[XmlIgnore]
			public LinkReportCollection LinkReports
			{
				get
				{
					// Lazily recreated so callers can always add to the collection without
					// checking for null.
					if (this.linkReports == null)
						this.linkReports = new LinkReportCollection();
					return this.linkReports;
				}
				set
				{
					// Null is rejected here; to empty the reports, clear the collection instead.
					if (value == null)
						throw new ArgumentNullException();
					this.linkReports = value;
				}
			}

			/// <summary>
			/// Gets/sets the link reports that is associated with the element.
			/// </summary>
			[XmlArray("LinkReports")]
			[XmlArrayItem("LinkReport")]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[DataMember(Name = "LinkReports", IsRequired = false)]
			public LinkReportCollection XmlLinkReports
			{
				get
				{
					// Serializers read this wrapper rather than the live collection; the second
					// argument is passed as true to the copy constructor.
					return new LinkReportCollection(this.linkReports, true);
				}
				set
				{
					// An empty or missing list from the serializer leaves the existing reports in
					// place instead of replacing them with an empty collection.
					if (value != null && value.Count > 0)
						this.LinkReports = LinkReportCollection.CreateTypedCollection(value);
				}
			}


			/// <summary>
			/// Gets/sets the MeasureState of deviation.
			/// </summary>
			[DataMember(IsRequired = false)]
			public MeasureState DeviationState
			{
				get { return this.deviationState; }
				set { this.deviationState = value; }
			}

			/// <summary>
			/// Gets/sets the length of the previous fiber section as a string.
			/// </summary>
			[DataMember(IsRequired = false)]
			public string PreviousFiberSectionLength
			{
				get { return (this.previousFiberSectionLength == null ? string.Empty : this.previousFiberSectionLength); }
				set { this.previousFiberSectionLength = String.IsNullOrEmpty(value) ? string.Empty : value; }
			}

			/// <summary>
			/// Gets/sets the MeasureState of the fiber section.
			/// </summary>
			[DataMember(IsRequired = false)]
			public MeasureState PreviousFiberSectionState
			{
				get { return this.previousFiberSectionState; }
				set { this.previousFiberSectionState = value; }
			}

			/// <summary>
			/// Gets/sets the MeasureState of the previous fiber section deviation.
			/// </summary>
			[DataMember(IsRequired = false)]
			public MeasureState PreviousFiberSectionDeviationState
			{
				get { return this.previousFiberSectionDeviationState; }
				set { this.previousFiberSectionDeviationState = value; }
			}

			/// <summary>
			/// Gets/sets the MeasureState of the cumulated loss deviation.
			/// </summary>
			[DataMember(IsRequired = false)]
			public MeasureState CumulativeLossDeviationState
			{
				get { return this.cumulativeLossDeviationState; }
				set { this.cumulativeLossDeviationState = value; }
			}
		}



		/// <summary>
		/// NaN marks a position that has not been set, so zero stays a valid position.
		/// </summary>
		double position = double.NaN;
		LinkElementType type;
		LinkElementStatus status;
		int splitterRatio;
		OlmFiberSection previousFiberSection;
		OlmPhysicalEventCollection physicalEvents;
		bool changed;
		LinkReportCollection linkReports;
		Hrd hrd;
		string comment = string.Empty;
		string id = string.Empty;
		string customElementName = string.Empty;
		bool twoByNSplitter;

		/// <summary>
		/// Fields from here on are optional so older streams without them still deserialize.
		/// </summary>
		[OptionalField]
		bool hidden;
		[OptionalField]
		OlmFiberSection previousFiberSectionShown;
		[OptionalField]
		LinkElementComponent component;
		[OptionalField]
		float ratio;
		[OptionalField]
		double typicalLoss = double.NaN;
		[OptionalField]
		CultureDependentData cultureDependent;
		[OptionalField]
		string tag = string.Empty;



		/// <summary>
		/// Initializes a new instance of the BaseLinkElement class.
		/// </summary>
		protected BaseLinkElement()
		{
			// The collections start empty so the Highest and Worst properties can enumerate them
			// without a null check.
			this.physicalEvents = new OlmPhysicalEventCollection();
			this.linkReports = new LinkReportCollection();
		}

		/// <summary>
		/// Creates a new <see cref="BaseLinkElement"/> from serialized data.
		/// </summary>
		/// <param name="info">The object supplying the serialized data.</param>
		/// <param name="context"></param>
		[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust"), DebuggerNonUserCode]
		[CLSCompliant(false)]
		protected BaseLinkElement(ISerializationInfo info, StreamingContext context)
		{
			// Fields are read in the same order they are written in GetObjectData.
			if (info == null)
				throw new ArgumentNullException("info");

			// A SerializationException ends reading at the first missing entry; fields after it
			// keep their initializer values. Newer fields are therefore read last.
			try
			{
				this.position = info.GetDouble("position");
				this.type = (LinkElementType)info.GetInt32("type");
				this.status = (LinkElementStatus)(uint)info.GetInt32("status");
				this.splitterRatio = info.GetInt32("splitterRatio");
				this.comment = info.GetString("comment");

				this.previousFiberSection = (OlmFiberSection)info.GetValue("previousFiberSection", typeof(OlmFiberSection));
				this.physicalEvents = (OlmPhysicalEventCollection)info.GetValue("physicalEvents", typeof(OlmPhysicalEventCollection));
				this.changed = info.GetBoolean("changed");
				this.linkReports = (LinkReportCollection)info.GetValue("linkReports", typeof(LinkReportCollection));
				this.id = info.GetString("id");
				this.hrd = (Hrd)info.GetValue("hrd", typeof(Hrd));
				this.customElementName = info.GetString("customElementName");
				this.twoByNSplitter = info.GetBoolean("twoByNSplitter");
				this.hidden = info.GetBoolean("hidden");
				// Because of the catch below, streams written before these entries existed still
				// load, and these fields keep their defaults.
				this.previousFiberSectionShown = (OlmFiberSection)info.GetValue("previousFiberSectionShown", typeof(OlmFiberSection));
				this.component = (LinkElementComponent)info.GetValue("component", typeof(LinkElementComponent));
				this.ratio = info.GetSingle("ratio");
				this.typicalLoss = info.GetDouble("typicalLoss");
				this.tag = info.GetString("tag");
			}
			catch (SerializationException)
			{
			}
		}

		/// <summary>
		/// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target
		/// object.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// The keys must match those read by the deserialization constructor; renaming one
			// breaks reading of existing streams.
			info.AddValue("position", this.position);
			// Enums are stored as int so the constructor can read them back with GetInt32 (the status its low 32 bits, read
			// back through uint; its in-memory flags stand above them).
			info.AddValue("type", (int)this.type);
			info.AddValue("status", (int)this.status);
			info.AddValue("splitterRatio", this.splitterRatio);
			info.AddValue("comment", this.comment);

			// Object references.

			info.AddValue("previousFiberSection", this.previousFiberSection);
			info.AddValue("physicalEvents", this.physicalEvents);
			info.AddValue("changed", this.changed);
			info.AddValue("linkReports", this.linkReports);
			info.AddValue("id", this.id);
			info.AddValue("hrd", this.hrd);
			info.AddValue("customElementName", this.customElementName);
			info.AddValue("twoByNSplitter", this.twoByNSplitter);

			// Written last to match the read order in the constructor.
			info.AddValue("hidden", this.hidden);
			info.AddValue("previousFiberSectionShown", this.previousFiberSectionShown);
			info.AddValue("component", this.component);
			info.AddValue("ratio", this.ratio);
			info.AddValue("typicalLoss", this.typicalLoss);
			info.AddValue("tag", this.tag);
		}


		#region Serialization code

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[OnDeserializing]
		internal void OnDeserializing(StreamingContext context)
		{
			// Formatter deserialization skips field initializers, so NaN is set here to keep
			// "unset" meaning NaN when the stream has no position.
			this.position = double.NaN;
		}

		#endregion


		#region ICloneable Members

		/// <summary>
		/// Creates a copy of the object, but without the measure i.e. no physical events, map points, physical event data and cumulated loss data are copied.
		/// </summary>
		/// <returns>A copy of the object.</returns>
		public virtual object CloneWithoutMeasure()
		{
			// Starts from a full deep copy so the measurement data cleared below does not affect
			// this instance.
			BaseLinkElement clone = (BaseLinkElement)this.Clone();

			clone.LinkReports.Clear();

			// The measurement-derived status is reset, so the clone looks like an unmeasured
			// element.
			clone.status = LinkElementStatus.None;

			// Each event keeps its identity and position but loses its measured values; NaN marks
			// a value that has not been measured.
			foreach (OlmPhysicalEvent pe in clone.physicalEvents)
			{
				pe.MultiPulseData = null;
				pe.MultiPulseDataBA = null;
		
				((Event)pe.PhysicalEvent).Tag = null;
				pe.PhysicalEvent.Loss = Double.NaN;
				pe.PhysicalEvent.Reflectance = Double.NaN;
				pe.PhysicalEvent.LocalNoise = Double.NaN;
				pe.PhysicalEvent.PeakLevel = Double.NaN;
				pe.PhysicalEvent.PeakReflectionToRbs = Double.NaN;
			}

			return clone;
		}

		/// <summary>
		/// Creates a copy of the object.
		/// </summary>
		/// <returns>A copy of the object.</returns>
		public virtual object Clone()
		{
			// The shallow copy shares every reference field; CloneReferenceMembers then replaces
			// them with copies on the clone.
			BaseLinkElement clone = (BaseLinkElement)this.MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}

		/// <summary>
		/// The culture-dependent text is copied as well, so editing the clone's display strings
		/// leaves the original unchanged.
		/// </summary>
		void CloneCultureDependent()
		{
			if (this.cultureDependent != null)
				this.cultureDependent = (CultureDependentData)this.cultureDependent.Clone();
		}

		/// <summary>
		/// Clones all reference (object) members.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{			
			// Each member is copied only when set, so null members stay null in the clone.
			if (this.previousFiberSection != null)
				this.previousFiberSection = (OlmFiberSection)this.previousFiberSection.Clone();
			if (this.physicalEvents != null)
				this.physicalEvents = (OlmPhysicalEventCollection)this.physicalEvents.Clone();
			if (this.linkReports != null)
				this.linkReports = (LinkReportCollection)this.linkReports.Clone();
			if (this.hrd != null)
				this.hrd = (Hrd)this.hrd.Clone();

			if (this.previousFiberSectionShown != null)
				this.previousFiberSectionShown = (OlmFiberSection)this.previousFiberSectionShown.Clone();
			if (this.component != null)
				this.component = (LinkElementComponent)this.component.Clone();

			// Runs on the clone, which still holds the original's references at this point.
			CloneCultureDependent();
		}

		#endregion


		#region Public properties

		/// <summary>
		/// Gets/sets the position of the element.
		/// </summary>
		/// <value>A <see cref="double"/> value specifying the position of the element.</value>
		[Unit(Unit.m)]
		[DataMember(IsRequired = false)]
		public double Position
		{
			get { return this.position; }
			set { this.position = value; }
		}

		/// <summary>
		/// Gets/sets the type of the element.
		/// </summary>
		/// <value>A <see cref="LinkElementType"/> value indicating the element type.</value>
		[DataMember(IsRequired = false)]
		public LinkElementType Type
		{
			get { return this.type; }
			set { this.type = value; }
		}

		/// <summary>
		/// Gets/sets the status of the element.
		/// </summary>
		/// <value>A <see cref="LinkElementStatus"/> value indicated by the element.</value>
		[DataMember(IsRequired = false)]
		public LinkElementStatus Status
		{
			get { return this.status; }
			set { this.status = value; }
		}

		/// <summary>
		/// Gets/sets the splitter ratio.
		/// </summary>
		/// <value>
		/// A <see cref="Int32"/> where the value 1 indicates a 50-50, 2 indicates
		///  a 33-66 and 3 indicates a 25-75.
		/// </value>
		/// <remarks>Only valid for element's of type <see cref="LinkElementType.Splitter"/>.</remarks>
		[DataMember(IsRequired = false)]
		public int SplitterRatio
		{
			get { return this.splitterRatio; }
			set
			{
				// Negative ratios are rejected; zero is accepted.
				if (value < 0)
					throw new ArgumentOutOfRangeException();
				this.splitterRatio = value;
			}
		}

		/// <summary>
		/// Gets/sets the comment of the element.
		/// </summary>
		/// <value>The comment of the element.</value>
		[DataMember(IsRequired = false)]
		public string Comment
		{
			// Null is stored and returned as an empty string; ID, CustomElementName and the
			// culture-dependent strings follow the same rule.
			get { return (this.comment == null ? string.Empty : this.comment); }
			set { this.comment = (value == null ? string.Empty : value); }
		}

		/// <summary>
		/// Gets/sets the preceding fiber section.
		/// </summary>
		/// <value>
		/// An <see cref="OlmFiberSection"/> object representing the fiber section succeeding the element, and
		/// preceding the next element in the link.
		/// </value>
		[DataMember(IsRequired = false)]
		public OlmFiberSection PreviousFiberSection
		{
			get { return this.previousFiberSection; }
			set { this.previousFiberSection = value; }
		}

		/// <summary>
		/// Gets/sets the physical events.
		/// </summary>
		/// <value>A <see cref="OlmPhysicalEventCollection"/> object representing the physical events.</value>
		[DataMember(IsRequired = false)]
		public OlmPhysicalEventCollection PhysicalEvents
		{
			get
			{
				// Recreated on demand because deserialization can leave the field null.
				if (this.physicalEvents == null)
					this.physicalEvents = new OlmPhysicalEventCollection();
				return this.physicalEvents;
			}
			set
			{
				// Null is rejected; clear the collection to remove all events.
				if (value == null)
					throw new ArgumentNullException();
				this.physicalEvents = value;
			}
		}

		/// <summary>
		/// Gets/sets whether the element has been changed.
		/// </summary>
		/// <value>A <see cref="bool"/> value specifying whether the element has been changed.</value>
		[DataMember(IsRequired = false)]
		public bool Changed
		{
			get { return this.changed; }
			set { this.changed = value; }
		}

		/// <summary>
		/// Gets/sets the complete auto analysis reports of the element.
		/// </summary>
		/// <value>A <see cref="LinkReportCollection"/> of reports.</value>
		[XmlIgnore]
		public LinkReportCollection LinkReports
		{
			get
			{
				if (this.linkReports == null)
					this.linkReports = new LinkReportCollection();
				return this.linkReports;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException();
				this.linkReports = value;
			}
		}

		/// <summary>
		/// Gets/sets the link reports.
		/// </summary>
		[XmlArray("LinkReports")]
		[XmlArrayItem("LinkReport")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DataMember(Name = "LinkReports", IsRequired = false)]
		public LinkReportCollection XmlLinkReports
		{
			get
			{
				// Serializers get this wrapper; the live collection is exposed only through
				// LinkReports.
				return new LinkReportCollection(this.linkReports, true);
			}
			set
			{
				// An empty incoming list keeps the current reports, so a round trip of an element
				// without reports is harmless.
				if (value != null && value.Count > 0)
					this.LinkReports = LinkReportCollection.CreateTypedCollection(value);
			}
		}

		/// <summary>
		/// Gets/sets an identifier for the element.
		/// </summary>
		/// <value>
		/// A <see cref="string"/> representing the identifier. The value must not contain the charachters that
		/// are not allowed in an XML element name.
		/// </value>
		[DataMember(IsRequired = false)]
		public string ID
		{
			get { return (this.id == null ? string.Empty : this.id); }
			set { this.id = (value == null ? string.Empty : value); }
		}

		/// <summary>
		/// Gets/sets a hrd (hardware definition) file.
		/// </summary>
		/// <value>A <see cref="Hrd"/> object representing the hardware definition file.</value>
		[DataMember(IsRequired = false)]
		public Hrd Hrd
		{
			get { return this.hrd; }
			set { this.hrd = value; }
		}

		/// <summary>
		/// Gets/sets a custom element name for splitters etc. The meaning of this element depends on the element's type.
		/// </summary>
		/// <value>The name of the element.</value>
		[DataMember(IsRequired = false)]
		public string CustomElementName
		{
			get { return (this.customElementName == null ? string.Empty : this.customElementName); }
			set { this.customElementName = (value == null ? string.Empty : value); }
		}

		/// <summary>
		/// Gets/sets whether the element is a 2xN or 1xN splitter.
		/// </summary>
		/// <value>
		/// If <see langword="true"/> the splitter element represents a 2xN splitter, otherwise it
		/// represents a 1xN splitter.
		/// </value>
		[DataMember(IsRequired = false)]
		public bool TwoByNSplitter
		{
			get { return this.twoByNSplitter; }
			set { this.twoByNSplitter = value; }
		}

		/// <summary>
		/// Gets/sets whether the element is hidden.
		/// </summary>
		/// <value>
		/// If <see langword="true"/> the element is not visible and won't be taken into accounted when creating
		/// a link document.
		/// </value>
		[DataMember(IsRequired = false)]
		public bool Hidden
		{
			get { return this.hidden; }
			set { this.hidden = value; }
		}

		/// <summary>
		/// Gets/sets the coordinated fiber section which is to be shown in the graphical user interface.
		/// </summary>
		/// <value>An <see cref="OlmFiberSection"/> object or <see langword="null"/> if not set.</value>
		/// <seealso cref="PreviousFiberSectionVisible"/>
		/// <remarks>Used when converting track based measurement to a link based measurement.</remarks>
		[DataMember(IsRequired = false)]
		public OlmFiberSection PreviousFiberSectionShown
		{
			get { return this.previousFiberSectionShown; }
			set { this.previousFiberSectionShown = value; }
		}

		/// <summary>
		/// Gets the fiber section to be shown in the link document.
		/// </summary>
		/// <value>An <see cref="OlmFiberSection"/> object.</value>
		[XmlIgnore]
		public OlmFiberSection PreviousFiberSectionVisible
		{
			// The shown section takes priority; when none is set the real previous section is
			// used.
			get { return (this.previousFiberSectionShown == null ? this.previousFiberSection : this.previousFiberSectionShown); }
		}

		/// <summary>
		/// Gets/sets a link element to be used instead of this.
		/// </summary>
		/// <value>A <see cref="LinkElementComponent"/> object.</value>
		[DataMember(IsRequired = false)]
		public LinkElementComponent Component
		{
			get { return this.component; }
			set { this.component = value; }
		}

		/// <summary>
		/// Gets/sets the ratio (optional).
		/// </summary>
		/// <value>
		/// A value in the range 0-1 specifying the ratio, if the element is to be connected to a 2xN splitter
		/// otherwise this property is unused and has the value 0.
		/// </value>
		[DataMember(IsRequired = false)]
		public float Ratio
		{
			get { return this.ratio; }
			set { this.ratio = value; }
		}

		/// <summary>
		/// Gets/sets the typical loss.
		/// </summary>
		/// <value>Specifies the typical loss.</value>
		/// <remarks>
		/// <para>
		/// The typical loss can be used for any kind of element, e.g. as an approximate loss value.
		/// </para>
		/// <para>
		/// For unbalanced splitters the typical loss has special meaning. In this case it represents the 
		/// additional loss caused by the splitter when passing through the associated branch.
		/// </para>
		/// </remarks>
		[DataMember(IsRequired = false)]
		public double TypicalLoss
		{
			get { return this.typicalLoss; }
			set { this.typicalLoss = value; }
		}

		/// <summary>
		/// Gets/sets the element's tag used by the sub-system or application.
		/// </summary>
		/// <value>The element's tag. The default is <see cref="string.Empty"/>.</value>
		[DataMember(IsRequired = false)]
		public string Tag
		{
			// Unlike the other string properties, Tag is not normalised and can hold null.
			get { return this.tag; }
			set { this.tag = value; }
		}


		#endregion

		/// <summary>
		/// Checks whether a <see cref="BaseLinkElement"/> object is a <see cref="LinkElement"/> object and sub
		/// link elements are assigned.
		/// </summary>
		/// <param name="linkElement">A <see cref="BaseLinkElement"/> object or <see langword="null"/>.</param>
		/// <returns>
		/// <see langword="true"/> if <see paramref="linkElement"/> is a <see cref="LinkElement"/> and sub link
		/// elements are assigned, otherwise <see langword="false"/>.
		/// </returns>
		public static bool IsGroup(BaseLinkElement linkElement)
		{
			// Only LinkElement can be a group; SubLinkElement and null both give false.
			LinkElement le = linkElement as LinkElement;
			if (le == null)
				return false;
			return (le.SubLinkElements.Count > 0);
		}

		/// <summary>
		/// Checks whether the link element is a sub link element.
		/// </summary>
		/// <param name="linkElement">The link element to be checked.</param>
		/// <returns>
		/// <see langword="true"/> if <paramref name="linkElement"/> is a <see cref="SubLinkElement"/> object, otherwise
		/// <see langword="false"/>.
		/// </returns>
		public static bool IsSub(BaseLinkElement linkElement)
		{
			return (linkElement is SubLinkElement);
		}

		/// <summary>
		/// Gets the highest loss of the element.
		/// </summary>
		/// <value>
		/// The the highest loss of the element, or <see cref="double.NaN"/> if the
		/// element does not contain any physical event.
		/// </value>
		[Unit(Unit.dB)]
		public double HighestLoss
		{
			get
			{
				// NaN is the start value, so an element whose events all lack a finite loss
				// returns NaN. Example: losses NaN, 0.3 and 0.1 give 0.3.
				double loss = double.NaN;

				// The field is read directly, not through the lazy getter, so a null collection
				// here throws.
				foreach (OlmPhysicalEvent pe in this.physicalEvents)
				{
					// NaN and infinite values are skipped so they cannot become the maximum.
					if (pe.PhysicalEvent == null || double.IsNaN(pe.PhysicalEvent.Loss) || double.IsInfinity(pe.PhysicalEvent.Loss))
						continue;
					if (double.IsNaN(loss))
						loss = pe.PhysicalEvent.Loss;
					else
						loss = Math.Max(loss, pe.PhysicalEvent.Loss);
				}

				return loss;
			}
		}

		/// <summary>
		/// Gets the highest reflectance of the element.
		/// </summary>
		/// <value>
		/// The highest reflectance of the element, or <see cref="double.NaN"/> if the
		/// element does not contain any physical event.
		/// </value>
		public double HighestReflectance
		{
			get
			{
				double reflectance = double.NaN;

				foreach (OlmPhysicalEvent pe in this.physicalEvents)
				{
					// Same rule as HighestLoss: only finite reflectances count, and NaN means none
					// were found.
					if (pe.PhysicalEvent == null || double.IsNaN(pe.PhysicalEvent.Reflectance) || double.IsInfinity(pe.PhysicalEvent.Reflectance))
						continue;
					if (double.IsNaN(reflectance))
						reflectance = pe.PhysicalEvent.Reflectance;
					else
						reflectance = Math.Max(reflectance, pe.PhysicalEvent.Reflectance);
				}

				return reflectance;
			}
		}

		/// <summary>
		/// Gets the physical event with the worst loss measured.
		/// </summary>
		/// <value>The physical event with the worst loss measured or <see langword="null"/> if the element does not contain any physical event.</value>
		public OlmPhysicalEvent WorstLoss
		{
			get { return physicalEvents.WorstLoss; }
		}

		/// <summary>
		/// Gets the physical event with the worst reflectance measured.
		/// </summary>
		/// <value>
		/// The physical event with the worst reflectance measured or <see langword="null"/> if the element does
		/// not contain any physical event.
		/// </value>
		public OlmPhysicalEvent WorstReflectance
		{
			get { return physicalEvents.WorstReflectance; }
		}
		
		/// <summary>
		/// Gets/sets if the unbalanced splitter is passing through.
		/// </summary>
		[XmlIgnore]
		public bool UnbalancedSplitterPassThru
		{
			get
			{
				bool unbalancedSplitterPassThru = false;

				// Pass-through is only defined for an unbalanced splitter with a component; in any
				// other case the getter returns false.
				if (Type == LinkElementType.UnbalancedSplitter && Component != null)
				{
					foreach (SubLinkElement sle in Component.SubLinkElements)
					{
						// One splitter sub element marked NotOnLink is enough to report
						// pass-through.
						if (sle.Type == LinkElementType.Splitter && (sle.Status & LinkElementStatus.NotOnLink) == LinkElementStatus.NotOnLink)
						{
							unbalancedSplitterPassThru = true;
							break;
						}
					}
				}

				return unbalancedSplitterPassThru;
			}
			set
			{
				// The setter does nothing when the getter's conditions do not hold, so a value set
				// here may not read back.
				if (Type == LinkElementType.UnbalancedSplitter && Component != null)
				{
					foreach (SubLinkElement sle in Component.SubLinkElements)
					{
						// Only splitter sub elements are changed, and only the NotOnLink flag;
						// other status bits are kept.
						if (sle.Type != LinkElementType.Splitter)
							continue;
						if (value)
							sle.Status |= LinkElementStatus.NotOnLink;
						else
							sle.Status &= ~LinkElementStatus.NotOnLink;
					}
				}
			}
		}

		/// <summary>
		/// Gets/sets the BaseLinkElement class culture dependent properties.
		/// </summary>
		/// <value>A <see cref="CultureDependentData"/> object.</value>
		[DataMember(IsRequired = false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public CultureDependentData CultureDependent
		{
			get { return this.cultureDependent; }
			set { this.cultureDependent = value; }
		}
	}
}
