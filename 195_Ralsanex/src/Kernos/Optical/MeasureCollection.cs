using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Security;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>The MeasureCollection class contains multiple measurements and is serializable.
	/// </summary>
	/// <remarks>Do not pass nested classes to COM interface.</remarks>
	[Serializable()]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IMeasureCollectionCom))]
	[Guid("6D1214D8-D1EC-4cc2-AD36-AF1EE2A07641")]
	[CollectionDataContract(Name = "MeasurementCollection")]
	public class MeasureCollection
        : Collection<Measure>, ICloneable, ISerializable, ISerializableInfo, IDeserializationCallback, IMeasureCollectionCom
	{
        /// <summary>
        /// The items are held here only between the constructor and OnDeserialization. The nested
        /// Measure objects may not be fully built when the constructor runs.
        /// </summary>
        [NonSerialized()]
        private Measure[] loadedItems;

        #region constructors

        /// <summary>MeasureCollection constructor.</summary>
        public MeasureCollection()
			: base()
		{ }

        /// <summary>MeasureCollection constructor.</summary>
        /// <param name="list">List of measurements.</param>
        public MeasureCollection(IList<Measure> list)
            : base(list)
        { }

		// The special constructor is used to deserialize values.
		[CLSCompliant(false)]
		protected
			MeasureCollection(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");
            // The items cannot be added here: array elements may still be incomplete, so adding
            // them waits until the whole object graph is ready.
            loadedItems = (Measure[])info.GetValue("items", typeof(Measure[]));

		}

		// The special constructor is used to deserialize values.
		protected MeasureCollection(SerializationInfo info,
									StreamingContext context)
			: this(new SerializationInfoWrapper(info), context)
		{
		}
		#endregion Constructors

        #region Implementation of members

        /// <summary>Called after deserialization</summary>
        /// <param name="sender">Not used.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            // Null when the collection was not built from the file or was already filled, so this
            // runs at most once.
            if (loadedItems != null)
            {
                foreach (Measure measure in loadedItems)
                {
                    // base.Add still goes through Collection's virtual InsertItem, so any override
                    // of it runs here too.
                    base.Add(measure);
                }
                // Cleared so a second callback does not add the items again.
                loadedItems = null;
            }
        }
		#endregion ISerializable implementation

		#region ISerializable implementation

		/// <summary>The GetObjectData method fills a SerializationInfo with this object's serializable
		///          information.
		/// </summary>
		/// <param name="info">The object holding the serialized data associated with this
		///          exception.</param>
		/// <param name="context">The contextual information about the source or destination.
		///          Same as StreamingContext in .NET Framework.</param>
		/// <exception
		///   cref="T:System.ArgumentNullException">The info parameter is null.</exception>
		/// <exception
		///   cref="T:System.Security.SecurityException">The caller does not have the required
		///          permission.</exception>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info,
										  StreamingContext context)
		{
            if (info == null)
                throw new ArgumentNullException("info");
            // Copied to an array because the base Collection storage is not written out. The count
            // is 0 for an empty collection, and that works.
            Measure[] array = new Measure[this.Count];
            CopyTo(array, 0);
			info.AddValue("items", array);
		}

		/// <summary>The GetObjectData method fills a SerializationInfo with this object's serializable
		///          information.
		/// </summary>
		/// <param name="info">The object holding the serialized data.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(SerializationInfo info,
										  StreamingContext context)
		{
			GetObjectData(new SerializationInfoWrapper(info), context);
		}
		#endregion ISerializable implementation

		#region ICloneable implementation
		/// <summary>The Clone method gets a deep copy of this instance of the object
		///          MeasureCollection.
		/// </summary>
		/// <returns>Returns a deep copy of this class.</returns>
		public virtual object Clone()
		{
			// A new collection instead of MemberwiseClone, which would share the item list with
			// the original.
			MeasureCollection result = new MeasureCollection();
			foreach (Measure measureCurrent in Items)
			{
				ICloneable cloneable = measureCurrent;
				// Measure converts to ICloneable implicitly, so this is null only for a null item.
				// Null items are added again as null.
				if (cloneable != null)
				{
					result.Add((Measure)cloneable.Clone());
				}
				else
				{
					result.Add(measureCurrent);
				}
			}
			return result;
		}
		#endregion ICloneable implementation

	    /// <summary>
	    /// Explicit implementation for COM clients. It returns the same enumerator as the generic
	    /// one.
	    /// </summary>
	    System.Collections.IEnumerator IMeasureCollectionCom.GetEnumerator()
	    {
	        return GetEnumerator();
	    }
	}
}
