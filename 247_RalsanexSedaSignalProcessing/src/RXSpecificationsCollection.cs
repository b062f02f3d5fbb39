using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Ralsanex.Kernos;
using System.Runtime.Serialization;

namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// A collection of <see cref="RXSpecifications"/>.
    /// </summary>
    [Serializable]
    public sealed class RXSpecificationsCollection : Collection<RXSpecifications>, ICloneable, ISerializableInfo
    {
        /// <summary>
        /// The loaded items, used when deserializing.
        /// </summary>
        private RXSpecifications[] loadedItems;

        /// <summary>
        /// Initializes a new instance of the <see cref="RXSpecificationsCollection"/> class.
        /// </summary>
        public RXSpecificationsCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:System.Collections.ObjectModel.Collection`1"/> class that is a wrapper for the specified list.
        /// </summary>
        /// <param name="list">The list that is wrapped.</param>
        public RXSpecificationsCollection(IList<RXSpecifications> list) : base(list)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RXSpecificationsCollection"/> class.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext"></see>) for this serialization.</param>
        /// <exception cref="T:System.Security.SecurityException">The caller does not have the required permission. </exception>
        /// <remarks>
        /// This sort of constructor is used to deserialize the object.
        /// </remarks>
        [System.Diagnostics.DebuggerNonUserCode]
        private RXSpecificationsCollection(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Items are stored temporarily because the base collection is only filled in
            // OnDeserialized, once the array's elements have been deserialized.
            loadedItems = (RXSpecifications[])info.GetValue("items", typeof(RXSpecifications[]));
        }

        /// <summary>
        /// Called upon completion of deserialization.
        /// </summary>
        /// <param name="context">The context.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [OnDeserialized]
        internal void OnDeserialized(StreamingContext context)
        {
            if (loadedItems != null)
            {
                foreach (RXSpecifications specs in loadedItems)
                {
                    this.Add(specs);
                }
            }
            loadedItems = null; // Release the cache now.
        }

        /// <summary>
        /// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext"></see>) for this serialization.</param>
        /// <exception cref="T:System.Security.SecurityException">The caller does not have the required permission. </exception>
        /// <remarks>
        /// This sort of method is used to serialize the object.
        /// </remarks>
        [CLSCompliant(false)]
        public void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            RXSpecifications[] array = new RXSpecifications[this.Count];
            this.CopyTo(array, 0);
            info.AddValue("items", array);
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            RXSpecificationsCollection collection = new RXSpecificationsCollection();
            foreach (RXSpecifications spec in Items)
            {
                // Null entries are kept in place, so the clone has the same count and order.
                if (spec != null)
                {
                    collection.Add((RXSpecifications)spec.Clone());
                }
                else
                {
                    collection.Add(spec);
                }
            }
            return collection;
        }

        /// <summary>
        /// Adds a range of <see cref="RXSpecifications"/> elements to the end of the Collection.
        /// </summary>
        /// <param name="collection">The collection to be added.</param>
        public void AddRange(IEnumerable<RXSpecifications> collection)
        {
            foreach (RXSpecifications specs in collection)
            {
                this.Add(specs);
            }
        }

        /// <summary>
        /// Compares the specified RX specifications values based on <see cref="RXSpecifications.SaturationLevel"/>.
        /// </summary>
        /// <param name="x">The first RX specifications.</param>
        /// <param name="y">The next RX specifications.</param>
        /// <returns>1 if x &gt; y, -1 if &lt; and 0 if =.</returns>
        private int CompareRxSpecSaturation(RXSpecifications x, RXSpecifications y)
        {
            // If either entry lacks a relative gain, the order is highest saturation first, then
            // longest pulse, then lowest gain mode. Otherwise the order is ascending
            // HighestRelativeGain. Mixing both kinds in one list can make the comparison
            // inconsistent.
            if (double.IsNaN(x.HighestRelativeGain) || double.IsNaN(y.HighestRelativeGain))
            {
                if (x.SaturationLevel > y.SaturationLevel)
                {
                    return -1;
                }
                if (x.SaturationLevel < y.SaturationLevel)
                {
                    return 1;
                }

                if (x.Pulse > y.Pulse)
                {
                    return -1;
                }
                if (x.Pulse < y.Pulse)
                {
                    return 1;
                }

                if (x.GainMode < y.GainMode)
                {
                    return -1;
                }
                if (x.GainMode > y.GainMode)
                {
                    return 1;
                }

                return 0;
            }

            if (x.HighestRelativeGain < y.HighestRelativeGain)
            {
                return -1;
            }
            if (x.HighestRelativeGain > y.HighestRelativeGain)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Sorts all <see cref="RXSpecifications"/> in this instance by <see cref="RXSpecifications.HighestRelativeGain"/> highest first.
        /// </summary>
        public void SortByRelativeGain()
        {
            RXSpecifications[] rxSpecArray = new RXSpecifications[Count];
            // An empty collection needs no sorting.
            if (rxSpecArray.Length == 0)
            {
                return;
            }

            CopyTo(rxSpecArray, 0);
            Array.Sort(rxSpecArray, CompareRxSpecSaturation);
            // The collection is cleared and refilled so that the sorted order replaces the
            // original order in place.
            Clear();
            AddRange(rxSpecArray);
        }

        /// <summary>
        /// Finds the nearest unsaturated setting for the provided receiver given the provided <see cref="RXSpecifications"/>.
        /// </summary>
        /// <param name="rxSpecification">The units power.</param>
        /// <param name="powerValue">The provide receiver.</param>
        /// <param name="throwIfNotFound">Indicates whether to throw an exception if a result is not found.</param>
        /// <returns>
        /// The nearest matching <see cref="RXSpecifications"/>; or <see langword="null"/> if <paramref name="throwIfNotFound"/> is <see langword="false"/> and the method could not find a value.
        /// </returns>
        public RXSpecifications FindNearestUnsaturated(RXSpecifications rxSpecification, [Unit(Unit.dBm)] double powerValue, bool throwIfNotFound)
        {
            double bestDifference = double.MaxValue;
            RXSpecifications bestSpecification = null;

            // The power is converted into each candidate's scale, and the candidate kept is the
            // one with the smallest positive headroom below saturation. Zero headroom counts as
            // saturated. On a tie, the first candidate in collection order is kept.
            foreach (RXSpecifications rxSpec in this)
            {
                double originalValue = rxSpec.ConvetPowerValue(rxSpecification, powerValue);
                double difference = rxSpec.SaturationLevel - originalValue;

                // Look for the closest rx that should give a powerValue within the range of the receiver.
                if (difference > 0 && difference < bestDifference)
                {
                    bestDifference = difference;
                    bestSpecification = rxSpec;
                }
            }

            // If nothing fits, the method returns null, or throws when throwIfNotFound is set. An
            // empty collection gives the same outcome.
            if (bestSpecification == null && throwIfNotFound)
            {
                throw new UnsaturatedRXSpecificationsNotFoundException(powerValue);
            }
            return bestSpecification;
        }
    }
}
