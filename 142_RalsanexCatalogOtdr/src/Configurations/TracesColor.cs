/*
 * Pairs a wavelength with an int color and keeps these pairs in a serializable, cloneable
 * collection. TraceColor equality looks only at the wavelength, compared with
 * Mathematics.DoubleCompare, so two entries with the same wavelength and different colors count as
 * equal. The collection serializes as a single TraceColor array under "items". If that array can't
 * be read, it falls back to one entry with a NaN wavelength and color 0. Clone copies every entry.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Otdr;

namespace Ralsanex.Catalog.Otdr.Configurations
{
    [Serializable]
    public class TraceColor : ISerializableInfo, ICloneable
    {
        public double WaveLength { get; private set; }
        public int Color { get; private set; }

        /// <summary>
        /// The range argument becomes WaveLength.
        /// </summary>
        public TraceColor(double range, Int32 color)
        {
            this.WaveLength = range;
            this.Color = color;
        }

        [CLSCompliant(false)]
        protected TraceColor(ISerializationInfo info, StreamingContext ctx)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Deserialisation attributs
            try
            {
                // If a read fails, the remaining property stays 0, the auto-property default.
                this.WaveLength = info.GetDouble("waveLength");
                this.Color = info.GetInt32("color");
            }
            catch (SerializationException)
            {
            }
        }

        [CLSCompliant(false)]
        public void GetObjectData(ISerializationInfo info, StreamingContext ctx)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("waveLength", this.WaveLength);
            info.AddValue("color", this.Color);
        }

        public override bool Equals(object obj)
        {
            // Color is ignored: entries (1310, 255) and (1310, 0) are equal, so Contains and
            // IndexOf on the collection treat them as the same entry.
            return obj is TraceColor && Mathematics.DoubleCompare(this.WaveLength, (obj as TraceColor).WaveLength);
        }

        public override int GetHashCode()
        {
 	        // Equality compares wavelengths through Mathematics.DoubleCompare, so every item
 	        // shares one hash value and equal items always hash alike.
 	        return 0;
        }

        public object Clone()
        {
            return new TraceColor(this.WaveLength, this.Color);
        }
    }

    [Serializable]
    public class TraceColorCollection : Collection<TraceColor>, ICloneable, ISerializableInfo
    {
        public TraceColorCollection()
        {
        }

        /// <summary>
        /// Collection&lt;T&gt; wraps the given list without copying it, so changes made through
        /// either one are seen by both.
        /// </summary>
        public TraceColorCollection(IList<TraceColor> list) : base(list)
        {
        }

        #region Serialization + Clone
        [CLSCompliant(false)]
        protected TraceColorCollection(ISerializationInfo info, StreamingContext context) 
        {
            // Deserialisation attributs
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            try
            {
                // If "items" is missing or is not a TraceColor array, the as cast gives null, and
                // the foreach then throws into the catch.
                TraceColor[] items = info.GetValue("items", typeof(TraceColor[])) as TraceColor[];
                foreach (TraceColor value in items)
                {
                    // Adds to the wrapped list directly, bypassing Collection<T>.InsertItem.
                    this.Items.Add(value);
                }
            }
            catch (Exception)
            {
                // Any exception lands here, not just serialization ones. Items already added stay,
                // and one entry with a NaN wavelength and color 0 is appended. Example: a missing
                // "items" key yields a collection of exactly one such entry.
                this.Add(new TraceColor(Double.NaN, 0));
            }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new System.ArgumentNullException("info");
            }
            // Copied into an array so the stored shape matches the TraceColor[] the constructor
            // reads back.
            TraceColor[] items = new TraceColor[this.Count];
            this.CopyTo(items, 0);
            info.AddValue("items", items);
        }

        [SuppressMessage("Microsoft.Usage", "CA2214")]
        public virtual object Clone()
        {
            // Each entry is cloned into a new collection, so adding or removing entries in the
            // copy leaves the original untouched.
            TraceColorCollection clone = new TraceColorCollection();
            foreach (TraceColor color in this.Items)
            {
                clone.Add(color.Clone() as TraceColor);
            }
            return clone;
        }
        #endregion
    }
}
