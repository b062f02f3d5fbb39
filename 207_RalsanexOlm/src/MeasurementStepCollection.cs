namespace Ralsanex.Olm
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Basic;
    using Ralsanex.Otdr;

    /// <summary>
    /// Represents a <see cref="MeasurementStep"/> collection.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "OlmMeasurementStepCollection")]
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
    public class MeasurementStepCollection : Collection<MeasurementStep>, ICloneable, ISerializableInfo, IDeserializationCallback
    {
        /// <summary>
        /// Represents the recently loaded data.
        /// </summary>
        [NonSerialized]
        private MeasurementStep[] loadedItems;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MeasurementStepCollection"/> class.
        /// </summary>
        public MeasurementStepCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MeasurementStepCollection"/> class with the specified elements.
        /// </summary>
        /// <param name="list">The list of elements to include.</param>
        public MeasurementStepCollection(IList<MeasurementStep> list)
            : base(list)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MeasurementStepCollection"/> class from serialization data.
        /// </summary>
        /// <param name="info">A <see cref="ISerializationInfo"/> instance that contains the serialization data.</param>
        /// <param name="context">The streaming context.</param>
        [CLSCompliant(false)]
        protected MeasurementStepCollection(ISerializationInfo info, StreamingContext context)
        {
            // Items are buffered until the whole graph is deserialized; the deserialization
            // callbacks append them.
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }

            this.loadedItems = (MeasurementStep[])info.GetValue("items", typeof(MeasurementStep[]));
        }

        #endregion Constructors

        #region IDeserializationCallback

        /// <summary>
        /// Runs when the entire object graph has been deserialized.
        /// </summary>
        /// <param name="sender">The object that initiated the callback. The functionality for this parameter is not currently implemented.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            // Shares the flush with the [OnDeserialized] hook. Because the flush clears the
            // buffer, a second call adds nothing.
            this.OnDeserialized(default(StreamingContext));
        }

        /// <summary>
        /// Occurs after the item is deserialized.
        /// </summary>
        /// <param name="context">The streaming context.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [OnDeserialized]
        internal void OnDeserialized(StreamingContext context)
        {
            if (this.loadedItems != null)
            {
                foreach (MeasurementStep value in this.loadedItems)
                {
                    this.Add(value);
                }

                // Clearing the buffer is what keeps a repeated callback from adding the steps
                // twice.
                this.loadedItems = null;
            }
        }

        #endregion IDeserializationCallback

        #region ISerializableInfo members

        /// <summary>
        /// Gets serialization data for the item.
        /// </summary>
        /// <param name="info">A <see cref="ISerializationInfo"/> instance to which to add the serialization data.</param>
        /// <param name="context">The streaming context.</param>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }

            MeasurementStep[] items = new MeasurementStep[this.Count];
            this.CopyTo(items, 0);
            info.AddValue("items", items);
        }

        #endregion ISerializableInfo members

        /// <summary>
        /// Creates a deep copy of the <see cref="MeasurementStepCollection"/>.
        /// </summary>
        /// <returns>A deep copy of the <see cref="MeasurementStepCollection"/>.</returns>
        public virtual object Clone()
        {
            MeasurementStepCollection newMeasurementStepCollection = new MeasurementStepCollection();
            foreach (MeasurementStep measureStep in this.Items)
            {
                if (measureStep != null)
                {
                    // Null steps are kept as null, so indices match the source.
                    newMeasurementStepCollection.Add((MeasurementStep)measureStep.Clone());
                }
                else
                {
                    newMeasurementStepCollection.Add(measureStep);
                }
            }

            return newMeasurementStepCollection;
        }

        /// <summary>
        /// <para>Determines if raw data is available in the JaviElement.</para>
        /// <para>Raw data for multiple acquisitions is the raw data without internal and offset contributions</para>
        /// <para>Raw data is available by design for up to 5 acquisitions.</para>
        /// </summary>
        /// <returns><b>true</b> if raw data is available in the JaviElement; otherwise <b>false</b></returns>
        public bool IsRawDataAvailable()
        {
            // Only SummedSamples is checked. A step that holds only offset, internal or additional
            // samples counts as having no raw data.
            bool found = false;
            foreach (MeasurementStep step in this)
            {
                // A null step here throws, even though Clone accepts null entries.
                foreach (AcquisitionData item in step.AcquisitionDatas)
                {
                    if (item.SummedSamples != null)
                    {
                        found = true;
                        break;
                    }
                }

                if (found)
                {
                    break;
                }
            }

            return found;
        }

        /// <summary>
        /// Clears all raw data members.
        /// </summary>
        public void ClearRawData()
        {
            foreach (MeasurementStep step in this)
            {
                foreach (AcquisitionData item in step.AcquisitionDatas)
                {
                    // All five sample arrays are nulled together, so IsRawDataAvailable returns
                    // false afterwards.
                    item.SummedSamples = null;
                    item.SummedOffsetSamples = null;
                    item.SummedInternalSamples = null;
                    item.RawSummedSamples = null;
                    item.SummedAdditionalSamples = null;
                }
            }
        }
    }
}
