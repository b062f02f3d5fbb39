/*
 * Holds a Reference's loopback and reference acquisitions plus a collection of per-wavelength
 * results, extending Reference with five TxRx collections, two acquisitions and the results. The
 * property getters create members lazily, so callers never see null even though the fields may
 * stay null until first read. Serialization stores the results as a versioned binary fields stream
 * under one key and every other member under its own key. Cloning and clearing walk the same
 * members and skip any that were never created.
 */
#pragma warning disable 1591

namespace Ralsanex.Oltsx {
	using System;
	using System.IO;
	using System.Runtime.Serialization;
	using Ralsanex.Kernos;

	[Serializable]
	public class SimplexSideBySideTwoCords : Reference {
		/// <summary>
		/// Version byte written at the head of the fsSxTwo blob; when reading, it is passed as both
		/// version arguments of FsReader.
		/// </summary>
		private const byte FieldsStreamVersion = 1;
		private TxRxCollection loopbackTc1Length;
		private TxRxCollection loopbackTc1Loss;
		private TxRxCollection loopbackTc1Tc2Length;
		private TxRxCollection loopbackTc1Tc2Loss;
		private TxRxCollection loopbackTc2;
		private Acquisition referenceLength;
		private Acquisition referenceLoss;
		private SimplexSideBySideTwoCordsResultsCollection results;

		public SimplexSideBySideTwoCords() {
		}

		[CLSCompliant(false)]
		protected SimplexSideBySideTwoCords(ISerializationInfo info, StreamingContext context)
			: base(info, context) {
			if (info == null)
				throw new ArgumentNullException("info");

			// The results travel as a binary fields stream: the outer version byte from
			// GetObjectData, then the collection's own version byte, 16-bit count and items. This
			// read sits outside the try below, so a missing or unreadable fsSxTwo key is not
			// swallowed.
			var bytes = (byte[])info.GetValue("fsSxTwo", typeof(byte[]));
			using (var fr = new FsReader(bytes, FieldsStreamVersion, FieldsStreamVersion)) {
				var br = fr.BinaryReader;
				results = SimplexSideBySideTwoCordsResultsCollection.CreateFrom(br);
				fr.Align();
			}

			// Keys are read in order, and a missing one ends the block through the
			// SerializationException. That member and every later one stay null until its getter
			// recreates it empty.
			try {
				loopbackTc1Length = (TxRxCollection)info.GetValue("loopbackTc1Length", typeof(TxRxCollection));
				loopbackTc1Loss = (TxRxCollection)info.GetValue("loopbackTc1Loss", typeof(TxRxCollection));
				loopbackTc1Tc2Length = (TxRxCollection)info.GetValue("loopbackTc1Tc2Length", typeof(TxRxCollection));
				loopbackTc1Tc2Loss = (TxRxCollection)info.GetValue("loopbackTc1Tc2Loss", typeof(TxRxCollection));
				loopbackTc2 = (TxRxCollection)info.GetValue("loopbackTc2", typeof(TxRxCollection));
				referenceLength = (Acquisition)info.GetValue("referenceLength", typeof(Acquisition));
				referenceLoss = (Acquisition)info.GetValue("referenceLoss", typeof(Acquisition));
			} catch (SerializationException) {
			}
		}

		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, StreamingContext context) {
			if (info == null)
				throw new ArgumentNullException("info");

			base.GetObjectData(info, context);

			// This layout must match the constructor: the version byte first, then the collection
			// through its WriteTo, which writes a single 0 byte when results is null.
			using (var ms = new MemoryStream()) {
				using (var bw = new BinaryWriter(ms)) {
					bw.Write(FieldsStreamVersion);
					SimplexSideBySideTwoCordsResultsCollection.WriteTo(results, bw);
					info.AddValue("fsSxTwo", ms.ToArray());
				}
			}
			// Fields go in as they are, including nulls, because the getters are not used here;
			// serializing creates nothing.
			info.AddValue("loopbackTc1Length", loopbackTc1Length);
			info.AddValue("loopbackTc1Loss", loopbackTc1Loss);
			info.AddValue("loopbackTc1Tc2Length", loopbackTc1Tc2Length);
			info.AddValue("loopbackTc1Tc2Loss", loopbackTc1Tc2Loss);
			info.AddValue("loopbackTc2", loopbackTc2);
			info.AddValue("referenceLength", referenceLength);
			info.AddValue("referenceLoss", referenceLoss);
		}

