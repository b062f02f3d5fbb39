/*
 * Defines a reference record for a one-cord side-by-side simplex setup and the per-wavelength
 * results it produces. SimplexSideBySideOneCord holds five loopback TxRxCollections, two
 * Acquisitions and a SimplexSideBySideOneCordResultsCollection, and every getter creates its
 * member on first read. When saved, the results travel as a packed binary block under "fsSxOne",
 * written by the collection's and each result's WriteTo. They are read back through the matching
 * CreateFrom methods in the same order. The other members are stored as named serialization
 * values. The collection also supports plain named-value serialization, which rebuilds its items
 * in OnDeserialization.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ralsanex.Kernos;
using System.Runtime.Serialization;

namespace Ralsanex.Oltsx
{
	/// <summary>
	/// Reference class for oneCord and SxSideBySide
	/// </summary> 
	[Serializable]
	public class SimplexSideBySideOneCord : Reference
	{
		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary> 
		public SimplexSideBySideOneCord() : base()
		{
		}

		/// <summary>
		/// Constructor for serialization
		/// </summary> 
		[CLSCompliant(false)]
		protected SimplexSideBySideOneCord(ISerializationInfo info, StreamingContext context) : base(info, context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			
			// The "fsSxOne" block holds the outer version byte written by GetObjectData, then the
			// collection's own stream. It is read outside the try below, so a missing or
			// unreadable block aborts construction.
			using (FsReader fs = new FsReader((byte[])info.GetValue("fsSxOne", typeof(byte[])), FieldsStreamVersion, 1))
			{
				BinaryReader br = fs.BinaryReader;

				// The results must be read first, in the same order GetObjectData wrote them,
				// because the collection stream sits directly after the outer version byte.
				results = SimplexSideBySideOneCordResultsCollection.CreateFrom(br);

				fs.Align();
			}

			// A SerializationException from any missing key stops the sequence there. That field
			// and every one after it stay null, for example all three of loopbackTc2,
			// referenceLength and referenceLoss when "loopbackTc2" is absent. The lazy getters
			// then replace them with empty instances.
			try
			{
				loopbackTc1Length = (TxRxCollection)info.GetValue("loopbackTc1Length", typeof(TxRxCollection));
				loopbackTc1Loss = (TxRxCollection)info.GetValue("loopbackTc1Loss", typeof(TxRxCollection));
				loopbackTc1Tc2Length = (TxRxCollection)info.GetValue("loopbackTc1Tc2Length", typeof(TxRxCollection));
				loopbackTc1Tc2Loss = (TxRxCollection)info.GetValue("loopbackTc1Tc2Loss", typeof(TxRxCollection));
				loopbackTc2 = (TxRxCollection)info.GetValue("loopbackTc2", typeof(TxRxCollection));
				referenceLength = (Acquisition)info.GetValue("referenceLength", typeof(Acquisition));
				referenceLoss = (Acquisition)info.GetValue("referenceLoss", typeof(Acquisition));
			}
			catch (SerializationException)
			{
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Returns serialization data
		/// </summary> 
		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			
			// The base data is added first, then this class's own keys, which must not collide
			// with the base's names.
			base.GetObjectData(info, context);

			using (MemoryStream ms = new MemoryStream())
			{	
				using (BinaryWriter bw = new BinaryWriter(ms))
				{				
					// This outer version byte comes before the collection's own version byte, so
					// the block starts with two version bytes when results is non-null.
					bw.Write((byte)FieldsStreamVersion);
					SimplexSideBySideOneCordResultsCollection.WriteTo(results, bw);
					
					info.AddValue("fsSxOne", ms.ToArray());
				}
			}

			// These members are stored as whole objects rather than in the binary block. A null
			// field is stored as null and comes back as null.
			info.AddValue("loopbackTc1Length", this.loopbackTc1Length);
			info.AddValue("loopbackTc1Loss", this.loopbackTc1Loss);
			info.AddValue("loopbackTc1Tc2Length", this.loopbackTc1Tc2Length);
			info.AddValue("loopbackTc1Tc2Loss", this.loopbackTc1Tc2Loss);
			info.AddValue("loopbackTc2", this.loopbackTc2);
			info.AddValue("referenceLength", this.referenceLength);
			info.AddValue("referenceLoss", this.referenceLoss);
		}

		/// <summary>
		/// Clone reference datatype members
		/// </summary> 
		protected override void CloneReferenceMembers()
		{
			// The base copy is expected to leave this object sharing member references with its
			// source. Each non-null member is replaced by its own clone so that clearing or
			// filling one copy does not change the other.
			base.CloneReferenceMembers();

			if (this.loopbackTc1Length != null) { this.loopbackTc1Length = (TxRxCollection)this.loopbackTc1Length.Clone(); }
			if (this.loopbackTc1Loss != null) { this.loopbackTc1Loss = (TxRxCollection)this.loopbackTc1Loss.Clone(); }
			if (this.loopbackTc1Tc2Length != null) { this.loopbackTc1Tc2Length = (TxRxCollection)this.loopbackTc1Tc2Length.Clone(); }
			if (this.loopbackTc1Tc2Loss != null) { this.loopbackTc1Tc2Loss = (TxRxCollection)this.loopbackTc1Tc2Loss.Clone(); }
			if (this.loopbackTc2 != null) { this.loopbackTc2 = (TxRxCollection)this.loopbackTc2.Clone(); }
			if (this.referenceLength != null) { this.referenceLength = (Acquisition)this.referenceLength.Clone(); }
			if (this.referenceLoss != null) { this.referenceLoss = (Acquisition)this.referenceLoss.Clone(); }
			if (this.results != null) { this.results = (SimplexSideBySideOneCordResultsCollection)this.results.Clone(); }
		}

		/// <summary>
		/// Clear all acquisitions (call before new acquisition)
		/// </summary> 
		internal override void ClearAllAcquisitions()
		{
			// Members are cleared in place and null ones are skipped rather than created. The
			// results collection is not touched, so computed results survive a new acquisition
			// round.
			base.ClearAllAcquisitions();

			if (this.loopbackTc1Length != null) { this.loopbackTc1Length.Clear(); }
			if (this.loopbackTc1Loss != null) { this.loopbackTc1Loss.Clear(); }
			if (this.loopbackTc1Tc2Length != null) { this.loopbackTc1Tc2Length.Clear(); }
			if (this.loopbackTc1Tc2Loss != null) { this.loopbackTc1Tc2Loss.Clear(); }
			if (this.loopbackTc2 != null) { this.loopbackTc2.Clear(); }
			if (this.referenceLength != null) { this.referenceLength.Clear(); }
			if (this.referenceLoss != null) { this.referenceLoss.Clear(); }
		}

		/// <inheritdoc cref="Measure.ToString"/>
		public override string ToString()
		{
			// This goes through the properties, so calling ToString creates any missing member as
			// an empty instance. Only the AB side of ReferenceLength is reported, and neither
			// LoopbackTc2 nor ReferenceLoss appears.
			return string.Format("LoopbackTc1Length:{0} LoopbackTc1Loss:{1} LoopbackTc1Tc2Length:{2} LoopbackTc1Tc2Loss:{3} Reference:{4}", 
				this.LoopbackTc1Length.DebugStatus, 
				this.LoopbackTc1Loss.DebugStatus, 
				this.LoopbackTc1Tc2Length.DebugStatus, 
				this.LoopbackTc1Tc2Loss.DebugStatus, 
				this.ReferenceLength.AB.DebugStatus);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Loopback on TC1 used to measure Length
		/// </summary> 
		public TxRxCollection LoopbackTc1Length
		{
			get { 
				// Lazy creation means this getter never returns null. Assigning null through the
				// setter only resets the member, and the next read builds a fresh empty
				// collection.
				if (this.loopbackTc1Length == null)
				{
					this.loopbackTc1Length = new TxRxCollection();
				}
				return this.loopbackTc1Length; 
			}
			// The setter stores the given instance itself, so the caller and this reference share
			// it afterwards.
			set { this.loopbackTc1Length = value; }
		}

		/// <summary>
		/// Loopback on TC1 used to measure Loss
		/// </summary> 
		public TxRxCollection LoopbackTc1Loss
		{
			get { 
				if (this.loopbackTc1Loss == null)
				{
					this.loopbackTc1Loss = new TxRxCollection();
				}
				return this.loopbackTc1Loss; 
			}
			set { this.loopbackTc1Loss = value; }
		}

		/// <summary>
		/// Loopback on TC2 used to measure TC2 Length
		/// </summary> 
		public TxRxCollection LoopbackTc1Tc2Length
		{
			get { 
				if (this.loopbackTc1Tc2Length == null)
				{
					this.loopbackTc1Tc2Length = new TxRxCollection();
				}
				return this.loopbackTc1Tc2Length; 
			}
			set { this.loopbackTc1Tc2Length = value; }
		}

		/// <summary>
		/// Loopback on TC2 used to measure TC2 Loss
		/// </summary> 
		public TxRxCollection LoopbackTc1Tc2Loss
		{
			get { 
				if (this.loopbackTc1Tc2Loss == null)
				{
					this.loopbackTc1Tc2Loss = new TxRxCollection();
				}
				return this.loopbackTc1Tc2Loss; 
			}
			set { this.loopbackTc1Tc2Loss = value; }
		}

		/// <summary>
		/// Loopback on Tc2, used to measure the power at Tc2 before everything is connected
		/// </summary> 
		public TxRxCollection LoopbackTc2
		{
			get { 
				if (this.loopbackTc2 == null)
				{
					this.loopbackTc2 = new TxRxCollection();
				}
				return this.loopbackTc2; 
			}
			set { this.loopbackTc2 = value; }
		}

		/// <summary>
		/// Reference Length acquisition
		/// </summary> 
		public Acquisition ReferenceLength
		{
			get { 
				if (this.referenceLength == null)
				{
					this.referenceLength = new Acquisition();
				}
				return this.referenceLength; 
			}
			set { this.referenceLength = value; }
		}

		/// <summary>
		/// Reference Loss acquisition
		/// </summary> 
		public Acquisition ReferenceLoss
		{
			get { 
				if (this.referenceLoss == null)
				{
					this.referenceLoss = new Acquisition();
				}
				return this.referenceLoss; 
			}
			set { this.referenceLoss = value; }
		}
		
		/// <summary>
		/// Measurement results
		/// </summary> 
		public SimplexSideBySideOneCordResultsCollection Results
		{
			get { 
				if (this.results == null)
				{
					this.results = new SimplexSideBySideOneCordResultsCollection();
				}				
				return this.results; 
			}
			set { this.results = value; }
		}

		/// <summary>
		/// Returns true if acquisition is completed
		/// </summary> 
		public override bool IsCompleted
		{
			// Completion depends only on the AB direction of the loss reference being non-empty.
			// Reading it creates ReferenceLoss if needed.
			get { return !this.ReferenceLoss.AB.IsEmpty; }
		}

		/// <summary>
		/// Returns true if at least on step has been skipped
		/// </summary> 
		public override bool IsAtLeastOneStepSkipped
		{
			get
			{
				// Only the four Tc1 and Tc1Tc2 loopbacks are checked. A skipped LoopbackTc2 or
				// reference acquisition does not make this true.
				if (this.LoopbackTc1Length.IsSkipped || this.LoopbackTc1Loss.IsSkipped ||
					this.LoopbackTc1Tc2Length.IsSkipped || this.LoopbackTc1Tc2Loss.IsSkipped)
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Returns Acquisitions 
		/// </summary>
		public override KeyValuePair<string, TxRxCollection>[] Acquisitions
		{
			get
			{
				// The result always has nine entries in a fixed order, one per loopback plus both
				// directions of each reference. Since it reads through the lazy getters, calling
				// it creates every missing member.
				List<KeyValuePair<string, TxRxCollection>> list = new List<KeyValuePair<string,TxRxCollection>>();

				list.Add(new KeyValuePair<string, TxRxCollection>("LoopbackTc1Length", this.LoopbackTc1Length));
				list.Add(new KeyValuePair<string, TxRxCollection>("LoopbackTc1Loss", this.LoopbackTc1Loss));
				list.Add(new KeyValuePair<string, TxRxCollection>("LoopbackTc1Tc2Length", this.LoopbackTc1Tc2Length));
				list.Add(new KeyValuePair<string, TxRxCollection>("LoopbackTc1Tc2Loss", this.LoopbackTc1Tc2Loss));
				list.Add(new KeyValuePair<string, TxRxCollection>("LoopbackTc2", this.LoopbackTc2));
				list.Add(new KeyValuePair<string, TxRxCollection>("ReferenceLengthAB", this.ReferenceLength.AB));
				list.Add(new KeyValuePair<string, TxRxCollection>("ReferenceLengthBA", this.ReferenceLength.BA));
				list.Add(new KeyValuePair<string, TxRxCollection>("ReferenceLossAB", this.ReferenceLoss.AB));
				list.Add(new KeyValuePair<string, TxRxCollection>("ReferenceLossBA", this.ReferenceLoss.BA));

				return list.ToArray();

			}
		}

		/// <summary>
		/// Flag to indicate that the reference has RemoteOrl 
		/// </summary> 
		public static bool IsRemoteOrlLoopback { get; set; }
		#endregion

		#region Private fields
		/// <summary>
		/// Version of the outer "fsSxOne" block, written as its first byte.
		/// </summary>
		private const byte FieldsStreamVersion = 0x01;

		/// <summary>
		/// Backing fields stay null until first read through their properties, until
		/// deserialization fills them, or until a setter assigns them.
		/// </summary>
		private TxRxCollection loopbackTc1Length;
		private TxRxCollection loopbackTc1Loss;
		private TxRxCollection loopbackTc1Tc2Length;
		private TxRxCollection loopbackTc1Tc2Loss;
		private TxRxCollection loopbackTc2;
		private Acquisition referenceLength;
		private Acquisition referenceLoss;
		private SimplexSideBySideOneCordResultsCollection results;
		#endregion
	}

	#region SimplexSideBySideOneCordResults data structure
	/// <summary>
	/// Single Measurement result data structure used by RemoteOrl reference 
	/// </summary> 
	[Serializable]
	public class SimplexSideBySideOneCordResults : ICloneable, ISerializableInfo
	{
		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary> 
		public SimplexSideBySideOneCordResults()
			: base()
		{
		}
		/// <summary>
		/// Deserialization constructor
		/// </summary> 
		[CLSCompliant(false)]
		protected SimplexSideBySideOneCordResults(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			
			// Field initializers also run for this constructor, so a key missing from the stream
			// leaves that field and every later one at NaN. For example, data saved without
			// "loopbackTc2ReferencePower" keeps that value as NaN while all earlier values load.
			try
			{
				// Here the wavelength is stored as the full double, unlike the binary WriteTo
				// path, which keeps only its 16-bit nominal value.
				wavelength = info.GetDouble("wavelength");
				initialPowerReference = info.GetDouble("initialPowerReference");
				factoryPowerAtDetector = info.GetDouble("factoryPowerAtDetector");

				loopbackTc1Length = info.GetDouble("loopbackTc1Length");
				loopbackTc1LossTc1OnEui = info.GetDouble("loopbackTc1LossTc1OnEui");
				loopbackTc1Tc2ConnectionLossTc1Tc2 = info.GetDouble("loopbackTc1Tc2ConnectionLossTc1Tc2");
				loopbackTc1Tc2Loss = info.GetDouble("loopbackTc1Tc2Loss");
				loopbackTc1Tc2Length = info.GetDouble("loopbackTc1Tc2Length");
				loopbackTc1Tc2LengthTc2 = info.GetDouble("loopbackTc1Tc2LengthTc2");
				loopbackTc2LossTc2OnEui = info.GetDouble("loopbackTc2LossTc2OnEui");
		
				referenceGlobalLossAB = info.GetDouble("referenceGlobalLossAB");
				referenceGlobalLossBA = info.GetDouble("referenceGlobalLossBA");
		
				referencePowerAB = info.GetDouble("referencePowerAB");
				referencePowerBA = info.GetDouble("referencePowerBA");

			    // This key is read last, so its absence affects only this field.
			    loopbackTc2ReferencePower = info.GetDouble("loopbackTc2ReferencePower");
			}
			catch (SerializationException)
			{
			}
		}
		#endregion
		
		#region Methods		
		#region Serialization
		/// <summary>
		/// Returns serialization data
		/// </summary> 
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			// The key names must match the constructor's GetDouble calls exactly. A renamed key
			// silently leaves the value at NaN on load.
			info.AddValue("wavelength", this.wavelength);		
			info.AddValue("initialPowerReference", this.initialPowerReference);
			info.AddValue("factoryPowerAtDetector", this.factoryPowerAtDetector);

			info.AddValue("loopbackTc1Length", this.loopbackTc1Length);
			info.AddValue("loopbackTc1LossTc1OnEui", this.loopbackTc1LossTc1OnEui);
			info.AddValue("loopbackTc1Tc2ConnectionLossTc1Tc2", this.loopbackTc1Tc2ConnectionLossTc1Tc2);
			info.AddValue("loopbackTc1Tc2Loss", this.loopbackTc1Tc2Loss);
			info.AddValue("loopbackTc1Tc2Length", this.loopbackTc1Tc2Length);
			info.AddValue("loopbackTc1Tc2LengthTc2", this.loopbackTc1Tc2LengthTc2);
			info.AddValue("loopbackTc2LossTc2OnEui", this.loopbackTc2LossTc2OnEui);		
			info.AddValue("referenceGlobalLossAB", this.referenceGlobalLossAB);
			info.AddValue("referenceGlobalLossBA", this.referenceGlobalLossBA);
			info.AddValue("referencePowerAB", this.referencePowerAB);
			info.AddValue("referencePowerBA", this.referencePowerBA);
		    info.AddValue("loopbackTc2ReferencePower", this.loopbackTc2ReferencePower);
		}

		internal static void WriteTo(SimplexSideBySideOneCordResults results, BinaryWriter bw)
		{
			if (results != null)
			{
				using (FsWriter fs = new FsWriter(bw))
				{
					// A non-zero version byte marks a present item. Version 2 added the trailing
					// loopbackTc2ReferencePower double that CreateFrom reads conditionally.
					bw.Write((byte)FieldsStreamVersion);
					fs.AddVersion(TypeCode.Double);

					// The wavelength is narrowed to the short nominal value of a Wavelength. On
					// reading it comes back as that nominal's Value, not the exact double that was
					// stored.
					bw.Write((short)new Wavelength(results.wavelength).NominalValue);
		
					// The 14 doubles that follow must keep this exact order, since CreateFrom
					// reads them positionally with no field tags.
					bw.Write(results.initialPowerReference);
					bw.Write(results.factoryPowerAtDetector);

					bw.Write(results.loopbackTc1Length);
					bw.Write(results.loopbackTc1LossTc1OnEui);
					bw.Write(results.loopbackTc1Tc2ConnectionLossTc1Tc2);
					bw.Write(results.loopbackTc1Tc2Loss);
					bw.Write(results.loopbackTc1Tc2Length);
					bw.Write(results.loopbackTc1Tc2LengthTc2);
					bw.Write(results.loopbackTc2LossTc2OnEui);
					
					bw.Write(results.referenceGlobalLossAB);
					bw.Write(results.referenceGlobalLossBA);
					
					bw.Write(results.referencePowerAB);
					bw.Write(results.referencePowerBA);

					bw.Write(results.loopbackTc2ReferencePower);
				}
			}
			else
			{				
				// A single zero byte stands for a null item, and a zero version in CreateFrom
				// turns it back into null.
				bw.Write((byte)0);
			}
		}

		internal static SimplexSideBySideOneCordResults CreateFrom(BinaryReader br)
		{
			SimplexSideBySideOneCordResults results = null;

			// When the version byte read is zero, no fields are read and null is returned. The
			// collection then adds that null as an item.
			using (FsReader fs = new FsReader(br, 1, FieldsStreamVersion))
			{
				if (fs.Version > 0)
				{
					results = new SimplexSideBySideOneCordResults();

					// The stream holds a 16-bit nominal wavelength, which is expanded back to a
					// double through Wavelength.
					results.wavelength = new Wavelength(br.ReadInt16()).Value;
		
					results.initialPowerReference = br.ReadDouble();
					results.factoryPowerAtDetector = br.ReadDouble();

					results.loopbackTc1Length = br.ReadDouble();
					results.loopbackTc1LossTc1OnEui = br.ReadDouble();
					results.loopbackTc1Tc2ConnectionLossTc1Tc2 = br.ReadDouble();
					results.loopbackTc1Tc2Loss = br.ReadDouble();
					results.loopbackTc1Tc2Length = br.ReadDouble();
					results.loopbackTc1Tc2LengthTc2 = br.ReadDouble();
					results.loopbackTc2LossTc2OnEui = br.ReadDouble();
					
					results.referenceGlobalLossAB = br.ReadDouble();
					results.referenceGlobalLossBA = br.ReadDouble();
					
					results.referencePowerAB = br.ReadDouble();
					results.referencePowerBA = br.ReadDouble();

                    // Only version 2 and later streams carry the Tc2 reference power. Reading it
                    // from a version 1 stream would consume bytes that belong to the next item.
                    if (fs.Version > (byte)0x01)
                    {
                        results.loopbackTc2ReferencePower = br.ReadDouble();
                    }
                    else
                    {
                        // Version 1 data has no separate Tc2 reference power, so the initial
                        // reference power stands in for it and the value is not left as NaN.
                        results.loopbackTc2ReferencePower = results.initialPowerReference;
                    }

					// Align is called after the fields for this item are consumed, within the same
					// FsReader scope that read its version.
					fs.Align();
				}
			}

			return results;
		}
		#endregion
		#endregion
		
		#region Clone methods
		/// <summary>
		/// Clone object implementation
		/// </summary> 
		public virtual object Clone()
		{
			// All fields are doubles, so the memberwise copy is already independent of the source.
			// CloneReferenceMembers is the hook where subclasses copy any reference members they
			// add.
			SimplexSideBySideOneCordResults ret = (SimplexSideBySideOneCordResults)this.MemberwiseClone();
			ret.CloneReferenceMembers();
			return ret;
		}

		/// <summary>
		/// Clone reference datatype members
		/// </summary> 
		protected virtual void CloneReferenceMembers()
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// Wavelength used in acquisitions
		/// </summary> 
		[Unit(Unit.nm)]
		public double Wavelength
		{
			get { return this.wavelength; }
			set { this.wavelength = value; }
		}

		/// <summary>
		/// Initial power with reference connected on TX Output and RX Input (InputOutputInstrument)
		/// </summary> 
		public double InitialPowerReference
		{
			get { return this.initialPowerReference; }
			set { this.initialPowerReference = value; }
		}

		/// <summary>
		/// Factory Power at detector
		/// </summary> 
		public double FactoryPowerAtDetector
		{
			get { return this.factoryPowerAtDetector; }
			set { this.factoryPowerAtDetector = value; }
		}

		/// <summary>
		/// Measured TC1 Length, in cord 1
		/// </summary> 
		public double LoopbackTc1Length
		{
			get { return this.loopbackTc1Length; }
			set { this.loopbackTc1Length = value; }
		}

		/// <summary>
		/// Measured TC1 Loss on TC1Conn, in cord 1
		/// </summary> 
		public double LoopbackTc1LossTc1OnEui
		{
			get { return this.loopbackTc1LossTc1OnEui; }
			set { this.loopbackTc1LossTc1OnEui = value; }
		}

		/// <summary>
		/// Measured Connection Loss between Tc1 and Tc2
		/// </summary> 
		public double LoopbackTc1Tc2ConnectionLossTc1Tc2
		{
			get { return this.loopbackTc1Tc2ConnectionLossTc1Tc2; }
			set { this.loopbackTc1Tc2ConnectionLossTc1Tc2 = value; }
		}

		/// <summary>
		/// Measured Loopback Tc1Tc2 Loss in cord 1
		/// </summary> 
		public double LoopbackTc1Tc2Loss
		{
			get { return this.loopbackTc1Tc2Loss; }
			set { this.loopbackTc1Tc2Loss = value; }
		}

		/// <summary>
		/// Measured Loopback Tc1Tc2 Length in cord 1
		/// </summary> 
		public double LoopbackTc1Tc2Length
		{
			get { return this.loopbackTc1Tc2Length; }
			set { this.loopbackTc1Tc2Length = value; }
		}

		/// <summary>
		/// Measured Loopback Tc2 length in cord 2
		/// </summary> 
		public double LoopbackTc1Tc2LengthTc2
		{
			get { return this.loopbackTc1Tc2LengthTc2; }
			set { this.loopbackTc1Tc2LengthTc2 = value; }
		}

		/// <summary>
		/// Measured loopback Tc2 loss in the second cord
		/// </summary> 
		public double LoopbackTc2LossTc2OnEui
		{
			get { return this.loopbackTc2LossTc2OnEui; }
			set { this.loopbackTc2LossTc2OnEui = value; }
		}

        /// <summary>
        /// Measured Tc2 reference power, measured at the same time as the Tc2 loss
        /// </summary> 
        public double LoopbackTc2ReferencePower
        {
            get { return this.loopbackTc2ReferencePower; }
            set { this.loopbackTc2ReferencePower = value; }
        }

		/// <summary>
		/// Global loss from NetOltsxmeter.Probe to NetOltsxmeter.Eui
		/// </summary> 
		public double ReferenceGlobalLossAB
		{
			get { return this.referenceGlobalLossAB; }
			set { this.referenceGlobalLossAB = value; }
		}

		/// <summary>
		/// Global loss from NetOltsxmeter.Eui to NetOltsxmeter.Probe
		/// </summary> 
		public double ReferenceGlobalLossBA
		{
			get { return this.referenceGlobalLossBA; }
			set { this.referenceGlobalLossBA = value; }
		}

		/// <summary>
		/// Input Power measured on Eui when sending from Probe
		/// </summary> 
		public double ReferencePowerAB
		{
			get { return this.referencePowerAB; }
			set { this.referencePowerAB = value; }
		}

		/// <summary>
		/// Power measured on Tc2 when sending from Eui
		/// </summary> 
		public double ReferencePowerBA
		{
			get { return this.referencePowerBA; }
			set { this.referencePowerBA = value; }
		}
		#endregion

		#region Private fields
		/// <summary>
		/// Version written for each result. CreateFrom accepts 1 or higher and reads the extra
		/// field only for versions above 1.
		/// </summary>
		private const byte FieldsStreamVersion = 0x02;
		/// <summary>
		/// Unlike the other fields, the wavelength defaults to 0 rather than NaN.
		/// </summary>
		private double wavelength;        
		/// <summary>
		/// NaN marks a value that has not been measured or loaded. Arithmetic on it yields NaN
		/// rather than a false number.
		/// </summary>
		private double initialPowerReference = (double)Double.NaN;
		private double factoryPowerAtDetector = (double)Double.NaN;
		private double loopbackTc1Length = (double)Double.NaN;
		private double loopbackTc1LossTc1OnEui = (double)Double.NaN;
		private double loopbackTc1Tc2ConnectionLossTc1Tc2 = (double)Double.NaN;
		private double loopbackTc1Tc2Loss = (double)Double.NaN;
		private double loopbackTc1Tc2Length = (double)Double.NaN;
		private double loopbackTc1Tc2LengthTc2 = (double)Double.NaN;
		private double loopbackTc2LossTc2OnEui = (double)Double.NaN;
	    private double loopbackTc2ReferencePower = (double)Double.NaN;
		private double referenceGlobalLossAB = (double)Double.NaN;
		private double referenceGlobalLossBA = (double)Double.NaN;
		private double referencePowerAB = (double)Double.NaN;
		private double referencePowerBA = (double)Double.NaN;
		#endregion
	}

	/// <summary>
	/// Collection of SimplexSideBySideOneCordResults
	/// </summary> 
	[Serializable]
	public class SimplexSideBySideOneCordResultsCollection : System.Collections.ObjectModel.Collection<SimplexSideBySideOneCordResults>, ICloneable, ISerializableInfo, IDeserializationCallback
	{
		#region Constructors
		/// <inheritdoc cref="System.Collections.ObjectModel.Collection&lt;SimplexSideBySideOneCordResults>.Collection"/> 
		public SimplexSideBySideOneCordResultsCollection()
			: base()
		{
		}

		/// <inheritdoc cref="System.Collections.ObjectModel.Collection&lt;SimplexSideBySideOneCordResults>.Collection"/> 
		public SimplexSideBySideOneCordResultsCollection(IList<SimplexSideBySideOneCordResults> list)
			: base(list)
		{
		}

		/// <summary>
		/// Deserialization constructor
		/// </summary> 
		[CLSCompliant(false)]
		protected SimplexSideBySideOneCordResultsCollection(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			// Items are held aside rather than added now, because objects in the graph may not yet
			// be fully deserialized when this constructor runs. OnDeserialization adds them once
			// the graph is complete.
			this.loadedItems = (SimplexSideBySideOneCordResults[])info.GetValue("items", typeof(SimplexSideBySideOneCordResults[]));
		}
		#endregion

		#region Methods
		/// <summary>
		/// Implementation of IDeserializationCallback, called at the end of deserialization
		/// </summary> 
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void OnDeserialization(object sender)
		{
			// The check lets a second callback, or a collection built by the other constructors,
			// do nothing. Clearing loadedItems afterwards prevents the items from being added
			// twice.
			if (this.loadedItems != null)
			{
				foreach (SimplexSideBySideOneCordResults part in this.loadedItems)
				{
					this.Add(part);
				}
				this.loadedItems = null;
			}
		}		

		/// <summary>
		/// Returns serialization data
		/// </summary> 
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			// The items are copied to an array so the value stored under "items" has the exact
			// type the deserialization constructor asks for. Null entries are kept.
			SimplexSideBySideOneCordResults[] items = new SimplexSideBySideOneCordResults[this.Count];
			this.CopyTo(items, 0);
			
			info.AddValue("items", items);
		}
		#endregion

		#region Serialization
		internal static void WriteTo(SimplexSideBySideOneCordResultsCollection coll, BinaryWriter bw)
		{
			if (coll != null)
			{
				// Collection version byte, followed by the item count and then each item's own
				// versioned block.
				bw.Write((byte)FieldsStreamVersion);
				// The count is stored as a 16-bit signed value, which limits the format to 32767
				// items.
				bw.Write((short)coll.Count);

				foreach(SimplexSideBySideOneCordResults result in coll)
				{
					SimplexSideBySideOneCordResults.WriteTo(result, bw);
				}
			}
			else
			{				
				// A null collection is written as a lone zero version byte, with no count or
				// items.
				bw.Write((byte)0);

			}
		}

		internal static SimplexSideBySideOneCordResultsCollection CreateFrom(BinaryReader br)
		{
			SimplexSideBySideOneCordResultsCollection coll = null;

			// A zero version yields a null collection rather than an empty one. Callers such as
			// the Results getter turn that into an empty collection on first read.
			using (FsReader fs = new FsReader(br, FieldsStreamVersion, 1))
			{
				if (fs.Version > 0)
				{
					coll = new SimplexSideBySideOneCordResultsCollection();

					// The loop reads exactly this many item blocks, each consuming its own version
					// byte and fields. Empty count 0 gives an empty, non-null collection.
					int nbResults = br.ReadInt16();
					for (int i = 0; i < nbResults; i++)
					{
						// An item written as null comes back as null and is still added, so
						// positions and count match the saved collection.
						coll.Add(SimplexSideBySideOneCordResults.CreateFrom(br));
					}
				
					fs.Align();
				}
			}

			return coll;
		}
		#endregion
		
		#region Clone methods
		/// <summary>
		/// Clone object implementation
		/// </summary> 
		public virtual object Clone()
		{
			SimplexSideBySideOneCordResultsCollection ret = new SimplexSideBySideOneCordResultsCollection();

			// A deep copy: each item gets its own clone, so edits to the copy's results do not
			// reach the source collection.
			foreach (SimplexSideBySideOneCordResults item in this.Items)
			{
				if (item != null)
				{
					ret.Add((SimplexSideBySideOneCordResults)item.Clone());
				}
				else
				{
					// Null entries are kept in place so the clone has the same count and order as
					// the source.
					ret.Add(item);
				}
			}

			return ret;
		}
		#endregion

		#region Find
		/// <summary>
		/// Finds an item with the given wavelength
		/// </summary> 
		public SimplexSideBySideOneCordResults FindByWavelength(double wavelength)
		{
			// Both sides are converted to Wavelength and compared with Wavelength's equality
			// rather than raw doubles. Whether nearby values match depends on that operator.
			Wavelength target = new Wavelength(wavelength);
			foreach (SimplexSideBySideOneCordResults item in this)
			{
				// Null items are skipped, and the first matching item in collection order is
				// returned even if later items share the wavelength.
				if (item != null && target == (Wavelength)item.Wavelength)
				{
					return item;
				}
			}
			// Null is returned when nothing matches, including for an empty collection.
			return null;
		}
		#endregion

		#region Private fields		
		private const byte FieldsStreamVersion = 0x01;
		/// <summary>
		/// This is used only between the serialization constructor and OnDeserialization, and is
		/// excluded from serialization itself.
		/// </summary>
		[NonSerialized()] private SimplexSideBySideOneCordResults[] loadedItems = null;
		#endregion
	}
	#endregion
}
