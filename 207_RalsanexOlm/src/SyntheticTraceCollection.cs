using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Ralsanex.Kernos;
using System.Runtime.Serialization;

namespace Ralsanex.Olm
{
	/// <summary>
	/// Represents collection of SyntheticTrace objects.
	/// </summary>
	[Serializable]
	[CollectionDataContract (Name = "OlmSyntheticTraceCollection")]
	public class SyntheticTraceCollection : Collection<SyntheticTrace>, ICloneable, ISerializableInfo, IDeserializationCallback
	{
		/// <summary>
		/// Holds deserialized traces until OnDeserialized adds them to the collection.
		/// </summary>
		[NonSerialized]
		private SyntheticTrace [] loadedItems;


		/// <summary>
		///  Initializes a new instance of SyntheticTraceCollection
		/// </summary>
		public SyntheticTraceCollection ()
		{
		}


		/// <summary>
		/// Initializes a new instance of SyntheticTraceCollection.
		/// </summary>
		/// <param name="list">
		/// Objects to populate the collecton with.
		/// </param>
		public SyntheticTraceCollection (IList<SyntheticTrace> list): base (list)
		{
		}


		#region Serialization constructor

		/// <summary>
		/// Deserializes an instance of Ralsanex.Olm.SyntheticTraceCollection.
		/// </summary>
		[CLSCompliant (false)]
		protected SyntheticTraceCollection (ISerializationInfo info, StreamingContext context)
		{
			// Items are only cached here and added later in OnDeserialized.
			if (info == null)
				throw new ArgumentNullException ("info");
			// Note: Exceptions are searilized as strings. For this to work, it is important that there
			// is no such thing as "nothing" or value "DBNull", so we use duplicate code here instead
			// of implementing a helper method.
			loadedItems = (SyntheticTrace []) info.GetValue ("items", typeof (SyntheticTrace []));
		}
		#endregion

			/// <summary>
		/// Called by the serialization formatter when object has ben deserialized.
		/// </summary>
		/// <param name="sender">Reference to the deserialized object.</param>
		[EditorBrowsable (EditorBrowsableState.Never)]
		public virtual void OnDeserialization (object sender)
		{
			// Routes the formatter callback into the same fill logic that WCF calls.
			OnDeserialized (new StreamingContext ());
		}


		/// <summary>
		/// Called by WCF when a collection has been deserialized.
		/// </summary>
		/// <param name="context"></param>
		[EditorBrowsable (EditorBrowsableState.Never)]
		[OnDeserialized]
		internal void OnDeserialized (StreamingContext context)
		{
			// loadedItems is null after the first run, so repeated callbacks add nothing.
			if (loadedItems != null)
			{
				foreach (SyntheticTrace item in loadedItems)
				{
					Add (item);
				}
				loadedItems = null;
			}
		}


		/// <summary>
		/// Populates the given info with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">Object where to store serialized data.</param>
		/// <param name="context">The destination of the serialization.</param>
		[CLSCompliant (false)]
		public virtual void GetObjectData (ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException ("info");
			// Written as a plain array under "items", the key the serialization constructor reads.
			SyntheticTrace [] container = new SyntheticTrace [Count];
			CopyTo (container, 0);
			info.AddValue ("items", container);
		}


		/// <summary>
		/// Clones this object into a copy that is not connected to this object.
		/// </summary>
		/// <returns></returns>
		public virtual object Clone ()
		{
			SyntheticTraceCollection clone = new SyntheticTraceCollection ();
			foreach (SyntheticTrace item in Items)
			{
				// Null entries are kept so the clone matches the source index for index.
				if (item != null)
					clone.Add ((SyntheticTrace) item.Clone ());
				else
					clone.Add (item);
			}
			return clone;
		}


		/// <summary>
		/// Finds object with given wavelength, if any.
		/// </summary>
		/// <param name="wavelength">Wavelength in meters.</param>
		/// <returns>SyntheticTrace with the given wavelength, or null if not found.</returns>
		public SyntheticTrace FindByWavelength ([Unit (Unit.m)] double wavelength)
		{
			// Default uses a tolerance of 0.1 pm
			foreach (SyntheticTrace parameters in Items)
			{
				// A 1e-13 m tolerance (0.1 pm) absorbs rounding in stored wavelengths. The first
				// match wins, and a null entry throws.
				if (Math.Abs (parameters.Wavelength - wavelength) < 1e-13)
					return parameters;
			}
			return null;
		}
    }
}
