using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ralsanex.Kernos;


namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Serializable class representing a fiber length/loss simplex using 3 cords acquisition.
    /// </summary>
    [Serializable]
    public class Pritalia930SimplexSideBySideThreeCords : Reference
    {
        #region private constants

        /// <summary>
        /// Written as the first byte of the packed stream and checked by FsReader on load; raise it
        /// whenever the packed layout changes.
        /// </summary>
        private const byte FieldsStreamVersion = 1;

        #endregion

        #region private fields
        
        /// <summary>
        /// Loop back check acquisition on cord TC1.
        /// </summary>
        TxRxCollection loopbackTc1Length = null;

        /// <summary>
        /// Loop back check acquisition on cord TC1.
        /// </summary>
        TxRxCollection loopbackTc1Loss = null;

        /// <summary>
        /// Loop back check acquisition on cords TC1 and TC2 connected.
        /// </summary>
        TxRxCollection loopbackTc1Tc2Length = null;

        /// <summary>
        /// Loop back check acquisition on cords TC1 and TC2 connected.
        /// </summary>
        TxRxCollection loopbackTc1Tc2Loss = null;

        /// <summary>
        /// Loop back check acquisition on cords TC1, TC3 and TC2 connected.
        /// </summary>
        TxRxCollection loopbackTc1Tc3Tc2Length = null;

        /// <summary>
        /// Loop back check acquisition on cords TC1, TC3 and TC2 connected.
        /// </summary>
        TxRxCollection loopbackTc1Tc3Tc2Loss = null;

        /// <summary>
        /// Loop Back check acquitition on cord Tc2
        /// </summary>
        TxRxCollection loopbackTc2 = null;

        /// <summary>
        /// Length reference acquisitions between units A and B.
        /// </summary>
        Acquisition referenceLength = null;

        /// <summary>
        /// Loss reference acquisitions between units A and B.
        /// </summary>
        Acquisition referenceLoss = null;

        /// <summary>
        /// Reference cord length.
        /// </summary>
        double userTc3Length = double.NaN;

        /// <summary>
        /// Results.
        /// </summary>
        SimplexSideBySideThreeCordsResultsCollection results = null;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Pritalia930SimplexSideBySideThreeCords" /> class.
        /// </summary>
        public Pritalia930SimplexSideBySideThreeCords() : base() { }

        /// <summary>
        /// Constructor used for deserialization.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The context.</param>
        [CLSCompliant(false)]
        protected Pritalia930SimplexSideBySideThreeCords(ISerializationInfo info, StreamingContext context) : base (info, context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // This block sits outside the try below, so a missing or malformed packed stream makes
            // the whole load fail instead of leaving defaults.
            using (FsReader reader = new FsReader((byte[])info.GetValue("fsSxThree", typeof(byte[])), FieldsStreamVersion, 1))
            {
                System.IO.BinaryReader br = reader.BinaryReader;

                // Fields must be read in the order GetObjectData wrote them: the length, then the
                // results.
                this.userTc3Length = br.ReadDouble();

                this.results = SimplexSideBySideThreeCordsResultsCollection.CreateFrom(br);
                
                reader.Align();
            }

            // A missing key stops the reads at that point; fields not yet read stay null and the
            // lazy getters recreate them as empty.
            try
            {
                this.loopbackTc1Length = (TxRxCollection)info.GetValue("loopbackTc1Length", typeof(TxRxCollection));

                this.loopbackTc1Loss = (TxRxCollection)info.GetValue("loopbackTc1Loss", typeof(TxRxCollection));

                this.loopbackTc1Tc2Length = (TxRxCollection)info.GetValue("loopbackTc1Tc2Length", typeof(TxRxCollection));

                this.loopbackTc1Tc2Loss = (TxRxCollection)info.GetValue("loopbackTc1Tc2Loss", typeof(TxRxCollection));

                this.loopbackTc1Tc3Tc2Length = (TxRxCollection)info.GetValue("loopbackTc1Tc3Tc2Length", typeof(TxRxCollection));

                this.loopbackTc1Tc3Tc2Loss = (TxRxCollection)info.GetValue("loopbackTc1Tc3Tc2Loss", typeof(TxRxCollection));

                this.loopbackTc2 = (TxRxCollection)info.GetValue("loopbackTc2", typeof(TxRxCollection));

                this.referenceLength = (Acquisition)info.GetValue("referenceLength", typeof(Acquisition));

                this.referenceLoss = (Acquisition)info.GetValue("referenceLoss", typeof(Acquisition));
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

            base.GetObjectData(info, context);

            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(ms))
                {
                    // The version byte comes first so the reader can check it before reading any
                    // fields.
                    bw.Write(FieldsStreamVersion);
                
                    bw.Write(this.userTc3Length);

                    SimplexSideBySideThreeCordsResultsCollection.WriteTo(this.results, bw);
                    
                    // The array is taken inside the writer's using block; Write on a BinaryWriter
                    // over a MemoryStream is unbuffered, so the bytes are already in the stream.
                    info.AddValue("fsSxThree", ms.ToArray());
                }
            }

            info.AddValue("loopbackTc1Length", this.loopbackTc1Length);

            info.AddValue("loopbackTc1Loss", this.loopbackTc1Loss);

            info.AddValue("loopbackTc1Tc2Length", this.loopbackTc1Tc2Length);

            info.AddValue("loopbackTc1Tc2Loss", this.loopbackTc1Tc2Loss);

            info.AddValue("loopbackTc1Tc3Tc2Length", this.loopbackTc1Tc3Tc2Length);

            info.AddValue("loopbackTc1Tc3Tc2Loss", this.loopbackTc1Tc3Tc2Loss);

            // Null fields are stored as null and come back as null, which the getters then replace
            // with empty collections.
            info.AddValue("loopbackTc2", loopbackTc2);

            info.AddValue("referenceLength", this.referenceLength);

            info.AddValue("referenceLoss", this.referenceLoss);
        }

        #endregion

        #region Reference Members

        /// <summary>
        /// The base call makes the shallow copy; each non-null member is then replaced with a copy
        /// so the clone does not share them with the original.
        /// </summary>
        protected override void CloneReferenceMembers()
        {
            base.CloneReferenceMembers();

            if (this.loopbackTc1Length != null)
            {
                this.loopbackTc1Length = (TxRxCollection)this.loopbackTc1Length.Clone();
            }

            if (this.loopbackTc1Loss != null)
            {
                this.loopbackTc1Loss = (TxRxCollection)this.loopbackTc1Loss.Clone();
            }

            if (this.loopbackTc1Tc2Length != null)
            {
                this.loopbackTc1Tc2Length = (TxRxCollection)this.loopbackTc1Tc2Length.Clone();
            }

            if (this.loopbackTc1Tc2Loss != null)
            {
                this.loopbackTc1Tc2Loss = (TxRxCollection)this.loopbackTc1Tc2Loss.Clone();
            }

            if (this.loopbackTc1Tc3Tc2Length != null)
            {
                this.loopbackTc1Tc3Tc2Length = (TxRxCollection)this.loopbackTc1Tc3Tc2Length.Clone();
            }

            if (this.loopbackTc1Tc3Tc2Loss != null)
            {
                this.loopbackTc1Tc3Tc2Loss = (TxRxCollection)this.loopbackTc1Tc3Tc2Loss.Clone();
            }

            if (this.loopbackTc2 != null)
            {
                this.loopbackTc2 = (TxRxCollection)this.loopbackTc2.Clone();
            }

            if (this.referenceLength != null)
            {
                this.referenceLength = (Acquisition)this.referenceLength.Clone();
            }

            if (this.referenceLoss != null)
            {
                this.referenceLoss = (Acquisition)this.referenceLoss.Clone();
            }

            if (this.results != null)
            {
                this.results = (SimplexSideBySideThreeCordsResultsCollection)this.results.Clone();
            }
        }

        /// <summary>
        /// Clears all acquitions.
        /// </summary>
        internal override void ClearAllAcquisitions()
        {
            // Results and UserTc3Length are kept; only the acquisitions are emptied.
            base.ClearAllAcquisitions();

            if (this.loopbackTc1Length != null)
            {
                this.loopbackTc1Length.Clear();
            }

            if (this.loopbackTc1Loss != null)
            {
                this.loopbackTc1Loss.Clear();
            }

            if (this.loopbackTc1Tc2Length != null)
            {
                this.loopbackTc1Tc2Length.Clear();
            }

            if (this.loopbackTc1Tc2Loss != null)
            {
                this.loopbackTc1Tc2Loss.Clear();
            }

            if (this.loopbackTc1Tc3Tc2Length != null)
            {
                this.loopbackTc1Tc3Tc2Length.Clear();
            }

            if (this.loopbackTc1Tc3Tc2Loss != null)
            {
                this.loopbackTc1Tc3Tc2Loss.Clear();
            }

            if (this.loopbackTc2 != null)
            {
                this.loopbackTc2.Clear();
            }

            if (this.referenceLength != null)
            {
                this.referenceLength.Clear();
            }

            if (this.referenceLoss != null)
            {
                this.referenceLoss.Clear();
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
            // The getters are used instead of the fields so that unset members appear as empty
            // rather than throwing; LoopbackTc2 and the loss reference are not included.
            return String.Format("LoopbackTc1Length:{0} LoopbackTc1Loss:{1} LoopbackTc1Tc2Length:{2} LoopbackTc1Tc2Loss:{3} Tc1Tc3Tc2Length:{4} Tc1Tc3Tc2Loss:{5} Reference:{6}",
                LoopbackTc1Length.DebugStatus, LoopbackTc1Loss.DebugStatus, LoopbackTc1Tc2Length.DebugStatus, LoopbackTc1Tc2Loss.DebugStatus, LoopbackTc1Tc3Tc2Length.DebugStatus, LoopbackTc1Tc3Tc2Loss.DebugStatus, ReferenceLength.AB.DebugStatus);
        }

        #endregion

        #region public properties

        /// <summary>
        /// Loop back check acquisition on cord TC1.
        /// </summary>
        public TxRxCollection LoopbackTc1Length
        {
            get
            {
                // Each getter creates an empty collection on first access, so reading never
                // returns null, even after a partial deserialization; the setters do accept null.
                if (this.loopbackTc1Length == null)
                {
                    this.loopbackTc1Length = new TxRxCollection();
                }

                return this.loopbackTc1Length;
            }
            set
            {
                this.loopbackTc1Length = value;
            }
        }

        /// <summary>
        /// Loop back check acquisition on cord TC1.
        /// </summary>
        public TxRxCollection LoopbackTc1Loss
        {
            get
            {
                if (this.loopbackTc1Loss == null)
                {
                    this.loopbackTc1Loss = new TxRxCollection();
                }

                return this.loopbackTc1Loss;
            }
            set
            {
                this.loopbackTc1Loss = value;
            }
        }

        /// <summary>
        /// Loop back check acquisition on cords TC1 and TC2 connected.
        /// </summary>
        public TxRxCollection LoopbackTc1Tc2Length
        {
            get
            {
                if (this.loopbackTc1Tc2Length == null)
                {
                    this.loopbackTc1Tc2Length = new TxRxCollection();
                }

                return this.loopbackTc1Tc2Length;
            }
            set
            {
                this.loopbackTc1Tc2Length = value;
            }
        }

        /// <summary>
        /// Loop back check acquisition on cords TC1 and TC2 connected.
        /// </summary>
        public TxRxCollection LoopbackTc1Tc2Loss
        {
            get
            {
                if (this.loopbackTc1Tc2Loss == null)
                {
                    this.loopbackTc1Tc2Loss = new TxRxCollection();
                }

                return this.loopbackTc1Tc2Loss;
            }
            set
            {
                this.loopbackTc1Tc2Loss = value;
            }
        }

        /// <summary>
        /// Loop back check acquisition on cords TC1, TC3 and TC2 connected.
        /// </summary>
        public TxRxCollection LoopbackTc1Tc3Tc2Length
        {
            get
            {
                if (this.loopbackTc1Tc3Tc2Length == null)
                {
                    this.loopbackTc1Tc3Tc2Length = new TxRxCollection();
                }

                return this.loopbackTc1Tc3Tc2Length;
            }
            set
            {
                this.loopbackTc1Tc3Tc2Length = value;
            }
        }

        /// <summary>
        /// Loop back check acquisition on cords TC1, TC3 and TC2 connected.
        /// </summary>
        public TxRxCollection LoopbackTc1Tc3Tc2Loss
        {
            get
            {
                if (this.loopbackTc1Tc3Tc2Loss == null)
                {
                    this.loopbackTc1Tc3Tc2Loss = new TxRxCollection();
                }

                return this.loopbackTc1Tc3Tc2Loss;
            }
            set
            {
                this.loopbackTc1Tc3Tc2Loss = value;
            }
        }

        /// <summary>
        /// Loop back  check on Tc2
        /// </summary>
        public TxRxCollection LoopbackTc2
        {
            get
            {
                if (this.loopbackTc2 == null)
                {
                    this.loopbackTc2 = new TxRxCollection();
                }

                return this.loopbackTc2;
            }
            set
            {
                this.loopbackTc2 = value;
            }
        }

        /// <summary>
        /// Length reference acquisitions between units A and B.
        /// </summary>
        public Acquisition ReferenceLength
        {
            get
            {
                if (this.referenceLength == null)
                {
                    this.referenceLength = new Acquisition();
                }

                return this.referenceLength;
            }
            set
            {
                this.referenceLength = value;
            }
        }

        /// <summary>
        /// Loss reference acquisitions between units A and B.
        /// </summary>
        public Acquisition ReferenceLoss
        {
            get
            {
                if (this.referenceLoss == null)
                {
                    this.referenceLoss = new Acquisition();
                }

                return this.referenceLoss;
            }
            set
            {
                this.referenceLoss = value;
            }
        }

        /// <summary>
        /// Results of the test for length and TL1 and TL2 loss.
        /// </summary>
        public SimplexSideBySideThreeCordsResultsCollection Results
        {
            get
            {
                if (this.results == null)
                {
                    this.results = new SimplexSideBySideThreeCordsResultsCollection();
                }

                return this.results;
            }
            set
            {
                this.results = value;
            }
        }

        /// <summary>
        /// Length of Tc3.
        /// </summary>
        [Unit(Kernos.Unit.m)]
        public double UserTc3Length
        {
            get
            {
                return this.userTc3Length;
            }
            set
            {
                this.userTc3Length = value;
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
                // Only the A-to-B loss reference decides completion; the length reference and the
                // B-to-A direction are not checked.
                return !ReferenceLoss.AB.IsEmpty;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has some skipped acquisitions.
        /// A reference test requires a loopback test. So if loopback is complete, reference is too.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if at least one of the loopback acquisition was skipped; otherwise, <c>false</c>.
        /// </value>
        public override bool IsAtLeastOneStepSkipped
        {
            get
            {
                // LoopbackTc2 is not checked, so skipping only that step does not count.
                if ((LoopbackTc1Length.IsSkipped) || (LoopbackTc1Loss.IsSkipped) ||
                    (LoopbackTc1Tc2Length.IsSkipped) || (LoopbackTc1Tc2Loss.IsSkipped) ||
                    (LoopbackTc1Tc3Tc2Length.IsSkipped) || (LoopbackTc1Tc3Tc2Loss.IsSkipped))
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
                // The key strings identify acquisitions to callers; the two TC1-TC3-TC2 keys begin
                // with a lower-case letter and must be matched exactly.
                List<KeyValuePair<string, TxRxCollection>> asAcq =
                    new List<KeyValuePair<string, TxRxCollection>>()
                        {
                            // loopback length and loss
                            new KeyValuePair<string, TxRxCollection>("LoopbackTc1Length", this.LoopbackTc1Length),
                            new KeyValuePair<string, TxRxCollection>("LoopbackTc1Loss", this.LoopbackTc1Loss),
                            new KeyValuePair<string, TxRxCollection>("LoopbackTc1Tc2Length", this.LoopbackTc1Tc2Length),
                            new KeyValuePair<string, TxRxCollection>("LoopbackTc1Tc2Loss", this.LoopbackTc1Tc2Loss),
                            new KeyValuePair<string, TxRxCollection>("loopbackTc1Tc3Tc2Length", this.LoopbackTc1Tc3Tc2Length),
                            new KeyValuePair<string, TxRxCollection>("loopbackTc1Tc3Tc2Loss", this.LoopbackTc1Tc3Tc2Loss),
                            new KeyValuePair<string, TxRxCollection>("LoopbackTc2", this.LoopbackTc2),

                            // reference length and loss
                            new KeyValuePair<string, TxRxCollection>("ReferenceLengthAB", this.ReferenceLength.AB),
                            new KeyValuePair<string, TxRxCollection>("ReferenceLengthBA",  this.ReferenceLength.BA),
                            new KeyValuePair<string, TxRxCollection>("ReferenceLossAB", this.ReferenceLoss.AB),
                            new KeyValuePair<string, TxRxCollection>("ReferenceLossBA",  this.ReferenceLoss.BA),
            };

                return asAcq.ToArray();
            }
        }
        #endregion
    }
}
