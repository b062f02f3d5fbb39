namespace Ralsanex.Olm
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Basic;
    using Ralsanex.Otdr.Value;

    /// <summary>
    /// Represents a <see cref="LinkResult"/> collection.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "OlmLinkResultCollection")]
    public class LinkResultCollection : Collection<LinkResult>, ICloneable, ISerializableInfo, IDeserializationCallback
    {
        /// <summary>
        /// Represents the recently loaded data.
        /// </summary>
        [NonSerialized]
        private LinkResult[] loadedItems;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkResultCollection"/> class.
        /// </summary>
        public LinkResultCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkResultCollection"/> class with the specified elements.
        /// </summary>
        /// <param name="list">The list of elements to include.</param>
        public LinkResultCollection(IList<LinkResult> list)
            : base(list)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkResultCollection"/> class from serialization data.
        /// </summary>
        /// <param name="info">A <see cref="ISerializationInfo"/> instance that contains the serialization data.</param>
        /// <param name="context">The streaming context.</param>
        [CLSCompliant(false)]
        protected LinkResultCollection(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }

            // Buffered until deserialization finishes; the callbacks append the items.
            this.loadedItems = (LinkResult[])info.GetValue("items", typeof(LinkResult[]));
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
            // Same flush as the [OnDeserialized] hook. The buffer is cleared, so a second run adds
            // nothing.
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
                foreach (LinkResult value in this.loadedItems)
                {
                    this.Add(value);
                }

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

            LinkResult[] items = new LinkResult[this.Count];
            this.CopyTo(items, 0);
            info.AddValue("items", items);
        }

        #endregion ISerializableInfo members

        /// <summary>
        /// Creates a deep copy of the <see cref="LinkResultCollection"/>.
        /// </summary>
        /// <returns>A deep copy of the <see cref="LinkResultCollection"/>.</returns>
        public virtual object Clone()
        {
            LinkResultCollection newResultCollection = new LinkResultCollection();
            foreach (LinkResult olmResult in this.Items)
            {
                if (olmResult != null)
                {
                    // Null results are copied as null, keeping the positions aligned with the
                    // source.
                    newResultCollection.Add((LinkResult)olmResult.Clone());
                }
                else
                {
                    newResultCollection.Add(olmResult);
                }
            }

            return newResultCollection;
        }

        /// <summary>
        /// Find an OlmResult at a given wavelength.
        /// </summary>
        /// <param name="wavelength">Wavelength to search.</param>
        /// <returns>OlmResult for wavelength, or null.</returns>
        /// <remarks>The method returns null if no OlmResult could not be found at the specified wavelength.</remarks>
        public LinkResult FindByWavelength([Ralsanex.Kernos.Unit(Unit.nm)] double wavelength)
        {
            return this.FindByWavelength(wavelength, false);
        }

        /// <summary>
        /// Find an OlmResult at a given wavelength.
        /// </summary>
        /// <param name="wavelength">Wavelength to search.</param>
        /// <param name="createIfNotFound">If <b>true</b> will create a new OlmResult if not found already.</param>
        /// <returns>OlmResult for wavelength.</returns>
        /// <remarks>
        /// <para>The method returns null if no OlmResult could not be found at the specified wavelength and <paramref name="createIfNotFound"/> is <b>false</b>.</para>
        /// </remarks>
        public LinkResult FindByWavelength([Ralsanex.Kernos.Unit(Unit.nm)] double wavelength, bool createIfNotFound)
        {
            foreach (LinkResult olmResult in this.Items)
            {
                // The tolerance of 1E-13 nm amounts to an exact match. For example, 1550 and
                // 1550.0000001 are different results. A null entry in the list throws here.
                if (Math.Abs(olmResult.Wavelength - wavelength) < 1E-13)
                {
                    return olmResult;
                }
            }

            if (createIfNotFound == true)
            {
                // The new result is appended to this collection, so a second call with the same
                // wavelength returns it.
                LinkResult olmResult = new LinkResult { Wavelength = wavelength };
                this.Add(olmResult);
                return olmResult;
            }

            return null;
        }

        #region Properties

        /// <summary>
        /// Gets the olm result with the maximum loss activity.
        /// </summary>
        /// <value>The olm result with the maximum loss activity.</value>
        public LinkResult WorstLoss
        {
            get
            {
                LinkResult olmResult = null;
                // Returns null for an empty collection. When values tie, the earliest result is
                // kept, because only a strictly greater value replaces it.
                if (this.Count > 0)
                {
                    olmResult = this[0];
                    // Comparisons are made through Loss, which combines each value with its
                    // accuracy.
                    Loss worstLossApprox = new Loss(olmResult.Loss, olmResult.LossAccuracy);

                    for (int resultIndex = 1; resultIndex < this.Count; resultIndex++)
                    {
                        var currentIte = this[resultIndex];
                        Loss currentLossApprox = new Loss(currentIte.Loss, currentIte.LossAccuracy);

                        if (currentLossApprox > worstLossApprox)
                        {
                            worstLossApprox = currentLossApprox;
                            olmResult = this[resultIndex];
                        }
                    }
                }

                return olmResult;
            }
        }

        /// <summary>
        /// Gets the olm result with the maximum orl activity.
        /// </summary>
        /// <value>The olm result with the maximum orl activity.</value>
        public LinkResult WorstOrl
        {
            get
            {
                LinkResult olmResult = null;
                if (this.Count > 0)
                {
                    olmResult = this[0];
                    // Same scheme as WorstLoss, using ORL values together with their accuracy.
                    Orl worstOrlApprox = new Orl(olmResult.Orl, olmResult.OrlAccuracy);

                    for (int resultIndex = 1; resultIndex < this.Count; resultIndex++)
                    {
                        var currentIte = this[resultIndex];
                        Ralsanex.Otdr.Value.Orl currentOrlApprox = new Orl(currentIte.Orl, currentIte.OrlAccuracy);

                        if (currentOrlApprox > worstOrlApprox)
                        {
                            worstOrlApprox = currentOrlApprox;
                            olmResult = this[resultIndex];
                        }
                    }
                }

                return olmResult;
            }
        }

        /// <summary>
        /// Gets the olm result with the maximum loss severity.
        /// </summary>
        /// <value>The olm result with the maximum loss severity.</value>
        public LinkResult WorstLossAdvisorRating
        {
            get
            {
                LinkResult olmResult = null;
                if (this.Count > 0)
                {
                    // A lower rating counts as more severe. Unspecified ratings are skipped unless
                    // the current pick is itself unspecified.
                    olmResult = this[0];

                    for (int ii = 1; ii < this.Count; ii++)
                    {
                        var currentIte = this[ii];
                        // The first unknown rating ends the scan and wins. If the current pick is
                        // already unknown, the pick is kept. Later entries are never examined.
                        if (OlmMeasurement.IsAdvisorRatingUnknown(currentIte.LossAdvisorRating))
                        {
                            if (OlmMeasurement.IsAdvisorRatingUnknown(olmResult.LossAdvisorRating))
                            {
                                break;
                            }

                            olmResult = currentIte;
                            break;
                        }
                        else if (!OlmMeasurement.IsAdvisorRatingUnspecified(currentIte.LossAdvisorRating))
                        {
                            if (OlmMeasurement.IsAdvisorRatingUnspecified(olmResult.LossAdvisorRating))
                            {
                                olmResult = currentIte;
                            }
                            else if (currentIte.LossAdvisorRating < olmResult.LossAdvisorRating)
                            {
                                olmResult = currentIte;
                            }
                        }
                    }
                }

                return olmResult;
            }
        }

        /// <summary>
        /// Gets the olm result with the maximum orl severity.
        /// </summary>
        /// <value>The olm result with the maximum orl severity.</value>
        public LinkResult WorstOrlAdvisorRating
        {
            get
            {
                LinkResult olmResult = null;
                if (this.Count > 0)
                {
                    olmResult = this[0];
                    // This Orl value is never used; the selection below depends only on the
                    // advisor ratings.
                    Orl worstOrlApprox = new Orl(olmResult.Orl, olmResult.OrlAccuracy);

                    for (int resultIndex = 1; resultIndex < this.Count; resultIndex++)
                    {
                        var currentIte = this[resultIndex];
                        // Same rules as WorstLossAdvisorRating: an unknown rating stops the scan,
                        // and a lower rating wins.
                        if (OlmMeasurement.IsAdvisorRatingUnknown(currentIte.OrlAdvisorRating))
                        {
                            if (OlmMeasurement.IsAdvisorRatingUnknown(olmResult.OrlAdvisorRating))
                            {
                                break;
                            }

                            olmResult = currentIte;
                            break;
                        }
                        else if (!OlmMeasurement.IsAdvisorRatingUnspecified(currentIte.OrlAdvisorRating))
                        {
                            if (OlmMeasurement.IsAdvisorRatingUnspecified(olmResult.OrlAdvisorRating))
                            {
                                olmResult = currentIte;
                            }
                            else if (currentIte.OrlAdvisorRating < olmResult.OrlAdvisorRating)
                            {
                                olmResult = currentIte;
                            }
                        }
                    }
                }

                return olmResult;
            }
        }

        #endregion Properties
    }
}
