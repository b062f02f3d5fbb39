using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Ralsanex.Kernos;
using System.Runtime.Serialization;

namespace Ralsanex.Olm
{
	/// <summary>
	/// Represents collection of SubLinkElements. This collection is typically associated with a LinkElement to
	/// describe the components of the link element.
	/// </summary>
	[Serializable]
	[CollectionDataContract (Name = "OlmSubLinkElementCollection")]
	public class SubLinkElementCollection : Collection<SubLinkElement>, ICloneable, ISerializableInfo, IDeserializationCallback
	{
		/// <summary>
		/// Holds deserialized items until OnDeserialized adds them to the collection.
		/// </summary>
		[NonSerialized]
		private SubLinkElement [] loadedItems;


		/// <summary>
		/// Initializes a new instance of SubLinkElementCollection.
		/// </summary>
		public SubLinkElementCollection ()
		{
		}


		/// <summary>
		/// Initializes a new instance of SubLinkElementCollection.
		/// </summary>
		/// <param name="list">
		/// Objects to populate the collecton with.
		/// </param>
		public SubLinkElementCollection (IList<SubLinkElement> list): base (list)
		{
		}


		#region Serialization constructor

		/// <summary>
		/// Deserializes an instance of Ralsanex.Olm.SubLinkElementCollection.
		/// </summary>
		[CLSCompliant (false)]
		protected SubLinkElementCollection (ISerializationInfo info, StreamingContext context)
		{
			// The base Collection constructor has already run, so the items cannot be added until
			// deserialization finishes.
			if (info == null)
				throw new ArgumentNullException ("info");
			// Note: Exceptions are searilized as strings. For this to work, it is important that there
			// is no such thing as "nothing" or value "DBNull", so we use duplicate code here instead
			// of implementing a helper method.
			loadedItems = (SubLinkElement []) info.GetValue ("items", typeof (SubLinkElement []));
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
			// Clearing loadedItems afterwards makes a second callback a no-op, so items are not
			// duplicated.
			if (loadedItems != null)
			{
				foreach (SubLinkElement item in loadedItems)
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
			// The array lives under "items" to match the key the serialization constructor reads.
			SubLinkElement [] container = new SubLinkElement [Count];
			CopyTo (container, 0);
			info.AddValue ("items", container);
		}


		/// <summary>
		/// Clones this object into a copy that is not connected to this object.
		/// </summary>
		/// <returns></returns>
		public virtual object Clone ()
		{
			SubLinkElementCollection clone = new SubLinkElementCollection ();
			foreach (SubLinkElement item in Items)
			{
				// Nulls are copied as-is to keep Count and indexes equal to the source.
				if (item != null)
					clone.Add ((SubLinkElement) item.Clone ());
				else
					clone.Add (item);
			}
			return clone;
		}
	}
}
