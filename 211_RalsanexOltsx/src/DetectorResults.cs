using System;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
	/// <summary>
	/// Standard optical metrics computed from resulting optical samples.
	/// </summary>
	/// <remarks>Values pertaining to optical power (Amplitude) might not be meaningful or might not be computed
	/// at all, depending on the <see cref="Ralsanex.Oltsx.FilterType" /> and <see cref="Criteria.OpticalResultType" /> of the test condition.</remarks>
	[ Serializable ]
	public class DetectorResults : ICloneable, ISerializableInfo
	{
		#region Private fields
		
		private const byte FieldsStreamVersion = 2;

		private double phase;
		private double phasorNoise;
		private double amplitude;
		private double calibratedDelay;
		private double frequencyShift;
		private double phaseVariance;
		private double correctedPhase = Double.NaN;
		private double correctedAmplitude = Double.NaN;
	
		#endregion
		
		#region Public constructors
	
		/// <summary>
		/// Ctor.
		/// </summary>
		public DetectorResults()
		{
		}

		#endregion

		#region Serialization-constructor and GetObjectData method

		/// <summary>
		/// Serializing constructor
		/// </summary>
		/// <remarks>This method is public for reflection purposes. It is not meant to be used by external code as it is not type-safe.</remarks>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Serialization context</param>
		// Internal usage only: don't document in Sandcastle
		[ CLSCompliant(false) ]
		protected DetectorResults(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");
	
			try
			{
				phase = info.GetDouble("phase");
				phasorNoise = info.GetDouble("phasorNoise");
				amplitude = info.GetDouble("amplitude");
				calibratedDelay = info.GetDouble("calibratedDelay");
				frequencyShift = info.GetDouble("frequencyShift");
				phaseVariance = info.GetDouble("phaseVariance");

				// corrected values default to the uncorrected ones when absent from older data
				correctedPhase = phase;
				correctedAmplitude = amplitude;
				correctedPhase = info.GetDouble("correctedPhase");
				correctedAmplitude = info.GetDouble("correctedAmplitude");
			}
			// may not be able to read since this data is new/changed in version 1.1: if deserialization error occurs, just ignore
			catch (System.Runtime.Serialization.SerializationException)
			{}
		}
		
		/// <summary>
		/// Serializing method
		/// </summary>
		/// <remarks>This method is public for reflection purposes. It is not meant to be used by external code as it is not type-safe.</remarks>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Serialization context</param>
		// Internal usage only: don't document in Sandcastle
		[ CLSCompliant(false) ]
		public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");
				
			info.AddValue("phase", phase);
			info.AddValue("phasorNoise", phasorNoise);
			info.AddValue("amplitude", amplitude);
			info.AddValue("calibratedDelay", calibratedDelay);
			info.AddValue("frequencyShift", frequencyShift);
			info.AddValue("phaseVariance", phaseVariance);
			info.AddValue("correctedPhase", correctedPhase);
			info.AddValue("correctedAmplitude", correctedAmplitude);
		}

		internal static void WriteTo(DetectorResults results, System.IO.BinaryWriter bw)
		{
			if (results != null)
			{
				using (FsWriter fs = new FsWriter(bw))
				{
					bw.Write(FieldsStreamVersion);
					// The binary order here differs from the GetObjectData key order: the
					// corrected values come before phaseVariance, and CreateFrom relies on this
					// order.
					fs.AddVersion(TypeCode.Double);
					bw.Write(results.phase);
					bw.Write(results.phasorNoise);
					bw.Write(results.amplitude);
					bw.Write(results.calibratedDelay);
					bw.Write(results.frequencyShift);
					bw.Write(results.correctedPhase);
					bw.Write(results.correctedAmplitude);
					bw.Write(results.phaseVariance);
				}
			}
			else
			{
				bw.Write((byte)0); // null case
			}
		}
		
		internal static DetectorResults CreateFrom(System.IO.BinaryReader br)
		{
			DetectorResults res = null;
			
			// Reads versions 1 and 2; version 1 has no phaseVariance, so it stays 0.
			using (FsReader fs = new FsReader(br, 1, FieldsStreamVersion))
			{
				if (fs.Version > 0)
				{
					res = new DetectorResults();

					res.phase = br.ReadDouble();
					res.phasorNoise = br.ReadDouble();
					res.amplitude = br.ReadDouble();
					res.calibratedDelay = br.ReadDouble();
					res.frequencyShift = br.ReadDouble();
					res.correctedPhase = br.ReadDouble();
					res.correctedAmplitude = br.ReadDouble();
					
					if (fs.Version > 1)
					{
						res.phaseVariance = br.ReadDouble();
					}

					fs.Align();
				}
			}
			
			return res;
		}

		#endregion
		
		#region Copy/Clone
		
		/// <summary>
		/// Clones this object. Provided by the <see cref="ICloneable">ICloneable</see> interface.
		/// </summary>
		/// <returns>A clone of this object.</returns>
		public virtual object Clone()
		{
			DetectorResults theClone = (DetectorResults)this.MemberwiseClone();
			theClone.CloneReferenceMembers();
			return theClone;
		}

		/// <summary>
		/// Method provided so that reference data can be cloned without cloning the entire object (i.e. after a MemberwiseClone).
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
		}
	
		#endregion
		
		#region Public properties
		
		/// <summary>
		/// Phase of the optical signal.
		/// </summary>
		/// <value>A double representing the phase of the optical reception.</value>
		public double Phase
		{
			get { return phase; }
			set { phase = value; }
		}

		/// <summary>
		/// Noise phase of the optical signal.
		/// </summary>
		/// <value>A double representing the phase of the optical reception.</value>
		public double PhasorNoise
		{
			get { return phasorNoise; }
			set { phasorNoise = value; }
		}
		
		/// <summary>
		/// Amplitude of the optical signal.
		/// </summary>
		/// <value>A double representing the amplitude - expressed in Watts - of the optical reception.</value>
		public double Amplitude
		{
			get { return amplitude; }
			set { amplitude = value; }
		}

		/// <summary>
		/// Delay (in seconds) induced by the internal fiber box delays.
		/// </summary>
		/// <value>A double representing the delay in seconds.</value>
		[ Unit(Unit.s) ]
		public double CalibratedDelay
		{
			get { return calibratedDelay; }
			set { calibratedDelay = value; }
		}
		
		/// <summary>
		/// Frequency shift on the physical signal.
		/// </summary>
		/// <value>A double representing the frequency of the physical reception.</value>
		[ Unit(Unit.Hz) ]
		public double FrequencyShift
		{
			get { return frequencyShift; }
			set { frequencyShift = value; }
		}
		
		/// <summary>
		/// Phase variance
		/// </summary>
		public double PhaseVariance
		{
			get { return phaseVariance; }
			set { phaseVariance = value; }
		}

		/// <summary>
		/// Corrected phase of the optical signal.
		/// </summary>
		public double CorrectedPhase
		{
			get { return this.correctedPhase; }
			set { this.correctedPhase = value; }
		}

		/// <summary>
		/// Corrected amplitude of the optical signal.
		/// </summary>
		public double CorrectedAmplitude
		{
			get { return this.correctedAmplitude; }
			set { this.correctedAmplitude = value; }
		}

		/// <summary>
		/// Returns whether the current object is an empty result (its amplitude is zero).
		/// </summary>
		public bool IsEmpty
		{
			// Compares for exact zero only; a NaN amplitude does not count as empty.
			get { return amplitude == 0.0; }
		}
	
		#endregion
	}
}
