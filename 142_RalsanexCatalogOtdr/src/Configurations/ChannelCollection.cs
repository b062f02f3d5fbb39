using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Otdr;

namespace Ralsanex.Catalog.Otdr.Configurations
{
	/// <summary>
	/// Represents a cllection of Channel instance.
	/// </summary>
	[Serializable]
	public class ChannelCollection : Collection<Channel>, ICloneable, ISerializableInfo
	{
		/// <summary>
		/// Initializes a new instance of the ChannelCollection class.
		/// </summary>
		public ChannelCollection()
		{
		}

		#region ISerializableInfo implementation

		/// <summary>
		/// Initializes a new instance of the ChannelCollection class from a serialization stream.
		/// </summary>
		/// <param name="info">The serialization data.</param>
		/// <param name="context">The streaming context.</param>
		[CLSCompliant(false)]
		protected ChannelCollection(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// Starts with an empty array, so a missing "items" entry deserializes to an empty
			// collection instead of failing.
			Channel[] items = new Channel[0];

			try
			{
				items = (Channel[])info.GetValue("items", typeof(Channel[]));
			}
			catch (SerializationException)
			{
			}

			// Items are added through base.Add to fill the collection directly from the stored
			// array.
			this.Clear();

			foreach (Channel channel in items)
				base.Add(channel);
		}

		/// <summary>
		/// Serializes this instance.
		/// </summary>
		/// <param name="info">The serialization data.</param>
		/// <param name="context">The streaming context.</param>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			Channel[] channels = new Channel[this.Count];
			this.CopyTo(channels, 0);

			info.AddValue("items", channels);
		}

		#endregion

		/// <summary>
		/// Compares channels by position using Channel.Equals, so the same channels in a different
		/// order are not equal. User preference flags such as IsFavorite are ignored because Equals
		/// does not compare them.
		/// </summary>
		public bool IsEqualsExceptUserPreference(ChannelCollection channels)
		{
			if (channels == null || this.Count != channels.Count)
			{
				return false;
			}

			for (int i = 0; i < channels.Count; i++)
			{
				if (this[i].Equals(channels[i]) == false)
				{
					return false;
				}
			}
			return true;
		}

		public virtual object Clone()
		{
			ChannelCollection clone = new ChannelCollection();

			foreach (Channel channel in this.Items)
			{
				// Null entries are carried over as null, keeping the count and the positions the
				// same as the source.
				if (channel != null)
					clone.Add((Channel)channel.Clone());
				else
					clone.Add(channel);
			}

			return clone;
		}

		/// <summary>
		/// Returns a Channel from the collection or null if not found.
		/// </summary>
		public Channel FindByFrequency(double frequency)
		{
			foreach (Channel channel in this.Items)
			{
				// Requires an exact frequency match (tolerance 0). Returns the first match, or
				// null.
				if (Mathematics.DoubleCompare(channel.Frequency, frequency, 0))
					return channel;
			}
			return null;
		}

		/// <summary>
		/// With a null target, returns the first channel or null if the list is empty. Otherwise
		/// returns the closest channel by absolute frequency difference; on a tie the earlier
		/// channel wins because the test is strict. A null channelList throws.
		/// </summary>
		public static Channel GetNearestChannel(List<Channel> channelList, Channel itemToFind)
		{
			Channel channel = null;

			if (itemToFind == null)
			{
				if (channelList.Count > 0)
				{
					channel = channelList[0];
				}
			}
			else
			{
				foreach (Channel availableChannel in channelList)
				{
					if (channel == null || System.Math.Abs(itemToFind.Frequency - availableChannel.Frequency) < System.Math.Abs(itemToFind.Frequency - channel.Frequency))
					{
						channel = availableChannel;
					}
				}
			}

			return channel;
		}
	}
}
