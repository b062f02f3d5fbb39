/*
 * Holds a loss budget: expected connector and splice losses, a list of splitter ratio-to-loss
 * entries, and a delta threshold. Each class here supports both a reading constructor paired with
 * GetObjectData and data-contract serialization. Each Clone copies deeply through MemberwiseClone
 * followed by CloneReferenceMembers. GroupLossBudgetThreshold reads Connector, Splice and
 * Splitters.FindSplitterBudgetLoss when it prices group members. Splitter entries are matched by
 * exact ratio, and the first match wins when ratios repeat.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Threshold;

namespace Ralsanex.Olm.Threshold
{
	[Serializable]
	[DataContract(Name = "OlmLossBudgetThreshold")]
	public class LossBudgetThreshold : System.ICloneable, ISerializableInfo
	{
		private double connector;
		private double splice;
		private SplitterCollection splitters;
		private ThresholdValue delta;

		#region Constructors

		public LossBudgetThreshold()
		{
			splitters = new SplitterCollection();
		}

		[CLSCompliant(false)]
		protected LossBudgetThreshold(ISerializationInfo info, StreamingContext context)
		{
			// Fields are read in order and a SerializationException ends reading silently, so a
			// missing key leaves that field and every later one at its default; splitters may then
			// stay null, which the Splitters getter handles.
			try {
				connector = info.GetDouble("connector");
				splice = info.GetDouble("splice");
				splitters = (SplitterCollection)info.GetValue("splitters", typeof(SplitterCollection));
				delta = (ThresholdValue)info.GetValue("delta", typeof(ThresholdValue));
			}
			catch (SerializationException) { }
		}

		#endregion

		#region ISerializable Members

		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null) {
				throw new ArgumentNullException("info");
			}
			info.AddValue("connector", connector);
			info.AddValue("splice", splice);
			info.AddValue("splitters", splitters);
			info.AddValue("delta", delta);
		}


		#endregion


		public virtual object Clone()
		{
			// MemberwiseClone shares the references, so CloneReferenceMembers on the copy replaces
			// them with the results of their Clone methods; SplitterCollection.Clone copies each
			// splitter.
			LossBudgetThreshold clone = (LossBudgetThreshold)MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}

		protected virtual void CloneReferenceMembers()
		{
			if (splitters != null)
				splitters = (SplitterCollection)splitters.Clone();
			if (delta != null)
				delta = (ThresholdValue)delta.Clone();
		}

		#region Public Properties
		[Unit(Unit.dB)]
		[DataMember(IsRequired = false)]
		public double Connector {
			get { return connector; }
			set { connector = value; }
		}

		[Unit(Unit.dB)]
		[DataMember(IsRequired = false)]
		public double Splice {
			get { return splice; }
			set { splice = value; }
		}

		[DataMember(IsRequired = false)]
		public SplitterCollection Splitters {
			// Never returns null: a missing collection, as after a partial read, is created empty
			// on first access, and the setter rejects null.
			get {
				if (splitters == null) {
					splitters = new SplitterCollection();
				}
				return splitters;
			}
			set {
				if (value == null) {
					throw new ArgumentNullException();
				}
				splitters = value;
			}
		}

		[DataMember(IsRequired = false)]
		public ThresholdValue Delta {
			get { return delta; }
			set { delta = value; }
		}
		#endregion

		/// <summary>
		/// Unlike FindSplitterBudgetLoss, this falls back to a fixed table for powers of two from 2
		/// to 128 and returns 0.0 instead of NaN for any other unlisted ratio, so an unknown ratio
		/// reads as zero loss.
		/// </summary>
		public double GetLossValueForSplitterRatio(int ratio) {
			foreach (Splitter currSplitter in Splitters) {
				if (currSplitter.Ratio == ratio) {
					return currSplitter.Loss;
				}
			}

			switch (ratio) {
				case 2:
					return 3.5;
				case 4:
					return 6.7;
				case 8:
					return 9.9;
				case 16:
					return 13.1;
				case 32:
					return 16.3;
				case 64:
					return 19.5;
				case 128:
					return 22.7;
				default:
					return 0.0;
			}
		}

		#region Nested Type: Splitter
		[Serializable]
		[DataContract(Name = "OlmLossBudgetThresholdSplitter")]
		public class Splitter : ICloneable, ISerializableInfo
		{
			/// <summary>
			/// Defaults to 2, the smallest value the Ratio setter accepts.
			/// </summary>
			private int ratio = 2;
			private double loss;


			#region Constructors
			public Splitter()
			{
			}

			[CLSCompliant(false)]
			protected Splitter(ISerializationInfo info, StreamingContext context)
			{
				// Values read here go straight to the fields, so the Ratio setter's lower bound is
				// not applied.
				try {
					ratio = info.GetInt32("ratio");
					loss = info.GetDouble("loss");
				}
				catch (SerializationException) { }
			}
			#endregion


			#region ISerializable Members

			[CLSCompliant(false)]
			public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
			{
				if (info == null) {
					throw new ArgumentNullException("info");
				}
				info.AddValue("ratio", ratio);
				info.AddValue("loss", loss);
			}

			#endregion

			[EditorBrowsable(EditorBrowsableState.Never)]
			[OnDeserializing()]
			internal void OnDeserializing(StreamingContext context)
			{
				// Data-contract deserialization creates the object without running constructors or
				// field initializers, so this restores the ratio of 2 for data lacking a Ratio
				// member.
				ratio = 2;
			}

			public virtual object Clone()
			{
				Splitter clone = (Splitter)MemberwiseClone();
				clone.CloneReferenceMembers();
				return clone;
			}

			protected virtual void CloneReferenceMembers()
			{
			}


			#region Public Properties

			[DataMember(IsRequired = false)]
			public int Ratio {
				get { return ratio; }
				set {
					// The check is on the incoming value, so a ratio below 2 is rejected.
					if (value < 2) {
						throw new ArgumentOutOfRangeException();
					}
					ratio = value;
				}
			}

			[Unit(Unit.dB)]
			[DataMember(IsRequired = false)]
			public double Loss {
				get { return loss; }
				set { loss = value; }
			}
			#endregion
		}
		#endregion

		#region Nested Type: SplitterCollection
		[Serializable]
		[CollectionDataContract(Name = "OlmLossBudgetThresholdSplitterCollection")]
		public class SplitterCollection : Collection<Splitter>, ICloneable, ISerializableInfo, IDeserializationCallback
		{
			/// <summary>
			/// Holds the splitters read by the reading constructor until a deserialization callback
			/// moves them into the collection.
			/// </summary>
			[NonSerialized]
			private Splitter[] loadedItems;

			#region Constructors
			public SplitterCollection()
			{
			}

			public SplitterCollection(System.Collections.Generic.IList<Splitter> list)
				: base(list)
			{
			}

			[CLSCompliant(false)]
			protected SplitterCollection(ISerializationInfo info, StreamingContext context)
			{
				if (info == null) {
					throw new ArgumentNullException("info");
				}
				loadedItems = (Splitter[])info.GetValue("items", typeof(Splitter[]));
			}
			#endregion


			#region IDeserializationCallback Members

			[EditorBrowsable(EditorBrowsableState.Never)]
			public virtual void OnDeserialization(Object sender)
			{
				OnDeserialized(new StreamingContext());
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			[OnDeserialized()]
			internal void OnDeserialized(StreamingContext context)
			{
				// Clearing loadedItems after adding means that if both OnDeserialization and
				// OnDeserialized run, the second adds nothing and no splitter is duplicated.
				if (loadedItems != null) {
					foreach (Splitter currItem in loadedItems) {
						base.Add(currItem);
					}
					loadedItems = null;
				}
			}

			#endregion

			#region ISerializable Members

			[CLSCompliant(false)]
			public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
			{
				if (info == null) {
					throw new ArgumentNullException("info");
				}
				// Items are written as a plain array under "items", the key the reading
				// constructor expects.
				Splitter[] array = new Splitter[this.Count];
				this.CopyTo(array, 0);
				info.AddValue("items", array);
			}

			#endregion

			#region System.ICloneable Members

			public virtual object Clone()
			{
				// Each splitter is cloned, so editing an entry in the copy leaves the original
				// collection unchanged.
				SplitterCollection clone = new SplitterCollection();

				foreach (Splitter currSplitter in this.Items) {
					clone.Add((Splitter)currSplitter.Clone());
				}

				return clone;
			}

			#endregion

			/// <summary>
			/// Linear search returning the first entry with this ratio, or null.
			/// </summary>
			public Splitter FindSplitter(int ratio) {
				foreach (Splitter currItem in this) {
					if (currItem.Ratio == ratio) {
						return currItem;
					}
				}
				return null;
			}

			/// <summary>
			/// NaN signals no entry, which GroupLossBudgetThreshold takes as the cue to use its
			/// built-in splitter table.
			/// </summary>
			public double FindSplitterBudgetLoss(int ratio) {
				Splitter splitter = FindSplitter(ratio);
				if (splitter != null) {
					return splitter.Loss;
				}
				return double.NaN;
			}
		}
		#endregion
	}
}