		/// <summary>
		/// Replaces each existing member with its clone so the copy shares no collection or
		/// acquisition with the original. Members that are still null stay null.
		/// </summary>
		protected override void CloneReferenceMembers() {
			base.CloneReferenceMembers();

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

		/// <summary>
		/// Empties the acquisitions but leaves results untouched; null members are skipped rather
		/// than created.
		/// </summary>
		internal override void ClearAllAcquisitions() {
			base.ClearAllAcquisitions();

			if (loopbackTc1Length != null)
				loopbackTc1Length.Clear();
			if (loopbackTc1Loss != null)
				loopbackTc1Loss.Clear();
			if (loopbackTc1Tc2Length != null)
				loopbackTc1Tc2Length.Clear();
			if (loopbackTc1Tc2Loss != null)
				loopbackTc1Tc2Loss.Clear();
			if (loopbackTc2 != null)
				loopbackTc2.Clear();
			if (referenceLength != null)
				referenceLength.Clear();
			if (referenceLoss != null)
				referenceLoss.Clear();
		}

		/// <summary>
		/// Reads through the properties, so calling it creates any missing members; LoopbackTc2 and
		/// ReferenceLoss are not part of the text.
		/// </summary>
		public override string ToString() {
			return string.Format("LoopbackTc1Length:{0} LoopbackTc1Loss:{1} LoopbackTc1Tc2Length:{2} LoopbackTc1Tc2Loss:{3} Reference:{4}",
				LoopbackTc1Length.DebugStatus,
				LoopbackTc1Loss.DebugStatus,
				LoopbackTc1Tc2Length.DebugStatus,
				LoopbackTc1Tc2Loss.DebugStatus,
				ReferenceLength.AB.DebugStatus);
		}

		/// <summary>
		/// Each getter below creates an empty instance on first read and keeps it, so the property
		/// never returns null. A setter may store null, and the next read replaces it with a new
		/// empty instance.
		/// </summary>
		public TxRxCollection LoopbackTc1Length {
			get {
				if (loopbackTc1Length == null)
					loopbackTc1Length = new TxRxCollection();

				return loopbackTc1Length;
			}
			set { loopbackTc1Length = value; }
		}
		public TxRxCollection LoopbackTc1Loss {
			get {
				if (loopbackTc1Loss == null)
					loopbackTc1Loss = new TxRxCollection();

				return loopbackTc1Loss;
			}
			set { loopbackTc1Loss = value; }
		}
		public TxRxCollection LoopbackTc1Tc2Length {
			get {
				if (loopbackTc1Tc2Length == null)
					loopbackTc1Tc2Length = new TxRxCollection();

				return loopbackTc1Tc2Length;
			}
			set { loopbackTc1Tc2Length = value; }
		}
		public TxRxCollection LoopbackTc1Tc2Loss {
			get {
				if (loopbackTc1Tc2Loss == null)
					loopbackTc1Tc2Loss = new TxRxCollection();

				return loopbackTc1Tc2Loss;
			}
			set { loopbackTc1Tc2Loss = value; }
		}
		public TxRxCollection LoopbackTc2 {
			get {
				if (loopbackTc2 == null)
					loopbackTc2 = new TxRxCollection();

				return loopbackTc2;
			}
			set { loopbackTc2 = value; }
		}
		public Acquisition ReferenceLength {
			get {
				if (referenceLength == null)
					referenceLength = new Acquisition();

				return referenceLength;
			}
			set { referenceLength = value; }
		}
		public Acquisition ReferenceLoss {
			get {
				if (referenceLoss == null)
					referenceLoss = new Acquisition();

				return referenceLoss;
			}
			set { referenceLoss = value; }
		}
		public SimplexSideBySideTwoCordsResultsCollection Results {
			get {
				if (results == null)
					results = new SimplexSideBySideTwoCordsResultsCollection();

				return results;
			}
			set { results = value; }
		}

		/// <summary>
		/// Completion depends only on the AB side of ReferenceLoss being non-empty, whatever the
		/// loopback steps hold.
		/// </summary>
		public override bool IsCompleted {
			get { return !ReferenceLoss.AB.IsEmpty; }
		}

		/// <summary>
		/// Only the four Tc1 loopback collections are checked; LoopbackTc2 and the reference
		/// acquisitions do not count.
		/// </summary>
		public override bool IsAtLeastOneStepSkipped {
			get {
				if (LoopbackTc1Length.IsSkipped || LoopbackTc1Loss.IsSkipped ||
					LoopbackTc1Tc2Length.IsSkipped || LoopbackTc1Tc2Loss.IsSkipped)
					return true;
				return false;
			}
		}

		/// <summary>
		/// Builds a fresh array of nine name/collection pairs on each call, splitting each
		/// reference acquisition into its AB and BA sides. Reading this property creates any
		/// missing members through the getters.
		/// </summary>
		public override System.Collections.Generic.KeyValuePair<string, TxRxCollection>[] Acquisitions {
			get {
				return new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, TxRxCollection>>() {
					new System.Collections.Generic.KeyValuePair<string,TxRxCollection>(@"LoopbackTc1Length", LoopbackTc1Length),
					new System.Collections.Generic.KeyValuePair<string,TxRxCollection>(@"LoopbackTc1Loss", LoopbackTc1Loss),
					new System.Collections.Generic.KeyValuePair<string,TxRxCollection>(@"LoopbackTc1Tc2Length", LoopbackTc1Tc2Length),
					new System.Collections.Generic.KeyValuePair<string,TxRxCollection>(@"LoopbackTc1Tc2Loss", LoopbackTc1Tc2Loss),
					new System.Collections.Generic.KeyValuePair<string,TxRxCollection>(@"LoopbackTc2", LoopbackTc2),
					new System.Collections.Generic.KeyValuePair<string,TxRxCollection>(@"ReferenceLengthAB", ReferenceLength.AB),
					new System.Collections.Generic.KeyValuePair<string,TxRxCollection>(@"ReferenceLengthBA", ReferenceLength.BA),
					new System.Collections.Generic.KeyValuePair<string,TxRxCollection>(@"ReferenceLossAB", ReferenceLoss.AB),
					new System.Collections.Generic.KeyValuePair<string,TxRxCollection>(@"ReferenceLossBA", ReferenceLoss.BA),
				}.ToArray();
			}
		}

		/// <summary>
		/// Static, so one value is shared by every instance; it is neither serialized nor cloned
		/// with them.
		/// </summary>
		public static bool IsRemoteOrlLoopback {
			get;
			set;
		}
	} // class SimplexSideBySideTwoCords
} // namespace Ralsanex.Oltsx
