/*
 * Holds the acquisitions and computed results of a three-cord side-by-side simplex reference, and
 * carries them through serialization, cloning and clearing on behalf of the Reference base class.
 * Seven TxRxCollection fields and two Acquisition fields are stored as separate named
 * serialization entries. The user-entered Tc3 length and the results collection are packed into
 * one versioned binary blob under "fsSxThree". Each collection, acquisition and the results
 * collection is created lazily by its property getter, so code that reads through the properties
 * never gets null even though the fields may stay null until first use. Completion, skipped-step
 * state and the Acquisitions list are derived on demand from those same properties rather than
 * stored.
 */
using System;
using System.Runtime.Serialization;

using Ralsanex.EepromSections;
using Ralsanex.Kernos;
using Ralsanex.Platform.Definitions;
using Ralsanex.Instruments;

namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Extends Reference by overriding its serialization, member cloning, clearing and status
    /// members, and adds a static flag that is shared by every instance.
    /// </summary>
    [Serializable]
    public class SimplexSideBySideThreeCords : Reference
    {
        /// <summary>
        /// Static, so one value is shared by every instance of the class. GetObjectData never
        /// writes it, so deserializing an object neither saves nor restores it, and it keeps
        /// whatever the process last set.
        /// </summary>
        static bool isRemoteOrlLoopback;

        #region Serialization Data

        /// <summary>
        /// Version byte written at the start of the "fsSxThree" blob and passed to FsReader on
        /// load. The blob layout after it is userTc3Length followed by the results collection, and
        /// the writer and the reader use that same order.
        /// </summary>
        const byte FieldsStreamVersion = 0x01;

        #endregion Serialization Data

        #region Data

        /// <summary>
        /// Raw acquisitions, one collection per measurement step. Each may be null until its
        /// property getter creates an empty collection.
        /// </summary>
        TxRxCollection loopbackTc1Length,
                       loopbackTc1Loss,
                       loopbackTc1Tc2Length,
                       loopbackTc1Tc2Loss,
                       loopbackTc1Tc3Tc2Length,
                       loopbackTc1Tc3Tc2Loss,
                       loopbackTc2;
        /// <summary>
        /// Reference acquisitions, each exposing an AB and a BA direction collection.
        /// </summary>
        Acquisition referenceLength, referenceLoss;

        /// <summary>
        /// Per-wavelength results, serialized inside the binary blob rather than as a named entry.
        /// </summary>
        SimplexSideBySideThreeCordsResultsCollection results;

        /// <summary>
        /// NaN marks a Tc3 length the user has not entered. It round-trips through the blob as a
        /// raw double, NaN included.
        /// </summary>
        double userTc3Length = double.NaN;

        #endregion Data

        #region Life Cycle

        /// <summary>
        /// Leaves every reference field null and userTc3Length at NaN; the properties fill the
        /// fields in on demand.
        /// </summary>
        public SimplexSideBySideThreeCords()
        {
        }
        /// <summary>
        /// Deserialization constructor: it restores base state first, then the binary blob, then
        /// the named entries.
        /// </summary>
        [CLSCompliant(false)]
        protected SimplexSideBySideThreeCords(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // The reads inside this block must follow the write order in GetObjectData exactly:
            // one double, then the results collection.
            using (FsReader stream = new FsReader((byte[])info.GetValue("fsSxThree", typeof(byte[])), FieldsStreamVersion, 1))
            {
                System.IO.BinaryReader reader = stream.BinaryReader;

                this.userTc3Length = reader.ReadDouble();
                // Yields null when the blob holds only the single 0 byte written for a null
                // collection. The Results getter later swaps that null for an empty collection.
                this.results = SimplexSideBySideThreeCordsResultsCollection.CreateFrom(reader);
                stream.Align();
            }

            // Named entries are read one at a time. If any key is missing, a
            // SerializationException ends the block, so fields read before it keep their values
            // and the rest stay null, to be recreated empty by their getters.
            try
            {
                loopbackTc1Length = (TxRxCollection)info.GetValue("loopbackTc1Length", typeof(TxRxCollection));
                loopbackTc1Loss = (TxRxCollection)info.GetValue("loopbackTc1Loss", typeof(TxRxCollection));
                loopbackTc1Tc2Length = (TxRxCollection)info.GetValue("loopbackTc1Tc2Length", typeof(TxRxCollection));
                loopbackTc1Tc2Loss = (TxRxCollection)info.GetValue("loopbackTc1Tc2Loss", typeof(TxRxCollection));
                loopbackTc1Tc3Tc2Length = (TxRxCollection)info.GetValue("loopbackTc1Tc3Tc2Length", typeof(TxRxCollection));
                loopbackTc1Tc3Tc2Loss = (TxRxCollection)info.GetValue("loopbackTc1Tc3Tc2Loss", typeof(TxRxCollection));
                loopbackTc2 = (TxRxCollection)info.GetValue("loopbackTc2", typeof(TxRxCollection));
                referenceLength = (Acquisition)info.GetValue("referenceLength", typeof(Acquisition));
                referenceLoss = (Acquisition)info.GetValue("referenceLoss", typeof(Acquisition));
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                // old fields
            }
        }

        #endregion Life Cycle

        #region ISerializable Members

        /// <summary>
        /// Writes base state, then a versioned blob with userTc3Length and results, then one named
        /// entry per acquisition field. Null fields are passed as null values.
        /// </summary>
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            base.GetObjectData(info, context);

            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream))
            {
                // The version byte comes first so the reader can check the layout before it reads
                // the double.
                writer.Write(FieldsStreamVersion);

                writer.Write(this.userTc3Length);
                // A null results field is written as a single 0 byte, which CreateFrom turns back
                // into null.
                SimplexSideBySideThreeCordsResultsCollection.WriteTo(this.results, writer);

                // ToArray copies the whole buffer out before the stream is disposed at the end of
                // the using block.
                info.AddValue("fsSxThree", stream.ToArray());
            }

            // Passes the raw fields, not the properties, so no empty collection is created just to
            // be serialized.
            info.AddValue("loopbackTc1Length", loopbackTc1Length);
            info.AddValue("loopbackTc1Loss", loopbackTc1Loss);
            info.AddValue("loopbackTc1Tc2Length", loopbackTc1Tc2Length);
            info.AddValue("loopbackTc1Tc2Loss", loopbackTc1Tc2Loss);
            info.AddValue("loopbackTc1Tc3Tc2Length", loopbackTc1Tc3Tc2Length);
            info.AddValue("loopbackTc1Tc3Tc2Loss", loopbackTc1Tc3Tc2Loss);
            info.AddValue("loopbackTc2", loopbackTc2);
            info.AddValue("referenceLength", referenceLength);
            info.AddValue("referenceLoss", referenceLoss);
        }

        #endregion ISerializable Members

        #region ICloneable Members

        /// <summary>
        /// Replaces each non-null reference field with its own clone, so the copy and the source
        /// stop sharing these objects. Null fields stay null. userTc3Length is a value type and
        /// needs no copy.
        /// </summary>
        protected override void CloneReferenceMembers()
        {
            // Lets the base class duplicate its own reference members before these fields are
            // handled.
            base.CloneReferenceMembers();

            if (loopbackTc1Length != null)
            {
                loopbackTc1Length = (TxRxCollection)loopbackTc1Length.Clone();
            }
            if (loopbackTc1Loss != null)
            {
                loopbackTc1Loss = (TxRxCollection)loopbackTc1Loss.Clone();
            }
            if (loopbackTc1Tc2Length != null)
            {
                loopbackTc1Tc2Length = (TxRxCollection)loopbackTc1Tc2Length.Clone();
            }
            if (loopbackTc1Tc2Loss != null)
            {
                loopbackTc1Tc2Loss = (TxRxCollection)loopbackTc1Tc2Loss.Clone();
            }
            if (loopbackTc1Tc3Tc2Length != null)
            {
                loopbackTc1Tc3Tc2Length = (TxRxCollection)loopbackTc1Tc3Tc2Length.Clone();
            }
            if (loopbackTc1Tc3Tc2Loss != null)
            {
                loopbackTc1Tc3Tc2Loss = (TxRxCollection)loopbackTc1Tc3Tc2Loss.Clone();
            }
            if (loopbackTc2 != null)
            {
                loopbackTc2 = (TxRxCollection)loopbackTc2.Clone();
            }
            if (referenceLength != null)
            {
                referenceLength = (Acquisition)referenceLength.Clone();
            }
            if (referenceLoss != null)
            {
                referenceLoss = (Acquisition)referenceLoss.Clone();
            }
            // Results are cloned too; the collection's Clone clones each item in turn.
            if (results != null)
            {
                results = (SimplexSideBySideThreeCordsResultsCollection)results.Clone();
            }
        }

        #endregion ICloneable Members

        #region Methods

        /// <summary>
        /// Empties each existing acquisition in place and does not create any field that is still
        /// null. The results collection and userTc3Length are left untouched.
        /// </summary>
        internal override void ClearAllAcquisitions()
        {
            base.ClearAllAcquisitions();

            if (loopbackTc1Length != null)
            {
                loopbackTc1Length.Clear();
            }
            if (loopbackTc1Loss != null)
            {
                loopbackTc1Loss.Clear();
            }
            if (loopbackTc1Tc2Length != null)
            {
                loopbackTc1Tc2Length.Clear();
            }
            if (loopbackTc1Tc2Loss != null)
            {
                loopbackTc1Tc2Loss.Clear();
            }
            if (loopbackTc1Tc3Tc2Length != null)
            {
                loopbackTc1Tc3Tc2Length.Clear();
            }
            if (loopbackTc1Tc3Tc2Loss != null)
            {
                loopbackTc1Tc3Tc2Loss.Clear();
            }
            if (loopbackTc2 != null)
            {
                loopbackTc2.Clear();
            }
            if (referenceLength != null)
            {
                referenceLength.Clear();
            }
            if (referenceLoss != null)
            {
                referenceLoss.Clear();
            }
        }

        #endregion Methods

        #region Object members

        /// <summary>
        /// Reads through the properties, so formatting creates any null field as an empty one as a
        /// side effect. Only the AB side of ReferenceLength is shown; LoopbackTc2 and ReferenceLoss
        /// do not appear.
        /// </summary>
        public override string ToString()
        {
            return string.Format("LoopbackTc1Length:{0} LoopbackTc1Loss:{1} LoopbackTc1Tc2Length:{2} LoopbackTc1Tc2Loss:{3} Tc1Tc3Tc2Length:{4} Tc1Tc3Tc2Loss:{5} Reference:{6}",
                                                        this.LoopbackTc1Length.DebugStatus,
                                                        this.LoopbackTc1Loss.DebugStatus,
                                                        this.LoopbackTc1Tc2Length.DebugStatus,
                                                        this.LoopbackTc1Tc2Loss.DebugStatus,
                                                        this.LoopbackTc1Tc3Tc2Length.DebugStatus,
                                                        this.LoopbackTc1Tc3Tc2Loss.DebugStatus,
                                                        this.ReferenceLength.AB.DebugStatus);
        }

        #endregion Object members

        #region Properties

        /// <summary>
        /// Lazy getter: it returns the stored collection, creating and storing an empty one if the
        /// field is null. Setting null is accepted, and the next get replaces it with a new empty
        /// collection. The other collection properties below follow the same pattern.
        /// </summary>
        public TxRxCollection LoopbackTc1Length
        {
            get
            {
                if (loopbackTc1Length == null)
                {
                    loopbackTc1Length = new TxRxCollection();
                }
                return loopbackTc1Length;
            }
            set { loopbackTc1Length = value; }
        }

        public TxRxCollection LoopbackTc1Loss
        {
            get
            {
                if (loopbackTc1Loss == null)
                {
                    loopbackTc1Loss = new TxRxCollection();
                }
                return loopbackTc1Loss;
            }
            set { loopbackTc1Loss = value; }
        }

        public TxRxCollection LoopbackTc1Tc2Length
        {
            get
            {
                if (loopbackTc1Tc2Length == null)
                {
                    loopbackTc1Tc2Length = new TxRxCollection();
                }
                return loopbackTc1Tc2Length;
            }
            set { loopbackTc1Tc2Length = value; }
        }

        public TxRxCollection LoopbackTc1Tc2Loss
        {
            get
            {
                if (loopbackTc1Tc2Loss == null)
                {
                    loopbackTc1Tc2Loss = new TxRxCollection();
                }
                return loopbackTc1Tc2Loss;
            }
            set { loopbackTc1Tc2Loss = value; }
        }

        public TxRxCollection LoopbackTc1Tc3Tc2Length
        {
            get
            {
                if (loopbackTc1Tc3Tc2Length == null)
                {
                    loopbackTc1Tc3Tc2Length = new TxRxCollection();
                }
                return loopbackTc1Tc3Tc2Length;
            }
            set { loopbackTc1Tc3Tc2Length = value; }
        }

        public TxRxCollection LoopbackTc1Tc3Tc2Loss
        {
            get
            {
                if (loopbackTc1Tc3Tc2Loss == null)
                {
                    loopbackTc1Tc3Tc2Loss = new TxRxCollection();
                }
                return loopbackTc1Tc3Tc2Loss;
            }
            set { loopbackTc1Tc3Tc2Loss = value; }
        }

        public TxRxCollection LoopbackTc2
        {
            get
            {
                if (loopbackTc2 == null)
                {
                    loopbackTc2 = new TxRxCollection();
                }
                return loopbackTc2;
            }
            set { loopbackTc2 = value; }
        }

        /// <summary>
        /// Same lazy pattern for an Acquisition. Its AB and BA collections feed Acquisitions, and
        /// its AB side feeds ToString.
        /// </summary>
        public Acquisition ReferenceLength
        {
            get
            {
                if (referenceLength == null)
                {
                    referenceLength = new Acquisition();
                }
                return referenceLength;
            }
            set { referenceLength = value; }
        }

        public Acquisition ReferenceLoss
        {
            get
            {
                if (referenceLoss == null)
                {
                    referenceLoss = new Acquisition();
                }
                return referenceLoss;
            }
            set { referenceLoss = value; }
        }

        /// <summary>
        /// Same lazy pattern. A null collection read back from the blob becomes an empty collection
        /// here.
        /// </summary>
        public SimplexSideBySideThreeCordsResultsCollection Results
        {
            get
            {
                if (results == null)
                {
                    results = new SimplexSideBySideThreeCordsResultsCollection();
                }
                return results;
            }
            set { results = value; }
        }

        /// <summary>
        /// Plain field access with no lazy default: the value is NaN until it is set or restored
        /// from the blob.
        /// </summary>
        [Unit(Unit.nm)]
        public double UserTc3Length
        {
            get { return userTc3Length; }
            set { userTc3Length = value; }
        }

        /// <summary>
        /// Completion depends only on ReferenceLoss.AB holding data; no other acquisition affects
        /// it, including ReferenceLoss.BA. Reading this property creates ReferenceLoss if it was
        /// null.
        /// </summary>
        public override bool IsCompleted
        {
            get { return !this.ReferenceLoss.AB.IsEmpty; }
        }

        /// <summary>
        /// True when any of the six Tc1-based loopback collections is marked skipped. LoopbackTc2
        /// and the reference acquisitions are not checked.
        /// </summary>
        public override bool IsAtLeastOneStepSkipped
        {
            get
            {
                if (this.LoopbackTc1Length.IsSkipped ||
                    this.LoopbackTc1Loss.IsSkipped ||
                    this.LoopbackTc1Tc2Length.IsSkipped ||
                    this.LoopbackTc1Tc2Loss.IsSkipped ||
                    this.LoopbackTc1Tc3Tc2Length.IsSkipped ||
                    this.LoopbackTc1Tc3Tc2Loss.IsSkipped
                    )
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Builds a new array of 11 name/collection pairs on each read: the seven loopback
        /// collections plus the AB and BA sides of both references. Keys are the literal strings
        /// here, so any consumer that looks pairs up by name must use the same spelling and case.
        /// Reading this property also creates any missing field.
        /// </summary>
        public override System.Collections.Generic.KeyValuePair<string, TxRxCollection>[] Acquisitions
        {
            get
            {
                return new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, TxRxCollection>>()
                {
                    new System.Collections.Generic.KeyValuePair<string, TxRxCollection>("LoopbackTc1Length", this.LoopbackTc1Length),
                    new System.Collections.Generic.KeyValuePair<string, TxRxCollection>("LoopbackTc1Loss", this.LoopbackTc1Loss),
                    new System.Collections.Generic.KeyValuePair<string, TxRxCollection>("LoopbackTc1Tc2Length", this.LoopbackTc1Tc2Length),
                    new System.Collections.Generic.KeyValuePair<string, TxRxCollection>("LoopbackTc1Tc2Loss", this.LoopbackTc1Tc2Loss),
                    new System.Collections.Generic.KeyValuePair<string, TxRxCollection>("loopbackTc1Tc3Tc2Length", this.LoopbackTc1Tc3Tc2Length),
                    new System.Collections.Generic.KeyValuePair<string, TxRxCollection>("loopbackTc1Tc3Tc2Loss", this.LoopbackTc1Tc3Tc2Loss),
                    new System.Collections.Generic.KeyValuePair<string, TxRxCollection>("LoopbackTc2", this.LoopbackTc2),
                    new System.Collections.Generic.KeyValuePair<string, TxRxCollection>("ReferenceLengthAB", this.ReferenceLength.AB),
                    new System.Collections.Generic.KeyValuePair<string, TxRxCollection>("ReferenceLengthBA", this.ReferenceLength.BA),
                    new System.Collections.Generic.KeyValuePair<string, TxRxCollection>("ReferenceLossAB", this.ReferenceLoss.AB),
                    new System.Collections.Generic.KeyValuePair<string, TxRxCollection>("ReferenceLossBA", this.ReferenceLoss.BA)

                }.ToArray();
            }
        }

        /// <summary>
        /// Gets or sets whether the acquisitions are recorded against a remote ORL loopback.
        /// </summary>
        public static bool IsRemoteOrlLoopback { get { return isRemoteOrlLoopback; } set { isRemoteOrlLoopback = value; } }
        #endregion Properties
    }
}
