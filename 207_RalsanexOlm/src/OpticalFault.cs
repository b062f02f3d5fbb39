/*
 * Models an optical fault found on a link. It holds loss and reflectance deviations with their
 * thresholds, accuracy flags and errors, a position with a min–max window, and the isolation,
 * classification and positioning mode. The position and deviation fields start at NaN, so
 * unmeasured values stay distinct from 0; both the field initializers and OnDeserializing set that
 * state before values are read. IsSimilarTo compares a fault with an earlier one, first by
 * position window and then by loss and reflectance within given tolerances, with accuracy flags
 * relaxing the loss test. CultureDependentData keeps a text form of the numbers; it is built from
 * a fault and copied along with it by Clone.
 */
namespace Ralsanex.Olm {
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;

	using Ralsanex.Kernos;
	using Ralsanex.Otdr.Value;
	
	
	[Serializable()]
	[DataContract(Name = "OlmOpticalFault")]
	public class OpticalFault : ICloneable, ISerializableInfo {
		
		/// <summary>
		/// Optional; Clone gives each copy its own instance through CloneCultureDependent.
		/// </summary>
		[OptionalField()]
		private OpticalFault.CultureDependentData cultureDependent;
		
		/// <summary>
		/// Optional, so data without this key still loads. At its default value, IsSimilarTo never
		/// excuses a loss mismatch by matching accuracy.
		/// </summary>
		[OptionalField()]
		private Ralsanex.Otdr.Value.ValueAccuracy lossDeviationAccuracy;
		
		private double lossDeviation = double.NaN;
		
		private double lossDeviationThreshold = double.NaN;
		
		private double maxPosition = double.NaN;
		
		private double minPosition = double.NaN;
		
		private PositioningMode positioningMode;
		
		private OpticalFaultIsolation faultIsolation;
		
		private double position = double.NaN;
		
		private double reflectanceDeviation = double.NaN;
		
		private double reflectanceDeviationThreshold = double.NaN;
		
		/// <summary>
		/// Checked first in IsSimilarTo: when only this fault is tier 1, it can match on position
		/// alone.
		/// </summary>
		[OptionalField()]
		private bool tier1Test;
		
		[OptionalField()]
		private Ralsanex.Otdr.Value.ValueAccuracy reflectanceDeviationAccuracy;
		
		/// <summary>
		/// Both error fields start at 0, not NaN, and OnDeserializing sets them the same way.
		/// </summary>
		private double lossDeviationError;
		
		private double reflectanceDeviationError;
		
