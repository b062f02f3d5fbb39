#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

#endregion

namespace Ralsanex.Otdr
{
  /// <summary>
  /// Represents a collection of optical switches that comprises a switching network.
  /// </summary>
  [Serializable]
  [CollectionDataContract(Name = "OtdrOpticalSwitchCollection")]
  public class OpticalSwitchCollection : Collection<OpticalSwitch>, ICloneable, ISerializableInfo, IDeserializationCallback
  {
    /// <summary>
    /// Holds the items read by the serialization constructor until the graph is complete; they are
    /// added in OnDeserialized and the field is then cleared.
    /// </summary>
    [NonSerialized] private OpticalSwitch[] loadedItems;

    /// <summary>
    /// Initializes a new instance of the <see cref="OpticalSwitchCollection"/> class.
    /// </summary>
    public OpticalSwitchCollection()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="OpticalSwitchCollection"/> class using the specified <see
    /// cref="IList{OpticalSwitch}"/>.
    /// </summary>
    /// <param name="list">The <see cref="IList{OpticalSwitch}"/> to initialize this collection with.</param>
    public OpticalSwitchCollection(IList<OpticalSwitch> list)
      : base(list)
    {
    }

    [CLSCompliant(false)]
    protected OpticalSwitchCollection(ISerializationInfo info, StreamingContext context)
    {
      if (info == null)
      {
        throw new ArgumentNullException("info");
      }

      // Items are not added here because the switches may not be fully deserialized yet;
      // OnDeserialized adds them later.
      loadedItems = (OpticalSwitch[])info.GetValue("items", typeof(OpticalSwitch[]));
    }

    // ICloneable Members

    /// <summary>
    /// Creates a new object that is a copy of the current instance.
    /// </summary>
    /// <returns>A new object that is a copy of this instance.</returns>
    public virtual object Clone()
    {
      OpticalSwitchCollection switches = new OpticalSwitchCollection();

      // Null entries are kept in place so positions and Count match the source; only non-null
      // switches are cloned.
      foreach (OpticalSwitch opticalSwitch in this.Items)
      {
        if (opticalSwitch != null)
        {
          switches.Add((OpticalSwitch)opticalSwitch.Clone());
        }
        else
        {
          switches.Add(opticalSwitch);
        }
      }

      return switches;
    }

    // ISerializableInfo Members

    /// <summary>
    /// Populates a <see cref="ISerializationInfo"/> with the data needed to serialize the target object.
    /// </summary>
    /// <param name="info">The <see cref="ISerializationInfo"/> to populate with data.</param>
    /// <param name="context">The destination for this serialization.</param>
    [CLSCompliant(false)]
    public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
    {
      if (info == null)
      {
        throw new ArgumentNullException("info");
      }

      // Written as an array under the key "items", the same key the serialization constructor
      // reads back.
      OpticalSwitch[] items = new OpticalSwitch[this.Count];
      this.CopyTo(items, 0);

      info.AddValue("items", items);
    }

    // IDeserializationCallback Members

    /// <summary>
    /// Runs when the entire object graph has been deserialized.
    /// </summary>
    /// <param name="sender">The object that initiated the callback.</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual void OnDeserialization(object sender)
    {
      // Passing a default context lets the IDeserializationCallback path and the [OnDeserialized]
      // path share one routine.
      this.OnDeserialized(new StreamingContext());
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [OnDeserialized]
    internal void OnDeserialized(StreamingContext context)
    {
      // Clearing loadedItems after adding makes a second call a no-op, so the two deserialization
      // paths never add the switches twice.
      if (loadedItems != null)
      {
        foreach (OpticalSwitch opticalSwitch in loadedItems)
        {
          this.Add(opticalSwitch);
        }

        loadedItems = null;
      }
    }

    /// <summary>
    /// Returns one port number per switch, in collection order; an empty collection gives an empty
    /// array. A null entry throws.
    /// </summary>
    public int[] OpticalPath
    {
      get
      {
        int[] path = new int[Count];

        for (int i = 0; i < this.Count; i++)
        {
          path[i] = this[i].PortNumber;
        }

        return path;
      }
    }

    /// <summary>
    /// Builds reflective events only for internal switches with a finite measured position. A
    /// switch with a positive finite internal fiber length yields two events whose loss splits the
    /// measured loss in half; otherwise it yields one port event carrying the full loss. Example:
    /// loss 1.0 dB, position 100, fiber length 5 gives events at 100 and 105 with 0.5 dB each.
    /// </summary>
    public PhysicalEventCollection GetInternalPhysicalEvents()
    {
      PhysicalEventCollection events = new PhysicalEventCollection();

      foreach (OpticalSwitch opticalSwitch in this)
      {
        if (opticalSwitch.Internal && !Double.IsNaN(opticalSwitch.MeasuredPosition)
            && !Double.IsInfinity(opticalSwitch.MeasuredPosition))
        {
          double loss = opticalSwitch.MeasuredLoss;
          double length = 0.0;

          if (!Double.IsNaN(opticalSwitch.InternalFiberLength) && !Double.IsInfinity(opticalSwitch.InternalFiberLength)
              && opticalSwitch.InternalFiberLength > 0.0)
          {
            loss = opticalSwitch.MeasuredLoss / 2.0;
            length = opticalSwitch.InternalFiberLength;

            PhysicalEvent internalEvent = new PhysicalEvent();
            internalEvent.Type = EventType.Reflection;
            internalEvent.Position = opticalSwitch.MeasuredPosition;
            internalEvent.Loss = loss;
            internalEvent.Reflectance = -75.0;
            events.Add(internalEvent);
          }

          PhysicalEvent portEvent = new PhysicalEvent();
          portEvent.Type = EventType.Reflection;
          // Offset by the internal fiber length, which stays 0.0 when there is no usable fiber,
          // placing the port event at the measured position.
          portEvent.Position = opticalSwitch.MeasuredPosition + length;
          portEvent.Loss = loss;
          portEvent.Reflectance = -100.0;
          events.Add(portEvent);
        }
      }


      return events;
    }
  }
}
