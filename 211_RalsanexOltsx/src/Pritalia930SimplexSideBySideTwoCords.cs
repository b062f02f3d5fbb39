/*
 * A Reference subclass that holds five TxRxCollection acquisitions, two Acquisition objects and a
 * results collection. It reports completion, skipped steps and a named list of all its
 * acquisitions. On serialization the results collection goes into a versioned byte blob under
 * "fsSxTwo", and the other members are stored as named values after the base class data; the
 * constructor reverses this. Every member except results is created lazily by its property getter.
 * Clone support deep-copies each non-null member after the base does its part.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
	[Serializable]
	public class Pritalia930SimplexSideBySideTwoCords : Reference
	{
		private const byte FieldsStreamVersion = 1;
		private TxRxCollection loopbackTc1Length;
		private TxRxCollection loopbackTc1Loss;
		private TxRxCollection loopbackTc1Tc2Length;
		private TxRxCollection loopbackTc1Tc2Loss;
		private TxRxCollection loopbackTc2;
		private Acquisition referenceLength;
		private Acquisition referenceLoss;
		private SimplexSideBySideTwoCordsResultsCollection results;

		// Constructors

		public Pritalia930SimplexSideBySideTwoCords()
		{
			// results has no lazy getter, so it is built here; the Results setter can still make
			// it null.
			results = new SimplexSideBySideTwoCordsResultsCollection();
		}
		[CLSCompliant(false)]
		protected Pritalia930SimplexSideBySideTwoCords(ISerializationInfo info, StreamingContext context) : base(info, context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// This read sits outside the try below, so a failure in the blob is not swallowed the
			// way a failure in the named members is.
			using (FsReader fr = new FsReader((byte[])info.GetValue("fsSxTwo", typeof(byte[])), FieldsStreamVersion, 1))
			{
				results = SimplexSideBySideTwoCordsResultsCollection.CreateFrom(fr.BinaryReader);
				fr.Align();
			}

			// A SerializationException stops the remaining reads; members already read keep their
			// values and the rest stay null until a getter creates them.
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
			catch (SerializationException) { }
		}

		// Serialization

		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// Base data goes in first, matching the constructor, which runs the base constructor
			// before reading its own entries.
			base.GetObjectData(info, context);

			using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
			using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(ms))
			{
				// Written ahead of the collection stream and read back through the FsReader in the
				// constructor.
				bw.Write(FieldsStreamVersion);
				SimplexSideBySideTwoCordsResultsCollection.WriteTo(results, bw);
				info.AddValue("fsSxTwo", ms.ToArray());
			}
		
			// The fields are passed directly, not through the lazy getters, so an untouched member
			// is stored as it is.
			info.AddValue("loopbackTc1Length", loopbackTc1Length);
			info.AddValue("loopbackTc1Loss", loopbackTc1Loss);
			info.AddValue("loopbackTc1Tc2Length", loopbackTc1Tc2Length);
			info.AddValue("loopbackTc1Tc2Loss", loopbackTc1Tc2Loss);
			info.AddValue("loopbackTc2", loopbackTc2);
			info.AddValue("referenceLength", referenceLength);
			info.AddValue("referenceLoss", referenceLoss);
		}

		protected override void CloneReferenceMembers()
		{
			base.CloneReferenceMembers();

			// Each non-null member is replaced with a clone of itself, so the object no longer
			// shares it; null members stay null.
			if (loopbackTc1Length != null)
				loopbackTc1Length = (TxRxCollection)loopbackTc1Length.Clone();
			if (loopbackTc1Loss != null)
				loopbackTc1Loss = (TxRxCollection)loopbackTc1Loss.Clone();
			if (loopbackTc1Tc2Length != null)
				loopbackTc1Tc2Length = (TxRxCollection)loopbackTc1Tc2Length.Clone();
			if (loopbackTc1Tc2Loss != null)
				loopbackTc1Tc2Loss = (TxRxCollection)loopbackTc1Tc2Loss.Clone();
			if (loopbackTc2 != null)
				loopbackTc2 = (TxRxCollection)loopbackTc2.Clone();
			if (referenceLength != null)
				referenceLength = (Acquisition)referenceLength.Clone();
			if (referenceLoss != null)
				referenceLoss = (Acquisition)referenceLoss.Clone();

			if (results != null)
				results = (SimplexSideBySideTwoCordsResultsCollection)results.Clone();
		}

		// Methods

		internal override void ClearAllAcquisitions()
		{
			base.ClearAllAcquisitions();

			// The acquisitions are emptied in place rather than dropped, and results is left
			// untouched.
			if (loopbackTc1Length != null) loopbackTc1Length.Clear();
			if (loopbackTc1Loss != null) loopbackTc1Loss.Clear();
			if (loopbackTc1Tc2Length != null) loopbackTc1Tc2Length.Clear();
			if (loopbackTc1Tc2Loss != null) loopbackTc1Tc2Loss.Clear();
			if (loopbackTc2 != null) loopbackTc2.Clear();
			if (referenceLength != null) referenceLength.Clear();
			if (referenceLoss != null) referenceLoss.Clear();
		}

		public override string ToString()
		{
			// This goes through the getters, so calling ToString creates any missing member; only
			// the AB side of ReferenceLength appears.
			return string.Format("LoopbackTc1Length:{0} LoopbackTc1Loss:{1} LoopbackTc1Tc2Length:{2} LoopbackTc1Tc2Loss:{3} Reference:{4}",
				this.LoopbackTc1Length.DebugStatus,
				this.LoopbackTc1Loss.DebugStatus,
				this.LoopbackTc1Tc2Length.DebugStatus,
				this.LoopbackTc1Tc2Loss.DebugStatus,
				this.ReferenceLength.AB.DebugStatus);
		}

		// Properties

		public TxRxCollection LoopbackTc1Length
		{
			// The first read of a null field stores a new empty collection, so a setter given null
			// is undone on the next read.
			get { if (loopbackTc1Length == null) loopbackTc1Length = new TxRxCollection(); return loopbackTc1Length; }
			set { loopbackTc1Length = value; }
		}

		public TxRxCollection LoopbackTc1Loss
		{
			get { if (loopbackTc1Loss == null) loopbackTc1Loss = new TxRxCollection(); return loopbackTc1Loss; }
			set { loopbackTc1Loss = value; }
		}

		public TxRxCollection LoopbackTc1Tc2Length
		{
			get { if (loopbackTc1Tc2Length == null) loopbackTc1Tc2Length = new TxRxCollection(); return loopbackTc1Tc2Length; }
			set { loopbackTc1Tc2Length = value; }
		}

		public TxRxCollection LoopbackTc1Tc2Loss
		{
			get { if (loopbackTc1Tc2Loss == null) loopbackTc1Tc2Loss = new TxRxCollection(); return loopbackTc1Tc2Loss; }
			set { loopbackTc1Tc2Loss = value; }
		}

		public TxRxCollection LoopbackTc2
		{
			get { if (loopbackTc2 == null) loopbackTc2 = new TxRxCollection(); return loopbackTc2; }
			set { loopbackTc2 = value; }
		}

		public Acquisition ReferenceLength
		{
			get { if (referenceLength == null) referenceLength = new Acquisition(); return referenceLength; }
			set { referenceLength = value; }
		}

		public Acquisition ReferenceLoss
		{
			get { if (referenceLoss == null) referenceLoss = new Acquisition(); return referenceLoss; }
			set { referenceLoss = value; }
		}

		public SimplexSideBySideTwoCordsResultsCollection Results
		{
			// There is no lazy creation here; Results returns null after being set to null.
			get { return results; }
			set { results = value; }
		}

		public override bool IsCompleted
		{
			// Completion depends only on the AB side of ReferenceLoss holding data; the getter
			// creates ReferenceLoss if it was null.
			get { return !ReferenceLoss.AB.IsEmpty; }
		}

		public override bool IsAtLeastOneStepSkipped
		{
			get
			{
				// Only the four Tc1 loopback steps count; LoopbackTc2 and the references are not
				// checked.
				if (LoopbackTc1Length.IsSkipped ||
					LoopbackTc1Loss.IsSkipped ||
					LoopbackTc1Tc2Length.IsSkipped ||
					LoopbackTc1Tc2Loss.IsSkipped)
					return true;

				return false;
			}
		}

		public override System.Collections.Generic.KeyValuePair<string, TxRxCollection>[] Acquisitions
		{
			get
			{
				// There are nine entries in fixed order, and each Acquisition member is split into
				// separate AB and BA entries.
				return new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, TxRxCollection>>()
				{
					new System.Collections.Generic.KeyValuePair<string, TxRxCollection>("LoopbackTc1Length", this.LoopbackTc1Length),
					new System.Collections.Generic.KeyValuePair<string, TxRxCollection>("LoopbackTc1Loss", this.LoopbackTc1Loss),
					new System.Collections.Generic.KeyValuePair<string, TxRxCollection>("LoopbackTc1Tc2Length", this.LoopbackTc1Tc2Length),
					new System.Collections.Generic.KeyValuePair<string, TxRxCollection>("LoopbackTc1Tc2Loss", this.LoopbackTc1Tc2Loss),
					new System.Collections.Generic.KeyValuePair<string, TxRxCollection>("LoopbackTc2", this.LoopbackTc2),
					new System.Collections.Generic.KeyValuePair<string, TxRxCollection>("ReferenceLengthAB", this.ReferenceLength.AB),
					new System.Collections.Generic.KeyValuePair<string, TxRxCollection>("ReferenceLengthBA", this.ReferenceLength.BA),
					new System.Collections.Generic.KeyValuePair<string, TxRxCollection>("ReferenceLossAB", this.ReferenceLoss.AB),
					new System.Collections.Generic.KeyValuePair<string, TxRxCollection>("ReferenceLossBA", this.ReferenceLoss.BA),
				}.ToArray();
			}
		}
	}
}
