using System;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
	/// <summary>
	/// Holds the optical results measured or calculated when 2 detectors are used.
	/// </summary>
	/// <remarks>The information is identical to that of <see cref="Ralsanex.Oltsx.DetectorResults" />, except that
	/// results are obtained from 2 detectors (detector and monitor). Read  the help for this class for more details.</remarks>
	[ Serializable ]
	public class DetectorPairResults : ICloneable, ISerializableInfo
	{
		#region Private fields
		
		private const byte FieldsStreamVersion = 1;
		
		private DetectorResults detector;
		private DetectorResults monitor;
		private double wavelength;
		private SourceModulation sourceModulation;
		
		#endregion
		
		#region Public constructors
	
		/// <summary>
		/// Ctor.
		/// </summary>
		public DetectorPairResults()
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
		protected DetectorPairResults(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");
	
			// If one key is missing, the fields before it keep the values already read, and the
			// rest keep their defaults.
			try
			{
				detector = (DetectorResults)info.GetValue("detector", typeof(DetectorResults));
				monitor = (DetectorResults)info.GetValue("monitor", typeof(DetectorResults));
				wavelength = info.GetDouble("wavelength");

				this.sourceModulation = (SourceModulation)info.GetValue("sourceModulation", typeof(SourceModulation));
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
				
			info.AddValue("detector", detector);
			info.AddValue("monitor", monitor);
			info.AddValue("wavelength", wavelength);

			info.AddValue("sourceModulation", this.sourceModulation);
		}
		
		internal static void WriteTo(DetectorPairResults results, System.IO.BinaryWriter bw)
		{
			if (results != null)
			{
				// Writes the same layout that CreateFrom reads: version, wavelength, detector,
				// monitor, source modulation. Each nested writer emits its own version byte.
				using (FsWriter fs = new FsWriter(bw))
				{
					bw.Write(FieldsStreamVersion);
					bw.Write(results.wavelength);
					
					DetectorResults.WriteTo(results.detector, bw);
					DetectorResults.WriteTo(results.monitor, bw);

					SourceModulation.WriteTo(results.sourceModulation, bw);
				}
			}
			else
			{
				// A version byte of 0 marks a null entry, and CreateFrom returns null when it
				// reads it.
				bw.Write((byte)0); // null case
			}
		}
		
		internal static DetectorPairResults CreateFrom(System.IO.BinaryReader br)
		{
			DetectorPairResults res = null;
			
			using (FsReader fs = new FsReader(br, FieldsStreamVersion, FieldsStreamVersion))
			{
				// Version 0 is the null marker written by WriteTo.
				if (fs.Version > 0)
				{
					res = new DetectorPairResults();

					res.wavelength = br.ReadDouble();
					
					res.detector = DetectorResults.CreateFrom(br);
					res.monitor = DetectorResults.CreateFrom(br);

					res.sourceModulation = SourceModulation.CreateFrom(br);

					fs.Align();
				}
			}
			
			return res;
		}

		#endregion

		#region Copy / Clone
		
		/// <summary>
		/// Clones this object. Provided by the <see cref="ICloneable">ICloneable</see> interface.
		/// </summary>
		/// <returns>A clone of this object.</returns>
		public virtual object Clone()
		{
			DetectorPairResults theClone = (DetectorPairResults)this.MemberwiseClone();
			theClone.CloneReferenceMembers();
			return theClone;
		}

		/// <summary>
		/// Method provided so that reference data can be cloned without cloning the entire object (i.e. after a MemberwiseClone).
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
			if (detector != null)
			{
				detector = (DetectorResults)detector.Clone();
			}
			
			if (monitor != null)
			{
				monitor = (DetectorResults)monitor.Clone();
			}

			if (this.sourceModulation != null)
			{
				this.sourceModulation = (SourceModulation)this.sourceModulation.Clone();
			}
		}

		#endregion
		
		#region Public properties
		
		/// <summary>
		/// Gets or sets detector information.
		/// </summary>
		/// <value>A <see cref="Ralsanex.Oltsx.DetectorResults">DetectorResults</see> result structure associated to the detector.</value>
		public DetectorResults Detector
		{
			get
			{
				if (detector == null)
				{
					detector = new DetectorResults();
				}
				
				return detector;
			}
			set
			{
				detector = value;
			}
		}

		/// <summary>
		/// Gets or sets monitoring information.
		/// </summary>
		/// <value>A <see cref="Ralsanex.Oltsx.DetectorResults">DetectorResults</see> result structure associated to the monitor detector.</value>
		public DetectorResults Monitor
		{
			get
			{
				if (monitor == null)
				{
					monitor = new DetectorResults();
				}
				
				return monitor;
			}
			set
			{
				monitor = value;
			}
		}

		/// <summary>
		/// Gets or sets the wavelength attribute. 
		/// </summary>
		/// <value>A double representing the wavelength used for the measurement in meters.</value>
		[ Unit(Unit.m) ]
		public double Wavelength
		{
			get { return wavelength; }
			set { wavelength = value; }
		}
		
		/// <summary>
		/// Gets or sets source modulation synchronous results.
		/// </summary>
		/// <value>Structure containing the <see cref="Ralsanex.Oltsx.SourceModulation">SourceModulation</see> results.</value>
		public SourceModulation SourceModulation
		{
			get { return this.sourceModulation; }
			set { this.sourceModulation = value; }
		}
		#endregion
	}
}