		private OpticalFaultClassification faultClassification;
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="OpticalFault"]/Members/Member[@name="CultureDependent"]/*' />
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DataMember(IsRequired = false)]
		public OpticalFault.CultureDependentData CultureDependent {
			set {
				cultureDependent = value;
			}
			
			get {
				return cultureDependent;
			}
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="OpticalFault"]/Constructors/Constructor[@name=".ctor"]/*' />
		public OpticalFault() {
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="OpticalFault"]/Constructors/Constructor[@name=".ctor3"]/*' />
		[CLSCompliant(false)]
		protected OpticalFault(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			// A missing key stops reading at that point. That field and every later one keep their
			// initializer values: NaN for the positions and deviations, and the type default for
			// the rest. Example: data without "tier1Test" loads both accuracies but leaves both
			// errors at 0 and the classification at its default.
			try {
				this.lossDeviation = info.GetDouble("lossDeviation");
				this.lossDeviationThreshold = info.GetDouble("lossDeviationThreshold");
				this.maxPosition = info.GetDouble("maxPosition");
				this.minPosition = info.GetDouble("minPosition");
				// Enums are stored as ints and cast back unchecked, so a number with no named
				// member still loads as that value.
				this.faultIsolation = unchecked((OpticalFaultIsolation)(info.GetInt32("faultIsolation")));
				this.position = info.GetDouble("position");
				this.positioningMode = unchecked((PositioningMode)(info.GetInt32("positioningMode")));
				this.reflectanceDeviation = info.GetDouble("reflectanceDeviation");
				this.reflectanceDeviationThreshold = info.GetDouble("reflectanceDeviationThreshold");
				this.lossDeviationAccuracy = unchecked((Ralsanex.Otdr.Value.ValueAccuracy)(info.GetInt32("lossDeviationAccuracy")));
				this.reflectanceDeviationAccuracy = unchecked((Ralsanex.Otdr.Value.ValueAccuracy)(info.GetInt32("reflectanceDeviationAccuracy")));
				this.tier1Test = info.GetBoolean("tier1Test");
				this.lossDeviationError = info.GetDouble("lossDeviationError");
				this.reflectanceDeviationError = info.GetDouble("reflectanceDeviationError");
				this.faultClassification = unchecked((OpticalFaultClassification)(info.GetInt32("faultClassification")));
			}
			catch (SerializationException) {
			}
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="OpticalFault"]/Members/Member[@name="GetObjectData"]/*' />
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			// Key names, and the int form of the enums, must stay in step with the deserialization
			// constructor.
			info.AddValue("lossDeviation", this.lossDeviation);
			info.AddValue("lossDeviationThreshold", this.lossDeviationThreshold);
			info.AddValue("maxPosition", this.maxPosition);
			info.AddValue("minPosition", this.minPosition);
			info.AddValue("faultIsolation", unchecked((int)(this.faultIsolation)));
			info.AddValue("position", this.position);
			info.AddValue("positioningMode", unchecked((int)(this.positioningMode)));
			info.AddValue("reflectanceDeviation", this.reflectanceDeviation);
			info.AddValue("reflectanceDeviationThreshold", this.reflectanceDeviationThreshold);
			info.AddValue("lossDeviationAccuracy", unchecked((int)(this.lossDeviationAccuracy)));
			info.AddValue("reflectanceDeviationAccuracy", unchecked((int)(this.reflectanceDeviationAccuracy)));
			info.AddValue("tier1Test", this.tier1Test);
			info.AddValue("lossDeviationError", this.lossDeviationError);
			info.AddValue("reflectanceDeviationError", this.reflectanceDeviationError);
			info.AddValue("faultClassification", unchecked((int)(this.faultClassification)));
		}
		
		/// <summary>
		/// Some serializers create the object without running a constructor, which skips the NaN
		/// field initializers. This method restores those defaults before values are read, so
		/// absent members stay NaN instead of 0.
		/// </summary>
		[OnDeserializing()]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void OnDeserializing(StreamingContext context) {
			this.lossDeviation = double.NaN;
			this.lossDeviationThreshold = double.NaN;
			this.maxPosition = double.NaN;
			this.minPosition = double.NaN;
			this.position = double.NaN;
			this.reflectanceDeviation = double.NaN;
			this.reflectanceDeviationThreshold = double.NaN;
			this.lossDeviationError = 0.0;
			this.reflectanceDeviationError = 0.0;
		}
		
		public virtual object Clone() {
			// MemberwiseClone copies every value field; the nested culture data is then replaced
			// by its own copy.
			OpticalFault cloned = ((OpticalFault)(this.MemberwiseClone()));
			cloned.CloneReferenceMembers();
			return cloned;
		}
		
		/// <summary>
		/// This runs on the clone, so it replaces only the clone's reference; a null reference
		/// stays null.
		/// </summary>
		private void CloneCultureDependent() {
			if ((this.cultureDependent != null)) {
				this.cultureDependent = ((OpticalFault.CultureDependentData)(this.cultureDependent.Clone()));
			}
		}
		
		/// <summary>
		/// Subclasses that add reference fields should call this base so the nested data is still
		/// copied.
		/// </summary>
		protected virtual void CloneReferenceMembers() {
			this.CloneCultureDependent();
		}

		/// <summary>
		/// Returns a value indicating whether this optical fault is similar to the given optical fault.
		/// </summary>
		/// <param name="previousFault">The optical fault to compare to.</param>
		/// <param name="lossTol">The value by which a this fault loss can be different from the other fault.</param>
		/// <param name="reflTol">The value by which a this fault reflectance can be different from the other fault.</param>
		/// <returns>True if the given values are valid and the reflectance and loss is close enough.</returns>
		public bool IsSimilarTo(OpticalFault previousFault, double lossTol, double reflTol) {
			//First if the dapov test was not run, then, cut out fibers on a tier 2 do not belong with a dapov fault;
			if (!previousFault.tier1Test && this.tier1Test) {
				// When only this fault comes from a tier-1 test, it matches if its position lies
				// beyond the earlier fault's MinPosition or is NaN. Example: with an earlier
				// MinPosition of 1000 m, a Position of 1500 m returns true with no further checks.
				// previousFault is first dereferenced here, so it must not be null.
				if (this.position > previousFault.minPosition || double.IsNaN(this.position)) {
					return true;
				}
			}

			//insure the fault locations overlap, and if one is not measured, that they both aren't
			bool isOneMeasured = ((double.IsNaN(previousFault.Position) && !double.IsNaN(this.position)) || (double.IsNaN(this.Position) && !double.IsNaN(previousFault.Position)));
			// The windows must overlap strictly. [100, 200] against [150, 300] overlaps, while
			// [100, 200] against [200, 300] does not, because 200 > 200 fails. A NaN bound makes
			// its comparison false, so such faults count as out of range.
			bool isFaultInRange = (this.MinPosition < previousFault.MaxPosition && this.MaxPosition > previousFault.MinPosition);
			
			// Both operands are plain bools, so the non-short-circuit | gives the same result as
			// ||. A fault out of range, or one where only one position is measured, is not
			// similar.
			if (!isFaultInRange | isOneMeasured) {
				return false;
			}
			// True when this fault's loss accuracy is set to something other than the default and
			// equals the earlier fault's. In that case a loss mismatch is ignored at the end. The
			// reflectance flag on the next line works the same way.
			bool previousLessAccurate = this.lossDeviationAccuracy != default(Ralsanex.Otdr.Value.ValueAccuracy) && this.lossDeviationAccuracy == previousFault.lossDeviationAccuracy;
			bool previousReflectanceLessAccurate = this.reflectanceDeviationAccuracy != default(Ralsanex.Otdr.Value.ValueAccuracy) && this.reflectanceDeviationAccuracy == previousFault.reflectanceDeviationAccuracy;
			// The difference ignores sign. A NaN on either side gives NaN, which is not greater
			// than lossTol, so the flag stays false.
			bool lossDifferenceTooBig = Math.Abs(this.lossDeviation - previousFault.lossDeviation) > lossTol;
			//this if statement only applies if there are differences in the loss accuracy or differences in the loss accuracy breakpoint
			if (lossDeviationAccuracy == Ralsanex.Otdr.Value.ValueAccuracy.GreaterThan) {
				// When this loss is only a lower bound, the mismatch is dropped if the earlier
				// loss is also a lower bound, or if this value is below the earlier one.
				if (previousFault.lossDeviationAccuracy == Ralsanex.Otdr.Value.ValueAccuracy.GreaterThan || (lossDeviation < previousFault.lossDeviation)) {
					lossDifferenceTooBig = false;
				}
			}
			// When the earlier loss is a lower bound, the mismatch is dropped if this loss is
			// higher or above 12. Example: earlier GreaterThan 5 dB, this 8 dB, lossTol 1. The
			// difference of 3 exceeds 1, but 8 > 5 clears the flag.
			if (previousFault.lossDeviationAccuracy == Ralsanex.Otdr.Value.ValueAccuracy.GreaterThan) {
				if ((this.lossDeviation > previousFault.lossDeviation) || (lossDeviation > 12)) {
					lossDifferenceTooBig = false;
				}
			}
			// A fault classified as a loss fault, matched against one with no loss value, is
			// similar whatever the reflectance, once the position checks above have passed.
			if ((this.FaultClassification == OpticalFaultClassification.LossFault
				&& double.IsNaN(previousFault.LossDeviation))
				|| (previousFault.FaultClassification == OpticalFaultClassification.LossFault
				&& double.IsNaN(this.LossDeviation))) {
				return true;
			}
			// Computed only after the loss-fault shortcut, with the same NaN behaviour as the loss
			// difference.
			bool reflectanceDifferenceTooBig = Math.Abs(this.reflectanceDeviation - previousFault.reflectanceDeviation) > reflTol;
			// Fails when either difference is too big and not excused by matching accuracy.
			// Example: lossTol 0.5, losses 1.0 and 1.8, neither accuracy GreaterThan and this
			// fault's loss accuracy at its default. The difference 0.8 is greater than 0.5 and
			// nothing excuses it, so the result is false.
			if ((!previousLessAccurate & lossDifferenceTooBig) |
				(!previousReflectanceLessAccurate & reflectanceDifferenceTooBig)) {
				return false;
			}
			return true;
		}

		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="OpticalFault"]/Members/Member[@name="LossDeviation"]/*' />
		[Unit(Unit.dB)]
		[DataMember(IsRequired = false)]
		public double LossDeviation {
			get {
				return this.lossDeviation;
			}
			set {
				this.lossDeviation = value;
			}			
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="OpticalFault"]/Members/Member[@name="LossDeviationThreshold"]/*' />
		[Unit(Unit.dB)]
		[DataMember(IsRequired = false)]
		public double LossDeviationThreshold {
			get {
				return this.lossDeviationThreshold;
			}
			set {
				this.lossDeviationThreshold = value;
			}			
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="OpticalFault"]/Members/Member[@name="MaxPosition"]/*' />
		[Unit(Unit.m)]
		[DataMember(IsRequired = false)]
		public double MaxPosition {
			// Together with MinPosition, this bounds the window that IsSimilarTo intersects with
			// the other fault's window. NaN in either bound makes that test fail.
			get {
				return this.maxPosition;
			}
			set {
				this.maxPosition = value;
			}			
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="OpticalFault"]/Members/Member[@name="MinPosition"]/*' />
		[Unit(Unit.m)]
		[DataMember(IsRequired = false)]
		public double MinPosition {
			get {
				return this.minPosition;
			}
			set {
				this.minPosition = value;
			}			
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="OpticalFault"]/Members/Member[@name="FaultIsolation"]/*' />
		[DataMember(IsRequired = false)]
		public OpticalFaultIsolation FaultIsolation {
			get {
				return this.faultIsolation;
			}
			set {
				this.faultIsolation = value;
			}			
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="OpticalFault"]/Members/Member[@name="Position"]/*' />
		[Unit(Unit.m)]
		[DataMember(IsRequired = false)]
		public double Position {
			// NaN until measured. IsSimilarTo checks whether it is NaN on one side only, and uses
			// it in the tier-1 comparison.
			get {
				return this.position;
			}
			set {
				this.position = value;
			}			
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="OpticalFault"]/Members/Member[@name="PositioningMode"]/*' />
		[DataMember(IsRequired = false)]
		public PositioningMode PositioningMode {
			get {
				return this.positioningMode;
			}
			set {
				this.positioningMode = value;
			}			
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="OpticalFault"]/Members/Member[@name="ReflectanceDeviation"]/*' />
		[Unit(Unit.dB)]
		[DataMember(IsRequired = false)]
		public double ReflectanceDeviation {
			get {
				return this.reflectanceDeviation;
			}
			set {
				this.reflectanceDeviation = value;
			}			
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="OpticalFault"]/Members/Member[@name="ReflectanceDeviationThreshold"]/*' />
		[Unit(Unit.dB)]
		[DataMember(IsRequired = false)]
		public double ReflectanceDeviationThreshold {
			get {
				return this.reflectanceDeviationThreshold;
			}
			set {
				this.reflectanceDeviationThreshold = value;
			}			
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="OpticalFault"]/Members/Member[@name="Tier1Test"]/*' />
		[DataMember(IsRequired = false)]
		public bool Tier1Test {
			get {
				return this.tier1Test;
			}
			set {
				this.tier1Test = value;
			}			
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="OpticalFault"]/Members/Member[@name="ReflectanceDeviationAccuracy"]/*' />
		[DataMember(IsRequired = false)]
		public Ralsanex.Otdr.Value.ValueAccuracy ReflectanceDeviationAccuracy {
			get {
				return this.reflectanceDeviationAccuracy;
			}
			set {
				this.reflectanceDeviationAccuracy = value;
			}
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="OpticalFault"]/Members/Member[@name="LossDeviationAccuracy"]/*' />
		[DataMember(IsRequired = false)]
		public Ralsanex.Otdr.Value.ValueAccuracy LossDeviationAccuracy {
			get {
				return this.lossDeviationAccuracy;
			}
			set {
				this.lossDeviationAccuracy = value;
			}
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="OpticalFault"]/Members/Member[@name="LossDeviationError"]/*' />
		[Unit(Unit.dB)]
		[DataMember(IsRequired = false)]
		public double LossDeviationError {
			get {
				return this.lossDeviationError;
			}
			set {
				this.lossDeviationError = value;
			}
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="OpticalFault"]/Members/Member[@name="ReflectanceDeviationError"]/*' />
		[Unit(Unit.dB)]
		[DataMember(IsRequired = false)]
		public double ReflectanceDeviationError {
			get {
				return this.reflectanceDeviationError;
			}
			set {
				this.reflectanceDeviationError = value;
			}
		}
		
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="OpticalFault"]/Members/Member[@name="FaultClassification"]/*' />
		[DataMember(IsRequired = false)]
		public OpticalFaultClassification FaultClassification {
			get {
				return this.faultClassification;
			}
			set {
				this.faultClassification = value;
			}
		}
		/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="OpticalFault/CultureDependentData"]/Constructors/Constructor[@name=".ctor"]/*' />
		[Serializable()]
		[XmlType(TypeName = "OlmOpticalFaultCultureDependentData")]
		[DataContract(Name = "OlmOpticalFaultCultureDependentData")]
		public class CultureDependentData : ICloneable {
			
			/// <summary>
			/// Each field holds text and is kept non-null. Setters turn null or empty into an empty
			/// string, and getters also map null to empty, which covers deserialization that skips
			/// the initializers.
			/// </summary>
			private string lossDeviation = string.Empty;
			
			private string lossDeviationThreshold = string.Empty;
			
			private string maxPosition = string.Empty;
			
			private string minPosition = string.Empty;
			
			private string position = string.Empty;
			
			private string reflectanceDeviation = string.Empty;
			
			private string reflectanceDeviationThreshold = string.Empty;
			
			public CultureDependentData() {
			}
			
			/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="OpticalFault/CultureDependentData"]/Constructors/Constructor[@name=".ctor2"]/*' />
			public CultureDependentData(OpticalFault obj) {
				// Takes a snapshot of the fault's values formatted by Loss, Distance and
				// Reflectance; later changes to the fault do not update it. obj must not be null.
				this.lossDeviation = new Loss(obj.LossDeviation).ToString();
				this.lossDeviationThreshold = new Loss(obj.LossDeviationThreshold).ToString();
				this.maxPosition = new Distance(obj.MaxPosition).ToString();
				this.minPosition = new Distance(obj.MinPosition).ToString();
				this.position = new Distance(obj.Position).ToString();
				this.reflectanceDeviation = new Reflectance(obj.ReflectanceDeviation).ToString();
				this.reflectanceDeviationThreshold = new Reflectance(obj.ReflectanceDeviationThreshold).ToString();
			}
			
			public virtual object Clone() {
				// Strings are immutable, so the memberwise copy is complete and
				// CloneReferenceMembers has nothing to do.
				CultureDependentData cloned = ((CultureDependentData)(this.MemberwiseClone()));
				cloned.CloneReferenceMembers();
				return cloned;
			}
			
			protected virtual void CloneReferenceMembers() {
			}

			/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="OpticalFault/CultureDependentData"]/Members/Member[@name="LossDeviation"]/*' />
			[DataMember(IsRequired = false)]
			public string LossDeviation {
				get {
					return (this.lossDeviation ?? string.Empty);
				}
				set {
					// Null or empty input becomes an empty string, so the getter never returns
					// null. The other text properties behave the same way.
					if ((string.IsNullOrEmpty(value))) {
						this.lossDeviation = string.Empty;
						return;
					}
					this.lossDeviation = value;
				}
			}
			
			/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="OpticalFault/CultureDependentData"]/Members/Member[@name="LossDeviationThreshold"]/*' />
			[DataMember(IsRequired = false)]
			public string LossDeviationThreshold {
				get {
					return (this.lossDeviationThreshold ?? string.Empty);
				}
				set {
					if ((string.IsNullOrEmpty(value))) {
						this.lossDeviationThreshold = string.Empty;
						return;
					}
					this.lossDeviationThreshold = value;
				}
			}
			
			/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="OpticalFault/CultureDependentData"]/Members/Member[@name="MaxPosition"]/*' />
			[DataMember(IsRequired = false)]
			public string MaxPosition {
				get {
					return (this.maxPosition ?? string.Empty);
				}
				set {
					if ((string.IsNullOrEmpty(value))) {
						this.maxPosition = string.Empty;
						return;
					}
					this.maxPosition = value;
				}
			}
			
			/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="OpticalFault/CultureDependentData"]/Members/Member[@name="MinPosition"]/*' />
			[DataMember(IsRequired = false)]
			public string MinPosition {
				get {
					return (this.minPosition ?? string.Empty);
				}
				set {
					if ((string.IsNullOrEmpty(value))) {
						this.minPosition = string.Empty;
						return;
					}
					this.minPosition = value;
				}
			}
			
			/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="OpticalFault/CultureDependentData"]/Members/Member[@name="Position"]/*' />
			[DataMember(IsRequired = false)]
			public string Position {
				get {
					return (this.position ?? string.Empty);
				}
				set {
					if ((string.IsNullOrEmpty(value))) {
						this.position = string.Empty;
						return;
					}
					this.position = value;
				}
			}
			
			/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="OpticalFault/CultureDependentData"]/Members/Member[@name="ReflectanceDeviation"]/*' />
			[DataMember(IsRequired = false)]
			public string ReflectanceDeviation {
				get {
					return (this.reflectanceDeviation ?? string.Empty);
				}
				set {
					if ((string.IsNullOrEmpty(value))) {
						this.reflectanceDeviation = string.Empty;
						return;
					}
					this.reflectanceDeviation = value;
				}
			}
			
			/// <include file='OlmDocumentation.xml' path='Documentation/Classes/Class[@name="OpticalFault/CultureDependentData"]/Members/Member[@name="ReflectanceDeviationThreshold"]/*' />
			[DataMember(IsRequired = false)]
			public string ReflectanceDeviationThreshold {
				get {
					return (this.reflectanceDeviationThreshold ?? string.Empty);
				}
				set {
					if ((string.IsNullOrEmpty(value))) {
						this.reflectanceDeviationThreshold = string.Empty;
						return;
					}
					this.reflectanceDeviationThreshold = value;
				}
			}
		}
	}
}
