/*
 * A list of thresholds that clones item by item and serializes as one array under the key Array.
 * Deserialization takes two steps: the serialization constructor only keeps the array, and
 * OnDeserialization, called once the object graph is complete, adds the stored items to the list
 * and drops the array.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Seda.AppModel
{
    public class SetupListOfThresholds : List<SetupThreshold>, ICloneable, ISerializableInfo, System.Runtime.Serialization.IDeserializationCallback
    {
        private SetupThreshold[] loadedItems;

        public SetupListOfThresholds()
        {
        }

        protected SetupListOfThresholds(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            loadedItems = (SetupThreshold[])info.GetValue("Array", typeof(SetupThreshold[]));
        }

        public object Clone()
        {
            SetupListOfThresholds clonedList = new SetupListOfThresholds();
            foreach (SetupThreshold item in this)
            {
                clonedList.Add((SetupThreshold)item.Clone());
            }
            return clonedList;
        }

        public void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            SetupThreshold[] items = new SetupThreshold[this.Count];
            this.CopyTo(items, 0);
            info.AddValue("Array", items);
        }

        /// <summary>
        /// Relies on the serialization constructor having filled loadedItems; the items are
        /// appended after any already in the list.
        /// </summary>
        public void OnDeserialization(object sender)
        {
            foreach (SetupThreshold item in loadedItems)
            {
                Add(item);
            }
            loadedItems = null;
        }
    }
}
