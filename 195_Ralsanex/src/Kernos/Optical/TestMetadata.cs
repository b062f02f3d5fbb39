/*
 * Holds descriptive data for an optical test: a name, two operator strings, optional job, cable
 * and fiber objects, and a custom ID collection. It keeps that data intact through copying and
 * serialization. The three string setters turn null into an empty string, and CustomFields refuses
 * null, so callers read non-null strings and a non-null collection. Serialization goes through
 * fixed keys shared by the ISerializationInfo constructor and GetObjectData, or through the
 * DataMember properties, with an OnDeserialized hook restoring the defaults afterwards. Clone
 * gives a copy whose nested objects are cloned, not shared.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Ralsanex.Kernos.Optical {
	[Serializable, DataContract]
	public class TestMetadata : ICloneable, ISerializableInfo {
		private JobInformation jobInformation;
		private CableInformation cableInformation;
		private FiberInformation fiberInformation;
		private CustomIDCollection customFields;

		private string name = string.Empty;
		private string @operator = string.Empty;
		private string operatorB = string.Empty;


		public TestMetadata() {
			this.customFields = new CustomIDCollection();
		}

		[CLSCompliant(false)]
		protected TestMetadata(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			try { this.name = info.GetString("name"); }
			catch (SerializationException) { }
			try { this.@operator = info.GetString("operator"); }
			catch (SerializationException) { }
			try { this.operatorB = info.GetString("operatorB"); }
			catch (SerializationException) { }
			try { this.jobInformation = (JobInformation)info.GetValue("jobInformation", typeof(JobInformation)); }
			catch (SerializationException) { }
			try { this.cableInformation = (CableInformation)info.GetValue("cableInformation", typeof(CableInformation)); }
			catch (SerializationException) { }
			try { this.fiberInformation = (FiberInformation)info.GetValue("fiberInformation", typeof(FiberInformation)); }
			catch (SerializationException) { }
			try { this.customFields = (CustomIDCollection)info.GetValue("customFields", typeof(CustomIDCollection)); }
			catch (SerializationException) { }
		}

		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			info.AddValue("name", this.name);
			info.AddValue("operator", this.@operator);
			info.AddValue("operatorB", this.operatorB);
			info.AddValue("jobInformation", this.jobInformation);
			info.AddValue("cableInformation", this.cableInformation);
			info.AddValue("fiberInformation", this.fiberInformation);
			info.AddValue("customFields", this.customFields);
		}

		[OnDeserialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void OnDeserialized(StreamingContext context) {
			if (name == null) {
				name = string.Empty;
			}
			if (@operator == null) {
				@operator = string.Empty;
			}
			if (operatorB == null) {
				operatorB = string.Empty;
			}
			if (customFields == null) {
				customFields = new CustomIDCollection();
			}
		}


		public virtual Object Clone() {
			// MemberwiseClone shares the nested objects; CloneReferenceMembers then runs on the
			// copy, so only the copy's fields are swapped for clones.
			var copyOfMe = (TestMetadata)this.MemberwiseClone();
			copyOfMe.CloneReferenceMembers();
			return copyOfMe;
		}

		/// <summary>
		/// Null nested objects stay null; each non-null one is replaced by its own Clone result. An
		/// override must call this base version or these members stay shared with the original.
		/// </summary>
		protected virtual void CloneReferenceMembers() {
			if (jobInformation != null) {
				jobInformation = (JobInformation)jobInformation.Clone();
			}
			if (cableInformation != null) {
				cableInformation = (CableInformation)cableInformation.Clone();
			}
			if (fiberInformation != null) {
				fiberInformation = (FiberInformation)fiberInformation.Clone();
			}
			if (customFields != null) {
				customFields = (CustomIDCollection)customFields.Clone();
			}
		}


		[DataMember(IsRequired = false)]
		public string Name {
			get { return name; }
			// Null and empty both store string.Empty, so the getter never returns null.
			set {
				if (String.IsNullOrEmpty(value)) {
					name = string.Empty;
				}
				else {
					name = value;
				}
			}
		}

		[DataMember(IsRequired = false)]
		public string Operator {
			get { return @operator; }
			set {
				if (String.IsNullOrEmpty(value)) {
					@operator = string.Empty;
				}
				else {
					@operator = value;
				}
			}
		}

		[DataMember(IsRequired = false)]
		public string OperatorB {
			get { return operatorB; }
			set {
				if (String.IsNullOrEmpty(value)) {
					operatorB = string.Empty;
				}
				else {
					operatorB = value;
				}
			}
		}

		[DataMember(IsRequired = false)]
		public JobInformation JobInformation {
			get { return jobInformation; }
			set { jobInformation = value; }
		}

		[DataMember(IsRequired = false)]
		public CableInformation CableInformation {
			get { return cableInformation; }
			set { cableInformation = value; }
		}

		[DataMember(IsRequired = false)]
		public FiberInformation FiberInformation {
			get { return fiberInformation; }
			set { fiberInformation = value; }
		}

		[DataMember(IsRequired = false)]
		public CustomIDCollection CustomFields {
			get { return customFields; }
			// Rejecting null keeps customFields non-null for readers.
			set {
				if (value == null) {
					throw new ArgumentNullException();
				}
				customFields = value;
			}
		}
	}
}
