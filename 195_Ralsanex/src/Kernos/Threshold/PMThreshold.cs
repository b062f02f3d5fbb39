/*
 * Base threshold record keyed by a wavelength in metres and a fiber code, comparable by wavelength
 * and exposed as an IOltsThresholdElement. Only the wavelength and fiber code are serialized. The
 * group id and the read-only values list are not, and subclasses fill the values list through
 * SetThresholdValues. Clone copies memberwise and then calls the virtual CloneReferenceMembers,
 * which subclasses override to deep-copy their own fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Kernos.Threshold {
	[Serializable]
	public class PMThreshold : ISerializableInfo, ICloneable, Ralsanex.Umm.Olts.IOltsThresholdElement, IComparable {
		
		private double wavelength;
		private FiberCode fiberCode;
		[NonSerialized]
		private string groupId;
		[NonSerialized]
		private ReadOnlyCollection<Ralsanex.Umm.IThresholdValue> values;

		public PMThreshold() { }

		[CLSCompliant(false)]
		protected PMThreshold(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			try {
				this.wavelength = Math.Round(info.GetDouble("wavelength"), 9);
				this.fiberCode = (FiberCode)info.GetInt32("fiberType");
			}
			catch (SerializationException) { }
		}

		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			info.AddValue("wavelength", this.wavelength);
			info.AddValue("fiberType", (int)this.fiberCode);
		}

		public virtual object Clone() {
			var copy = (PMThreshold)MemberwiseClone();
			copy.CloneReferenceMembers();
			return copy;
		}

		protected virtual void CloneReferenceMembers() {

		}

		/// <summary>
		/// A null argument sorts before this instance; any argument that is not a PMThreshold makes
		/// the cast throw InvalidCastException.
		/// </summary>
		public int CompareTo(object obj) {
			if (obj == null) {
				return 1;
			}
			var myBase = (PMThreshold)obj;
			return this.wavelength.CompareTo(myBase.Wavelength);
		}

		public int CompareTo(PMThreshold pmThreshold) {
			if (pmThreshold == null) {
				return 1;
			}
			return this.wavelength.CompareTo(pmThreshold.Wavelength);
		}

		[Unit(Unit.m)]
		public double Wavelength {
			get { return wavelength; }
			// Rounds to nine decimal places, nanometre steps in metres: 1.5500000004e-6 becomes
			// 1.55e-6.
			set { wavelength = Math.Round(value, 9); }
		}

		public FiberCode FiberCode {
			get { return fiberCode; }
			set { fiberCode = value; }
		}

		internal string GroupId {
			get { return groupId; }
			set { groupId = value; }
		}

		internal void SetThresholdValues(IList<Ralsanex.Umm.IThresholdValue> pValues) {
			// Wraps the given list without copying it, so later changes to that list show through
			// Values.
			values = new ReadOnlyCollection<Ralsanex.Umm.IThresholdValue>(pValues);
		}

		FiberCode Umm.Olts.IOltsThresholdElement.FiberCode {
			get {
				Int32 fiberValue = (Int32)fiberCode;
				return (FiberCode)fiberValue;
			}
			set { throw new Exception("Standard IOltsThresholdElement.FiberCode is Readonly"); }
		}

		double Umm.Olts.IOltsThresholdElement.Wavelength {
			get { return wavelength; }
			set { throw new Exception("Standard IOltsThresholdElement.Wavelength is Readonly"); }
		}

		Umm.PowerUnit Umm.Olts.IOltsThresholdElement.PersistedPowerUnit {
			get { return Umm.PowerUnit.Watt; }
		}

		Umm.PowerUnit Umm.Olts.IOltsThresholdElement.DisplayedPowerUnit {
			get { return Umm.PowerUnit.dBm; }
			set { throw new Exception(); }
		}

		/// <summary>
		/// Reports the runtime type name, so a BasicPMThreshold reads as "BasicPMThreshold";
		/// setting it throws.
		/// </summary>
		string Umm.IThresholdElement.Id {
			get {
				return GetType().Name;
			}
			set { throw new Exception("Standard IThresholdElement.Id is Readonly"); }
		}

		string Umm.IThresholdElement.GroupId {
			get {
				return groupId;
			}
		}

		ReadOnlyCollection<Umm.IThresholdValue> Umm.IThresholdElement.Values {
			get { return values; }
		}

		#region Absents

#pragma warning disable 612,618
		protected PMThreshold(SerializationInfo info, StreamingContext context)
			: this(new SerializationInfoWrapper(info), context) {
		}
#pragma warning restore 612,618 
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
			GetObjectData(new SerializationInfoWrapper(info), context);
		}
		#endregion
	}
}
