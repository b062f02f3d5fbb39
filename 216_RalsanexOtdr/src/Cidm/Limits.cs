/*
 * Holds OTDR measurement settings, results, RFTS event, fault and trace records, sub-events and
 * thresholds as plain data objects for data-contract serializers, with [Serializable] also
 * allowing runtime binary serialization. Almost every measured value is kept as a string, so no
 * parsing, unit handling or range checking happens in these types. Every data member has
 * IsRequired = false, so input may omit any element and the property keeps whatever value it had
 * before reading. Each record class that implements ICloneable copies itself with MemberwiseClone
 * and then runs an empty, overridable CloneReferenceMembers hook on the copy. Each collection
 * class builds a new collection and clones its elements one by one.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
	/// <summary>
	/// Wire contract for the settings of a single measurement; its contract name differs from the
	/// class name, so renaming the class leaves the serialized form unchanged, while renaming a
	/// property changes its element name because no Name is given.
	/// </summary>
	[Serializable]
	[DataContract(Name = "CidmOtdrMeasurementParameters")]
	public class OtdrMeasurementParameters : ICloneable
	{
		#region Construction and cloning

		public OtdrMeasurementParameters()
		{}


		/// <summary>
		/// MemberwiseClone keeps the runtime type, so a derived instance yields a derived copy and
		/// the cast to this base type always succeeds. Every member here is a string, bool or
		/// TimeSpan, so the shallow copy already gives an independent object, because strings are
		/// immutable.
		/// </summary>
		public virtual Object Clone()
		{
			OtdrMeasurementParameters clone = (OtdrMeasurementParameters)this.MemberwiseClone();
			// The hook runs on the new copy, not on this, so an override that replaces reference
			// fields changes only the clone. It must come after MemberwiseClone, or there would be
			// no copy to adjust.
			clone.CloneReferenceMembers();
			return clone;
		}


		/// <summary>
		/// Empty here; a derived class with mutable reference fields can override it to give the
		/// clone its own instances instead of ones shared with the source.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
		}

		#endregion

		[DataMember(IsRequired = false)]
		public string Range { get; set; }

		[DataMember(IsRequired = false)]
		public string Pulse { get; set; }

		/// <summary>
		/// Unlike the string members, this is a real TimeSpan; data-contract XML writes it as an
		/// xs:duration text, so 90 seconds appears as PT1M30S. If the element is absent it stays
		/// TimeSpan.Zero.
		/// </summary>
		[DataMember(IsRequired = false)]
		public TimeSpan Duration { get; set; }

		/// <summary>
		/// An absent element leaves this false, so input cannot tell "not sent" apart from "sent as
		/// false".
		/// </summary>
		[DataMember(IsRequired = false)]
		public bool HighResolution { get; set; }

		[DataMember(IsRequired = false)]
		public string LaunchFiberLength { get; set; }

		[DataMember(IsRequired = false)]
		public string LoopLength { get; set; }

		[DataMember(IsRequired = false)]
		public string ReceiveFiberLength { get; set; }

		[DataMember(IsRequired = false)]
		public string Frequency { get; set; }

		/// <summary>
		/// The explicit Name keeps the wire element as ITUChannel while the property is ItuChannel;
		/// changing either side alone changes what serialized data matches.
		/// </summary>
		[DataMember(Name = "ITUChannel", IsRequired = false)]
		public string ItuChannel { get; set; }
	}


	/// <summary>
	/// Only a wrapper around an array of measurements. Unlike its neighbours it does not implement
	/// ICloneable and has no clone support.
	/// </summary>
	[Serializable]
	[DataContract(Name = "OtdrMeasurements")]
	public class OtdrMeasurements
	{
		#region Construction and cloning

		public OtdrMeasurements()
		{}


		#endregion

		/// <summary>
		/// The member is named after its contract, so the XML nests an OtdrMeasurements element
		/// inside the OtdrMeasurements root. A missing element leaves the array null rather than
		/// empty.
		/// </summary>
		[DataMember(Name = "OtdrMeasurements", IsRequired = false)]
		public OtdrMeasurement[] Measurements { get; set; }
	}


	[Serializable]
	[DataContract(Name = "CidmOtdrPreviousFiberSection")]
	public class PreviousFiberSection : ICloneable
	{
		#region Construction and cloning

		public PreviousFiberSection()
		{
			// The constructor gives a new object a non-null Markers. Data-contract deserialization
			// creates objects without running constructors, so after reading input that has no
			// Markers element, the property can still be null.
			Markers = new Markers();
		}


		public virtual Object Clone()
		{
			// The shallow copy and the empty hook leave the clone holding the same Markers value
			// as the source. If Markers is a reference type, a change made to it through one
			// object is visible through the other.
			PreviousFiberSection clone = (PreviousFiberSection)this.MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}


		protected virtual void CloneReferenceMembers()
		{
		}

		#endregion

		[DataMember(IsRequired = false)]
		public Verdict FiberSectionVerdict { get; set; }

		[DataMember(IsRequired = false)]
		public string Length { get; set; }

		[DataMember(IsRequired = false)]
		public string Attenuation { get; set; }

		[DataMember(IsRequired = false)]
		public Verdict AttenuationVerdict { get; set; }

		[DataMember(IsRequired = false)]
		public string Loss { get; set; }

		[DataMember(IsRequired = false)]
		public string CumulLoss { get; set; }

		[DataMember(IsRequired = false)]
		public Markers Markers { get; set; }

	}


	/// <summary>
	/// Whole-trace summary figures, each kept as text together with the verdict values; the class
	/// has no computed members, so min, max and average values are stored exactly as they are
	/// supplied.
	/// </summary>
	[Serializable]
	[DataContract(Name = "CidmOtdrResults")]
	public class Results : ICloneable
	{
		#region Construction and cloning

		public Results()
		{}


		public virtual Object Clone()
		{
			Results clone = (Results)this.MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}


		protected virtual void CloneReferenceMembers()
		{
		}

		#endregion

		[DataMember(IsRequired = false)]
		public string Length { get; set; }

		[DataMember(IsRequired = false)]
		public Verdict LengthVerdict { get; set; }

		[DataMember(IsRequired = false)]
		public string InjectionLevel { get; set; }

		[DataMember(IsRequired = false)]
		public string InjectionLevelMin { get; set; }

		[DataMember(IsRequired = false)]
		public string InjectionLevelMax { get; set; }

		[DataMember(IsRequired = false)]
		public string AveragedLoss { get; set; }

		[DataMember(IsRequired = false)]
		public string AverageSpliceLoss { get; set; }

		[DataMember(IsRequired = false)]
		public string MaximumSpliceLoss { get; set; }

		[DataMember(IsRequired = false)]
		public string LivePowerValue { get; set; }

	}


	/// <summary>
	/// One characterized event with seven statistics for each of seven quantities: curve level,
	/// loss, total loss, reflective peak, reflectance and attenuation. The Tt and At suffixes are
	/// used as they stand.
	/// </summary>
	[Serializable]
	[DataContract(Name = "CidmOtdrRftsCharacterizationEvent")]
	public class RftsCharacterizationEvent : ICloneable
	{
		#region Constants and Fields

		/// <summary>
		/// Explicit backing fields set to null behave the same as auto-properties, since null is
		/// already the default for a string field. Deserialization does not run these initializers,
		/// but the result is null either way.
		/// </summary>
		private string eventNumber = null;
		private string type = null;
		private string status = null;
		private string startPosition = null;
		private string length = null;
		private string curveLevelAvg = null;
		private string curveLevelMin = null;
		private string curveLevelMax = null;
		private string curveLevelFirst = null;
		private string curveLevelCurrent = null;
		private string curveLevelStd = null;
		private string curveLevelTt = null;
		private string curveLevelAt = null;
		private string lossAvg = null;
		private string lossMin = null;
		private string lossMax = null;
		private string lossFirst = null;
		private string lossCurrent = null;
		private string lossStd = null;
		private string lossTt = null;
		private string lossAt = null;
		private string totalLossAvg = null;
		private string totalLossMin = null;
		private string totalLossMax = null;
		private string totalLossFirst = null;
		private string totalLossCurrent = null;
		private string totalLossStd = null;
		private string totalLossTt = null;
		private string totalLossAt = null;
		private string refPeakAvg = null;
		private string refPeakMin = null;
		private string refPeakMax = null;
		private string refPeakFirst = null;
		private string refPeakCurrent = null;
		private string refPeakStd = null;
		private string refPeakTt = null;
		private string refPeakAt = null;
		private string reflectanceAvg = null;
		private string reflectanceMin = null;
		private string reflectanceMax = null;
		private string reflectanceFirst = null;
		private string reflectanceCurrent = null;
		private string reflectanceStd = null;
		private string reflectanceTt = null;
		private string reflectanceAt = null;
		private string attenuationAvg = null;
		private string attenuationMin = null;
		private string attenuationMax = null;
		private string attenuationFirst = null;
		private string attenuationCurrent = null;
		private string attenuationStd = null;
		private string attenuationTt = null;
		private string attenuationAt = null;

		#endregion


		#region Construction and cloning

		public RftsCharacterizationEvent()
		{}


		public virtual Object Clone()
		{
			RftsCharacterizationEvent clone = (RftsCharacterizationEvent)this.MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}


		protected virtual void CloneReferenceMembers()
		{
		}

		#endregion

		/// <summary>
		/// Every property below is a pass-through to its field with no validation. Without explicit
		/// Order values, data-contract serialization writes the members alphabetically, not in the
		/// order they are declared.
		/// </summary>
		[DataMember(IsRequired = false)]
		public string EventNumber
		{
			get { return this.eventNumber; }
			set { this.eventNumber = value; }
		}

		[DataMember(IsRequired = false)]
		public string Type
		{
			get { return this.type; }
			set { this.type = value; }
		}

		[DataMember(IsRequired = false)]
		public string Status
		{
			get { return this.status; }
			set { this.status = value; }
		}

		[DataMember(IsRequired = false)]
		public string StartPosition
		{
			get { return this.startPosition; }
			set { this.startPosition = value; }
		}

		[DataMember(IsRequired = false)]
		public string Length
		{
			get { return this.length; }
			set { this.length = value; }
		}

		[DataMember(IsRequired = false)]
		public string CurveLevelAvg
		{
			get { return this.curveLevelAvg; }
			set { this.curveLevelAvg = value; }
		}

		[DataMember(IsRequired = false)]
		public string CurveLevelMin
		{
			get { return this.curveLevelMin; }
			set { this.curveLevelMin = value; }
		}

		[DataMember(IsRequired = false)]
		public string CurveLevelMax
		{
			get { return this.curveLevelMax; }
			set { this.curveLevelMax = value; }
		}

		[DataMember(IsRequired = false)]
		public string CurveLevelFirst
		{
			get { return this.curveLevelFirst; }
			set { this.curveLevelFirst = value; }
		}

		[DataMember(IsRequired = false)]
		public string CurveLevelCurrent
		{
			get { return this.curveLevelCurrent; }
			set { this.curveLevelCurrent = value; }
		}

		[DataMember(IsRequired = false)]
		public string CurveLevelStd
		{
			get { return this.curveLevelStd; }
			set { this.curveLevelStd = value; }
		}

		[DataMember(IsRequired = false)]
		public string CurveLevelTt
		{
			get { return this.curveLevelTt; }
			set { this.curveLevelTt = value; }
		}

		[DataMember(IsRequired = false)]
		public string CurveLevelAt
		{
			get { return this.curveLevelAt; }
			set { this.curveLevelAt = value; }
		}

		[DataMember(IsRequired = false)]
		public string LossAvg
		{
			get { return this.lossAvg; }
			set { this.lossAvg = value; }
		}

		[DataMember(IsRequired = false)]
		public string LossMin
		{
			get { return this.lossMin; }
			set { this.lossMin = value; }
		}

		[DataMember(IsRequired = false)]
		public string LossMax
		{
			get { return this.lossMax; }
			set { this.lossMax = value; }
		}

		[DataMember(IsRequired = false)]
		public string LossFirst
		{
			get { return this.lossFirst; }
			set { this.lossFirst = value; }
		}

		[DataMember(IsRequired = false)]
		public string LossCurrent
		{
			get { return this.lossCurrent; }
			set { this.lossCurrent = value; }
		}

		[DataMember(IsRequired = false)]
		public string LossStd
		{
			get { return this.lossStd; }
			set { this.lossStd = value; }
		}

		[DataMember(IsRequired = false)]
		public string LossTt
		{
			get { return this.lossTt; }
			set { this.lossTt = value; }
		}

		[DataMember(IsRequired = false)]
		public string LossAt
		{
			get { return this.lossAt; }
			set { this.lossAt = value; }
		}

		[DataMember(IsRequired = false)]
		public string TotalLossAvg
		{
			get { return this.totalLossAvg; }
			set { this.totalLossAvg = value; }
		}

		[DataMember(IsRequired = false)]
		public string TotalLossMin
		{
			get { return this.totalLossMin; }
			set { this.totalLossMin = value; }
		}

		[DataMember(IsRequired = false)]
		public string TotalLossMax
		{
			get { return this.totalLossMax; }
			set { this.totalLossMax = value; }
		}

		[DataMember(IsRequired = false)]
		public string TotalLossFirst
		{
			get { return this.totalLossFirst; }
			set { this.totalLossFirst = value; }
		}

		[DataMember(IsRequired = false)]
		public string TotalLossCurrent
		{
			get { return this.totalLossCurrent; }
			set { this.totalLossCurrent = value; }
		}

		[DataMember(IsRequired = false)]
		public string TotalLossStd
		{
			get { return this.totalLossStd; }
			set { this.totalLossStd = value; }
		}

		[DataMember(IsRequired = false)]
		public string TotalLossTt
		{
			get { return this.totalLossTt; }
			set { this.totalLossTt = value; }
		}

		[DataMember(IsRequired = false)]
		public string TotalLossAt
		{
			get { return this.totalLossAt; }
			set { this.totalLossAt = value; }
		}

		[DataMember(IsRequired = false)]
		public string RefPeakAvg
		{
			get { return this.refPeakAvg; }
			set { this.refPeakAvg = value; }
		}

		[DataMember(IsRequired = false)]
		public string RefPeakMin
		{
			get { return this.refPeakMin; }
			set { this.refPeakMin = value; }
		}

		[DataMember(IsRequired = false)]
		public string RefPeakMax
		{
			get { return this.refPeakMax; }
			set { this.refPeakMax = value; }
		}

		[DataMember(IsRequired = false)]
		public string RefPeakFirst
		{
			get { return this.refPeakFirst; }
			set { this.refPeakFirst = value; }
		}

		[DataMember(IsRequired = false)]
		public string RefPeakCurrent
		{
			get { return this.refPeakCurrent; }
			set { this.refPeakCurrent = value; }
		}

		[DataMember(IsRequired = false)]
		public string RefPeakStd
		{
			get { return this.refPeakStd; }
			set { this.refPeakStd = value; }
		}

		[DataMember(IsRequired = false)]
		public string RefPeakTt
		{
			get { return this.refPeakTt; }
			set { this.refPeakTt = value; }
		}

		[DataMember(IsRequired = false)]
		public string RefPeakAt
		{
			get { return this.refPeakAt; }
			set { this.refPeakAt = value; }
		}

		[DataMember(IsRequired = false)]
		public string ReflectanceAvg
		{
			get { return this.reflectanceAvg; }
			set { this.reflectanceAvg = value; }
		}

		[DataMember(IsRequired = false)]
		public string ReflectanceMin
		{
			get { return this.reflectanceMin; }
			set { this.reflectanceMin = value; }
		}

		[DataMember(IsRequired = false)]
		public string ReflectanceMax
		{
			get { return this.reflectanceMax; }
			set { this.reflectanceMax = value; }
		}

		[DataMember(IsRequired = false)]
		public string ReflectanceFirst
		{
			get { return this.reflectanceFirst; }
			set { this.reflectanceFirst = value; }
		}

		[DataMember(IsRequired = false)]
		public string ReflectanceCurrent
		{
			get { return this.reflectanceCurrent; }
			set { this.reflectanceCurrent = value; }
		}

		[DataMember(IsRequired = false)]
		public string ReflectanceStd
		{
			get { return this.reflectanceStd; }
			set { this.reflectanceStd = value; }
		}

		[DataMember(IsRequired = false)]
		public string ReflectanceTt
		{
			get { return this.reflectanceTt; }
			set { this.reflectanceTt = value; }
		}

		[DataMember(IsRequired = false)]
		public string ReflectanceAt
		{
			get { return this.reflectanceAt; }
			set { this.reflectanceAt = value; }
		}

		[DataMember(IsRequired = false)]
		public string AttenuationAvg
		{
			get { return this.attenuationAvg; }
			set { this.attenuationAvg = value; }
		}

		[DataMember(IsRequired = false)]
		public string AttenuationMin
		{
			get { return this.attenuationMin; }
			set { this.attenuationMin = value; }
		}

		[DataMember(IsRequired = false)]
		public string AttenuationMax
		{
			get { return this.attenuationMax; }
			set { this.attenuationMax = value; }
		}

		[DataMember(IsRequired = false)]
		public string AttenuationFirst
		{
			get { return this.attenuationFirst; }
			set { this.attenuationFirst = value; }
		}

		[DataMember(IsRequired = false)]
		public string AttenuationCurrent
		{
			get { return this.attenuationCurrent; }
			set { this.attenuationCurrent = value; }
		}

		[DataMember(IsRequired = false)]
		public string AttenuationStd
		{
			get { return this.attenuationStd; }
			set { this.attenuationStd = value; }
		}

		[DataMember(IsRequired = false)]
		public string AttenuationTt
		{
			get { return this.attenuationTt; }
			set { this.attenuationTt = value; }
		}

		[DataMember(IsRequired = false)]
		public string AttenuationAt
		{
			get { return this.attenuationAt; }
			set { this.attenuationAt = value; }
		}

	}


	/// <summary>
	/// Element type is RftsCharacterizationEvent; CollectionDataContract serializes it as a list
	/// under the given contract name rather than as an object with properties.
	/// </summary>
	[Serializable]
	[CollectionDataContract(Name = "CidmOtdrRftsCharacterizationEventCollection")]
	public class RftsCharacterizationEventCollection : System.Collections.ObjectModel.Collection<RftsCharacterizationEvent>, ICloneable
	{
		#region Construction

		public RftsCharacterizationEventCollection()
		{}


		/// <summary>
		/// Collection&lt;T&gt; wraps the list it receives instead of copying it, so later changes
		/// through either the caller's list or this collection are visible in both. If the list is
		/// read-only, Add throws NotSupportedException.
		/// </summary>
		public RftsCharacterizationEventCollection(System.Collections.Generic.IList<RftsCharacterizationEvent> list) : base(list)
		{}


		/// <summary>
		/// Always returns a new, independent collection, even when this one wraps another list.
		/// Order and count are kept: [a, null, b] becomes [a', null, b'], where a' and b' come from
		/// each element's own Clone.
		/// </summary>
		public virtual Object Clone()
		{
			RftsCharacterizationEventCollection clone = new RftsCharacterizationEventCollection();
			foreach (RftsCharacterizationEvent element in this.Items) {
				// The null check avoids a NullReferenceException, because Collection<T> accepts
				// null entries.
				if (element != null) {
					clone.Add((RftsCharacterizationEvent)element.Clone());
				} else {
					// A null slot is carried over as null, so indexes in the copy still line up
					// with the source.
					clone.Add(element);
				}
			}
			return clone;
		}

		#endregion
	}


	/// <summary>
	/// A detected fault, where a value is compared against a named threshold level. The position is
	/// given with a minimum and a maximum, and every field is text.
	/// </summary>
	[Serializable]
	[DataContract(Name = "CidmOtdrRftsFiberFault")]
	public class RftsFiberFault : ICloneable
	{
		#region Construction and cloning

		public RftsFiberFault()
		{}


		public virtual Object Clone()
		{
			RftsFiberFault clone = (RftsFiberFault)this.MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}


		protected virtual void CloneReferenceMembers()
		{
		}

		#endregion

		[DataMember(IsRequired = false)]
		public string EventNumber { get; set; }

		[DataMember(IsRequired = false)]
		public string FaultType { get; set; }

		[DataMember(IsRequired = false)]
		public string ThresholdName { get; set; }

		[DataMember(IsRequired = false)]
		public string ThresholdLevel { get; set; }

		[DataMember(IsRequired = false)]
		public string ObservedValue { get; set; }

		[DataMember(IsRequired = false)]
		public string Position { get; set; }

		[DataMember(IsRequired = false)]
		public string PositionMin { get; set; }

		[DataMember(IsRequired = false)]
		public string PositionMax { get; set; }
	}


	[Serializable]
	[CollectionDataContract(Name = "CidmOtdrRftsFiberFaultCollection")]
	public class RftsFiberFaultCollection : System.Collections.ObjectModel.Collection<RftsFiberFault>, ICloneable
	{
		#region Construction

		public RftsFiberFaultCollection()
		{}


		public RftsFiberFaultCollection(System.Collections.Generic.IList<RftsFiberFault> list) : base(list)
		{}


		/// <summary>
		/// Same element-wise copy as the other collections: each non-null fault is cloned through
		/// its own Clone and each null is carried over as null, in the original order.
		/// </summary>
		public virtual Object Clone()
		{
			RftsFiberFaultCollection clone = new RftsFiberFaultCollection();
			foreach (RftsFiberFault element in this.Items) {
				if (element != null) {
					clone.Add((RftsFiberFault)element.Clone());
				} else {
					clone.Add(element);
				}
			}
			return clone;
		}

		#endregion
	}


	/// <summary>
	/// Groups six RftsTraceField statistic blocks for one result identifier. Any block may be null,
	/// both when it is not set and after reading input that omits it.
	/// </summary>
	[Serializable]
	[DataContract(Name = "CidmOtdrRftsTraceData")]
	public class RftsTraceData : ICloneable
	{
		#region Constants and Fields

		private string resultId = null;
		/// <summary>
		/// These fields hold RftsTraceField objects, which are mutable classes, so how Clone treats
		/// them matters.
		/// </summary>
		private RftsTraceField curveLevel = null;
		private RftsTraceField loss = null;
		private RftsTraceField attenuation = null;
		private RftsTraceField reflection = null;
		private RftsTraceField reflectivePeak = null;
		private RftsTraceField cumulativeLoss = null;

		#endregion


		#region Construction and cloning

		public RftsTraceData()
		{}


		public virtual Object Clone()
		{
			// With the hook left empty, the clone refers to the same RftsTraceField instances as
			// the source. Setting, for example, clone.Loss.Average therefore also changes the
			// source's Loss.Average, while assigning a new field object to clone.Loss does not
			// affect the source.
			RftsTraceData clone = (RftsTraceData)this.MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}


		protected virtual void CloneReferenceMembers()
		{
		}

		#endregion

		[DataMember(IsRequired = false)]
		public string ResultId
		{
			get { return this.resultId; }
			set { this.resultId = value; }
		}

		[DataMember(IsRequired = false)]
		public RftsTraceField CurveLevel
		{
			get { return this.curveLevel; }
			set { this.curveLevel = value; }
		}

		[DataMember(IsRequired = false)]
		public RftsTraceField Loss
		{
			get { return this.loss; }
			set { this.loss = value; }
		}

		[DataMember(IsRequired = false)]
		public RftsTraceField Attenuation
		{
			get { return this.attenuation; }
			set { this.attenuation = value; }
		}

		[DataMember(IsRequired = false)]
		public RftsTraceField Reflection
		{
			get { return this.reflection; }
			set { this.reflection = value; }
		}

		[DataMember(IsRequired = false)]
		public RftsTraceField ReflectivePeak
		{
			get { return this.reflectivePeak; }
			set { this.reflectivePeak = value; }
		}

		[DataMember(IsRequired = false)]
		public RftsTraceField CumulativeLoss
		{
			get { return this.cumulativeLoss; }
			set { this.cumulativeLoss = value; }
		}

	}


	[Serializable]
	[CollectionDataContract(Name = "CidmOtdrRftsTraceDataCollection")]
	public class RftsTraceDataCollection : System.Collections.ObjectModel.Collection<RftsTraceData>, ICloneable
	{
		#region Construction

		public RftsTraceDataCollection()
		{}


		public RftsTraceDataCollection(System.Collections.Generic.IList<RftsTraceData> list) : base(list)
		{}


		/// <summary>
		/// Cloning each RftsTraceData copies only that record, so the cloned collection's items
		/// still share their RftsTraceField objects with the source items.
		/// </summary>
		public virtual Object Clone()
		{
			RftsTraceDataCollection clone = new RftsTraceDataCollection();
			foreach (RftsTraceData element in this.Items) {
				if (element != null) {
					clone.Add((RftsTraceData)element.Clone());
				} else {
					clone.Add(element);
				}
			}
			return clone;
		}

		#endregion
	}


	/// <summary>
	/// A minimal event record with number, type name, position and length, all as text and stored
	/// without any checks.
	/// </summary>
	[Serializable]
	[DataContract(Name = "CidmOtdrRftsEvent")]
	public class RftsEvent : ICloneable
	{
		#region Constants and Fields

		private string number = null;
		private string typeName = null;
		private string position = null;
		private string length = null;

		#endregion


		#region Construction and cloning

		public RftsEvent()
		{}


		public virtual Object Clone()
		{
			RftsEvent clone = (RftsEvent)this.MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}


		protected virtual void CloneReferenceMembers()
		{
		}

		#endregion

		[DataMember(IsRequired = false)]
		public string Number
		{
			get { return this.number; }
			set { this.number = value; }
		}

		[DataMember(IsRequired = false)]
		public string TypeName
		{
			get { return this.typeName; }
			set { this.typeName = value; }
		}

		[DataMember(IsRequired = false)]
		public string Position
		{
			get { return this.position; }
			set { this.position = value; }
		}

		[DataMember(IsRequired = false)]
		public string Length
		{
			get { return this.length; }
			set { this.length = value; }
		}
	}


	[Serializable]
	[CollectionDataContract(Name = "CidmOtdrRftsEventCollection")]
	public class RftsEventCollection : System.Collections.ObjectModel.Collection<RftsEvent>, ICloneable
	{
		#region Construction

		public RftsEventCollection()
		{}


		public RftsEventCollection(System.Collections.Generic.IList<RftsEvent> list) : base(list)
		{}


		/// <summary>
		/// Element-wise copy with nulls kept in place. Each RftsEvent contains only strings, so the
		/// cloned items are fully independent of the source.
		/// </summary>
		public virtual Object Clone()
		{
			RftsEventCollection clone = new RftsEventCollection();
			foreach (RftsEvent element in this.Items) {
				if (element != null) {
					clone.Add((RftsEvent)element.Clone());
				} else {
					clone.Add(element);
				}
			}
			return clone;
		}

		#endregion
	}


	/// <summary>
	/// One statistic block: a value with its average, minimum, maximum and standard deviation, plus
	/// targeted and applied thresholds. It is shared by reference between RftsTraceData copies.
	/// </summary>
	[Serializable]
	[DataContract(Name = "CidmOtdrRftsTraceField")]
	public class RftsTraceField : ICloneable
	{
		#region Constants and Fields

		/// <summary>
		/// Every field starts out null, and all of them are strings, so the memberwise copy made by
		/// Clone is already a full copy.
		/// </summary>
		private string fieldValue = null;
		private string average = null;
		private string minimum = null;
		private string maximum = null;
		private string standardDeviation = null;
		private string targetedThreshold = null;
		private string appliedThreshold = null;

		#endregion


		#region Construction and cloning

		public RftsTraceField()
		{}


		public virtual Object Clone()
		{
			RftsTraceField clone = (RftsTraceField)this.MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}


		protected virtual void CloneReferenceMembers()
		{
		}

		#endregion

		[DataMember(IsRequired = false)]
		public string FieldValue
		{
			get { return this.fieldValue; }
			set { this.fieldValue = value; }
		}

		[DataMember(IsRequired = false)]
		public string Average
		{
			get { return this.average; }
			set { this.average = value; }
		}

		[DataMember(IsRequired = false)]
		public string Minimum
		{
			get { return this.minimum; }
			set { this.minimum = value; }
		}

		[DataMember(IsRequired = false)]
		public string Maximum
		{
			get { return this.maximum; }
			set { this.maximum = value; }
		}

		[DataMember(IsRequired = false)]
		public string StandardDeviation
		{
			get { return this.standardDeviation; }
			set { this.standardDeviation = value; }
		}

		[DataMember(IsRequired = false)]
		public string TargetedThreshold
		{
			get { return this.targetedThreshold; }
			set { this.targetedThreshold = value; }
		}

		[DataMember(IsRequired = false)]
		public string AppliedThreshold
		{
			get { return this.appliedThreshold; }
			set { this.appliedThreshold = value; }
		}
	}


	/// <summary>
	/// Analysis settings: fiber characteristics, detection thresholds and four on/off switches for
	/// detection and span inclusion. An absent bool element reads as false.
	/// </summary>
	[Serializable]
	[DataContract(Name = "CidmOtdrSettings")]
	public class Settings : ICloneable
	{
		#region Construction and cloning

		public Settings()
		{
			// Both nested objects are created here so that a newly constructed Settings is never
			// missing them. This does not happen on deserialization, which skips constructors, so
			// either one can come back null if the input omits it.
			FiberCharacteristics = new FiberCharacteristics();
			DetectionThresholds = new DetectionThresholds();
		}


		public virtual Object Clone()
		{
			// The shallow copy carries the same FiberCharacteristics and DetectionThresholds
			// values over to the clone. If those are reference types, both Settings objects point
			// to the same instances.
			Settings clone = (Settings)this.MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}


		protected virtual void CloneReferenceMembers()
		{
		}

		#endregion

		[DataMember(IsRequired = false)]
		public FiberCharacteristics FiberCharacteristics { get; set; }

		[DataMember(IsRequired = false)]
		public DetectionThresholds DetectionThresholds { get; set; }

		[DataMember(IsRequired = false)]
		public bool CouplerDetection { get; set; }

		[DataMember(IsRequired = false)]
		public bool SplitterDetection { get; set; }

		[DataMember(IsRequired = false)]
		public bool IncludeSpanStart { get; set; }

		[DataMember(IsRequired = false)]
		public bool IncludeSpanEnd { get; set; }
	}


	/// <summary>
	/// A single sub-event with type, status, position, loss and reflectance as text; the contract
	/// name is plural although each instance holds one entry.
	/// </summary>
	[Serializable]
	[DataContract(Name = "CidmOtdrSubEvents")]
	public class SubEvent : ICloneable
	{
		#region Construction and cloning

		public SubEvent()
		{}


		public virtual Object Clone()
		{
			SubEvent clone = (SubEvent)this.MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}


		protected virtual void CloneReferenceMembers()
		{
		}

		#endregion

		[DataMember(IsRequired = false)]
		public string Type { get; set; }

		[DataMember(IsRequired = false)]
		public string TypeCode { get; set; }

		[DataMember(IsRequired = false)]
		public string Status { get; set; }

		[DataMember(IsRequired = false)]
		public string Modified { get; set; }

		[DataMember(IsRequired = false)]
		public string Position { get; set; }

		[DataMember(IsRequired = false)]
		public string Loss { get; set; }

		[DataMember(IsRequired = false)]
		public string Reflectance { get; set; }

	}


	[Serializable]
	[CollectionDataContract(Name = "CidmOtdrSubEventCollection")]
	public class SubEventCollection : System.Collections.ObjectModel.Collection<SubEvent>, ICloneable
	{
		#region Construction

		public SubEventCollection()
		{}


		public SubEventCollection(System.Collections.Generic.IList<SubEvent> list) : base(list)
		{}


		/// <summary>
		/// Builds a new SubEventCollection and copies the items one by one, cloning each non-null
		/// SubEvent and keeping null entries at their positions.
		/// </summary>
		public virtual Object Clone()
		{
			SubEventCollection clone = new SubEventCollection();
			foreach (SubEvent element in this.Items) {
				if (element != null) {
					clone.Add((SubEvent)element.Clone());
				} else {
					clone.Add(element);
				}
			}
			return clone;
		}

		#endregion
	}


	/// <summary>
	/// A pass/fail threshold value kept as text, together with a flag that says whether it is
	/// applicable.
	/// </summary>
	[Serializable]
	[DataContract(Name = "CidmThreshold")]
	public class Threshold : ICloneable
	{
		#region Construction and cloning

		public Threshold()
		{}


		public virtual Object Clone()
		{
			Threshold clone = (Threshold)this.MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}


		protected virtual void CloneReferenceMembers()
		{
		}

		#endregion

		[DataMember(IsRequired = false)]
		public string Fail { get; set; }

		/// <summary>
		/// This is a non-nullable bool, so a Threshold read from input that omits Applicable ends
		/// up marked as not applicable.
		/// </summary>
		[DataMember(IsRequired = false)]
		public bool Applicable { get; set; }

	}
}
