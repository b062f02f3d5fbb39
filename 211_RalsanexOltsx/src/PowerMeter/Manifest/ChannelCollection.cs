using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx.PowerMeter.Manifest
{
	/// <summary>
	/// A collection of generic channels.
	/// </summary>
	[Serializable()]
	public class ChannelCollection : Collection<Channel>, ICloneable, ISerializableInfo, IDeserializationCallback
	{
		/// <summary>
		/// Holds the deserialized channels until OnDeserialization adds them. It is null whenever
		/// no load is pending.
		/// </summary>
		private Channel[] loadedItems;

		/// <summary>
		/// Initializes a new instance of the ChannelCollection class.
		/// </summary>
		public ChannelCollection() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the ChannelCollection class from a list.
		/// </summary>
		/// <param name="list">The list of channels.</param>
		public ChannelCollection(IList<Channel> list) : base(list)
		{
		}

		/// <summary>
		/// Initializes a new instance of the ChannelCollection class from serialized data.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The serialized stream context.</param>
		[CLSCompliant(false)]
		protected ChannelCollection(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// Items are only stored here, not added, so the base collection stays empty until
			// OnDeserialization runs.
			loadedItems = (Channel[])info.GetValue("items", typeof(Channel[]));
		}

		#region Deserialization

		/// <summary>
		/// Runs the deserialized event.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OnDeserialization(object sender)
		{
			// Setting the buffer to null after copying makes a second call do nothing, so channels
			// are never added twice.
			if (loadedItems != null) {
				foreach (Channel item in loadedItems) {
					// Null entries from the stream are added as they are.
					base.Add(item);
				}
				loadedItems = null;
			}
		}
		#endregion

		/// <summary>
		/// Saves the object data into the provided serialization stream.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The serialized stream context.</param>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// The items are copied into an array so the stream holds a plain array. An empty
			// collection writes a zero-length array.
			Channel[] items = new Channel[base.Count];
			base.CopyTo(items, 0);

			info.AddValue("items", items);
		}

		/// <summary>
		/// Creates a copy of the current object.
		/// </summary>
		/// <returns>The new object.</returns>
		public virtual object Clone()
		{
			// Copies each channel so the copy and the original can be changed independently. Null
			// entries stay null because they cannot be cloned.
			ChannelCollection cloned = new ChannelCollection();
			foreach (Channel member in this.Items) {
				if (member != null) {
					cloned.Add((Channel)member.Clone());
				} else {
					cloned.Add(member);
				}
			}
			return cloned;
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			return "Channels";
		}
	}
}
