/*
 * Ordered list of source manifests that serializes as a plain array, rebuilds itself after
 * deserialization, clones item by item, and offers lookup and sorting by wavelength.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Oltsx.Detection
{
    [Serializable]
    public class SourceManifestCollection : Collection<SourceManifest>, ICloneable, ISerializableInfo, System.Runtime.Serialization.IDeserializationCallback
    {
        // load items from serialization is not supported by collections
        private SourceManifest[] loadedItems = null;

        public SourceManifestCollection()
        {
        }

        public SourceManifestCollection(IList<SourceManifest> list) : base(list)
        {
        }

        [CLSCompliant(false)]
        protected SourceManifestCollection(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");

            // Items are held aside here and only added to the collection when OnDeserialization
            // runs.
            this.loadedItems = (SourceManifest[])info.GetValue("items", typeof(SourceManifest[]));
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            if (this.loadedItems != null)
            {
                foreach (SourceManifest img in this.loadedItems)
                {
                    this.Add(img);
                }
                // Cleared so a second callback does not add the same sources again.
                this.loadedItems = null;
            }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");

            SourceManifest[] items = new SourceManifest[this.Count];
            this.CopyTo(items, 0);
            info.AddValue("items", items);
        }

        public virtual object Clone()
        {
            // Each non-null item is cloned, so the copy can change its sources freely; null
            // entries are kept so positions match the original.
            SourceManifestCollection clone = new SourceManifestCollection();
            foreach (SourceManifest item in this.Items)
            {
                if (item != null)
                {
                    clone.Add((SourceManifest)item.Clone());
                }
                else
                {
                    clone.Add(item);
                }
            }
            return clone;
        }

        public SourceManifest FindByWavelength(double wavelength)
        {
            foreach (SourceManifest source in this)
            {
                // For example, 1310 nm and 1310.005 nm differ by 5e-12 m and match, while 1310.02
                // nm does not. The first match in list order is returned, or null when none is
                // close enough.
                if (Math.Abs(source.Wavelength - wavelength) < (1e-8 / 1e3))  // 10 pm difference
                {
                    return source;
                }
            }
            return null;
        }

		/// <summary>
        /// sorts the collection by wavelength
        /// </summary>
        public void SortByWavelength()
        {
            List<SourceManifest> tempList = new List<SourceManifest>(this);
            // List.Sort is not stable, so sources with equal wavelengths may change relative
            // order.
            tempList.Sort(delegate(SourceManifest obj1, SourceManifest obj2) { return obj1.Wavelength.CompareTo(obj2.Wavelength); });
            // Collection<T> has no sort of its own, so the sorted copy is written back by clearing
            // and re-adding.
            this.Clear();
            foreach (SourceManifest m in tempList)
            {
                this.Add(m);
            }
        }
    }
}
