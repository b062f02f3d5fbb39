using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ralsanex.Umm;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// Base of every optical measure (PM, CD, PMD, ORL, OLM, OLTS...): who, where and when it was
	/// taken, on which units, and the unified measure model view (IMeasure2) of it. Subclasses
	/// add their data and hand their data list and threshold groups over with SetMeasureData and
	/// SetThresholdGroups.
	/// </summary>
	[Serializable]
	[ComVisible (true)]
	public class Measure : ICloneable, ISerializable, ISerializableInfo, IMeasure2
	{
		private TestMetadata testMetadata;
		private UnitInformation unitA;
		private UnitInformation unitB;
		private DateTime dateTime;
		private Guid link;
		private int timezone;
		private TimeSpan duration;
		private string comment = string.Empty;
		private FileFormat originalFormat;
		private string converter = string.Empty;
		private string converterVersion = string.Empty;
		private DateTime conversionDate;
		private AssemblyInformationCollection softwareVersions;
		private LocationInformation locationInformation;
		private PathInformation pathInformation;
		private string testName = string.Empty;
		private GeoCoordinate geoPosition;
		private CustomIDCollection customIDList = new CustomIDCollection ();
		private CustomIDConfigurationCollection customIDConfigurationList = new CustomIDConfigurationCollection ();

		[NonSerialized]
		private MeasureType measureType;
		[NonSerialized]
		private IList measureData;
		[NonSerialized]
		private Collection<IThresholdGroup> thresholdGroups;

		public Measure ()
		{
			this.testMetadata = new TestMetadata ();
			this.testMetadata.JobInformation = new JobInformation ();
			this.testMetadata.CableInformation = new CableInformation ();
			this.FiberInformation = new FiberInformation ();
			this.UnitA = new UnitInformation ();
			this.UnitB = new UnitInformation ();
			this.softwareVersions = new AssemblyInformationCollection ();
			this.locationInformation = new LocationInformation ();
			this.pathInformation = new PathInformation ();
			this.thresholdGroups = new Collection<IThresholdGroup> ();
		}

		[CLSCompliant (false)]
		protected Measure (ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException ("info");
			}
			this.testMetadata = (TestMetadata) info.GetValue ("testMetadata", typeof (TestMetadata));
			this.unitA = (UnitInformation) info.GetValue ("unitA", typeof (UnitInformation));
			this.unitB = (UnitInformation) info.GetValue ("unitB", typeof (UnitInformation));
			this.dateTime = info.GetDateTime ("date");
			this.timezone = info.GetInt32 ("timezone");
			this.duration = (TimeSpan) info.GetValue ("duration", typeof (TimeSpan));
			this.comment = info.GetString ("comment");
			this.originalFormat = (FileFormat) info.GetInt32 ("originalFormat");
			this.converter = info.GetString ("converter");
			this.converterVersion = info.GetString ("converterVersion");
			this.conversionDate = info.GetDateTime ("conversionDate");
			this.softwareVersions = (AssemblyInformationCollection) info.GetValue ("softwareVersions", typeof (AssemblyInformationCollection));
			this.locationInformation = (LocationInformation) info.GetValue ("locationInformation", typeof (LocationInformation));
			this.pathInformation = (PathInformation) info.GetValue ("pathInformation", typeof (PathInformation));
			try
			{
				this.customIDList = (CustomIDCollection) info.GetValue ("customIDList", typeof (CustomIDCollection));
			}
			catch (SerializationException)
			{
				// A file written without identifiers keeps the empty list.
			}
			this.thresholdGroups = new Collection<IThresholdGroup> ();
			// The back-references are not stored; the parts arrive built but not yet tied to this measure.
			this.AttachParts ();
		}

		[CLSCompliant (false)]
		public virtual void GetObjectData (ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException ("info");
			}
			info.AddValue ("testMetadata", this.testMetadata);
			info.AddValue ("unitA", this.unitA);
			info.AddValue ("unitB", this.unitB);
			info.AddValue ("date", this.dateTime);
			info.AddValue ("timezone", this.timezone);
			info.AddValue ("duration", this.duration);
			info.AddValue ("comment", this.comment);
			info.AddValue ("originalFormat", (int) this.originalFormat);
			info.AddValue ("converter", this.converter);
			info.AddValue ("converterVersion", this.converterVersion);
			info.AddValue ("conversionDate", this.conversionDate);
			info.AddValue ("softwareVersions", this.softwareVersions);
			info.AddValue ("locationInformation", this.locationInformation);
			info.AddValue ("pathInformation", this.pathInformation);
			info.AddValue ("customIDList", this.customIDList);
		}

		private void AttachParts ()
		{
			if (this.unitA != null)
			{
				this.unitA.Measure = this;
			}
			if (this.unitB != null)
			{
				this.unitB.Measure = this;
			}
			if (this.testMetadata != null && this.testMetadata.FiberInformation != null)
			{
				this.testMetadata.FiberInformation.Measure = this;
			}
		}

		public virtual object Clone ()
		{
			Measure measure = (Measure) this.MemberwiseClone ();
			measure.CloneReferenceMembers ();
			return measure;
		}

		/// <summary>
		/// Gives the clone its own copies of the parts, tied back to the clone. The measure data
		/// list and threshold groups are the subclass's to set again.
		/// </summary>
		protected virtual void CloneReferenceMembers ()
		{
			if (this.testMetadata != null)
			{
				this.testMetadata = (TestMetadata) this.testMetadata.Clone ();
			}
			if (this.unitA != null)
			{
				this.unitA = (UnitInformation) this.unitA.Clone ();
			}
			if (this.unitB != null)
			{
				this.unitB = (UnitInformation) this.unitB.Clone ();
			}
			if (this.softwareVersions != null)
			{
				this.softwareVersions = (AssemblyInformationCollection) this.softwareVersions.Clone ();
			}
			if (this.customIDList != null)
			{
				this.customIDList = (CustomIDCollection) this.customIDList.Clone ();
			}
			if (this.customIDConfigurationList != null)
			{
				this.customIDConfigurationList = (CustomIDConfigurationCollection) this.customIDConfigurationList.Clone ();
			}
			if (this.geoPosition != null)
			{
				this.geoPosition = (GeoCoordinate) this.geoPosition.Clone ();
			}
			if (this.locationInformation != null)
			{
				this.locationInformation = (LocationInformation) this.locationInformation.Clone ();
			}
			if (this.pathInformation != null)
			{
				this.pathInformation = (PathInformation) this.pathInformation.Clone ();
			}
			this.thresholdGroups = new Collection<IThresholdGroup> ();
			this.measureData = null;
			this.AttachParts ();
		}

		public TestMetadata TestMetadata
		{
			get { return this.testMetadata; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException ();
				}
				this.testMetadata = value;
				this.AttachParts ();
			}
		}

		public JobInformation JobInformation
		{
			get { return this.testMetadata.JobInformation; }
			set { this.testMetadata.JobInformation = value; }
		}

		public CableInformation CableInformation
		{
			get { return this.testMetadata.CableInformation; }
			set { this.testMetadata.CableInformation = value; }
		}

		public FiberInformation FiberInformation
		{
			get { return this.testMetadata.FiberInformation; }
			set
			{
				this.testMetadata.FiberInformation = value;
				this.AttachParts ();
			}
		}

		public string OperatorA
		{
			get { return this.testMetadata.Operator; }
			set { this.testMetadata.Operator = value; }
		}

		public string OperatorB
		{
			get { return this.testMetadata.OperatorB; }
			set { this.testMetadata.OperatorB = value; }
		}

		/// <summary>The unit at location A; setting it ties the unit to this measure.</summary>
		public UnitInformation UnitA
		{
			get { return this.unitA; }
			set
			{
				this.unitA = value;
				this.AttachParts ();
			}
		}

		public UnitInformation UnitB
		{
			get { return this.unitB; }
			set
			{
				this.unitB = value;
				this.AttachParts ();
			}
		}

		/// <summary>Ties the measures of one fiber (one DUT of a PMD-B or CD file) together; empty for a measure alone.</summary>
		public Guid Link
		{
			get { return this.link; }
			set { this.link = value; }
		}

		public DateTime Date
		{
			get { return this.dateTime; }
			set { this.dateTime = value; }
		}

		/// <summary>The date of the measure under the name the OTDR model (216, 217) gives it: the same value as Date.</summary>
		[System.Xml.Serialization.XmlIgnore]
		public DateTime DateTime
		{
			get { return this.dateTime; }
			set { this.dateTime = value; }
		}

		/// <summary>Name of the test the measure was taken for.</summary>
		public string TestName
		{
			get { return this.testName; }
			set { this.testName = value; }
		}

		/// <summary>Where the measure was taken; null when unknown.</summary>
		public GeoCoordinate GeoPosition
		{
			get { return this.geoPosition; }
			set { this.geoPosition = value; }
		}

		/// <summary>Custom identifiers the user attached to the measure.</summary>
		public CustomIDCollection CustomIDList
		{
			get { return this.customIDList; }
			set { this.customIDList = value; }
		}

		/// <summary>Automatic numbering (start, stop, step) of the custom identifiers, by level.</summary>
		public virtual CustomIDConfigurationCollection CustomIDConfigurationList
		{
			get { return this.customIDConfigurationList; }
			set { this.customIDConfigurationList = value; }
		}

		public int Timezone
		{
			get { return this.timezone; }
			set { this.timezone = value; }
		}

		public TimeSpan Duration
		{
			get { return this.duration; }
			set { this.duration = value; }
		}

		public string Comment
		{
			get { return this.comment; }
			set { this.comment = value ?? string.Empty; }
		}

		public FileFormat OriginalFormat
		{
			get { return this.originalFormat; }
			set { this.originalFormat = value; }
		}

		public string Converter
		{
			get { return this.converter; }
			set { this.converter = value ?? string.Empty; }
		}

		public string ConverterVersion
		{
			get { return this.converterVersion; }
			set { this.converterVersion = value ?? string.Empty; }
		}

		public DateTime ConversionDate
		{
			get { return this.conversionDate; }
			set { this.conversionDate = value; }
		}

		public AssemblyInformationCollection SoftwareVersions
		{
			get { return this.softwareVersions; }
			set { this.softwareVersions = value; }
		}

		public LocationInformation LocationInformation
		{
			get { return this.locationInformation; }
			set { this.locationInformation = value; }
		}

		public PathInformation PathInformation
		{
			get { return this.pathInformation; }
			set { this.pathInformation = value; }
		}

		/// <summary>Set by each subclass to the kind of measure it is, so XML files leave it out.</summary>
		[System.Xml.Serialization.XmlIgnore]
		public MeasureType MeasureType
		{
			get { return this.measureType; }
			set { this.measureType = value; }
		}

		/// <summary>The list of the subclass's IMeasureData items, read live by MeasureData.</summary>
		protected void SetMeasureData (IList data)
		{
			this.measureData = data;
		}

		protected void SetThresholdGroups (IList<IThresholdGroup> groups)
		{
			this.thresholdGroups = new Collection<IThresholdGroup> (new List<IThresholdGroup> (groups));
		}

		/// <summary>
		/// Validates every measure data against every threshold element of the measure; the worst
		/// verdict wins (Fail, then Risk, then Pass; None when nothing was validated).
		/// </summary>
		public virtual MeasureState ValidateThresholds ()
		{
			List<IThresholdElement> elements = new List<IThresholdElement> (this.FindThresholdElements (delegate (IThresholdElement pElement) { return true; }));
			MeasureState result = MeasureState.None;
			foreach (IMeasureData data in ((IMeasure) this).MeasureData)
			{
				result = Worst (result, data.ValidateThresholds (elements));
			}
			return result;
		}

		internal static MeasureState Worst (MeasureState state1, MeasureState state2)
		{
			return Rank (state2) > Rank (state1) ? state2 : state1;
		}

		private static int Rank (MeasureState state)
		{
			switch (state)
			{
				case MeasureState.Fail:
				case MeasureState.FailWithRisk:
					return 3;
				case MeasureState.Risk:
					return 2;
				case MeasureState.Pass:
				case MeasureState.PassWithRisk:
				case MeasureState.Ok:
					return 1;
				default:
					return 0;
			}
		}

		public ReadOnlyCollection<IThresholdGroup> FindThresholdGroups (Predicate<IThresholdGroup> pPredicate)
		{
			return new ReadOnlyCollection<IThresholdGroup> (new List<IThresholdGroup> (this.thresholdGroups).FindAll (pPredicate));
		}

		public ReadOnlyCollection<IThresholdElement> FindThresholdElements (Predicate<IThresholdElement> pPredicate)
		{
			List<IThresholdElement> elements = new List<IThresholdElement> ();
			foreach (IThresholdGroup group in this.thresholdGroups)
			{
				foreach (IThresholdElement element in group.Elements)
				{
					if (pPredicate (element))
					{
						elements.Add (element);
					}
				}
			}
			return new ReadOnlyCollection<IThresholdElement> (elements);
		}

		#region IMeasure2

		IJobInformation IMeasure.JobInformation
		{
			get { return this.JobInformation; }
		}

		IJobInformation IMeasure2.JobInformation
		{
			get { return this.JobInformation; }
			set { this.JobInformation = (JobInformation) value; }
		}

		ICableInformation IMeasure.CableInformation
		{
			get { return this.CableInformation; }
		}

		ICableInformation IMeasure2.CableInformation
		{
			get { return this.CableInformation; }
			set { this.CableInformation = (CableInformation) value; }
		}

		IFiberInformation IMeasure.FiberInformation
		{
			get { return this.FiberInformation; }
		}

		IFiberInformation IMeasure2.FiberInformation
		{
			get { return this.FiberInformation; }
			set { this.FiberInformation = (FiberInformation) value; }
		}

		Collection<IThresholdGroup> IMeasure.ThresholdGroups
		{
			get { return this.thresholdGroups; }
		}

		IUnitInformation IMeasure.UnitInformation
		{
			get { return this.unitA; }
		}

		IUnitInformation IMeasure2.UnitInformation
		{
			get { return this.unitA; }
			set { this.UnitA = (UnitInformation) value; }
		}

		IUnitOperator IMeasure.UnitOperator
		{
			get { return this.unitA; }
		}

		IUnitInformation IMeasure.UnitInformationB
		{
			get { return this.unitB; }
		}

		IUnitInformation IMeasure2.UnitInformationB
		{
			get { return this.unitB; }
			set { this.UnitB = (UnitInformation) value; }
		}

		IUnitOperator IMeasure.UnitOperatorB
		{
			get { return this.unitB; }
		}

		/// <summary>The measure data of the measure (those of <see cref="IMeasure.MeasureData"/>).</summary>
		[System.Xml.Serialization.XmlIgnore]
		public ReadOnlyCollection<IMeasureData> MeasureData
		{
			get { return ((IMeasure) this).MeasureData; }
		}

		/// <summary>
		/// The verdict recorded on the measure by the application that holds it (the OLM model sets it when it clears
		/// or copies a measure); <see cref="IMeasure.State"/> validates the thresholds instead.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public MeasureState State { get; set; }

		ReadOnlyCollection<IMeasureData> IMeasure.MeasureData
		{
			get
			{
				List<IMeasureData> list = new List<IMeasureData> ();
				if (this.measureData != null)
				{
					foreach (object item in this.measureData)
					{
						list.Add ((IMeasureData) item);
					}
				}
				return new ReadOnlyCollection<IMeasureData> (list);
			}
		}

		MeasureState IMeasure.State
		{
			get { return this.ValidateThresholds (); }
		}

		DateTime IMeasure2.Date
		{
			get { return this.Date; }
			set { this.Date = value; }
		}

		TimeSpan IMeasure2.Duration
		{
			get { return this.Duration; }
			set { this.Duration = value; }
		}

		void IOpticalElement.Accept (IOpticalVisitor pVisitor)
		{
			pVisitor.Visit ((IMeasure) this);
		}

		#endregion

		#region serialization, deprecated

		protected Measure (SerializationInfo info, StreamingContext context)
			: this (new SerializationInfoWrapper (info), context)
		{}

		[SecurityPermission (SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData (SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData (new SerializationInfoWrapper (info), context);
		}
		#endregion
	}
}
