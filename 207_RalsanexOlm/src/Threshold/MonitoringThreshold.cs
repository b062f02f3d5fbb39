/*
 * Holds four optional deviation thresholds, for link loss, loss, reflectance and injection, each a
 * ThresholdValue that may be null. It serializes through a reading constructor paired with
 * GetObjectData and also through data contracts. Clone gives the copy its own clone of each
 * threshold that is set.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Threshold;

namespace Ralsanex.Olm.Threshold {

	[Serializable]
	[DataContract(Name = "OlmMonitoringThreshold")]
	public class MonitoringThreshold : System.ICloneable, ISerializableInfo {
		private ThresholdValue linkLossDeviation;

		/// <summary>
		/// OptionalField lets formatter-based deserialization accept data lacking these three
		/// fields, leaving them null; linkLossDeviation has no such marker.
		/// </summary>
		[OptionalField]
		private ThresholdValue lossDeviation;

		[OptionalField]
		private ThresholdValue reflectanceDeviation;

		[OptionalField]
		private ThresholdValue injectionDeviation;

		#region Constructors
		public MonitoringThreshold()
			: base() {
		}

		[CLSCompliant(false)]
		protected MonitoringThreshold(ISerializationInfo info, StreamingContext context) {
			// Keys are read in order and a SerializationException stops reading silently, so data
			// without lossDeviation keeps linkLossDeviation but leaves the other three null.
			try {
				linkLossDeviation = (ThresholdValue)info.GetValue("linkLossDeviation", typeof(ThresholdValue));
				lossDeviation = (ThresholdValue)info.GetValue("lossDeviation", typeof(ThresholdValue));
				reflectanceDeviation = (ThresholdValue)info.GetValue("reflectanceDeviation", typeof(ThresholdValue));
				injectionDeviation = (ThresholdValue)info.GetValue("injectionDeviation", typeof(ThresholdValue));
			}
			catch (SerializationException) { }
		}
		#endregion


		#region ISerializable Members

		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			info.AddValue("linkLossDeviation", linkLossDeviation);
			info.AddValue("lossDeviation", lossDeviation);
			info.AddValue("reflectanceDeviation", reflectanceDeviation);
			info.AddValue("injectionDeviation", injectionDeviation);
		}

		#endregion

		[EditorBrowsable(EditorBrowsableState.Never)]
		[OnDeserializing()]
		internal void OnDeserializing(StreamingContext context) {
		}

		public virtual object Clone() {
			// MemberwiseClone shares the four references; CloneReferenceMembers then replaces each
			// non-null one on the copy with the result of its Clone method.
			MonitoringThreshold clone = (MonitoringThreshold)MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}

		protected virtual void CloneReferenceMembers() {
			if (linkLossDeviation != null)
				linkLossDeviation = (ThresholdValue)linkLossDeviation.Clone();
			if (lossDeviation != null)
				lossDeviation = (ThresholdValue)lossDeviation.Clone();
			if (reflectanceDeviation != null)
				reflectanceDeviation = (ThresholdValue)reflectanceDeviation.Clone();
			if (injectionDeviation != null)
				injectionDeviation = (ThresholdValue)injectionDeviation.Clone();
		}

		/// <summary>
		/// A null value means no threshold is set for this deviation; nothing in this class
		/// supplies a default.
		/// </summary>
		[DataMember(IsRequired = false)]
		public ThresholdValue LinkLossDeviation {
			get { return linkLossDeviation; }
			set { linkLossDeviation = value; }
		}

		[DataMember(IsRequired = false)]
		public ThresholdValue LossDeviation {
			get { return lossDeviation; }
			set { lossDeviation = value; }
		}

		[DataMember(IsRequired = false)]
		public ThresholdValue ReflectanceDeviation {
			get { return reflectanceDeviation; }
			set { reflectanceDeviation = value; }
		}

		[DataMember(IsRequired = false)]
		public ThresholdValue InjectionDeviation {
			get { return injectionDeviation; }
			set { injectionDeviation = value; }
		}
	}
}
