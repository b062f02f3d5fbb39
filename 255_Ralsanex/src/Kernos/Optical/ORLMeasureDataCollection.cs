using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Kernos.Optical
{
    /// <summary>
    /// Summary description for ORLMeasureDataCollection.
    /// </summary>
    public class ORLMeasureDataCollection 
        : Collection<ORLMeasureData>, System.ICloneable, ISerializableInfo, IDeserializationCallback
    {
        /// <summary>
        /// Holds the array read by the deserialization constructor until OnDeserialization moves it
        /// into the collection. It is null at every other time.
        /// </summary>
        private ORLMeasureData[] loadedItems;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="T:ORLMeasureDataCollection"/> class.
        /// </summary>
        public ORLMeasureDataCollection()
            :base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:ORLMeasureDataCollection"/> class that
        /// contains <paramref name="list"/>.
        /// </summary>
        /// <param name="list">A list of items.</param>
        public ORLMeasureDataCollection(IList<ORLMeasureData> list)
            : base(list)
        {
        }
        
        //<<NON MODIFIABLE>>
        /// <summary> 
        /// Prepares an instance for deserialization
        /// </summary>
        /// <param name="info">Serialization information</param>
        /// <param name="context">Streaming context</param>
        protected ORLMeasureDataCollection(ISerializationInfo info, 
                                          StreamingContext context)
        {
            if (info == null) throw new System.ArgumentNullException("info");
            
            // Items are only stored here. Adding them is deferred to OnDeserialization.
            loadedItems = (ORLMeasureData[]) info.GetValue( 
				"items" , typeof( ORLMeasureData[] ) );
            //<</NON MODIFIABLE>>
        }

        //<<NON MODIFIABLE>>
        /// <summary>
        /// Read external data : called on deserialization
        /// </summary>
        /// <param name="sender"> Deserialization sender </param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            // This is null after a public constructor or after a first call, so a repeated call
            // adds nothing twice.
            if (loadedItems != null)
            {
                // Add goes through InsertItem, so every registered insert listener fires for each
                // loaded item.
                foreach (ORLMeasureData item in loadedItems)
                    Add(item);

                loadedItems = null;
            }
        }

        /// <summary>
        /// Gets the object data.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        public virtual void GetObjectData(ISerializationInfo info,
                                           StreamingContext context)
        {
            if (info == null) throw new System.ArgumentNullException("info");
            // Copies the items into a plain array under the key "items", which is the key and type
            // the deserialization constructor reads back.
            ORLMeasureData[] items = new ORLMeasureData[Count];
            CopyTo(items, 0);
			info.AddValue("items",items);
        }


        //</<NON MODIFIABLE>>


        #region ICloneable Members

        /// <summary>
        /// Crée une copie de l'instance courante.
        /// </summary>
        /// <returns>Un nouvel objet
        /// qui est une copie de l'instance courante.
        /// </returns>
        public virtual object Clone()
        {
            // Items that implement ICloneable are copied. Others are shared by reference between
            // the original and the copy. Insert listeners are not copied, so the new collection
            // starts with none.
            ORLMeasureDataCollection copy = new ORLMeasureDataCollection();

            foreach (ORLMeasureData item in Items)
            {
                ICloneable cloneable = item as ICloneable;
                if (cloneable != null)
                    copy.Add((ORLMeasureData)(cloneable.Clone()));
                else
                    copy.Add(item);
            }
            
            return copy;
        }

        #endregion

        /// <summary>
        /// Determines whether this instance contains the specified ORLMeasureDatas
        /// based on the Waveglength.
        /// </summary>
        /// <param name="pmMeasureData">The pmMeasureData.</param>
        /// <returns>The index of the measure data with the same wavelength, or -1 if none</returns>
        public int Exists(ORLMeasureData pmMeasureData)
        {
            // Both wavelengths are rounded to 9 decimals, so values that differ only beyond that
            // count as equal. The first match wins.
            for (int index = 0; index < Items.Count; index++)
            {
                ORLMeasureData data = Items[index];
                if (Math.Round(data.Wavelength, 9) == Math.Round(pmMeasureData.Wavelength, 9))
                {
                    return index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Adds or replaces the specified pmMeasureData.
        /// </summary>
        /// <param name="pmMeasureData">The pmMeasureData.</param>
        public void AddOrReplace(ORLMeasureData pmMeasureData)
        {
            // The replacement is appended, so a replaced item moves to the end. Items.RemoveAt and
            // Items.Add bypass InsertItem, so insert listeners are not called here.
            int index = Exists(pmMeasureData);
            if (index >= 0)
            {
                Items.RemoveAt(index);
            }

            Items.Add(pmMeasureData);
        }

        /// <summary>
        /// Orders this instance.
        /// </summary>
        public void Sort()
        {
            // Sorts a copy and then rewrites Items directly, which bypasses InsertItem, so
            // listeners do not fire. Order is by each item's CompareTo, that is by wavelength.
            List<ORLMeasureData> newOrder = new List<ORLMeasureData>(Items);
            newOrder.Sort(delegate(ORLMeasureData x, ORLMeasureData y)
            {
                // A null item sorts before any non-null one. A non-null x against a null y gives 1
                // through CompareTo.
                if (x == null)
                    return y == null ? 0 : -1;
                return x.CompareTo(y);
            });

            Items.Clear();

            foreach (ORLMeasureData data in newOrder)
            {
                Items.Add(data);
            }
        }

        /// <summary>
        /// Finds the ORLMeasureData by wavelength.
        /// </summary>
        /// <param name="wavelength">The wavelength.</param>
        public ORLMeasureData FindByWavelength(double wavelength)
        {
            // Uses exact equality, unlike Exists. Stored wavelengths are rounded to 9 decimals, so
            // a caller's unrounded value may find nothing. Returns null when there is no match.
            foreach (ORLMeasureData data in Items)
                if (wavelength == data.Wavelength)
                    return data;
            return null;
        }

        /// <summary>
        /// Adds the insert listener.
        /// </summary>
        /// <param name="pListener">The p listener.</param>
        public void AddInsertListener(MeasureDataListener pListener)
        {
            // Listeners are only ever added, never removed, and are kept for the collection's
            // lifetime.
            listeners.Add(pListener);
        }

        private List<MeasureDataListener> listeners =
            new List<MeasureDataListener>();

        /// <param name="pMeasureData"></param>
        /// <param name="pIndex"></param>
        public delegate void MeasureDataListener(ORLMeasureData pMeasureData, int pIndex);

        /// <summary>
        /// Inserts an element into the <see cref="ObservableCollection{T}"/> at the specified index.
        /// </summary>
        /// <param name="item">The object to insert.</param><param name="index">The zero-based index at which <paramref name="item"/> should be inserted.</param><exception cref="T:System.ArgumentOutOfRangeException">
        ///                     <paramref name="index"/> is less than zero
        ///                     -or-
        ///                     <paramref name="index"/> is greater than <see cref="P:System.Collections.ObjectModel.Collection`1.Count"/>.
        ///                 </exception>
        protected override void InsertItem(int index, ORLMeasureData item)
        {
            // Listeners run after the insert and receive the index the item now occupies.
            base.InsertItem(index, item);
            foreach (MeasureDataListener listener in listeners)
                listener(item, index);
        }
    }
}
