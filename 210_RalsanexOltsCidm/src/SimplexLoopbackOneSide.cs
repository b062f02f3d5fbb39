/*
 * Holds one unit's side of a simplex loopback: a serial number, four Tx/Rx collections of lengths
 * and losses, a reference power and a results collection, and converts them to and from the Oltsx
 * exchange type. The Oltsx constructors fill each property through the converter helpers, and
 * ToOltsx runs the reverse converters over the same properties, so a member added here needs
 * handling in both directions and in CloneReferenceMembers. The collection getters create an empty
 * collection when their field is null, so reads and ToOltsx never hand on null. Clone copies the
 * object memberwise, then gives the copy its own clones of the non-null collections, so the two
 * objects share none.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Oltsx;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Configuration and results of a side A or side B of a simplex loopback link.
    /// </summary>
    [Serializable]
    public class SimplexLoopbackOneSide:ICloneable
    {
        #region constructors
        /// <summary>
        /// Initialize a new SimplexLoopbackOneSide.
        /// </summary>
        public SimplexLoopbackOneSide()
        {
        }

        /// <summary>
        /// Initialize a new SimplexLoopbackOneSide using an OLTSX result.
        /// </summary>
        public SimplexLoopbackOneSide(Oltsx.SimplexLoopbackOneSide oltsxReference)
        {
            // Going through the SerialNumber setter means a null or empty serial number from the
            // source is stored as String.Empty.
            this.SerialNumber = oltsxReference.SerialNumber;
            this.Tc1Length = Olts.OltsToJsonConverter.ConvertOltsxTxRxCollection(oltsxReference.Tc1Length);
            this.Tc1Loss = Olts.OltsToJsonConverter.ConvertOltsxTxRxCollection(oltsxReference.Tc1Loss);
            this.Tc1Tc2Length = Olts.OltsToJsonConverter.ConvertOltsxTxRxCollection(oltsxReference.Tc1Tc2Length);
            this.Tc1Tc2Loss = Olts.OltsToJsonConverter.ConvertOltsxTxRxCollection(oltsxReference.Tc1Tc2Loss);
            this.Tc1Power = oltsxReference.Tc1Power;
            this.Tc1Results = new ResultsCollection(oltsxReference.Tc1Results);
        }

        /// <summary>
        /// Initialize a new SimplexLoopbackOneSide using an OLTSX result.
        /// </summary>
        public SimplexLoopbackOneSide(Oltsx.SimplexLoopbackOneSide oltsxReference, Double waveLength)
        {
            this.SerialNumber = oltsxReference.SerialNumber;
            // Same steps as the first constructor, except that the wavelength is passed to each
            // Tx/Rx conversion; Tc1Power and Tc1Results are copied the same way in both overloads.
            this.Tc1Length = Olts.OltsToJsonConverter.ConvertOltsxTxRxCollection(oltsxReference.Tc1Length,waveLength);
            this.Tc1Loss = Olts.OltsToJsonConverter.ConvertOltsxTxRxCollection(oltsxReference.Tc1Loss,waveLength);
            this.Tc1Tc2Length = Olts.OltsToJsonConverter.ConvertOltsxTxRxCollection(oltsxReference.Tc1Tc2Length, waveLength);
            this.Tc1Tc2Loss = Olts.OltsToJsonConverter.ConvertOltsxTxRxCollection(oltsxReference.Tc1Tc2Loss, waveLength);
            this.Tc1Power = oltsxReference.Tc1Power;
            this.Tc1Results = new ResultsCollection(oltsxReference.Tc1Results);
        }
        #endregion

        #region ICloneable Membres

        /// <summary>
        /// Clone this SimplexLoopbackOneSide.
        /// </summary>
        public virtual object Clone()
        {
            // MemberwiseClone copies the value fields (Tc1Power, the serial number string) and
            // leaves the copy pointing at this object's collections until the next call replaces
            // them.
            SimplexLoopbackOneSide result=(SimplexLoopbackOneSide)this.MemberwiseClone();

            // This runs on the copy, so inside CloneReferenceMembers "this" is the new object and
            // the original keeps its own collections.
            result.CloneReferenceMembers();
            return result;
        }

        /// <summary>
        /// Clone the object members that are not value objects.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            // Reads the fields rather than the properties, so a null collection stays null in the
            // clone instead of being created by the lazy getter; it appears empty only when first
            // read.
            if (this.tc1Length != null)
                this.tc1Length = (TxRxCollection)this.tc1Length.Clone();
            
            if (this.tc1Loss != null)
                this.tc1Loss = (TxRxCollection)this.tc1Loss.Clone();
            
            if (this.tc1Tc2Length != null)
                this.tc1Tc2Length = (TxRxCollection)this.tc1Tc2Length.Clone();
            
            if (this.tc1Tc2Loss != null)
                this.tc1Tc2Loss = (TxRxCollection)this.tc1Tc2Loss.Clone();
            
            if (this.tc1Results != null)
                this.tc1Results = (ResultsCollection)this.tc1Results.Clone();
        }
        #endregion

        #region Datamembers
        /// <summary>
        /// Tx Rx length results.
        /// </summary>
        [DataMember(IsRequired = false)]
        public TxRxCollection Tc1Length
        {
            set { tc1Length = value; }
            get
            {
                // Lazy creation means a caller can add to Tc1Length right after construction or
                // after assigning null, with no null check; the getter changes the object's state
                // on first read.
                if (tc1Length == null)
                    tc1Length = new TxRxCollection();

                return tc1Length;
            }
        }
        private TxRxCollection tc1Length;

        /// <summary>
        /// Tx Rx loss results.
        /// </summary>
        [DataMember(IsRequired = false)]
        public TxRxCollection Tc1Loss
        {
            set { tc1Loss = value; }
            get
            {
                if (tc1Loss == null)
                    tc1Loss = new TxRxCollection();

                return tc1Loss;
            }
        }
        private TxRxCollection tc1Loss;

        /// <summary>
        /// Between connectors Tx Rx length results.
        /// </summary>
        [DataMember(IsRequired = false)]
        public TxRxCollection Tc1Tc2Length
        {
            set { tc1Tc2Length = value; }
            get
            {
                if (tc1Tc2Length == null)
                    tc1Tc2Length = new TxRxCollection();

                return tc1Tc2Length;
            }
        }
        private TxRxCollection tc1Tc2Length;

        /// <summary>
        /// Between connectors Tx Rx loss results.
        /// </summary>
        [DataMember(IsRequired = false)]
        public TxRxCollection Tc1Tc2Loss
        {
            set { tc1Tc2Loss = value; }
            get
            {
                if (tc1Tc2Loss == null)
                    tc1Tc2Loss = new TxRxCollection();

                return tc1Tc2Loss;
            }
        }
        private TxRxCollection tc1Tc2Loss;

        /// <summary>
        /// Gets/Sets losses and lengths
        /// </summary>
        [DataMember(IsRequired = false)]
        public ResultsCollection Tc1Results
        {
            set { tc1Results = value; }
            get
            {
                if (tc1Results == null)
                    tc1Results = new ResultsCollection();

                return tc1Results;
            }
        }
        private ResultsCollection tc1Results;

        /// <summary>
        /// Reference power at wavelength
        /// </summary>
        [Unit(Unit.W)]
        [DataMember(IsRequired = false)]
        public double Tc1Power
        {
            get
            {
                return this.tc1Power;
            }

            set
            {
                this.tc1Power = value;
            }
        }
        /// <summary>
        /// NaN marks a power that was never set; 0 W would be a real reading.
        /// </summary>
        private double tc1Power = Double.NaN;

        /// <summary>
        /// Serial number
        /// </summary>
        [DataMember(IsRequired = false)]
        public string SerialNumber
        {
            get
            {
                return this.serialNumber;
            }

            set
            {
                // Null and empty both become String.Empty, so SerialNumber never returns null; for
                // example, assigning null and reading back gives "".
                this.serialNumber = String.IsNullOrEmpty(value) ? String.Empty : value;
            }
        }
        private string serialNumber = String.Empty;
        #endregion

        #region Methods
        /// <summary>
        /// Convert the simplex loopback side to OLTSX
        /// </summary>
        /// <returns></returns>
        public Oltsx.SimplexLoopbackOneSide ToOltsx()
        {
            // Each collection is read through its property, so a null field is first replaced by
            // an empty collection on this object and then converted, and the Oltsx side always
            // gets a collection.
            Oltsx.SimplexLoopbackOneSide result = new Oltsx.SimplexLoopbackOneSide
            {
                SerialNumber=this.SerialNumber,
                Tc1Length=Olts.JsonToOltsConverter.ConvertCidmTxRxCollection(this.Tc1Length),
                Tc1Loss=Olts.JsonToOltsConverter.ConvertCidmTxRxCollection(this.Tc1Loss),
                Tc1Tc2Length=Olts.JsonToOltsConverter.ConvertCidmTxRxCollection(this.Tc1Tc2Length),
                Tc1Tc2Loss=Olts.JsonToOltsConverter.ConvertCidmTxRxCollection(this.Tc1Tc2Loss),
                Tc1Power=this.Tc1Power,
                Tc1Results = new Oltsx.ResultsCollection(this.Tc1Results.ToOltsx()),
            };
            // The result holds newly converted collections; for Tc1Results, the output of ToOltsx
            // is wrapped in a new Oltsx.ResultsCollection.
            return result;
        }
        #endregion
}
}
