using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.PowerMeter.Eeprom
{
	/// <summary>
	/// Collection of channels that can be serialized. Items are added only after the whole object
	/// graph has been deserialized.
	/// </summary>
	[Serializable()]
	public class ChannelCollection: Collection<Channel>, ICloneable, ISerializableInfo, IDeserializationCallback, ISerializable
	{
		#region Constructors
		/// <summary>
		/// Constructor for the class ChannelCollection which is empty.
		/// </summary>
		public ChannelCollection() : base()
		{}
		/// <summary>
		/// Constructor for the class ChannelCollection.
		/// </summary>
		/// <param name="list">Initial items.</param>
		public ChannelCollection(IList<Channel> list) : base(list)
		{
		}

		/// <summary>
		/// Constructor for the class ChannelCollection which initializes using serialization.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">
		/// Parameter info cannot be null.
		/// </exception>
		[CLSCompliant(false)]
		protected ChannelCollection(ISerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");
			// A missing items entry throws here, unlike the other types, which swallow it.
			loadedItems = (Channel[])info.GetValue("items", typeof(Channel[]));
		}

		/// <summary>
		/// Finished deserialization.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OnDeserialization(object sender)
		{
			// Items are kept aside until OnDeserialization because, during the constructor, the
			// stored Channel objects may not be filled in yet.
			if(loadedItems != null)
			{
				foreach(Channel item in loadedItems) base.Add(item);
				loadedItems = null;
			}
		}

		private Channel[] loadedItems;

		/// <summary>
		/// Add values to SerializationInfo object during serialization.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">
		/// Parameter info cannot be null.
		/// </exception>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");
			// Stored as a plain array so the serialized form does not depend on the inner list
			// type.
			Channel[] items = new Channel[Count];
			CopyTo(items, 0);
			info.AddValue("items", items);
		}
		#endregion

		#region Cloning
		/// <summary>
		/// Create a clone of this instance.
		/// </summary>
		public virtual object Clone()
		{
			ChannelCollection clone = new ChannelCollection();
			foreach(Channel item in Items)
			{
				ICloneable cloneableItem = item;
				// A null item is added as it is rather than cloned, so the copy keeps the same
				// count and order.
				if(cloneableItem != null)
				{
					clone.Add((Channel)cloneableItem.Clone());
				}
				else
				{
					clone.Add(item);
				}
			}
			return clone;
		}
		#endregion

		#region FindByPhysicalIndex
		/// <summary>
		/// Linear search that returns the first match, or null if no channel has that physical
		/// index; duplicate indexes hide the later channels.
		/// </summary>
		public Channel FindByPhysicalIndex(int physicalIndex)
		{
			foreach(Channel channel in this)
			{
				if(channel.PhysicalIndex == physicalIndex) return channel;
			}
			return null;
		}
		#endregion

		#region Serializable
		/// <summary>
		/// Constructor for the class ChannelCollection which initializes using serialization.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">
		/// Parameter info cannot be null.
		/// </exception>
		protected ChannelCollection(SerializationInfo info, StreamingContext context): this(new SerializationInfoWrapper(info), context)
		{
		}

		/// <summary>
		/// Add values to SerializationInfo object during serialization.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">
		/// Parameter info cannot be null.
		/// </exception>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(new SerializationInfoWrapper(info), context);
		}
		#endregion
	}
}
