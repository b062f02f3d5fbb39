using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr
{
	/// <summary>
	/// A collection of <see cref="TlaCalibrationPulsed"/> that can be cloned
	/// </summary>
    [Serializable]
    [CollectionDataContract(Name = "OtdrTlaCalibrationPulsedCollection")]
    public class TlaCalibrationPulsedCollection : Collection<TlaCalibrationPulsed>, ICloneable, ISerializableInfo, IDeserializationCallback
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TlaCalibrationPulsedCollection"/> class.
        /// </summary>
        public TlaCalibrationPulsedCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TlaCalibrationPulsedCollection"/> class.
        /// </summary>
        /// <param name="list">The list whose elements are copied to the new collection.</param>
        public TlaCalibrationPulsedCollection(IList<TlaCalibrationPulsed> list)
            : base(list)
        {
        }


        /// <summary>
        /// Items read by the serialization constructor are held here until OnDeserialized adds
        /// them. Unlike the other collections, this field has no NonSerialized attribute.
        /// </summary>
        TlaCalibrationPulsed[] loadedItems;


        #region DCC Support (Client - Wireless)

        /// <summary>
        /// Initializes a new instance of the <see cref="TlaCalibrationPulsedCollection"/> class.
        /// </summary>
        [CLSCompliant(false)]
        protected TlaCalibrationPulsedCollection(ISerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");

            loadedItems = (TlaCalibrationPulsed[])info.GetValue("items", typeof(TlaCalibrationPulsed[]));
        }

        #endregion


        #region Serialization Support

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            OnDeserialized(new StreamingContext());
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        [OnDeserialized]
        internal void OnDeserialized(StreamingContext context)
        {
            if (loadedItems != null)
            {
                foreach (TlaCalibrationPulsed item in loadedItems)
                {
                    Add(item);
                }
                // Clearing the buffer keeps a second deserialization callback from adding the
                // calibrations twice.
                loadedItems = null;
            }
        }


        #region DCC Support (Client)

        /// <summary>
        /// Populates the specified <paramref name="info"/> with the data needed to serialize the target object.
        /// </summary>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");

            // The items are copied into a plain array so the serialized form does not depend on
            // the collection type.
            TlaCalibrationPulsed[] tlas = new TlaCalibrationPulsed[this.Count];
            CopyTo(tlas, 0);

            info.AddValue("items", tlas);
        }

        #endregion

        #endregion


        #region ICloneable Members

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        public virtual object Clone()
        {
            TlaCalibrationPulsedCollection clone = new TlaCalibrationPulsedCollection();
            foreach (TlaCalibrationPulsed tla in Items)
            {
                // Null entries are copied as null so the clone has the same count and positions as
                // the source.
                if (tla != null)
                {
                    clone.Add((TlaCalibrationPulsed)tla.Clone());
                }
                else
                {
                    clone.Add(tla);
                }
            }
            return clone;
        }

        #endregion
	}
}
