/*
 * Extends a wavelength-keyed threshold with up to seven limit values (minimum and maximum power,
 * minimum and maximum loss, referenced power, ORL and attenuation) plus the unit the minimum power
 * is shown in. Every limit setter, the deserialization constructor and the clone step call
 * SetupUnifiedMeasureModelAPI. That method tags each non-null limit with a fixed Id and hands the
 * list to the base class as its read-only Values. The explicit interface members expose the same
 * limits and the display unit to callers working through those interfaces.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ralsanex.Umm.Olts;
using Ralsanex.Umm.PM;
using Ralsanex.Umm.Orl;

namespace Ralsanex.Kernos.Threshold {
	[Serializable]
	public class BasicPMThreshold : PMThreshold,
		IPMThresholdElement2, IOrlThresholdElement {
		
		private ThresholdValue minimumPower;
		private ThresholdValue maximumLoss;//dB
		private Unit minimumPowerUnit;

		private ThresholdValue referencedPower;
		private ThresholdValue orl;
		private ThresholdValue attenuation;
		private ThresholdValue maximumPower;
		private ThresholdValue minimumLoss;

		public BasicPMThreshold() { }

		[CLSCompliant(false)]
		protected BasicPMThreshold(ISerializationInfo info, StreamingContext context)
			: base(info, context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			try {
				this.minimumPower = (ThresholdValue)info.GetValue("minimumPower", typeof(ThresholdValue));
				this.maximumLoss = (ThresholdValue)info.GetValue("maximumLoss", typeof(ThresholdValue));
				this.minimumPowerUnit = (Unit)info.GetInt32("minimumPowerUnit");
				this.referencedPower = (ThresholdValue)info.GetValue("referencePower", typeof(ThresholdValue));
				this.orl = (ThresholdValue)info.GetValue("orl", typeof(ThresholdValue));
				this.attenuation = (ThresholdValue)info.GetValue("attenuation", typeof(ThresholdValue));
				this.maximumPower = (ThresholdValue)info.GetValue("maximumPower", typeof(ThresholdValue));
				this.minimumLoss = (ThresholdValue)info.GetValue("minimumLoss", typeof(ThresholdValue));
			}
			catch (SerializationException) { 	}
			SetupUnifiedMeasureModelAPI();
		}

		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, StreamingContext context) {
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			base.GetObjectData(info, context);
			info.AddValue("minimumPower", this.minimumPower);
			info.AddValue("maximumLoss", this.maximumLoss);
			info.AddValue("minimumPowerUnit", System.Convert.ToInt32(this.minimumPowerUnit));
			info.AddValue("referencePower", this.referencedPower);
			info.AddValue("orl", this.orl);
			info.AddValue("attenuation", this.attenuation);
			info.AddValue("maximumPower", this.maximumPower);
			info.AddValue("minimumLoss", this.minimumLoss);
		}

		/// <summary>
		/// The base MemberwiseClone left this copy pointing at the original's ThresholdValue
		/// objects and the original's values list. Each non-null limit is cloned, then the list is
		/// rebuilt so the copy's Values refer to its own objects.
		/// </summary>
		protected override void CloneReferenceMembers() {
			base.CloneReferenceMembers();
			ICloneable cloneSource;
			cloneSource = this.minimumPower;
			if (cloneSource != null) {
				minimumPower = (ThresholdValue)cloneSource.Clone();
			}
			cloneSource = this.maximumLoss;
			if (cloneSource != null) {
				maximumLoss = (ThresholdValue)cloneSource.Clone();
			}
			cloneSource = this.referencedPower;
			if (cloneSource != null) {
				referencedPower = (ThresholdValue)cloneSource.Clone();
			}
			cloneSource = this.orl;
			if (cloneSource != null) {
				orl = (ThresholdValue)cloneSource.Clone();
			}
			cloneSource = this.attenuation;
			if (cloneSource != null) {
				attenuation = (ThresholdValue)cloneSource.Clone();
			}
			cloneSource = this.maximumPower;
			if (cloneSource != null) {
				maximumPower = (ThresholdValue)cloneSource.Clone();
			}
			cloneSource = this.minimumLoss;
			if (cloneSource != null) {
				minimumLoss = (ThresholdValue)cloneSource.Clone();
			}
			SetupUnifiedMeasureModelAPI();
		}

		public ThresholdValue MinimumPower {
			get { return this.minimumPower; }
			set { this.minimumPower = value; SetupUnifiedMeasureModelAPI(); }
		}

		public ThresholdValue MaximumLoss {
			get { return this.maximumLoss; }
			set { this.maximumLoss = value; SetupUnifiedMeasureModelAPI(); }
		}

		public ThresholdValue ReferencedPower {
			get { return this.referencedPower; }
			set { this.referencedPower = value; SetupUnifiedMeasureModelAPI(); }
		}

		public ThresholdValue Orl {
			get { return this.orl; }
			set { this.orl = value; SetupUnifiedMeasureModelAPI(); }
		}

		public ThresholdValue Attenuation {
			get { return this.attenuation; }
			set { this.attenuation = value; SetupUnifiedMeasureModelAPI(); }
		}

		[CLSCompliant(false)]
		public Unit MinimumPowerUnit {
			get { return this.minimumPowerUnit; }
			set { this.minimumPowerUnit = value; }
		}

		public ThresholdValue MaximumPower {
			get { return this.maximumPower; }
			set { this.maximumPower = value; SetupUnifiedMeasureModelAPI(); }
		}

		public ThresholdValue MinimumLoss {
			get { return this.minimumLoss; }
			set { this.minimumLoss = value; SetupUnifiedMeasureModelAPI(); }
		}

		/// <summary>
		/// Builds a new list in a fixed order and writes each present limit's Id; with only
		/// MinimumPower and Orl set, the list holds those two with Ids MinimumPower and ORL. The Id
		/// is written onto the ThresholdValue object itself, so an instance assigned to two
		/// properties keeps the Id of whichever comes later here, and it appears twice. After the
		/// parameterless constructor and before any of these callers run, the base Values is null.
		/// </summary>
		private void SetupUnifiedMeasureModelAPI() {
			List<Ralsanex.Umm.IThresholdValue> values = new List<Umm.IThresholdValue>(2);
			if (minimumPower != null) {
				minimumPower.Id = "MinimumPower";
				values.Add(minimumPower);
			}
			if (maximumLoss != null) {
				maximumLoss.Id = "MaximumLoss";
				values.Add(maximumLoss);
			}
			if (referencedPower != null) {
				referencedPower.Id = "MinimumReferencedPower";
				values.Add(referencedPower);
			}
			if (orl != null) {
				orl.Id = "ORL";
				values.Add(orl);
			}
			if (attenuation != null) {
				attenuation.Id = "Attenuation";
				values.Add(attenuation);
			}
			if (maximumPower != null) {
				maximumPower.Id = "MaximumPower";
				values.Add(maximumPower);
			}
			if (minimumLoss != null) {
				minimumLoss.Id = "MinimumLoss";
				values.Add(minimumLoss);
			}
			SetThresholdValues(values);
		}

		/// <summary>
		/// Limits are always reported as persisted in watts, whatever unit is displayed.
		/// </summary>
		Umm.PowerUnit IOltsThresholdElement.PersistedPowerUnit {
			get { return Umm.PowerUnit.Watt; }
		}

		/// <summary>
		/// Any stored unit other than W reads as dBm. On set, Watt maps to W and every other
		/// PowerUnit maps to dBm. Interface calls on this class reach this pair rather than the
		/// base class's version, whose setter throws.
		/// </summary>
		Umm.PowerUnit IOltsThresholdElement.DisplayedPowerUnit {
			get {
				if (minimumPowerUnit != Unit.W) {
					return Umm.PowerUnit.dBm;
				}
				return Umm.PowerUnit.Watt;
			}
			set {
				minimumPowerUnit = value == Umm.PowerUnit.Watt ? Unit.W : Unit.dBm;
			}
		}

		/// <summary>
		/// Maps the interface name MinimumReferencedPower onto the ReferencedPower property.
		/// </summary>
		Umm.IThresholdValue IPMThresholdElement.MinimumReferencedPower {
			get {
				return ReferencedPower;
			}
		}

		Umm.IThresholdValue IPMThresholdElement.MinimumPower {
			get {
				return MinimumPower;
			}
		}

		Umm.IThresholdValue IPMThresholdElement.MaximumLoss {
			get {
				return MaximumLoss;
			}
		}

		Umm.IThresholdValue IPMThresholdElement.Attenuation {
			get {
				return Attenuation;
			}
		}

		Umm.IThresholdValue IOrlThresholdElement.Orl {
			get {
				return Orl;
			}
		}

		Umm.IThresholdValue IPMThresholdElement2.MaximumPower {
			get {
				return MaximumPower;
			}
		}

		Umm.IThresholdValue IPMThresholdElement2.MinimumLoss {
			get {
				return MinimumLoss;
			}
		}

		#region Absents
#pragma warning disable 612,618
		/// <summary>
		/// Wraps the standard SerializationInfo in SerializationInfoWrapper so formatter-driven
		/// serialization reaches the constructor and GetObjectData above.
		/// </summary>
		protected BasicPMThreshold(SerializationInfo info, StreamingContext context)
			: this(new SerializationInfoWrapper(info), context) {
		}
#pragma warning restore 612,618 
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			GetObjectData(new SerializationInfoWrapper(info), context);
		}
		#endregion
	}
}
