/*
 * Extends Reference with two one-sided data sets, UnitA and UnitB, per-wavelength loopback results
 * and a pair of link ids. The results are kept as a versioned binary blob under "fsSxLpbk", while
 * the units and ids are stored by name and may be absent in older streams. The unit getters fill a
 * null side with a new empty one, so reading them, including through IsCompleted, Acquisitions or
 * ToString, creates sides. KeepMySideReference narrows the object to the side whose serial number
 * matches.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.IO;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
    [Serializable]
    public class SimplexLoopback : Reference
    {
        private const byte FieldsStreamVersion = 1;

        /// <summary>
        /// Each new instance gets a fresh link id and an empty results collection, and the units
        /// stay null until they are first read.
        /// </summary>
        public SimplexLoopback()
        {
            results = new SimplexLoopbackResultsCollection();
            linkId = Guid.NewGuid().ToListKey();
        }

        [CLSCompliant(false)]
        protected SimplexLoopback(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            // The blob holds a version byte followed by a SimplexLoopbackResultsCollection record,
            // the same layout that GetObjectData writes.
            using (FsReader fsReader = new FsReader((byte[])info.GetValue("fsSxLpbk", typeof(byte[])), 1, FieldsStreamVersion))
            {
                BinaryReader br = fsReader.BinaryReader;
                this.results = SimplexLoopbackResultsCollection.CreateFrom(br);
                fsReader.Align();
            }
            // An older stream may lack these entries; a missing unit stays null and its getter
            // creates it on demand, while a missing link id gets a new one.
            try
            {
                this.unitA = (SimplexLoopbackOneSide)info.GetValue("unitA", typeof(SimplexLoopbackOneSide));
                this.unitB = (SimplexLoopbackOneSide)info.GetValue("unitB", typeof(SimplexLoopbackOneSide));
                this.otherUnitLinkId = info.GetString("otherUnitLinkId");
                this.linkId = info.GetString("linkId");
            }
            catch (SerializationException)
            {
            }
            if (this.linkId == null)
                this.linkId = Guid.NewGuid().ToListKey();
        }

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            // Base data goes in first, matching the base(info, context) call in the constructor.
            base.GetObjectData(info, context);
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter bw = new BinaryWriter(ms))
                {
                    bw.Write(FieldsStreamVersion);
                    SimplexLoopbackResultsCollection.WriteTo(this.results, bw);
                    info.AddValue("fsSxLpbk", ms.ToArray());
                }
            }
            // The raw fields are stored, so a side that was never read is saved as null and
            // recreated empty by its getter after loading.
            info.AddValue("unitA", this.unitA);
            info.AddValue("unitB", this.unitB);
            info.AddValue("otherUnitLinkId", otherUnitLinkId);
            info.AddValue("linkId", linkId);
        }

        /// <summary>
        /// Runs on the copy after MemberwiseClone, replacing each non-null unit and the results
        /// collection with a clone. The link id strings are shared as they are, so the clone keeps
        /// the same LinkId.
        /// </summary>
        protected override void CloneReferenceMembers()
        {
            base.CloneReferenceMembers();
            if (this.unitA != null)
                this.unitA = (SimplexLoopbackOneSide)this.unitA.Clone();
            if (this.unitB != null)
                this.unitB = (SimplexLoopbackOneSide)this.unitB.Clone();
            if (this.results != null)
                this.results = (SimplexLoopbackResultsCollection)this.results.Clone();
        }

        internal override void ClearAllAcquisitions()
        {
            base.ClearAllAcquisitions();
            // Goes through the fields rather than the getters, so a missing side is not created
            // just to be cleared.
            if (this.unitA != null)
                this.unitA.ClearAllAcquisitions();
            if (this.unitB != null)
                this.unitB.ClearAllAcquisitions();
        }

        /// <summary>
        /// Moves the side whose SerialNumber equals serialNumber (ordinal and case-sensitive) into
        /// UnitA and drops UnitB. Unit A wins if both match, and nothing changes if neither does.
        /// For example, when only unitB matches, the former unitB becomes UnitA, and unitB stays
        /// null until UnitB is next read, which creates an empty side.
        /// </summary>
        public void KeepMySideReference(string serialNumber)
        {
            SimplexLoopbackOneSide oneSide = null;
            if (unitA != null && string.Equals(unitA.SerialNumber, serialNumber, StringComparison.Ordinal))
                oneSide = unitA;
            else if (unitB != null && string.Equals(unitB.SerialNumber, serialNumber, StringComparison.Ordinal))
                oneSide = UnitB;

            if (oneSide != null)
            {
                UnitA = oneSide;
                UnitB = null;
            }
        }

        /// <summary>
        /// Reads through UnitA, so on an object without a unit A this creates an empty side and its
        /// collections.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Tc1Length:{0} Tc1Loss:{1} Tc1Tc2Length:{2} Tc1Tc2Loss:{3}",
                UnitA.Tc1Length.DebugStatus, UnitA.Tc1Loss.DebugStatus,
                UnitA.Tc1Tc2Length.DebugStatus, UnitA.Tc1Tc2Loss.DebugStatus);
        }

        public SimplexLoopbackOneSide UnitA { get { return unitA ?? (unitA = new SimplexLoopbackOneSide()); } set { unitA = value; } }
        public SimplexLoopbackOneSide UnitB { get { return unitB ?? (unitB = new SimplexLoopbackOneSide()); } set { unitB = value; } }
        /// <summary>
        /// Rejects null, so setting results through this property always leaves a collection in
        /// place.
        /// </summary>
        public SimplexLoopbackResultsCollection Results { get { return results; } set { if (value == null) throw new ArgumentNullException(); results = value; } }
        public string LinkId { get { return linkId; } }
        public string OtherUnitLinkId { get { return otherUnitLinkId; } set { otherUnitLinkId = value; } }
        /// <summary>
        /// Only unit A's Tc1Tc2 data counts: the object reports completed once either its
        /// Tc1Tc2Length or its Tc1Tc2Loss collection is not empty.
        /// </summary>
        public override bool IsCompleted
        {
            get
            {
                return !UnitA.Tc1Tc2Length.IsEmpty ||
                    !UnitA.Tc1Tc2Loss.IsEmpty;
            }
        }
        
        /// <summary>
        /// Returns the eight collections of both sides under fixed key names, unit A first, each
        /// side in the order Tc1Loss, Tc1Length, Tc1Tc2Loss, Tc1Tc2Length. Each call builds a new
        /// array, but the collections in it are the live ones, and any missing side or collection
        /// is created through the getters.
        /// </summary>
        public override KeyValuePair<string, TxRxCollection>[] Acquisitions {
            get {
                return new List<KeyValuePair<string, TxRxCollection>>()
                { new KeyValuePair<string, TxRxCollection>("UnitATc1Loss", this.UnitA.Tc1Loss),
                new KeyValuePair<string, TxRxCollection>("UnitATc1Length", this.UnitA.Tc1Length),
                new KeyValuePair<string, TxRxCollection>("UnitATc1Tc2Loss", this.UnitA.Tc1Tc2Loss),
                new KeyValuePair<string, TxRxCollection>("UnitATc1Tc2Length", this.UnitA.Tc1Tc2Length),
                
                new KeyValuePair<string, TxRxCollection>("UnitBTc1Loss", this.UnitB.Tc1Loss),
                new KeyValuePair<string, TxRxCollection>("UnitBTc1Length", this.UnitB.Tc1Length),
                new KeyValuePair<string, TxRxCollection>("UnitBTc1Tc2Loss", this.UnitB.Tc1Tc2Loss),
                new KeyValuePair<string, TxRxCollection>("UnitBTc1Tc2Length", this.UnitB.Tc1Tc2Length)
                }.ToArray();
            }
        }
        

        private SimplexLoopbackOneSide unitA;
        private SimplexLoopbackOneSide unitB;
        private SimplexLoopbackResultsCollection results;
        /// <summary>
        /// Set only through the property or from a stream, and null otherwise.
        /// </summary>
        private string otherUnitLinkId;
        private string linkId;
    }
}
