using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Olm
{
	/// <summary>
	/// Represents a collection of <see cref="OpticalFault"/>s.
	/// </summary>
	[Serializable]
	[CollectionDataContract(Name = "OlmOpticalFaultCollection")]
	public class OpticalFaultCollection : Collection<OpticalFault>, ICloneable, ISerializableInfo, IDeserializationCallback
	{
		#region fields

		/// <summary>
		/// Holds the items read from serialization info until deserialization completes. Items are
		/// added only then, and the field is cleared afterwards.
		/// </summary>
		[NonSerialized]
		private OpticalFault[] loadedItems;

		#endregion
		#region lifecycle

		/// <summary>
		/// Initializes a new instance of the <see cref="OpticalFaultCollection"/> class.
		/// </summary>
		public OpticalFaultCollection()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="OpticalFaultCollection"/> class that contains elements copied from the specified list.
		/// </summary>
		/// <param name="list">The list whose elements are copied to the new collection.</param>
		public OpticalFaultCollection(System.Collections.Generic.IList<OpticalFault> list) : base(list)
		{
		}

		#endregion
		#region serialization

		[CLSCompliant(false)]
		protected OpticalFaultCollection(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			this.loadedItems = (OpticalFault[]) info.GetValue("items", typeof (OpticalFault[]));
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OnDeserialization(Object sender)
		{
			// Shares the item-restoring logic with the [OnDeserialized] callback. Because
			// loadedItems is cleared after the first run, a second call adds nothing.
			this.OnDeserialized(new StreamingContext());
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[OnDeserialized]
		internal void OnDeserialized(StreamingContext context)
		{
			if (this.loadedItems != null)
			{
				foreach (var item in loadedItems)
				{
					this.Add(item);
				}
				this.loadedItems = null;
			}
		}

		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// Items are stored as a plain array under "items", which the serialization constructor
			// reads back.
			var array = new OpticalFault[Count];
			this.CopyTo(array, 0);
			info.AddValue("items", array);
			
		}

		public virtual object Clone()
		{
			var result = new OpticalFaultCollection();
			foreach (var item in this.Items)
			{
				// Deep-copies each fault and keeps null entries as null, so the clone has the same
				// count and order as the source.
				if (item != null)
					result.Add((OpticalFault)item.Clone());
				else 
					result.Add(item);
			}
			return result;
		}

		#endregion
	}
}
