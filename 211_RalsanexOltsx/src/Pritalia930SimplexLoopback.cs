using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ralsanex.Kernos;


namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Serializable class representing a fiber length/loss simplex loopback acquisition.
    /// </summary>
    [Serializable]
    public class Pritalia930SimplexLoopback : Reference
    {
        #region private fields

        /// <summary>
        /// Length and loss fields for unit A.
        /// </summary>
        SimplexLoopbackOneSide unitA = null;

        /// <summary>
        /// Length and loss fields for unit B.
        /// </summary>
        SimplexLoopbackOneSide unitB = null;

        /// <summary>
        /// Results.
        /// </summary>
        SimplexLoopbackResultsCollection results = null;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Pritalia930SimplexLoopback" /> class.
        /// </summary>
        public Pritalia930SimplexLoopback() : base()
        {
            // All three members are created here so the getters return non-null on a fresh
            // instance; IsCompleted and Acquisitions use them without null checks.
            this.unitA = new SimplexLoopbackOneSide();
            this.unitB = new SimplexLoopbackOneSide();
            this.results = new SimplexLoopbackResultsCollection();
        }

        /// <summary>
        /// Constructor used for deserialization.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The context.</param>
        [CLSCompliant(false)]
        protected Pritalia930SimplexLoopback(ISerializationInfo info, StreamingContext context) : base (info, context)
        {
            // This check runs after the base constructor, which has already been given info.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Keys that are missing in an older stream stop the reads at the first missing key;
            // members not yet read keep the null from their declaration, so later getters can
            // return null after such a load.
            try
            {
                this.unitA = (SimplexLoopbackOneSide)info.GetValue("unitA", typeof(SimplexLoopbackOneSide));

                this.unitB = (SimplexLoopbackOneSide)info.GetValue("unitB", typeof(SimplexLoopbackOneSide));

                this.results = (SimplexLoopbackResultsCollection)info.GetValue("results", typeof(SimplexLoopbackResultsCollection));
            }
            catch (SerializationException)
            {
            }
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        ///  Sets the <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with information needed to serialize the target object.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // The base data is written first; the key names below must match the ones the
            // deserialization constructor reads.
            base.GetObjectData(info, context);

            info.AddValue("unitA", unitA);
            info.AddValue("unitB", unitB);
            info.AddValue("results", results);
        }

        #endregion

        #region Reference Members

        // clones
        protected override void CloneReferenceMembers()
        {
            // The base call is expected to make the shallow copy; these steps then replace the
            // shared members with copies so the clone does not alias the original's acquisitions.
            base.CloneReferenceMembers();

            if (this.unitA != null)
            {
                this.unitA = (SimplexLoopbackOneSide)this.unitA.Clone();
            }

            if (this.unitB != null)
            {
                this.unitB = (SimplexLoopbackOneSide)this.unitB.Clone();
            }

            if (this.results != null)
            {
                this.results = (SimplexLoopbackResultsCollection)this.results.Clone();
            }
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return base.ToString();
        }

        #endregion

        #region public properties

        /// <summary>
        /// Unit A length and loss acquisitions.
        /// </summary>
        public SimplexLoopbackOneSide UnitA
        {
            get
            {
                return this.unitA;
            }
            set
            {
                // This tests the incoming value, so a null value is rejected.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this.unitA = value;
            }
        }

        /// <summary>
        /// Unit B length and loss acquisitions.
        /// </summary>
        public SimplexLoopbackOneSide UnitB
        {
            get
            {
                return this.unitB;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this.unitB = value;
            }
        }


        /// <summary>
        /// Results.
        /// </summary>
        public SimplexLoopbackResultsCollection Results
        {
            get
            {
                return this.results;
            }
            set
            {
                // Unlike UnitA and UnitB, this setter tests the incoming value and rejects null.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                this.results = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has known length and loss.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance has length and loss set; otherwise, <c>false</c>.
        /// </value>
        public override bool IsCompleted
        {
            get
            {
                // Only unit A's TC1-TC2 pair is checked; either its length or its loss being
                // non-empty is enough, and unit B is ignored.
                if ((!this.UnitA.Tc1Tc2Length.IsEmpty) ||
                   (!this.UnitA.Tc1Tc2Loss.IsEmpty))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Returns all acquitions.
        /// </summary>
        public override KeyValuePair<string, TxRxCollection>[] Acquisitions
        {
            get
            {
                // The key strings identify acquisitions to callers; renaming one changes which
                // entry they find.
                List<KeyValuePair<string, TxRxCollection>> asAcq =
                    new List<KeyValuePair<string, TxRxCollection>>()
                        {
                            // reference length and loss
                            new KeyValuePair<string, TxRxCollection>("UnitATc1Loss", this.UnitA.Tc1Loss),
                            new KeyValuePair<string, TxRxCollection>("UnitATc1Length", this.UnitA.Tc1Length),
                            new KeyValuePair<string, TxRxCollection>("UnitATc1Tc2Loss", this.UnitA.Tc1Tc2Loss),
                            new KeyValuePair<string, TxRxCollection>("UnitATc1Tc2Length", this.UnitA.Tc1Tc2Length),
                            new KeyValuePair<string, TxRxCollection>("UnitBTc1Loss", this.UnitB.Tc1Loss),
                            new KeyValuePair<string, TxRxCollection>("UnitBTc1Length", this.UnitB.Tc1Length),
                            new KeyValuePair<string, TxRxCollection>("UnitBTc1Tc2Loss", this.UnitB.Tc1Tc2Loss),
                            new KeyValuePair<string, TxRxCollection>("UnitBTc1Tc2Length", this.UnitB.Tc1Tc2Length),
                        };

                return asAcq.ToArray();
            }
        }

        #endregion

        #region internal methods

        /// <summary>
        /// Clears all acquitions.
        /// </summary>
        internal override void ClearAllAcquisitions()
        {
            // The results collection is not cleared here, only the per-unit acquisitions.
            base.ClearAllAcquisitions();

            if (this.unitA != null)
            {
                this.unitA.ClearAllAcquisitions();

            }

            if (this.unitB != null)
            {
                this.unitB.ClearAllAcquisitions();

            }
        }

        #endregion
    }
}
