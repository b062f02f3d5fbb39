/*
 * Holds one physical event of an optical link at a single wavelength, together with the fiber
 * section before it, a position tolerance, deviations, culture-formatted display strings and
 * multi-pulse fit details. Each class supports two serialization routes: an ISerializationInfo
 * constructor paired with GetObjectData, and DataContract/XML members. Each class also supports a
 * deep copy through Clone, which copies memberwise and then replaces each owned reference with its
 * own clone. Trace objects are never serialized; MultiPulse, Rbs and RbsSection instead persist an
 * index into a SinglePulseTraceCollection, which must be assigned again through Traces after
 * loading so the index can be resolved back to a trace. Before saving, UpdateAllTraceIndex walks
 * MultiPulse, its Rbs objects and their sections, and turns direct trace references into indices.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;

using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using System.ComponentModel;
using System.Security.Permissions;

using Ralsanex.Kernos;

using Ralsanex.Otdr;
using Ralsanex.Otdr.Value;

using Ralsanex.Kernos.Optical;

namespace Ralsanex.Olm
{
	/// <summary>
	/// Represents a physical event of the optical link.
	/// </summary>
	[Serializable(), DataContract(Name = "OlmPhysicalEvent")]
	public class OlmPhysicalEvent : ICloneable, ISerializableInfo
	{
		/// <summary>
		/// Display strings built by CultureDependentData. GetObjectData does not write this field
		/// and the serialization constructor does not read it, so it travels only through the
		/// CultureDependent data member and comes back null on the ISerializationInfo path.
		/// </summary>
		[OptionalField]
		private CultureDependentData cultureDependent;

		[DataMember(IsRequired = false), EditorBrowsable(EditorBrowsableState.Advanced)]
		public CultureDependentData CultureDependent
		{
			get { return cultureDependent; }
			set { cultureDependent = value; }
		}

		/// <summary>
		/// Kept in metres, as the Unit attribute on Wavelength states; Frequency is derived from it
		/// on each read.
		/// </summary>
		private double wavelength;

		private PhysicalEvent physicalEvent;

		private FiberSection previousFiberSection;

		/// <summary>
		/// NaN after the public constructor. The serialization constructor never sets NaN, so this
		/// stays 0 if reading stops before it.
		/// </summary>
		private double positionTolerance;

		/// <summary>
		/// OptionalField lets formatter data that lacks these fields still load, leaving them null.
		/// </summary>
		[OptionalField]
		private MultiPulse multiPulseData;
		/// <summary>
		/// When non-null, this takes precedence over previousFiberSection in
		/// PreviousFiberSectionVisible.
		/// </summary>
		[OptionalField]
		private FiberSection previousFiberSectionShown;
		[OptionalField]
		private MultiPulse multiPulseDataBA;

		[OptionalField]
		private OlmPhysicalDeviation deviation;
		[OptionalField]
		private OlmPhysicalDeviation rawDeviation;

		/// <overloads>
		/// <summary>
		/// Initializes a new instance of the <see cref="OlmPhysicalEvent"/> class.
		/// </summary>
		/// </overloads>
		/// <summary>
		/// Initializes a new instance of the <see cref="OlmPhysicalEvent"/> class.
		/// </summary>
		public OlmPhysicalEvent()
		{
			// Both references start null; Clone and the CultureDependentData constructor check for
			// null before using them.
			this.physicalEvent = null;
			this.previousFiberSection = null;

			// NaN marks a tolerance that was never set, so it can be told apart from a real
			// tolerance of 0.
			this.positionTolerance = Double.NaN;
		}

		#region ISerializableCmx Members

		/// <summary>
		/// Initializes a new instance of the <see cref="OlmPhysicalEvent"/> class.
		/// </summary>
		[CLSCompliant(false)]
		[DebuggerNonUserCode()]
		protected OlmPhysicalEvent(ISerializationInfo info, StreamingContext context)
		{
			// Keys are read in the order GetObjectData writes them. If any read throws
			// SerializationException, the exception is swallowed and every later field keeps its
			// default: null for references, 0 for doubles. A partially filled object is then
			// returned instead of an error.
			try
			{
				this.wavelength = info.GetDouble("wavelength");

				this.physicalEvent = (PhysicalEvent)info.GetValue("physicalEvent", typeof(PhysicalEvent));

				this.previousFiberSection = (FiberSection)info.GetValue("previousFiberSection", typeof(FiberSection));
				
				this.positionTolerance = info.GetDouble("positionTolerance");

				
				this.multiPulseData = (MultiPulse)info.GetValue("multiPulseData", typeof(MultiPulse));
				this.previousFiberSectionShown = (FiberSection)info.GetValue("previousFiberSectionShown", typeof(FiberSection));
				this.multiPulseDataBA = (MultiPulse)info.GetValue("multiPulseDataBA", typeof(MultiPulse));


				this.deviation = (OlmPhysicalDeviation)info.GetValue("deviation", typeof(OlmPhysicalDeviation));
				this.rawDeviation = (OlmPhysicalDeviation)info.GetValue("rawDeviation", typeof(OlmPhysicalDeviation));
			}
			catch (SerializationException)
			{}
		}

		/// <summary>
		/// Populates a <see cref="ISerializationInfo"/> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="ISerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			// Writes the same keys the serialization constructor reads. If a key is renamed in one
			// place but not the other, that field and every field read after it fall back to
			// defaults when loading.
			info.AddValue("wavelength", this.wavelength);
			info.AddValue("physicalEvent", this.physicalEvent);

			info.AddValue("previousFiberSection", this.previousFiberSection);

			info.AddValue("positionTolerance", this.positionTolerance);

			
			info.AddValue("multiPulseData", this.multiPulseData);
			info.AddValue("previousFiberSectionShown", this.previousFiberSectionShown);
			info.AddValue("multiPulseDataBA", this.multiPulseDataBA);


			info.AddValue("deviation", this.deviation);
			info.AddValue("rawDeviation", this.rawDeviation);
		}
		#endregion

		#region ICloneable Members
		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public virtual object Clone()
		{
			// MemberwiseClone copies value fields and shares references. CloneReferenceMembers
			// then runs on the copy, replacing each owned object with its own clone and leaving
			// the original untouched.
			OlmPhysicalEvent clonedObject = (OlmPhysicalEvent)MemberwiseClone();

			// Called on the clone, not on this, so it is the copy whose fields get reassigned.
			clonedObject.CloneReferenceMembers();

			return clonedObject;
		}

		/// <summary>
		/// Deep-copies the display-string holder; CloneReferenceMembers calls it last.
		/// </summary>
		private void CloneCultureDependent()
		{
			if (this.cultureDependent!=null)
			{
				this.cultureDependent = (CultureDependentData)this.cultureDependent.Clone();
			}
		}

		/// <summary>
		/// Clones the reference members.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
			// Each owned reference is cloned only when non-null, so null fields stay null in the
			// copy. An override that skips the base call leaves these fields shared with the
			// original.
			if (this.physicalEvent!=null)
			{
				this.physicalEvent = (PhysicalEvent)((PhysicalEvent)this.physicalEvent).Clone();
			}
			if (this.previousFiberSection!=null)
			{
				this.previousFiberSection = (FiberSection)((FiberSection)this.previousFiberSection).Clone();
			}
			if (this.multiPulseData!=null)
			{
				this.multiPulseData = (MultiPulse)this.multiPulseData.Clone();
			}
			if (this.previousFiberSectionShown!=null)
			{
				this.previousFiberSectionShown = (FiberSection)((FiberSection)this.previousFiberSectionShown).Clone();
			}
			if (this.multiPulseDataBA!=null)
			{
				this.multiPulseDataBA = (MultiPulse)this.multiPulseDataBA.Clone();
			}
			if (this.deviation!=null)
			{
				this.deviation = (OlmPhysicalDeviation)this.deviation.Clone();
			}
			if (this.rawDeviation!=null)
			{
				this.rawDeviation = (OlmPhysicalDeviation)this.rawDeviation.Clone();
			}

			CloneCultureDependent();
		}
		#endregion

		/// <summary>Gets or sets the wavelength.</summary>
		/// <value>The wavelength.</value>
		[DataMember(IsRequired = false)]
		[Unit(Unit.m)]
		public double Wavelength
		{
			get { return this.wavelength; }
			set { this.wavelength = value; }
		}

		/// <summary>Gets the frequency.</summary>
		/// <value>The frequency.</value>
		[XmlIgnore]
		[Unit(Unit.GHz)]
		public Frequency Frequency
		{
			get
			{
				// Computed on every read from the stored wavelength through
				// Wavelength.ToFrequency. It has no backing field, and with XmlIgnore and no
				// DataMember it is not serialized.
				return new Wavelength(this.wavelength).ToFrequency();
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="PhysicalEvent"/>.
		/// </summary>
		/// <value>The <see cref="PhysicalEvent"/>.</value>
		[DataMember(IsRequired = false)]
		public PhysicalEvent PhysicalEvent
		{
			get { return this.physicalEvent; }
			set { this.physicalEvent = value; }
		}

		/// <summary>
		/// Gets or sets the previous <see cref="FiberSection"/>.
		/// </summary>
		/// <value>The previous <see cref="FiberSection"/>.</value>
		[DataMember(IsRequired = false)]
		public FiberSection PreviousFiberSection
		{
			get { return this.previousFiberSection; }
			set { this.previousFiberSection = value; }
		}
		[DataMember(IsRequired = false)]
		public FiberSection PreviousFiberSectionShown
		{
			get { return this.previousFiberSectionShown; }
			set { this.previousFiberSectionShown = value; }
		}
		[XmlIgnore]
		public FiberSection PreviousFiberSectionVisible
		{
			get
			{
				// Returns the shown section when one is set, otherwise PreviousFiberSection; the
				// result is null only when both are null.
				return this.previousFiberSectionShown ?? this.previousFiberSection;
			}
		}
		
		/// <summary>
		/// Gets or sets the position tolerance.
		/// </summary>
		/// <value>The position tolerance.</value>
		[DataMember(IsRequired = false)]
		[Unit(Unit.m)]
		public double PositionTolerance
		{
			get { return this.positionTolerance; }
			set { this.positionTolerance = value; }
		}

		
		/// <summary>
		/// Gets or sets the multi pulse.
		/// </summary>
		/// <value>The multi pulse.</value>
		[DataMember(IsRequired = false, EmitDefaultValue = false), EditorBrowsable(EditorBrowsableState.Advanced)]
		public MultiPulse MultiPulseData
		{
			get { return this.multiPulseData; }
			set { this.multiPulseData = value; }
		}
		/// <summary>
		/// Uses the same serialization settings as MultiPulseData: with EmitDefaultValue false, a
		/// null value is left out of data-contract output.
		/// </summary>
		[DataMember(IsRequired = false, EmitDefaultValue = false), EditorBrowsable(EditorBrowsableState.Advanced)]
		public MultiPulse MultiPulseDataBA
		{
			get { return this.multiPulseDataBA; }
			set { this.multiPulseDataBA = value; }
		}

		[DataMember(IsRequired = false)]
		public OlmPhysicalDeviation Deviation
		{
			get { return this.deviation; }
			set { this.deviation = value; }
		}

		/// <summary>
		/// Unlike Deviation, a null RawDeviation is left out of data-contract output because
		/// EmitDefaultValue is false.
		/// </summary>
		[DataMember(IsRequired = false, EmitDefaultValue = false)]
		public OlmPhysicalDeviation RawDeviation
		{
			get { return this.rawDeviation; }
			set { this.rawDeviation = value; }
		}

		/// <summary>
		/// Gets the direction for bidirectional measurement.
		/// </summary>
		public LocationsDirection GetBidirectionalDirection()
		{
			// Only a BidirectionalPhysicalEvent gives a direction; any other event type, or no
			// event, gives Unknown. With the overall Loss present: EventAB.Loss NaN gives BToA;
			// EventAB present but EventBA.Loss NaN gives AToB; both present gives Unknown. The AB
			// check runs first, so if both per-direction losses are NaN the result is BToA.
			BidirectionalPhysicalEvent bpe = this.PhysicalEvent as BidirectionalPhysicalEvent;

			if (bpe == null || Double.IsNaN(bpe.Loss))
			{
				return LocationsDirection.Unknown;
			}
			if (Double.IsNaN(bpe.EventAB.Loss))
			{
				return LocationsDirection.BToA;
			}
			if (Double.IsNaN(bpe.EventBA.Loss))
			{
				return LocationsDirection.AToB;
			}
			return LocationsDirection.Unknown;
		}


		#region CultureDependentData class

		/// <summary>Represents the culture related data of an OLM Physical Event instance.</summary>
		[Serializable]
		[DataContract(Name = "OlmPhysicalEventCultureDependentData")]
		[XmlType(TypeName="OlmPhysicalEventCultureDependentData")]
		public class CultureDependentData : ICloneable
		{
			/// <summary>
			/// The initializers make every string start empty after normal construction. The
			/// getters also map null to empty, because data-contract loading does not run
			/// initializers.
			/// </summary>
			private string position = String.Empty;
			private string loss = String.Empty;
			private string reflectance = String.Empty;

			/// <summary>
			/// The CultureDependentData(OlmPhysicalEvent) constructor does not set the two states,
			/// so they keep their default value unless assigned.
			/// </summary>
			private MeasureState lossState;
			private MeasureState reflectanceState;

			[OptionalField]
			private string previousFiberSectionLength = String.Empty;
			[OptionalField]
			private string previousFiberSectionLoss = String.Empty;
			[OptionalField]
			private string previousFiberSectionAttenuation = String.Empty;
			[OptionalField]
			private MeasureState previousFiberSectionAttenuationState;

			/// <summary>Initializes a new instance of the <see cref="CultureDependentData"/> class.</summary>
			public CultureDependentData()
			{
			}

			/// <summary>Initializes a new instance of the <see cref="CultureDependentData"/> class.</summary>
			/// <param name="obj">The <see cref="OlmPhysicalEvent"/> object to represent.</param>
			public CultureDependentData(OlmPhysicalEvent obj)
			{
				// obj is dereferenced without a null check, so it must not be null. Each group of
				// strings is filled only when its source object is present; otherwise it stays
				// empty. Event loss and reflectance are formatted together with the event Status,
				// while the fiber section values are formatted from the number alone.
				if (obj.PhysicalEvent!=null)
				{
					this.position = new Distance(obj.PhysicalEvent.Position).ToString();
					this.loss = new Loss(obj.PhysicalEvent.Loss, obj.PhysicalEvent.Status).ToString();
					this.reflectance = new Reflectance(obj.PhysicalEvent.Reflectance, obj.PhysicalEvent.Status).ToString();
				}

				if (obj.PreviousFiberSection!=null)
				{
					this.previousFiberSectionLength = new Distance(obj.PreviousFiberSection.Length).ToString();
					this.previousFiberSectionLoss = new Loss(obj.PreviousFiberSection.Loss).ToString();
					this.previousFiberSectionAttenuation = new Attenuation(obj.PreviousFiberSection.Attenuation).ToString();
				}
			}

			#region ICloneable Members
			/// <summary>
			/// Creates a new object that is a copy of the current instance.
			/// </summary>
			/// <returns>A new object that is a copy of this instance.</returns>
			public virtual object Clone()
			{
				// Strings are immutable, so the memberwise copy is already independent of the
				// original. CloneReferenceMembers is empty here and can be overridden by derived
				// classes.
				CultureDependentData clonedObject = (CultureDependentData)MemberwiseClone();

				clonedObject.CloneReferenceMembers();

				return clonedObject;
			}

			/// <summary>
			/// Clones the reference members.
			/// </summary>
			protected virtual void CloneReferenceMembers()
			{}
			#endregion

			/// <summary>Gets or sets the position.</summary>
			/// <value>The position.</value>
			[DataMember(IsRequired = false)]
			public string Position
			{
				// Never returns null: a null field, as data-contract loading can leave it, reads
				// as empty, and the setter stores empty for both null and empty input.
				get { return this.position ?? String.Empty; }
				set { this.position = String.IsNullOrEmpty(value) ? String.Empty : value; }
			}

			/// <summary>Gets or sets the loss.</summary>
			/// <value>The loss.</value>
			[DataMember(IsRequired = false)]
			public string Loss
			{
				get { return this.loss ?? String.Empty; }
				set { this.loss = String.IsNullOrEmpty(value) ? String.Empty : value; }
			}

			/// <summary>Gets or sets the reflectance.</summary>
			/// <value>The reflectance.</value>
			[DataMember(IsRequired = false)]
			public string Reflectance
			{
				get { return this.reflectance ?? String.Empty; }
				set { this.reflectance = String.IsNullOrEmpty(value) ? String.Empty : value; }
			}

			/// <summary>Gets or sets the loss state.</summary>
			/// <value>The loss state.</value>
			[DataMember(IsRequired = false)]
			public MeasureState LossState
			{
				get { return this.lossState; }
				set { this.lossState = value; }
			}

			/// <summary>Gets or sets the reflectance state.</summary>
			/// <value>The reflectance state.</value>
			[DataMember(IsRequired = false)]
			public MeasureState ReflectanceState
			{
				get { return this.reflectanceState; }
				set { this.reflectanceState = value; }
			}

			[DataMember(IsRequired = false)]
			public string PreviousFiberSectionLength
			{
				// Follows the same null-to-empty rule as Position, as do the two string properties
				// below.
				get { return this.previousFiberSectionLength ?? String.Empty; }
				set { this.previousFiberSectionLength = String.IsNullOrEmpty(value) ? String.Empty : value; }
			}
			[DataMember(IsRequired = false)]
			public string PreviousFiberSectionLoss
			{
				get { return this.previousFiberSectionLoss ?? String.Empty; }
				set { this.previousFiberSectionLoss = String.IsNullOrEmpty(value) ? String.Empty : value; }
			}
			[DataMember(IsRequired = false)]
			public string PreviousFiberSectionAttenuation
			{
				get { return this.previousFiberSectionAttenuation ?? String.Empty; }
				set { this.previousFiberSectionAttenuation = String.IsNullOrEmpty(value) ? String.Empty : value; }
			}
			[DataMember(IsRequired = false)]
			public MeasureState PreviousFiberSectionAttenuationState
			{
				get { return this.previousFiberSectionAttenuationState; }
				set { this.previousFiberSectionAttenuationState = value; }
			}
		}
		#endregion

		#region MultiPulse class
		/// <summary>
		/// Holds multi-pulse fit results for the event: peak and detection traces, three Rbs fits
		/// and several scalar levels. At run time the traces are held by reference, but they are
		/// persisted only as indices into the trace collection.
		/// </summary>
		[Serializable]
		[DataContract(Name = "OlmPhysicalEventMultiPulse")]
		[XmlType(TypeName="OlmPhysicalEventMultiPulse")]
		public class MultiPulse : ICloneable, ISerializableInfo
		{
			/// <summary>
			/// Never serialized. After loading, the owner must assign Traces again so the stored
			/// indices can be resolved.
			/// </summary>
			[NonSerialized]
			private SinglePulseTraceCollection traces;
			[NonSerialized]
			private SinglePulseTrace peakTrace;
			/// <summary>
			/// -1 means no index. The index is consulted only while peakTrace is null.
			/// </summary>
			private int peakTraceIndex = -1;
			[NonSerialized]
			private SinglePulseTrace detectionTrace;
			private int detectionTraceIndex = -1;

			/// <summary>
			/// Created by the constructor and recreated lazily by the property getters, so the
			/// properties never return null. The fields themselves can still be null after
			/// data-contract loading.
			/// </summary>
			private Rbs previousRbs;
			private Rbs nextRbs;
			private double peakSnr;

			private double peakPower;
			private double peakPosition;

			private double lossError;
			
			private double estimatedCurveLevel;
			private double estimatedLoss;
			private double estimatedEndLevel;

			private double endNoiseLevel;

			/// <summary>
			/// This class only stores and serializes the flag.
			/// </summary>
			private bool useSinglePulseNextRbsForMeasurement;
			private Rbs nextRbsSinglePulse;

			private double lossAtA;
			private double lossAtB;
			

			/// <summary>Initializes a new instance of the <see cref="MultiPulse"/> class.</summary>
			public MultiPulse()
			{
				// All three fits start as empty Rbs instances, so callers can use them without
				// null checks.
				this.previousRbs = new Rbs();
				this.nextRbs = new Rbs();
				this.nextRbsSinglePulse = new Rbs();
			}
			
			#region ISerializableCmx Members

			/// <summary>
			/// Initializes a new instance of the <see cref="MultiPulse"/> class.
			/// </summary>
			[CLSCompliant(false)]
			protected MultiPulse(ISerializationInfo info, StreamingContext context)
			{
				// Same swallow-and-stop reading as the outer class. On SerializationException the
				// remaining fields keep their defaults; the two indices keep the -1 their
				// initializers set before this body runs.
				try
				{
					this.peakTraceIndex = info.GetInt32("peakTraceIndex");
					this.detectionTraceIndex = info.GetInt32("detectionTraceIndex");

					this.previousRbs = (Rbs)info.GetValue("previousRbs", typeof(Rbs));
					this.nextRbs = (Rbs)info.GetValue("nextRbs", typeof(Rbs));
					this.nextRbsSinglePulse = (Rbs)info.GetValue("nextRbsSinglePulse", typeof(Rbs));
					
					this.peakSnr = info.GetDouble("peakSnr");
	
					this.peakPower = info.GetDouble("peakPower");
					this.peakPosition = info.GetDouble("peakPosition");
	
					this.lossError = info.GetDouble("lossError");

					this.estimatedCurveLevel = info.GetDouble("estimatedCurveLevel");
					this.estimatedLoss = info.GetDouble("estimatedLoss");
					this.estimatedEndLevel = info.GetDouble("estimatedEndLevel");

					this.endNoiseLevel = info.GetDouble("endNoiseLevel");

					this.useSinglePulseNextRbsForMeasurement = info.GetBoolean("useSinglePulseNextRbsForMeasurement");

					this.lossAtA = info.GetDouble("lossAtA");
					this.lossAtB = info.GetDouble("lossAtB");
				}
				catch (SerializationException)
				{}
			}

			/// <summary>
			/// Populates a <see cref="ISerializationInfo"/> with the data needed to serialize the target object.
			/// </summary>
			/// <param name="info">The <see cref="ISerializationInfo"/> to populate with data.</param>
			/// <param name="context">The destination for this serialization.</param>
			[CLSCompliant(false)]
			public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
			{
				if (info == null)
				{
					throw new ArgumentNullException("info");
				}

				// Converts direct trace references to indices first, so the index values written
				// below match the traces' current positions in the collection. As a side effect of
				// saving, peakTrace and detectionTrace are cleared when they are found in the
				// collection.
				this.UpdateAllTraceIndex();

				info.AddValue("peakTraceIndex", this.peakTraceIndex);
				info.AddValue("detectionTraceIndex", this.detectionTraceIndex);

				info.AddValue("previousRbs", this.previousRbs);
				info.AddValue("nextRbs", this.nextRbs);
				info.AddValue("nextRbsSinglePulse", this.nextRbsSinglePulse);
				
				info.AddValue("peakSnr", this.peakSnr);

				info.AddValue("peakPower", this.peakPower);
				info.AddValue("peakPosition", this.peakPosition);
				
				info.AddValue("lossError", this.lossError);

				info.AddValue("estimatedCurveLevel", this.estimatedCurveLevel);
				info.AddValue("estimatedLoss", this.estimatedLoss);
				info.AddValue("estimatedEndLevel", this.estimatedEndLevel);

				info.AddValue("endNoiseLevel", this.endNoiseLevel);

				info.AddValue("useSinglePulseNextRbsForMeasurement", this.useSinglePulseNextRbsForMeasurement);

				info.AddValue("lossAtA", this.lossAtA);
				info.AddValue("lossAtB", this.lossAtB);
			}

			/// <summary>
			/// Runs before data-contract or formatter saving, so the TraceIndex members, including
			/// those inside the Rbs objects and their sections, hold current positions. Rbs and
			/// RbsSection have no OnSerializing of their own, so their indices are refreshed only
			/// from here.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[OnSerializing()]
			internal void OnSerializing(StreamingContext context)
			{
				this.UpdateAllTraceIndex();
			}

			/// <summary>
			/// Data-contract loading skips constructors and field initializers. Without this reset
			/// both indices would start at 0, and if the member were missing from the data,
			/// PeakTrace would resolve to traces[0] instead of returning null.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[OnDeserializing()]
			internal void OnDeserializing(StreamingContext context)
			{
				this.peakTraceIndex = -1;
				this.detectionTraceIndex = -1;
			}
			#endregion

			#region ICloneable Members
			/// <summary>
			/// Creates a new object that is a copy of the current instance.
			/// </summary>
			/// <returns>A new object that is a copy of this instance.</returns>
			public virtual object Clone()
			{
				// Deep-copies the three Rbs fits. Trace references and the trace collection are
				// not copied by CloneReferenceMembers, so they stay shared with the original.
				MultiPulse clonedObject = (MultiPulse)MemberwiseClone();

				clonedObject.CloneReferenceMembers();

				return clonedObject;
			}

			/// <summary>
			/// Clones the reference members.
			/// </summary>
			protected virtual void CloneReferenceMembers()
			{
				if (this.previousRbs!=null)
				{
					this.previousRbs = (Rbs)this.previousRbs.Clone();
				}
				if (this.nextRbs!=null)
				{
					this.nextRbs = (Rbs)this.nextRbs.Clone();
				}
				if (this.nextRbsSinglePulse!=null)
				{
					this.nextRbsSinglePulse = (Rbs)this.nextRbsSinglePulse.Clone();
				}
			}
			#endregion

			/// <summary>
			/// Assigned after loading or creation so index-based lookups have a collection to
			/// resolve against. The setter pushes the same collection to all three Rbs objects; an
			/// Rbs assigned later through a setter does not receive it automatically.
			/// </summary>
			[XmlIgnore]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public SinglePulseTraceCollection Traces
			{
				get { return this.traces; }
				set
				{
					this.traces = value;
					if (this.previousRbs!=null)
					{
						this.previousRbs.Traces = value;
					}
					if (this.nextRbs!=null)
					{
						this.nextRbs.Traces = value;
					}
					if (this.nextRbsSinglePulse!=null)
					{
						this.nextRbsSinglePulse.Traces = value;
					}
				}
			}

			[XmlIgnore]
			public SinglePulseTrace PeakTrace
			{
				get
				{
					// The direct reference wins. Otherwise, with a non-empty collection and an
					// index of 0 or more, the index is looked up: peakTrace null, traces holding 3
					// items and peakTraceIndex 1 give traces[1]. The index is not compared with
					// Count, so it must fit the collection assigned through Traces.
					if (this.peakTrace==null && this.traces!=null && this.traces.Count>0 && this.peakTraceIndex>=0)
					{
						return this.traces[this.peakTraceIndex];
					}
					else
					{
						return this.peakTrace;
					}
				}
				// Leaves peakTraceIndex unchanged: while the reference is non-null it takes
				// priority, and if it is later set to null the old index applies again.
				set { this.peakTrace = value; }
			}
			[DataMember(IsRequired = false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public int PeakTraceIndex
			{
				get
				{
					// Prefers the live position of peakTrace within traces, and falls back to the
					// stored index when there is no trace, no collection or no match. For example,
					// if peakTrace is the third item of traces the result is 2, whatever
					// peakTraceIndex holds.
					int index = FindTraceIndex(this.peakTrace, this.traces);
					if (index<0)
					{
						index = this.peakTraceIndex;
					}
					return index;
				}
				set { this.peakTraceIndex = value; }
			}

			[XmlIgnore]
			public SinglePulseTrace DetectionTrace
			{
				// Resolved the same way as PeakTrace: a non-null direct reference wins over the
				// stored index.
				get
				{
					if (this.detectionTrace==null && this.traces!=null && this.traces.Count>0 && this.detectionTraceIndex>=0)
					{
						return this.traces[this.detectionTraceIndex];
					}
					else
					{
						return this.detectionTrace;
					}
				}
				set { this.detectionTrace = value; }
			}
			[DataMember(IsRequired = false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public Int32 DetectionTraceIndex
			{
				get
				{
					int index = FindTraceIndex(this.detectionTrace, this.traces);
					if (index<0)
					{
						index = this.detectionTraceIndex;
					}
					return index;
				}
				set { this.detectionTraceIndex = value; }
			}
			/// <summary>
			/// Gets or sets the previous rbs.
			/// </summary>
			/// <value>The previous rbs.</value>
			/// <exception cref="ArgumentNullException">value=null</exception>
			[DataMember(IsRequired = false)]
			public Rbs PreviousRbs
			{
				// Recreates the fit if the field is null, for example after data-contract loading
				// that lacked this member. The setter rejects null, so the property never hands
				// out null.
				get
				{
					if (this.previousRbs==null)
					{
						this.previousRbs = new Rbs();
					}
					return this.previousRbs;
				}
				set
				{
					if (value==null)
					{
						throw new ArgumentNullException();
					}
					this.previousRbs = value;
				}
			}

			/// <summary>
			/// Gets or sets the next rbs.
			/// </summary>
			/// <value>The next rbs.</value>
			/// <exception cref="ArgumentNullException">value=null</exception>
			[DataMember(IsRequired = false)]
			public Rbs NextRbs
			{
				get
				{
					if (this.nextRbs==null)
					{
						this.nextRbs = new Rbs();
					}
					return this.nextRbs;
				}
				set
				{
					if (value==null)
					{
						throw new ArgumentNullException();
					}
					this.nextRbs = value;
				}
			}

			[DataMember(IsRequired = false)]
			public Rbs NextRbsSinglePulse
			{
				// Same lazy creation and null rejection as PreviousRbs.
				get
				{
					if (this.nextRbsSinglePulse==null)
					{
						this.nextRbsSinglePulse = new Rbs();
					}
					return this.nextRbsSinglePulse;
				}
				set
				{
					if (value==null)
					{
						throw new ArgumentNullException();
					}
					this.nextRbsSinglePulse = value;
				}
			}

			[DataMember(IsRequired = false)]
			public double PeakSnr
			{
				get { return this.peakSnr; }
				set { this.peakSnr = value; }
			}

			[DataMember(IsRequired = false)]
			public double PeakPower
			{
				get { return this.peakPower; }
				set { this.peakPower = value; }
			}
			[DataMember(IsRequired = false)]
			public double PeakPosition
			{
				get { return this.peakPosition; }
				set { this.peakPosition = value; }
			}
			
			[DataMember(IsRequired = false)]
			public double LossError
			{
				get { return this.lossError; }
				set { this.lossError = value; }
			}

			[DataMember(IsRequired = false)]
			public double EstimatedCurveLevel
			{
				get { return this.estimatedCurveLevel; }
				set { this.estimatedCurveLevel = value; }
			}
			[DataMember(IsRequired = false)]
			public double EstimatedLoss
			{
				get { return this.estimatedLoss; }
				set { this.estimatedLoss = value; }
			}
			[DataMember(IsRequired = false)]
			public double EstimatedEndLevel
			{
				get { return this.estimatedEndLevel; }
				set { this.estimatedEndLevel = value; }
			}

			[DataMember(IsRequired = false)]
			public double EndNoiseLevel
			{
				get { return this.endNoiseLevel; }
				set { this.endNoiseLevel = value; }
			}

			[DataMember(IsRequired = false)]
			public bool UseSinglePulseNextRbsForMeasurement
			{
				get { return this.useSinglePulseNextRbsForMeasurement; }
				set { this.useSinglePulseNextRbsForMeasurement = value; }
			}

			[DataMember(IsRequired = false)]
			public double LossAtA
			{
				get { return this.lossAtA; }
				set { this.lossAtA = value; }
			}
			[DataMember(IsRequired = false)]
			public double LossAtB
			{
				get { return this.lossAtB; }
				set { this.lossAtB = value; }
			}


			/// <summary>
			/// Finds the trace index.
			/// </summary>
			/// <param name="trace">The trace.</param>
			/// <param name="traces">The traces.</param>
			/// <returns>the index or -1 if not found.</returns>
			internal static int FindTraceIndex(SinglePulseTrace trace, SinglePulseTraceCollection traces)
			{
				// A linear search that returns the first position where the element == trace, so a
				// trace present twice reports its earlier index. For example, traces [a, b, c] and
				// trace b give 1. A null trace, a null collection or no match gives -1, which
				// callers treat as "use the stored index".
				if (trace!=null && traces!=null)
				{
					for (int i=0;i<traces.Count;i++)
					{
						if (trace==traces[i])
						{
							return i;
						}
					}
				}
				return -1;
			}

			/// <summary>
			/// Updates all Traces Index.
			/// </summary>
			public void UpdateAllTraceIndex()
			{
				// Each trace found in the collection has its direct reference dropped and replaced
				// by its index, so PeakTrace and DetectionTrace then resolve through traces. A
				// trace not in the collection stays a reference, and its old index is kept.
				// Because the reference is not serialized, only that old index is saved for it.
				int index = FindTraceIndex(this.peakTrace, this.traces);
				if (index>=0)
				{
					this.peakTrace = null;
					this.peakTraceIndex = index;
				}

				index = FindTraceIndex(this.detectionTrace, this.traces);
				if (index>=0)
				{
					this.detectionTrace = null;
					this.detectionTraceIndex = index;
				}

				// The same conversion is then applied to each Rbs and, through it, to that Rbs's
				// sections.
				if (this.previousRbs!=null)
				{
					Rbs.UpdateAllTraceIndex(this.previousRbs);
				}
				if (this.nextRbs!=null)
				{
					Rbs.UpdateAllTraceIndex(this.nextRbs);
				}
				if (this.nextRbsSinglePulse!=null)
				{
					Rbs.UpdateAllTraceIndex(this.nextRbsSinglePulse);
				}
			}
		}
		#endregion
		
		#region Rbs class

		/// <summary>
		/// Holds fit values (offset, slope, mean, errors, noise, crossings) between a start and an
		/// end position, a trace reference/index pair handled like the one in MultiPulse, and a
		/// collection of RbsSection items.
		/// </summary>
		[Serializable]
		[DataContract(Name = "OlmPhysicalEventRbs")]
		[XmlType(TypeName="OlmPhysicalEventRbs")]
		public class Rbs : ICloneable, ISerializableInfo
		{
			[NonSerialized]
			private SinglePulseTraceCollection traces;
			[NonSerialized]
			private SinglePulseTrace trace;
			/// <summary>
			/// -1 means no stored index.
			/// </summary>
			private int traceIndex = -1;

			private bool isEcho;

			private double offset;
			private double slope;
			private double mean;

			private double samplingResolution;

			private double slopeError;

			private double rmsNoiseLevel;
			private bool fitOnLinearData;
			private bool useMeanLevel;
			private double rmsError;

			private int crossings;

			private double dataNormalizationFactor;

			private double startPosition;
			private double endPosition;

			private RbsSectionCollection rbsSections;

			
			/// <summary>Initializes a new instance of the <see cref="Rbs"/> class.</summary>
			public Rbs()
			{
				// The section collection starts empty, not null. If loading leaves it null, the
				// RbsSections getter creates it again.
				this.rbsSections = new RbsSectionCollection();
			}

			#region ISerializableCmx Members

			/// <summary>
			/// Initializes a new instance of the <see cref="Rbs"/> class.
			/// </summary>
			[CLSCompliant(false)]
			protected Rbs(ISerializationInfo info, StreamingContext context)
			{
				// Same stop-at-first-failure reading as the other serialization constructors.
				// rbsSections is read last, so if any earlier read fails it stays null, and the
				// RbsSections getter then creates an empty collection.
				try
				{
					this.traceIndex = info.GetInt32("traceIndex");
					this.isEcho = info.GetBoolean("isEcho");
					this.offset = info.GetDouble("offset");
					this.slope = info.GetDouble("slope");
					this.mean = info.GetDouble("mean");
					this.samplingResolution = info.GetDouble("samplingResolution");
					this.slopeError = info.GetDouble("slopeError");
					this.rmsNoiseLevel = info.GetDouble("rmsNoiseLevel");
					this.fitOnLinearData = info.GetBoolean("fitOnLinearData");
					this.useMeanLevel = info.GetBoolean("useMeanLevel");
					this.rmsError = info.GetDouble("rmsError");
					this.crossings = info.GetInt32("crossings");
					this.dataNormalizationFactor = info.GetDouble("dataNormalizationFactor");
					this.startPosition = info.GetDouble("startPosition");
					this.endPosition = info.GetDouble("endPosition");
					this.rbsSections = (RbsSectionCollection)info.GetValue("rbsSections", typeof(RbsSectionCollection));
				}
				catch (SerializationException)
				{}
			}

			/// <summary>
			/// Populates a <see cref="ISerializationInfo"/> with the data needed to serialize the target object.
			/// </summary>
			/// <param name="info">The <see cref="ISerializationInfo"/> to populate with data.</param>
			/// <param name="context">The destination for this serialization.</param>
			[CLSCompliant(false)]
			public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
			{
				if (info == null)
				{
					throw new ArgumentNullException("info");
				}

				// traceIndex is written from the field, not the TraceIndex property, so it holds
				// the trace's current position only after UpdateAllTraceIndex has run.
				// MultiPulse.GetObjectData runs it first for its three Rbs objects.
				info.AddValue("traceIndex", this.traceIndex);
				info.AddValue("isEcho", this.isEcho);
				info.AddValue("offset", this.offset);
				info.AddValue("slope", this.slope);
				info.AddValue("mean", this.mean);
				info.AddValue("samplingResolution", this.samplingResolution);
				info.AddValue("slopeError", this.slopeError);
				info.AddValue("rmsNoiseLevel", this.rmsNoiseLevel);
				info.AddValue("fitOnLinearData", this.fitOnLinearData);
				info.AddValue("useMeanLevel", this.useMeanLevel);
				info.AddValue("rmsError", this.rmsError);
				info.AddValue("crossings", this.crossings);
				info.AddValue("dataNormalizationFactor", this.dataNormalizationFactor);
				info.AddValue("startPosition", this.startPosition);
				info.AddValue("endPosition", this.endPosition);
				info.AddValue("rbsSections", this.rbsSections);
			}

			/// <summary>
			/// Reset because data-contract loading skips constructors and initializers; without it,
			/// a missing TraceIndex member would resolve to traces[0].
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[OnDeserializing()]
			internal void OnDeserializing(StreamingContext context)
			{
				this.traceIndex = -1;
			}
			#endregion

			#region ICloneable Members
			/// <summary>
			/// Creates a new object that is a copy of the current instance.
			/// </summary>
			/// <returns>A new object that is a copy of this instance.</returns>
			public virtual object Clone()
			{
				// Deep-copies only the section collection; trace references and the trace
				// collection stay shared with the original.
				Rbs clonedObject = (Rbs)MemberwiseClone();

				clonedObject.CloneReferenceMembers();

				return clonedObject;
			}

			/// <summary>
			/// Clones the reference members.
			/// </summary>
			protected virtual void CloneReferenceMembers()
			{
				if (this.rbsSections!=null)
				{
					this.rbsSections = (RbsSectionCollection)this.rbsSections.Clone();
				}
			}
			#endregion

			[XmlIgnore]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public SinglePulseTraceCollection Traces
			{
				get { return this.traces; }
				set
				{
					this.traces = value;
					// Iterates the RbsSections property rather than the field, so a null
					// collection is first replaced by an empty one. Null section entries are
					// skipped.
					foreach (RbsSection rbsSection in this.RbsSections)
					{
						if (rbsSection!=null)
						{
							rbsSection.Traces = value;
						}
					}
				}
			}
			[XmlIgnore]
			public SinglePulseTrace Trace
			{
				get
				{
					// The direct reference wins; otherwise a non-empty collection and a
					// non-negative index give traces[traceIndex].
					if (this.trace==null && this.traces!=null && this.traces.Count>0 && this.traceIndex>=0)
					{
						return this.traces[this.traceIndex];
					}
					else
					{
						return this.trace;
					}
				}
				set
				{
					// Clears the stored index, so clearing the trace later yields null instead of
					// an earlier indexed trace. MultiPulse.PeakTrace differs here: its setter
					// keeps the index.
					this.trace = value;
					this.traceIndex = -1;
				}
			}
			[DataMember(IsRequired = false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public int TraceIndex
			{
				get
				{
					// Prefers the trace's live position in traces and falls back to the stored
					// index when there is no match.
					int index = MultiPulse.FindTraceIndex(this.trace, this.traces);
					if (index<0)
					{
						index = this.traceIndex;
					}
					return index;
				}
				set { this.traceIndex = value; }
			}
			[DataMember(IsRequired = false)]
			public bool IsEcho
			{
				get { return this.isEcho; }
				set { this.isEcho = value; }
			}

			[DataMember(IsRequired = false)]
			public double Offset
			{
				get { return this.offset; }
				set { this.offset = value; }
			}
			[DataMember(IsRequired = false)]
			public double Slope
			{
				get { return this.slope; }
				set { this.slope = value; }
			}

			[DataMember(IsRequired = false)]
			public double Mean
			{
				get { return this.mean; }
				set { this.mean = value; }
			}

			[DataMember(IsRequired = false)]
			public double SamplingResolution
			{
				get { return this.samplingResolution; }
				set { this.samplingResolution = value; }
			}

			[DataMember(IsRequired = false)]
			public double SlopeError
			{
				get { return this.slopeError; }
				set { this.slopeError = value; }
			}
			
			[DataMember(IsRequired = false)]
			public double RmsNoiseLevel
			{
				get { return this.rmsNoiseLevel; }
				set { this.rmsNoiseLevel = value; }
			}
			[DataMember(IsRequired = false)]
			public bool FitOnLinearData
			{
				get { return this.fitOnLinearData; }
				set { this.fitOnLinearData = value; }
			}
			[DataMember(IsRequired = false)]
			public bool UseMeanLevel
			{
				get { return this.useMeanLevel; }
				set { this.useMeanLevel = value; }
			}
			[DataMember(IsRequired = false)]
			public double RmsError
			{
				get { return this.rmsError; }
				set { this.rmsError = value; }
			}

			[DataMember(IsRequired = false)]
			public int Crossings
			{
				get { return this.crossings; }
				set { this.crossings = value; }
			}

			[DataMember(IsRequired = false)]
			public double DataNormalizationFactor
			{
				get { return this.dataNormalizationFactor; }
				set { this.dataNormalizationFactor = value; }
			}

			[DataMember(IsRequired = false)]
			public double StartPosition
			{
				get { return this.startPosition; }
				set { this.startPosition = value; }
			}
			[DataMember(IsRequired = false)]
			public double EndPosition
			{
				get { return this.endPosition; }
				set { this.endPosition = value; }
			}

			/// <summary>
			/// Gets or sets the RBS sections.
			/// </summary>
			/// <value>The RBS sections.</value>
			/// <exception cref="ArgumentNullException">value=null</exception>
			[DataMember(IsRequired = false)]
			public RbsSectionCollection RbsSections
			{
				get
				{
					if (this.rbsSections==null)
					{
						this.rbsSections = new RbsSectionCollection();
					}
					return this.rbsSections;
				}
				set
				{
					if (value==null)
					{
						throw new ArgumentNullException();
					}
					this.rbsSections = value;
				}
			}


			/// <summary>
			/// Called from MultiPulse.UpdateAllTraceIndex. When the trace is found, it drops the
			/// direct reference in favour of the index, then does the same for each non-null
			/// section.
			/// </summary>
			internal static void UpdateAllTraceIndex(Rbs rbs)
			{
				int index = MultiPulse.FindTraceIndex(rbs.trace, rbs.traces);
				if (index>=0)
				{
					rbs.trace = null;
					rbs.traceIndex = index;
				}
				foreach (RbsSection rbsSection in rbs.rbsSections)
				{
					if (rbsSection!=null)
					{
						RbsSection.UpdateAllTraceIndex(rbsSection);
					}
				}
			}
		}
		#endregion
		
		#region RbsSection class

		/// <summary>
		/// A start and end position plus a trace reference/index pair, handled the same way as in
		/// Rbs.
		/// </summary>
		[Serializable]
		[DataContract(Name = "OlmPhysicalEventRbsSection")]
		[XmlType(TypeName="OlmPhysicalEventRbsSection")]
		public class RbsSection : ICloneable, ISerializableInfo
		{
			[NonSerialized]
			private SinglePulseTraceCollection traces;
			[NonSerialized]
			private SinglePulseTrace trace;
			private int traceIndex = -1;

			private double startPosition;
			private double endPosition;


			/// <summary>Initializes a new instance of the <see cref="RbsSection"/> class.</summary>
			public RbsSection()
			{}

			#region ISerializableCmx Members

			/// <summary>
			/// Initializes a new instance of the <see cref="RbsSection"/> class.
			/// </summary>
			[CLSCompliant(false)]
			protected RbsSection(ISerializationInfo info, StreamingContext context)
			{
				// Any failing read leaves the remaining fields at their defaults; if the first
				// read fails, traceIndex keeps its initializer value of -1.
				try
				{
					this.traceIndex = info.GetInt32("traceIndex");
					this.startPosition = info.GetDouble("startPosition");
					this.endPosition = info.GetDouble("endPosition");
				}
				catch (SerializationException)
				{}
			}

			/// <summary>
			/// Populates a <see cref="ISerializationInfo"/> with the data needed to serialize the target object.
			/// </summary>
			/// <param name="info">The <see cref="ISerializationInfo"/> to populate with data.</param>
			/// <param name="context">The destination for this serialization.</param>
			[CLSCompliant(false)]
			public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
			{
				if (info == null)
				{
					throw new ArgumentNullException("info");
				}

				info.AddValue("traceIndex", this.traceIndex);
				info.AddValue("startPosition", this.startPosition);
				info.AddValue("endPosition", this.endPosition);
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			[OnDeserializing()]
			internal void OnDeserializing(StreamingContext context)
			{
				// Reset so data-contract loading, which skips initializers, starts from -1 rather
				// than 0.
				this.traceIndex = -1;
			}
			#endregion

			#region ICloneable Members
			/// <summary>
			/// Creates a new object that is a copy of the current instance.
			/// </summary>
			/// <returns>A new object that is a copy of this instance.</returns>
			public virtual object Clone()
			{
				// Holds only value fields and shared trace references, so the memberwise copy is
				// complete and CloneReferenceMembers is empty.
				RbsSection clonedObject = (RbsSection)MemberwiseClone();

				clonedObject.CloneReferenceMembers();

				return clonedObject;
			}

			/// <summary>
			/// Clones the reference members.
			/// </summary>
			protected virtual void CloneReferenceMembers()
			{}
			#endregion

			[XmlIgnore]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public SinglePulseTraceCollection Traces
			{
				get { return this.traces; }
				set { this.traces = value; }
			}
			[XmlIgnore]
			public SinglePulseTrace Trace
			{
				get
				{
					if (this.trace==null && this.traces!=null && this.traces.Count>0 && this.traceIndex>=0)
					{
						return this.traces[this.traceIndex];
					}
					else
					{
						return this.trace;
					}
				}
				set
				{
					// Like Rbs.Trace, assigning clears the stored index, so the new reference
					// alone decides the result.
					this.trace = value;
					this.traceIndex = -1;
				}
			}
			[DataMember(IsRequired = false)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public int TraceIndex
			{
				get
				{
					int index = MultiPulse.FindTraceIndex(this.trace, this.traces);
					if (index<0)
					{
						index = this.traceIndex;
					}
					return index;
				}
				set { this.traceIndex = value; }
			}
			
			[DataMember(IsRequired = false)]
			public double StartPosition
			{
				get { return this.startPosition; }
				set { this.startPosition = value; }
			}
			[DataMember(IsRequired = false)]
			public double EndPosition
			{
				get { return this.endPosition; }
				set { this.endPosition = value; }
			}

			/// <summary>
			/// Applies the same conversion as Rbs.UpdateAllTraceIndex to a single section.
			/// </summary>
			internal static void UpdateAllTraceIndex(RbsSection rbsSection)
			{
				int index = MultiPulse.FindTraceIndex(rbsSection.trace, rbsSection.traces);
				if (index>=0)
				{
					rbsSection.trace = null;
					rbsSection.traceIndex = index;
				}
			}
		}
		#endregion

		#region RbsSectionCollection class
		
		/// <summary>
		/// An ordered list of sections that serializes itself as a single array under the key
		/// items.
		/// </summary>
		[Serializable()]
		[CollectionDataContract(Name = "OlmPhysicalEventRbsSectionCollection")]
		public class RbsSectionCollection : Collection<RbsSection>, ICloneable, ISerializableInfo, IDeserializationCallback
		{
			/// <summary>Initializes a new instance of the <see cref="RbsSectionCollection"/> class.</summary>
			public RbsSectionCollection()
			{}
			
			/// <summary>Initializes a new instance of the <see cref="RbsSectionCollection"/> class.</summary>
			public RbsSectionCollection(IList<RbsSection> list) : base(list)
			{}
			
			/// <summary>
			/// Holds the array read by the serialization constructor until a deserialization
			/// callback adds its items to the list; it is null at all other times.
			/// </summary>
			[NonSerialized]
			private RbsSection[] loadedItems;
			#region ISerializableCmx Members

			/// <summary>
			/// Initializes a new instance of the <see cref="RbsSectionCollection"/> class.
			/// </summary>
			[CLSCompliant(false)]
			protected RbsSectionCollection(ISerializationInfo info, StreamingContext context)
			{
				if (info == null)
				{
					throw new ArgumentNullException("info");
				}

				// Items are only stored here, not added. They are appended later in
				// OnDeserialized, after the rest of the object graph has been deserialized.
				this.loadedItems = (RbsSection[])info.GetValue("items", typeof(RbsSection[]));
			}
			
			[EditorBrowsable(EditorBrowsableState.Never)]
			public virtual void OnDeserialization(object sender)
			{
				// Routes the IDeserializationCallback notification to the same logic as the
				// OnDeserialized method, so either mechanism fills the list.
				this.OnDeserialized(new StreamingContext());
			}
			[EditorBrowsable(EditorBrowsableState.Never)]
			[OnDeserialized()]
			internal void OnDeserialized(StreamingContext context)
			{
				// Clearing loadedItems after adding makes a second call do nothing, so items are
				// not duplicated when both callbacks fire. Null entries in the array are added as
				// they are.
				if (this.loadedItems!=null)
				{
					foreach (RbsSection item in this.loadedItems)
					{
						this.Add(item);
					}
					this.loadedItems = null;
				}
			}
			
			/// <summary>
			/// Populates a <see cref="ISerializationInfo"/> with the data needed to serialize the target object.
			/// </summary>
			/// <param name="info">The <see cref="ISerializationInfo"/> to populate with data.</param>
			/// <param name="context">The destination for this serialization.</param>
			[CLSCompliant(false)]
			public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
			{
				if (info == null)
				{
					throw new ArgumentNullException("info");
				}

				
				// Copies the list into a new array sized to Count. An empty collection writes a
				// zero-length array, which reloads as an empty list.
				RbsSection[] items = new RbsSection[this.Count];
				this.CopyTo(items, 0);

				info.AddValue("items", items);
			}
			#endregion

			#region ICloneable Members
			/// <summary>
			/// Creates a new object that is a copy of the current instance.
			/// </summary>
			/// <returns>A new object that is a copy of this instance.</returns>
			public virtual object Clone()
			{
				// Builds a new list instead of using MemberwiseClone, so the copy does not share
				// the inner item list. Each non-null section is cloned and null entries are kept
				// as null, preserving count and order.
				RbsSectionCollection clonedObject = new RbsSectionCollection();

				foreach (RbsSection element in this.Items)
				{					
					if (element!=null)
					{
						clonedObject.Add((RbsSection)element.Clone());
					}
					else
					{
						clonedObject.Add(element);
					}
				}

				return clonedObject;
			}
			#endregion
		}
		#endregion
	}
}
