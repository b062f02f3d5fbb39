/*
 * Holds an ordered list of Channel objects and serializes it through the Kernos ISerializationInfo
 * scheme as a single "items" array. The protected constructor rebuilds the list in the same order
 * from that array. The class can also deep-copy itself, compare itself to another collection by
 * position, and find a channel by exact or nearest frequency.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Otdr;

namespace Ralsanex.Catalog.Otdr.Configurations
{
  /// <summary>
  /// Represents a collection of Channel
  /// </summary>
  [Serializable]
  public class ChannelCollection : Collection<Channel>, ICloneable, ISerializableInfo
  {
    public ChannelCollection()
    { }

    [CLSCompliant(false)]
    protected ChannelCollection(ISerializationInfo info, StreamingContext context)
    {
      if (info == null)
      {
        throw new ArgumentNullException("info");
      }

      // Starts as an empty array so that a SerializationException during the read leaves a valid
      // empty collection instead of failing the whole load.
      var channels = new Channel[0];
      try
      {
        channels = (Channel[])info.GetValue("items", typeof(Channel[]));
      }
      catch (SerializationException)
      { }

      Clear();

      foreach (Channel channel in channels)
      {
        Add(channel);
      }
    }

    [CLSCompliant(false)]
    public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
    {
      if (info == null)
      {
        throw new ArgumentNullException("info");
      }

      var items = new Channel[Count];
      CopyTo(items, 0);
      info.AddValue("items", items);
    }

    /// <summary>
    /// Compares position by position with Channel.Equals, so the same channels in another order
    /// count as different. A null argument or a different count gives false.
    /// </summary>
    public bool IsEqualsExceptUserPreference(ChannelCollection channels)
    {
      if (channels == null || Count != channels.Count)
      {
        return false;
      }

      for (var ii = 0; ii < channels.Count; ++ii)
      {
        if (!this[ii].Equals(channels[ii]))
        {
          return false;
        }
      }
      return true;
    }

    public virtual object Clone()
    {
      var res = new ChannelCollection();
      foreach (Channel item in Items)
      {
        // Null entries stay null in the copy. Every other entry is replaced by the result of its
        // own Clone call.
        res.Add(item != null ? (Channel)item.Clone() : item);
      }
      return res;
    }

    public Channel FindByFrequency(double frequency)
    {
      foreach (Channel channel in Items)
      {
        if (Mathematics.DoubleCompare(channel.Frequency, frequency, 0))
          return channel;
      }

      return null;
    }

    /// <summary>
    /// With a null target, returns the list's first channel, or null for an empty list. Otherwise
    /// keeps the channel with the smallest absolute frequency gap; because the comparison is a
    /// strict &lt;, the earlier channel wins a tie. Example: target 240 against 100, 200 and 300
    /// gives gaps 140, 40 and 60, so 200 is returned.
    /// </summary>
    public static Channel GetNearestChannel(List<Channel> channelList, Channel itemToFind)
    {
      Channel lResult = null;
      if (itemToFind == null)
      {
        if (channelList.Count > 0)
          lResult = channelList[0];
      }
      else
      {
        foreach (Channel channel in channelList)
        {
          if ((lResult == null) || (Math.Abs(itemToFind.Frequency - channel.Frequency) < Math.Abs(itemToFind.Frequency - lResult.Frequency)))
          {
            lResult = channel;
          }
        }
      }

      return lResult;
    }
  }
}
