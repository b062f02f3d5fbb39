using System;

namespace Ralsanex.FastReporter.ContractLayer
{
    /// <summary>
    /// Thresholds by position or by name; a missing name gives null.
    /// </summary>
    public class ThresholdItemCollection : BaseCollection<ThresholdItem>
    {
        public ThresholdItem this[String name]
        {
            get
            {
                var index = Indexof(name);
                return index == -1 ? null : this[index];
            }
            set
            {
                // A name not there yet adds the item.
                var index = Indexof(name);
                if (index == -1)
                    Add(value);
                else
                    this[index] = value;
            }
        }

        /// <summary>
        /// A threshold of the collection by itself (the PPM/OPM plug-in, 154, indexes with the item it iterates): the
        /// same item, else the one of that name, else null; setting replaces it (or adds it).
        /// </summary>
        public ThresholdItem this[ThresholdItem item]
        {
            get
            {
                if (item == null)
                {
                    return null;
                }

                var index = IndexOf(item);
                return index != -1 ? this[index] : this[item.Name];
            }
            set
            {
                var index = item == null ? -1 : IndexOf(item);
                if (index != -1)
                    this[index] = value;
                else
                    this[item == null ? value?.Name : item.Name] = value;
            }
        }

        public override Int32 Indexof(String name)
        {
            for (var i = 0; i < Count; i++)
            {
                if (this[i] != null && this[i].Name == name)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// The first threshold for that wavelength, or null.
        /// </summary>
        public ThresholdItem GetThresholdItemByWaveLength(double? waveLength)
        {
            foreach (var item in this)
            {
                if (item != null && item.WaveLength == waveLength)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>The thresholds of the wavelength (the same items, in a collection of their own).</summary>
        public ThresholdItemCollection GetThresholdItemCollectionByWaveLength(double waveLength)
        {
            var collection = new ThresholdItemCollection();
            foreach (var item in this)
            {
                if (item != null && item.WaveLength == waveLength)
                {
                    collection.Add(item);
                }
            }

            return collection;
        }

        /// <summary>
        /// A copy holding clones of the thresholds.
        /// </summary>
        public override BaseCollection<ThresholdItem> Clone()
        {
            var collection = new ThresholdItemCollection();
            foreach (var item in this)
            {
                collection.Add(item?.Clone());
            }

            return collection;
        }
    }
}
