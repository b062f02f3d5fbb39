using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Xml.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr
{
	/// <summary>
	/// Represents the fiber under test and the result of its analysis.
	/// </summary>
	[Serializable, XmlType(TypeName = "OtdrOpticalFiber"),
		 DataContract(Name = "OtdrOpticalFiber")]
	public class OpticalFiber : ICloneable, ISerializableInfo
	{
		/// <summary>
		/// Represents the analysis result at one particular optical wavelength.
		/// </summary>
		[Serializable, XmlType(TypeName = "OtdrOpticalFiberResult"),
			 DataContract(Name = "OtdrOpticalFiberResult")]
		public class Result : ICloneable, ISerializableInfo
		{
			#region Constructors

			/// <summary>
			/// Initializes a new instance of the <see cref="T:Ralsanex.Otdr.OpticalFiber.Result"/> class.
			/// </summary>
			public Result() {
				// The result list is never null after construction; the PhysicalEvents getter also
				// recreates it if deserialization left it null.
				physicalEvents = new PhysicalEventCollection();
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="OpticalFiber.Result"/> class with serialized data.
			/// </summary>
			/// <param name="info">The object that holds the serialized object data.</param>
			/// <param name="context">The contextual information about the source or destination.</param>
			/// <exception cref="ArgumentNullException">
			///		The <paramref name="info"/> parameter is a null reference.
			/// </exception>
			[ CLSCompliant(false) ]
			protected Result(ISerializationInfo info, StreamingContext context) {
				if (info == null)
					throw new ArgumentNullException("info");
				// Values are read in order and the first missing entry raises
				// SerializationException, which is swallowed, so every later field keeps its field
				// initializer or OnDeserializing value. Moving a read changes which fields survive
				// an older stream.
				try {
					this.wavelength = info.GetDouble("wavelength");
					this.loss = info.GetDouble("loss");
					this.reflectance = info.GetDouble("reflectance");
					this.rbsRelativeCorrection = info.GetDouble("rbsRelativeCorrection");
					// If this read fails, physicalEvents stays null and the PhysicalEvents getter
					// creates an empty collection on first access.
					this.physicalEvents = (PhysicalEventCollection)info.GetValue(
						"physicalEvents", typeof(PhysicalEventCollection));
				}
				catch(SerializationException) {
				}
			}

			/// <summary>
			/// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with the data
			/// needed to serialize the target object.
			/// </summary>
			/// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/>
			///		to populate with data.</param>
			/// <param name="context">The destination (see
			///		<see cref="T:System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param>
			/// <exception cref="ArgumentNullException">
			///		The <paramref name="info"/> parameter is a null reference.
			/// </exception>
			[ CLSCompliant(false) ]
			public void GetObjectData(ISerializationInfo info, StreamingContext context) {
				if (info == null)
					throw new ArgumentNullException("info");
				// The keys written here must match the names read in the deserialization
				// constructor exactly; renaming one silently drops that value on load.
				info.AddValue("wavelength", this.wavelength);
				info.AddValue("loss", this.loss);
				info.AddValue("reflectance", this.reflectance);
				info.AddValue("rbsRelativeCorrection", this.rbsRelativeCorrection);
				info.AddValue("physicalEvents", this.physicalEvents);
			}

			[ EditorBrowsable(EditorBrowsableState.Never), 
				OnDeserializing ]
			internal void OnDeserializing(StreamingContext context) {
				// Field initializers do not run when an object is deserialized, so the "not found"
				// NaN defaults are restored here before any stored values are applied. Members
				// missing from the stream then read as NaN rather than 0.
				this.loss = Double.NaN;
				this.reflectance = Double.NaN;
				this.rbsRelativeCorrection = Double.NaN;
			}
			#endregion

			/// <summary>
			/// Creates a deep copy of this object.
			/// </summary>
			public virtual object Clone()
			{
				// First do a shallow copy.
				Result copy = (Result)MemberwiseClone();

				// Then clone member objects one level deep.
				copy.CloneReferenceMembers();

				// Done.
				return copy;
			}

			/// <summary>
			/// Clones reference type members of this object.
			/// </summary>
			protected virtual void CloneReferenceMembers()
			{
				// Clone from the most derived type to the base type.
				if (this.physicalEvents != null)
					this.physicalEvents = (PhysicalEventCollection)this.physicalEvents.Clone();
			}

			#region Properties

			/// <summary>
			/// Gets or sets the wavelength of the signal for which this analysis result is valid.
			/// </summary>
			[ Unit(Unit.m), DataMember(IsRequired = false) ]
			public double Wavelength
			{
				// Stored in meters per the Unit attribute, so a value like 1550 nm is 1.55e-6
				// here.
				get { return this.wavelength; }
				set { this.wavelength = value; }
			}

			/// <summary>
			/// Gets or sets the total loss of the fiber measured at <see cref="Wavelength"/>.
			/// </summary>
			/// <remarks>
			/// The value is set by the OTDR in dB. It may contain Not-a-Number values if
			/// the value could not be found.
			/// </remarks>
			[Unit(Unit.dB) ]
			[DataMember(IsRequired = false)]
			public double Loss {
				get { return loss; }
				set { loss = value; }
			}

			/// <summary>
			/// Gets or sets the total reflectivity of the fiber measured at <see cref="Wavelength"/>.
			/// </summary>
			/// <remarks>
			/// The value is set by the OTDR in dB. It may contain Not-a-Number values if
			/// the value could not be found.
			/// </remarks>
			[ Unit(Unit.dB), DataMember(IsRequired = false) ]
			public double Reflectance
			{
				get { return this.reflectance; }
				set { this.reflectance = value; }
			}

			/// <summary>
			/// Gets or sets the RBS relative correction.
			/// </summary>
			public double RbsRelativeCorrection
			{
				// This property has no DataMember attribute, so data contract serialization skips
				// it and it keeps whatever value the object held before; only the
				// ISerializableInfo path stores it.
				get { return this.rbsRelativeCorrection; }
				set { this.rbsRelativeCorrection = value; }
			}

			/// <summary>
			/// Gets or sets a list of events detected along the length of the fiber under test.
			/// </summary>
			[ DataMember(IsRequired = false) ]
			public PhysicalEventCollection PhysicalEvents
			{
				get {
					// Lazily recreated so callers can always enumerate without a null check, even
					// after a partial deserialization.
					if (this.physicalEvents == null)
						this.physicalEvents = new PhysicalEventCollection();
					return this.physicalEvents;
				}
				set {
					// Null is rejected so the getter's non-null guarantee holds; assign an empty
					// collection to clear the events.
					if (value == null)
						throw new ArgumentNullException();
					this.physicalEvents = value;
				}
			}
			#endregion
			
			#region Instance Fields
			private double wavelength;
			/// <summary>
			/// NaN marks a loss that was not found; WorstLoss skips such entries.
			/// </summary>
			private double loss = Double.NaN;
			private double reflectance = Double.NaN;
			private double rbsRelativeCorrection;
			private PhysicalEventCollection physicalEvents;
			#endregion
		}

		/// <summary>
		/// Represents a collection of <see cref="Result"/> objects. References to all
		/// <see cref="Result"/> objects are owned by this collection.
		/// </summary>
		[ Serializable, CollectionDataContract(Name = "OtdrOpticalFiberResultCollection") ]
		public class ResultCollection : Collection<Result>, ICloneable, ISerializableInfo,
			IDeserializationCallback
		{
			#region Constructors

			/// <summary>
			/// Initializes a new instance of the <see cref="T:OpticalFiber.ResultCollection"/> class.
			/// </summary>
			public ResultCollection() : base()
			{
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="T:OpticalFiber.ResultCollection"/> class
			/// as a wrapper for the specified list.
			/// </summary>
			/// <param name="list">The list that is wrapped by the new collection.</param>
			public ResultCollection(IList<Result> list) : base(list)
			{
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="OpticalFiber.ResultCollection"/> class
			/// with serialized data. This is made protected so that derived classes can have their
			/// own implementations.
			/// </summary>
			/// <param name="info">The object that holds the serialized object data.</param>
			/// <param name="context">The contextual information about the source or destination.</param>
			/// <exception cref="ArgumentNullException">
			///		The <paramref name="info"/> parameter is a null reference.
			/// </exception>
			[ CLSCompliant(false) ]
			protected ResultCollection(ISerializationInfo info, StreamingContext context)
			{
				// info must not be null; the items are only staged here and are not in the
				// collection until OnDeserialized runs.
				if (info == null)
					throw new ArgumentNullException("info");

				// There is the OnDeserialized attribute processing mechanism, but it does not work
				// for collections because collections have to have the ISerializable interface and
				// that means that the special processing that deals with the OnDeserialized attribute
				// is completely circumvented. In fact, it is outright forbidden for collections to use
				// the [OnDeserialized] attribute. That is why we construct the collection in a 2-step
				// process: deserialize and then add all deserialized elements to the collection in the
				// OnDeserialized method.

				// For derived types, this is a performance glitch, since derived types will
				// end up storing the items twice, but we cannot fix this in a generic way...
				// Sealed types need not worry about it.
				this.loadedItems = (Result[])info.GetValue("items", typeof(Result[]));
			}
			#endregion

			#region IDeserializationCallback Members

			[ EditorBrowsable(EditorBrowsableState.Never) ]
			public virtual void OnDeserialization(object sender)
			{
				// Both the IDeserializationCallback path and the OnDeserialized attribute path end
				// in the same method, and clearing loadedItems after the first call keeps the
				// items from being added twice.
				OnDeserialized(new StreamingContext());
			}

			[ EditorBrowsable(EditorBrowsableState.Never), OnDeserialized ]
			internal void OnDeserialized(StreamingContext context)
			{
				// loadedItems is null for collections built normally, so this is a no-op outside
				// deserialization.
				if (this.loadedItems != null) {
					foreach (Result result in this.loadedItems)
						this.Add(result);
					this.loadedItems = null;
				}
			}
			#endregion

			#region ISerializableInfo Members

			/// <summary>
			/// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with the data
			/// needed to serialize the target object.
			/// </summary>
			/// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/>
			///		to populate with data.</param>
			/// <param name="context">The destination (see
			///		<see cref="T:System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param>
			/// <exception cref="ArgumentNullException">
			///		The <paramref name="info"/> parameter is a null reference.
			/// </exception>
			[ CLSCompliant(false) ]
			public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
			{
				if (info == null)
					throw new ArgumentNullException("info");

				// Items are written as a plain array under the key "items", which is the only key
				// the deserialization constructor reads.
				Result[] items = new Result[this.Count];
				this.CopyTo(items, 0);

				info.AddValue("items", items);
			}
			#endregion

			/// <summary>
			/// Creates a deep copy of this collection.
			/// </summary>
			/// <remarks>
			/// Each item in the collection will also be cloned. The <see cref="ICloneable.Clone()"/>
			/// is used for that purpose, therefore the type of the item must implement the
			/// <see cref="ICloneable.Clone()"/> method.
			/// </remarks>
			public virtual object Clone() {
				// A derived collection is cloned into a plain ResultCollection, so overrides of
				// Clone are needed to keep the derived type.
				ResultCollection list = new ResultCollection();
				foreach (Result result in this.Items) {
					// Null entries are kept as null so the clone has the same count and positions
					// as the source.
					if (result != null)
						list.Add((Result)result.Clone());
					else
						list.Add(result);
				}
				return list;
			}

			#region Properties

			/// <summary>
			/// Gets the <see cref="Result"/> object that represents the data at the largest
			/// measured loss.
			/// </summary>
			/// <remarks>
			/// This property returns a null reference if this collection has no items in it.
			/// </remarks>
			public Result WorstLoss
			{
				get {
					Result result = null;
					foreach (Result singleOne in this) {
						// Entries with NaN loss are ignored, so the property also returns null
						// when every item has NaN loss, not only when the collection is empty. A
						// null item would throw here.
						if (Double.IsNaN(singleOne.Loss))
							continue;
						if (result == null)
							result = singleOne;
						else if (singleOne.Loss > result.Loss)
							result = singleOne;
					}
					return result;
				}
			}

			/// <summary>
			/// Gets the <see cref="Result"/> object that represents the data at the largest
			/// measured reflectance.
			/// </summary>
			/// <remarks>
			/// This property returns a null reference if this collection has no items in it.
			/// </remarks>
			public Result WorstReflectance
			{
				get {
					Result result = null;
					foreach (Result singleOne in this) {
						// Entries with NaN reflectance are ignored, so a collection of only NaN
						// values returns null as well.
						if (Double.IsNaN(singleOne.Reflectance))
							continue;
						if (result == null)
							result = singleOne;
						else if (singleOne.Reflectance > result.Reflectance)
							result = singleOne;
					}
					return result;
				}
			}
			#endregion

			#region Methods

			/// <summary>
			/// Searches for the <see cref="Result"/> object with the specified
			/// <see cref="Result.Wavelength"/> using the default comparer.
			/// </summary>
			/// <param name="wavelength">The wavelength to search for.</param>
			/// <returns>The found <see cref="Result"/> object or null.</returns>
			public OpticalFiber.Result FindByWavelength([Unit(Unit.m)] double wavelength)
			{
				// Both sides are compared as Wavelength values rather than raw doubles, so
				// equality follows that type's == operator, not exact double equality. The first
				// match in list order wins.
				Otdr.Value.Wavelength target = new Otdr.Value.Wavelength(wavelength);
				foreach (OpticalFiber.Result res in this.Items) {
					if (target == (Otdr.Value.Wavelength)res.Wavelength)
						return res;
				}
				return null;
			}
			#endregion
			
			#region Instance Fields
			/// <summary>
			/// Holds items only between the deserialization constructor and OnDeserialized; it is
			/// not part of the stored state.
			/// </summary>
			[ NonSerialized ]
			private OpticalFiber.Result[] loadedItems;
			#endregion
		}

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Ralsanex.Otdr.OpticalFiber"/> class.
		/// </summary>
		public OpticalFiber()
		{
			// results is never null after construction; the Results getter also recreates it if
			// deserialization left it null.
			results = new ResultCollection();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="OpticalFiber"/> class with
		/// serialized data.
		/// </summary>
		/// <param name="info">The object that holds the serialized object data.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		/// <exception cref="ArgumentNullException">
		///		The <paramref name="info"/> parameter is a null reference.
		/// </exception>
		[ CLSCompliant(false) ]
		protected OpticalFiber(ISerializationInfo info, StreamingContext context) {
			if (info == null)
				throw new ArgumentNullException("info");
			// Fields are read in order and a missing entry ends the block silently, so every later
			// field keeps its default. For example, an older stream without "id" leaves id null
			// while the earlier fields load.
			try {
				this.opticalSwitchPath = (int[])info.GetValue("opticalSwitchPath", typeof(int[]));
				this.length = info.GetDouble("length");
				this.lengthTolerance = info.GetDouble("lengthTolerance");
				this.results = (ResultCollection)info.GetValue(
					"results", typeof(ResultCollection));
				this.id = info.GetString("id");
			}
			catch(SerializationException) {
			}
		}

		/// <summary>
		/// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with the data
		/// needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/>
		///		to populate with data.</param>
		/// <param name="context">The destination (see
		///		<see cref="T:System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param>
		/// <exception cref="ArgumentNullException">
		///		The <paramref name="info"/> parameter is a null reference.
		/// </exception>
		[ CLSCompliant(false) ]
		public void GetObjectData(ISerializationInfo info, StreamingContext context) {
			if (info == null)
				throw new ArgumentNullException("info");
			// Key names must stay in step with the deserialization constructor; a renamed key
			// loads as the default without any error.
			info.AddValue("opticalSwitchPath", this.opticalSwitchPath);
			info.AddValue("length", this.length);
			info.AddValue("lengthTolerance", this.lengthTolerance);
			info.AddValue("results", this.results);
			info.AddValue("id", this.id);
		}
		#endregion
		
		/// <summary>
		/// Creates a deep copy of this object.
		/// </summary>
		public virtual object Clone()
		{
			// First do a shallow copy.
			OpticalFiber copy = (OpticalFiber)MemberwiseClone();

			// Then clone member objects one level deep.
			copy.CloneReferenceMembers();

			// Done.
			return copy;
		}

		/// <summary>
		/// Clones reference type members of this object.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
			// Clone from the most derived type to the base type.
			if (this.opticalSwitchPath != null)
				this.opticalSwitchPath = (int[])this.opticalSwitchPath.Clone();
			// The switch path array is copied because int[] is a reference type, so editing the
			// clone's path does not change the source. The results collection is cloned item by
			// item.
			if (this.results != null)
				this.results = (ResultCollection)this.results.Clone();
		}

		#region Properties

		/// <summary>
		/// Gets or sets an indicator of optical switch path to the fiber under test.
		/// </summary>
		[ DataMember(IsRequired = false) ]
		public int[] OpticalSwitchPath
		{
			get { return this.opticalSwitchPath; }
			set { this.opticalSwitchPath = value; }
		}

		/// <summary>
		/// Gets the optical switch port number for the last optical switch in the path,
		/// or 0 if the optical switch path is empty.
		/// </summary>
		public int LastSwitchPortNumber
		{
			get {
				// Port numbers are read from the end of the path. For example, the path {2, 5}
				// gives 5, and a null or empty path gives 0.
				if ((this.opticalSwitchPath != null) && (this.opticalSwitchPath.Length > 0))
					return this.opticalSwitchPath[this.opticalSwitchPath.Length - 1];
				return 0;
			}
		}

		/// <summary>
		/// Gets or sets the absolute fiber length in meters. The actual value at the time of the
		/// acquisition may differ from that. The value is entered by the user. This value is
		/// used as the target length in length-based measurements, or by the trace acquisition
		/// to maintain proper trace resolution.
		/// </summary>
		[ Unit(Unit.m), DataMember(IsRequired = false) ]
		public double Length
		{
			get { return this.length; }
			set { this.length = value; }
		}

		/// <summary>
		/// Gets or sets the fiber length tolerance in meters used to protect the traces against
		/// frivolous re-acquisition. The value is entered by the user.
		/// </summary>
		[ Unit(Unit.m), DataMember(IsRequired = false) ]
		public double LengthTolerance
		{
			get { return this.lengthTolerance; }
			set { this.lengthTolerance = value; }
		}

		/// <summary>
		/// Gets or sets a list of optical fiber analysis results at specific wavelengths.
		/// </summary>
		[ DataMember(IsRequired = false) ]
		public ResultCollection Results
		{
			get {
				// Lazily recreated so callers never see a null collection.
				if (this.results == null)
					this.results = new ResultCollection();
				return this.results;
			}
			set {
				// Null is rejected so the getter's non-null guarantee holds.
				if (value == null)
					throw new ArgumentNullException();
				this.results = value;
			}
		}

		/// <summary>
		/// Gets or sets the optional Id to be used as the file name for saving this Optical Fiber
		/// </summary>
		public string Id
		{
			get { return id; }
			set { id = value; }
		}
		#endregion
		
		#region Instance Fields
		private int[] opticalSwitchPath;
		private double length;
		private double lengthTolerance;
		private ResultCollection results;
		private string id;
		#endregion
	}

	/// <summary>
	/// Represents a collection of <see cref="OpticalFiber"/> objects. References to all
	/// <see cref="OpticalFiber"/> objects are owned by this collection.
	/// </summary>
	[Serializable]
	[CollectionDataContract(Name = "OtdrOpticalFiberCollection")]
	public class OpticalFiberCollection :
			Collection<OpticalFiber>, ICloneable, ISerializableInfo, IDeserializationCallback
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="T:OpticalFiberCollection"/> class.
		/// </summary>
		public OpticalFiberCollection() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:OpticalFiberCollection"/> class
		/// as a wrapper for the specified list.
		/// </summary>
		/// <param name="list">The list that is wrapped by the new collection.</param>
		public OpticalFiberCollection(IList<OpticalFiber> list) : base(list)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="OpticalFiberCollection"/> class
		/// with serialized data. This is made protected so that derived classes can have their
		/// own implementations.
		/// </summary>
		/// <param name="info">The object that holds the serialized object data.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		/// <exception cref="ArgumentNullException">
		///		The <paramref name="info"/> parameter is a null reference.
		/// </exception>
		[ CLSCompliant(false) ]
		protected OpticalFiberCollection(ISerializationInfo info, StreamingContext context)
		{
			// info must not be null; fibers are staged in loadedItems and are only added to the
			// collection in OnDeserialized.
			if (info == null)
				throw new ArgumentNullException("info");

			// There is the OnDeserialized attribute processing mechanism, but it does not work
			// for collections because collections have to have the ISerializable interface and
			// that means that the special processing that deals with the OnDeserialized attribute
			// is completely circumvented. In fact, it is outright forbidden for collections to use
			// the [OnDeserialized] attribute. That is why we construct the collection in a 2-step
			// process: deserialize and then add all deserialized elements to the collection in the
			// OnDeserialized method.

			// For derived types, this is a performance glitch, since derived types will
			// end up storing the items twice, but we cannot fix this in a generic way...
			// Sealed types need not worry about it.
			this.loadedItems = (OpticalFiber[])info.GetValue("items", typeof(OpticalFiber[]));
		}
		#endregion

		#region IDeserializationCallback Members

		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public virtual void OnDeserialization(object sender)
		{
			// Both the callback path and the attribute path run the same method; loadedItems is
			// cleared after use, so a second call adds nothing.
			OnDeserialized(new StreamingContext());
		}

		[ EditorBrowsable(EditorBrowsableState.Never), OnDeserialized ]
		internal void OnDeserialized(StreamingContext context)
		{
			if (this.loadedItems != null) {
				foreach (OpticalFiber item in this.loadedItems)
					this.Add(item);
				this.loadedItems = null;
			}
		}
		#endregion

		#region ISerializableInfo Members

		/// <summary>
		/// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with the data
		/// needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/>
		///		to populate with data.</param>
		/// <param name="context">The destination (see
		///		<see cref="T:System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param>
		/// <exception cref="ArgumentNullException">
		///		The <paramref name="info"/> parameter is a null reference.
		/// </exception>
		[ CLSCompliant(false) ]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// Written as an array under "items"; this must match the key read by the
			// deserialization constructor.
			OpticalFiber[] items = new OpticalFiber[this.Count];
			this.CopyTo(items, 0);

			info.AddValue("items", items);
		}
		#endregion

		/// <summary>
		/// Creates a deep copy of this collection.
		/// </summary>
		/// <remarks>
		/// Each item in the collection will also be cloned. The <see cref="ICloneable.Clone()"/>
		/// is used for that purpose, therefore the type of the item must implement the
		/// <see cref="ICloneable.Clone()"/> method.
		/// </remarks>
		public virtual object Clone() {
			OpticalFiberCollection list = new OpticalFiberCollection();
			foreach (OpticalFiber fiber in this.Items) {
				// Null fibers are copied as null so positions are preserved.
				if (fiber != null)
					list.Add((OpticalFiber)fiber.Clone());
				else
					list.Add(fiber);
			}
			return list;
		}

		#region Methods

		/// <summary>
		/// Searches for the <see cref="OpticalFiber"/> object with the specified
		/// <see cref="OpticalFiber.OpticalSwitchPath"/> using the default comparer.
		/// </summary>
		/// <param name="opticalPath">The path to search for.</param>
		/// <returns>The found <see cref="OpticalFiber"/> object or null.</returns>
		public OpticalFiber FindByOpticalSwitchPath(int[] opticalPath)
		{
			// A null path never matches and returns null. The match is exact and element by
			// element, and the first matching fiber in list order is returned.
			if (opticalPath != null) {
				foreach (OpticalFiber fiber in this) {
					int[] currentOpticalPath = fiber.OpticalSwitchPath;
					// Fibers without a path, or with a path of a different length, are skipped. A
					// null fiber in the collection would throw here.
					if ((currentOpticalPath == null) || (opticalPath.Length != currentOpticalPath.Length))
						continue;
					bool mismatch = false;
					for (int i = 0; i < opticalPath.Length; i++) {
						if (opticalPath[i] != fiber.OpticalSwitchPath[i]) {
							mismatch = true;
							break;
						}
					}
					if (!mismatch)
						return fiber;
				}
			}
			return null;
		}
		#endregion

		#region Instance Fields
		[ NonSerialized ]
		private OpticalFiber[] loadedItems;
		#endregion
	}
}
