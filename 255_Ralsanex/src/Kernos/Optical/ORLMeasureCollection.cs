using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Kernos.Optical
{
    /// <summary>
    /// Summary description for ORLMeasureCollection.
    /// </summary>
    public class ORLMeasureCollection 
        : Collection<ORLMeasure>, System.ICloneable, ISerializableInfo, IDeserializationCallback
    {
        /// <summary>
        /// Holds the array read by the deserialization constructor until OnDeserialization adds it
        /// to the collection. It is null at every other time.
        /// </summary>
        private ORLMeasure[] loadedItems;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="T:ORLMeasureCollection"/> class.
        /// </summary>
        public ORLMeasureCollection()
            :base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:ORLMeasureCollection"/> class that
        /// contains <paramref name="list"/>.
        /// </summary>
        /// <param name="list">A list of items.</param>
        public ORLMeasureCollection(IList<ORLMeasure> list)
            : base(list)
        {
        }
        
        //<<NON MODIFIABLE>>
        /// <summary> 
        /// Prepares an instance for deserialization
        /// </summary>
        /// <param name="info">Serialization information</param>
        /// <param name="context">Streaming context</param>
        protected ORLMeasureCollection(ISerializationInfo info, 
                                          StreamingContext context)
        {
            if (info == null) throw new System.ArgumentNullException("info");
            
            // Items are only stored here. Adding them is deferred to OnDeserialization.
            loadedItems = (ORLMeasure[]) info.GetValue( 
				"items" , typeof( ORLMeasure[] ) );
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
                foreach (ORLMeasure item in loadedItems)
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
            // Stored as a plain array under "items", which matches what the deserialization
            // constructor reads.
            ORLMeasure[] items = new ORLMeasure[Count];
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
            // Items that implement ICloneable are copied. Others are shared between the original
            // and the copy.
            ORLMeasureCollection copy = new ORLMeasureCollection();

            foreach (ORLMeasure item in Items)
            {
                ICloneable cloneable = item as ICloneable;
                if (cloneable != null)
                    copy.Add((ORLMeasure)(cloneable.Clone()));
                else
                    copy.Add(item);
            }
            
            return copy;
        }

        #endregion

        /// <summary>
        /// Orders this instance.
        /// </summary>
        public void Sort()
        {
            List<ORLMeasure> newOrder = new List<ORLMeasure>(Items);
            // Uses the default comparer for ORLMeasure, then rewrites Items directly.
            newOrder.Sort();

            Items.Clear();

            foreach (ORLMeasure data in newOrder)
            {
                Items.Add(data);
            }
        }

        /// <summary>
        /// Finds the ORLMeasure by index.
        /// </summary>
        /// <param name="index">The index.</param>
        public ORLMeasure FindByIndex(int index)
        {
            // Returns the first measure with that Index, or null. Index values are not kept
            // unique, so later duplicates are never returned.
            foreach (ORLMeasure data in Items)
                if (index == data.Index)
                    return data;
            return null;
        }
    }
}
