/*
 * Describes what an acquisition can achieve: a PipelineSettings instance plus measured power,
 * noise and saturation levels. From these it derives link-loss, reflectance, dead-zone and
 * fiber-span figures. The Adjusted* methods return deep copies whose noise floor is rescaled for a
 * new acquisition time or repetition period, leaving the source untouched because
 * CloneReferenceMembers clones PipelineSettings. Serialization writes and reads each field under a
 * fixed key, and the framework overloads wrap SerializationInfo and delegate to the
 * ISerializationInfo ones.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Instrument
{
	[Serializable]
	public class AcquisitionSpec : ICloneable, ISerializableInfo, ISerializable
	{
		public AcquisitionSpec()
		{
		}
		
		[CLSCompliant(false)]
		protected AcquisitionSpec(ISerializationInfo info, StreamingContext context)
		{
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			
			// A SerializationException on any read skips the remaining reads, leaving those fields
			// at zero or null since none has an initializer.
			try {
				pipelineSettings			  = (PipelineSettings)info.GetValue("pipelineSettings", typeof(PipelineSettings));
				correctedInternalRbsPower	  = info.GetDouble("correctedInternalRbsPower");
				fresnelError				  = info.GetDouble("fresnelError");
				rangeLimit					  = info.GetDouble("rangeLimit");
				rangeMemoryLimit			  = info.GetDouble("rangeMemoryLimit");
				rollOffSlope				  = info.GetDouble("rollOffSlope");
				rmsNoiseFloor				  = info.GetDouble("rmsNoiseFloor");
				saturationLevel				  = info.GetDouble("saturationLevel");
				fresnelSaturationLevel		  = info.GetDouble("fresnelSaturationLevel");
				rxBandwidth					  = info.GetDouble("rxBandwidth");
				defaultPulseRbs				  = info.GetDouble("defaultPulseRbs");
				minRepetitionPeriod			  = info.GetDouble("minRepetitionPeriod");
			}
			catch (SerializationException) {
			}
		}


		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			
			info.AddValue("pipelineSettings",			pipelineSettings);
			info.AddValue("correctedInternalRbsPower",	correctedInternalRbsPower);
			info.AddValue("fresnelError",				fresnelError);
			info.AddValue("rangeLimit",					rangeLimit);
			info.AddValue("rangeMemoryLimit",			rangeMemoryLimit);
			info.AddValue("rollOffSlope",				rollOffSlope);
			info.AddValue("rmsNoiseFloor",				rmsNoiseFloor);
			info.AddValue("saturationLevel",			saturationLevel);
			info.AddValue("fresnelSaturationLevel",	    fresnelSaturationLevel);
			info.AddValue("rxBandwidth",				rxBandwidth);
			info.AddValue("defaultPulseRbs",			defaultPulseRbs);
			info.AddValue("minRepetitionPeriod",		minRepetitionPeriod);
		}


		public virtual object Clone()
		{
	       AcquisitionSpec result = (AcquisitionSpec)MemberwiseClone();
	       result.CloneReferenceMembers();
	       return result;
		}
		
		/// <summary>
		/// Without this copy the clone and the source would share one PipelineSettings. The
		/// Adjusted* methods would then change the source's acquisition time and repetition period.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
	       ICloneable clone = pipelineSettings;
	       if (clone != null) {
	           pipelineSettings = (PipelineSettings)clone.Clone();
	       }
		}
		
		
		public PipelineSettings PipelineSettings
		{
			get { return pipelineSettings; }
			set { pipelineSettings = value; }
		}

		/// <summary>
		/// Reads 0 when there are no pipeline settings, and a set is then ignored. Otherwise the
		/// value is capped at RangeMemoryLimit, e.g. 120000 with a limit of 80000 stores 80000.
		/// </summary>
		[Unit(Unit.nm)]
		public double Range
		{
			get {
				return pipelineSettings != null ? pipelineSettings.Range : 0;
			}
			set {
				if (pipelineSettings != null) {
					pipelineSettings.Range = Math.Min(value, RangeMemoryLimit);
				}
			}
		}

		[Unit(Unit.dBm)]
		public double CorrectedInternalRbsPower
		{
			get { return correctedInternalRbsPower; }
			set { correctedInternalRbsPower = value; }
		}

		[Unit(Unit.dB)]
		public double FresnelError
		{
			get { return fresnelError; }
			set { fresnelError = value; }
		}

		[Unit(Unit.m)]
		public double RangeLimit
		{
			get { return rangeLimit; }
			set { rangeLimit = value; }
		}

		[Unit(Unit.m)]
		public double RangeMemoryLimit
		{
			get { return rangeMemoryLimit; }
			set { rangeMemoryLimit = value; }
		}

		public double RollOffSlope
		{
			get { return rollOffSlope; }
			set { rollOffSlope = value; }
		}

		[Unit(Unit.dBm)]
		public double RmsNoiseFloor
		{
			get { return rmsNoiseFloor; }
			set { rmsNoiseFloor = value; }
		}

		[Unit(Unit.dBm)]
		public double SaturationLevel
		{
			get { return saturationLevel; }
			set { saturationLevel = value; }
		}

		[Unit(Unit.dBm)]
		public double FresnelSaturationLevel
		{
			get { return fresnelSaturationLevel; }
			set { fresnelSaturationLevel = value; }
		}

		[Unit(Unit.Hz)]
		public double RxBandwidth
		{
			get { return rxBandwidth; }
			set { rxBandwidth = value; }
		}

		[Unit(Unit.dB)]
		public double DefaultPulseRbs
		{
			get { return defaultPulseRbs; }
			set { defaultPulseRbs = value; }
		}

		[Unit(Unit.km)]
		internal double MinRepetitionPeriod
		{
			get { return minRepetitionPeriod; }
			set { minRepetitionPeriod = value; }
		}


		/// <summary>
		/// Half the decibel ratio of CorrectedInternalRbsPower to saturationLevel: 5*log10 equals
		/// 10*log10/2, so a ratio of 100 gives 10. A zero level gives positive infinity for a
		/// positive power, and a negative ratio gives NaN. The two properties below follow the same
		/// formula.
		/// </summary>
		[Unit(Unit.dB)]
		public double SaturationLinkLoss
		{
			get {
				double result = 5*Math.Log10(CorrectedInternalRbsPower/saturationLevel);
				return result;
			}
		}

		[Unit(Unit.dB)]
		public double FresnelSaturationLinkLoss
		{
			get {
				double result = 5*Math.Log10(CorrectedInternalRbsPower/fresnelSaturationLevel);
				return result;
			}
		}

		[Unit(Unit.dB)]
		public double RmsNoiseFloorLinkLoss
		{
			get {
				double result = 5*Math.Log10(CorrectedInternalRbsPower/rmsNoiseFloor);
				return result;
			}
		}

		/// <summary>
		/// Full decibel ratio of fresnelSaturationLevel to CorrectedInternalRbsPower, shifted by
		/// defaultPulseRbs, less FresnelError. For example, a ratio of 0.01 gives -20, and with
		/// defaultPulseRbs -50 and FresnelError 1 the result is -71.
		/// </summary>
		[Unit(Unit.dB)]
		public double SaturationReflectance
		{
			get {
				double result = 10*Math.Log10(fresnelSaturationLevel/CorrectedInternalRbsPower) + defaultPulseRbs - FresnelError;
				return result;
			}
		}

		[Unit(Unit.dB)]
		public double RmsNoiseReflectance
		{
			get {
				double result = 10*Math.Log10(rmsNoiseFloor/CorrectedInternalRbsPower) + defaultPulseRbs;
				return result;
			}
		}

		/// <summary>
		/// Half the gap between RmsNoiseReflectance and the nominal reflectance, with the sign
		/// flipped: -70 and a nominal -14 give -(-70+14)/2 = 28. SaturationHrdLoss does the same
		/// with SaturationReflectance.
		/// </summary>
		public double RmsNoiseHrdLoss(double hrdNominalReflectance)
		{
			return -(RmsNoiseReflectance-hrdNominalReflectance)/2;
		}

		public double SaturationHrdLoss(double hrdNominalReflectance)
		{
			return -(SaturationReflectance-hrdNominalReflectance)/2;
		}

		/// <summary>
		/// The magnitude of signalStep plus 3 is divided by RollOffSlope and scaled by 1e-9, so a
		/// negative slope yields a positive distance. Step 10 and slope -1.3e-8 give 1 m, then
		/// Pulse is added. Throws NullReferenceException when PipelineSettings is null.
		/// </summary>
		[return: Unit(Unit.m)]
		public double ComputeExpectedDeadzone(double signalStep)
		{
			double result = -(Math.Abs(signalStep)+3)/this.RollOffSlope*1e-9;			// meters
			result += PipelineSettings.Pulse;															// add back pulse-response spatial-extent
			return result;
		}

		/// <summary>
		/// Divides the margin between RmsNoiseFloorLinkLoss and requiredSnr by fiberAttenuation,
		/// e.g. (30-5)/0.25 = 100; zero attenuation gives infinity.
		/// </summary>
		[return: Unit(Unit.m)]
		public double ComputeMaxFiberSpan(double fiberAttenuation, double requiredSnr)
		{
			return (this.RmsNoiseFloorLinkLoss-requiredSnr)/fiberAttenuation;
		}

		/// <summary>
		/// The noise floor is divided by the square root of the time ratio, so four times the time
		/// halves it. The ratio uses the source's acquisition time.
		/// </summary>
		public AcquisitionSpec AdjustedTimeSpec(TimeSpan newTime)
		{
			AcquisitionSpec result = (AcquisitionSpec)this.Clone();
			double adjustment = Math.Sqrt(newTime.TotalSeconds/pipelineSettings.AcquisitionTime.TotalSeconds);
		
			result.PipelineSettings.AcquisitionTime = newTime;
			result.RmsNoiseFloor /= adjustment;

			return result;
		}

		public AcquisitionSpec AdjustedRepetitionPeriodSpec(double endOfFiberTof)
		{
			AcquisitionSpec result = (AcquisitionSpec)this.Clone();
			double adjustment;

			// The period is the larger of minRepetitionPeriod and the end-of-fiber time of flight
			// plus the pipeline offset time.
			double repetitionPeriod = Math.Max(minRepetitionPeriod, endOfFiberTof+result.pipelineSettings.OffsetTime);
			result.PipelineSettings.RepetitionPeriod = repetitionPeriod;
			// Ratio of old to new period: going from 100 to 25 gives sqrt(4) = 2 and halves the
			// noise floor, while a longer period raises it.
			adjustment = Math.Sqrt(this.PipelineSettings.RepetitionPeriod/result.pipelineSettings.RepetitionPeriod);
			result.RmsNoiseFloor /= adjustment;

			return result;
		}

		public AcquisitionSpec AdjustedTimeAndRepetitionPeriodSpec(TimeSpan newTime, double endOfFiberTof)
		{
			AcquisitionSpec result = (AcquisitionSpec)this.Clone();
			double adjustment;

			double repetitionPeriod = Math.Max(minRepetitionPeriod, endOfFiberTof+result.pipelineSettings.OffsetTime);
			result.PipelineSettings.RepetitionPeriod = repetitionPeriod;
			result.PipelineSettings.AcquisitionTime = newTime;
			// Old values must come from this instance, since the result's period and time were
			// overwritten just above. The two square-root factors multiply, so both changes scale
			// the noise floor together.
			adjustment = Math.Sqrt(this.PipelineSettings.RepetitionPeriod/result.pipelineSettings.RepetitionPeriod);
			adjustment *= Math.Sqrt(newTime.TotalSeconds/pipelineSettings.AcquisitionTime.TotalSeconds);
			result.RmsNoiseFloor /= adjustment;

			return result;
		}


		private PipelineSettings pipelineSettings;
		
		private double correctedInternalRbsPower;
		private double fresnelError;
		private double rangeLimit;
		private double rangeMemoryLimit;
		private double rollOffSlope;
		private double rmsNoiseFloor;
		private double saturationLevel;
		private double fresnelSaturationLevel;
		private double rxBandwidth;
		private double defaultPulseRbs;
		private double minRepetitionPeriod;

		
#region Framework Serialization

		protected AcquisitionSpec(SerializationInfo info, StreamingContext context)
			: this(new SerializationInfoWrapper(info), context)
		{
		}

		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(new SerializationInfoWrapper(info), context);
		}

#endregion

	}
}
