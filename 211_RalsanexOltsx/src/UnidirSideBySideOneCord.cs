/*
 * A Reference made of four acquisition steps (tc1Length, tc1Loss, tc1Tc2Length and tc1Tc2Loss),
 * each a TxRxCollection, plus a results collection and UserTc2Length. Progress is read from the
 * steps: TC1 counts as processed once either tc1 step has data, and the reference counts as
 * completed once either tc1Tc2 step has data. For the formatter, the base class writes its fields
 * first. Then userTc2Length and the results go into a versioned blob under "fsUniOne", and the
 * four steps are stored as objects under their own names. ClearAllAcquisitions empties the steps,
 * and ClearResults empties the results.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos;
using System.IO;
using Ralsanex.Kernos.Cal;
using Ralsanex.Kernos.Eep;
using Ralsanex.Kernos.Eep.Dfb;
using System.Runtime.Serialization;


namespace Ralsanex.Oltsx {
    [Serializable]
    public class UnidirSideBySideOneCord : Reference{
        const byte FieldsStreamVersion = 1;

        private TxRxCollection tc1Length;
        private TxRxCollection tc1Loss;
        private TxRxCollection tc1Tc2Length;
        private TxRxCollection tc1Tc2Loss;
        private UnidirSideBySideOneCordResultsCollection results;
        /// <summary>
        /// Starts as NaN and is written into the "fsUniOne" blob ahead of the results.
        /// </summary>
        private double userTc2Length = Double.NaN;

        #region Ctor/Dtor

        public UnidirSideBySideOneCord() { }

        #endregion

        #region Serialization
        [CLSCompliant(false)]
        protected UnidirSideBySideOneCord(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
            if (info == null) throw new ArgumentNullException("info");

            // Blob reads follow the write order: the userTc2Length double first, then the results
            // collection, which its own CreateFrom reads from the same reader.
            using (FsReader fs = new FsReader((byte[])info.GetValue("fsUniOne", typeof(byte[])), FieldsStreamVersion, FieldsStreamVersion)) {
                BinaryReader br = fs.BinaryReader;
                userTc2Length = br.ReadDouble();
                results = UnidirSideBySideOneCordResultsCollection.CreateFrom(br);
                fs.Align();
            }
            // A missing step entry throws SerializationException, which is swallowed. That step
            // and any after it stay null, and their getters later create them empty.
            try {
                tc1Length = (TxRxCollection)info.GetValue("tc1Length", typeof(TxRxCollection));
                tc1Loss = (TxRxCollection)info.GetValue("tc1Loss", typeof(TxRxCollection));
                tc1Tc2Length = (TxRxCollection)info.GetValue("tc1Tc2Length", typeof(TxRxCollection));
                tc1Tc2Loss = (TxRxCollection)info.GetValue("tc1Tc2Loss", typeof(TxRxCollection));
            }
            catch (System.Runtime.Serialization.SerializationException) { }   // ignore
        }

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info,
           System.Runtime.Serialization.StreamingContext context) {
            if (info == null) throw new ArgumentNullException("info");

            // The base fields go first; the deserializing constructor likewise runs the base
            // constructor before it reads "fsUniOne".
            base.GetObjectData(info, context);

            using (MemoryStream ms = new MemoryStream()) {
                using (BinaryWriter bw = new BinaryWriter(ms)) {
                    bw.Write(FieldsStreamVersion);
                    bw.Write(userTc2Length);
                    UnidirSideBySideOneCordResultsCollection.WriteTo(results, bw);
                    info.AddValue("fsUniOne", ms.ToArray());
                }
            }
            info.AddValue("tc1Length", tc1Length);
            info.AddValue("tc1Loss", tc1Loss);
            info.AddValue("tc1Tc2Length", tc1Tc2Length);
            info.AddValue("tc1Tc2Loss", tc1Tc2Loss);
        }
        #endregion

        protected override void CloneReferenceMembers() {
            // The base class clones its own references first. Then each non-null step collection
            // and the results are replaced with deep copies.
            base.CloneReferenceMembers();
            if (tc1Length != null) tc1Length = (TxRxCollection)this.tc1Length.Clone();
            if (tc1Loss != null) tc1Loss = (TxRxCollection)this.tc1Loss.Clone();
            if (tc1Tc2Length != null) tc1Tc2Length = (TxRxCollection)this.tc1Tc2Length.Clone();
            if (tc1Tc2Loss != null) tc1Tc2Loss = (TxRxCollection)this.tc1Tc2Loss.Clone();
            if (results != null) results = (UnidirSideBySideOneCordResultsCollection)this.results.Clone();
        }

        internal override void ClearAllAcquisitions() {
            base.ClearAllAcquisitions();
            // The fields are checked directly, not through the getters, so clearing creates no
            // empty collections. The results are left as they are, since ClearResults handles
            // them.
            if (tc1Length != null) tc1Length.Clear();
            if (tc1Loss != null) tc1Loss.Clear();
            if (tc1Tc2Length != null) tc1Tc2Length.Clear();
            if (tc1Tc2Loss != null) tc1Tc2Loss.Clear();
        }

        public override string ToString() {
            // Going through the getters means printing creates any missing step collection. Each
            // step prints NotDone, Skipped or Done from TxRxCollection.DebugStatus.
            return string.Format("Tc1Length:{0} Tc1Loss:{1} Tc1Tc2Length:{2} Tc1Tc2Loss:{3}", 
                this.Tc1Length.DebugStatus,
                this.Tc1Loss.DebugStatus, 
                this.Tc1Tc2Length.DebugStatus,
                this.Tc1Tc2Loss.DebugStatus);
        }

        /// <summary>
        /// Each step getter creates an empty collection on first read. Callers always get a
        /// non-null value, and a later save stores that empty collection instead of null.
        /// </summary>
        public TxRxCollection Tc1Length {
            get {
                if (this.tc1Length == null) {
                    this.tc1Length = new TxRxCollection();
                }
                return this.tc1Length;
            }
            set { this.tc1Length = value; }
        }
        public TxRxCollection Tc1Loss {
            get { 
                if(this.tc1Loss == null) {
                    this.tc1Loss = new TxRxCollection();
                }
                return this.tc1Loss; 
            }
            set { this.tc1Loss = value; }
        }

        public TxRxCollection Tc1Tc2Length {
            get { 
                if(this.tc1Tc2Length == null) {
                    this.tc1Tc2Length = new TxRxCollection();
                }
                return this.tc1Tc2Length; 
            }
            set { this.tc1Tc2Length = value; }
        }
        public TxRxCollection Tc1Tc2Loss {
            get { 
                if(this.tc1Tc2Loss == null) {
                    this.tc1Tc2Loss = new TxRxCollection();
                }
                return this.tc1Tc2Loss; 
            }
            set { this.tc1Tc2Loss = value; }
        }

        public UnidirSideBySideOneCordResultsCollection Results {
            get { 
                if(this.results == null) {
                    this.results = new UnidirSideBySideOneCordResultsCollection();
                }
                return this.results; 
            }
            set { this.results = value; }
        }

        [Unit(Unit.m)]
        public double UserTc2Length {
            get { return this.userTc2Length; }
            set { this.userTc2Length = value; }
        }
        
        public override bool IsTC1Processed {
            get {
                // The getters create missing collections as a side effect. A step holding only one
                // empty TxRx is not IsEmpty, so a skipped tc1 step still counts as processed.
                if (!Tc1Loss.IsEmpty || !Tc1Length.IsEmpty) { 
                    return true;
                }

                return false;
            }
        }

        /// <summary> Let to manage the done/todo mode
        /// </summary>
        public override bool IsCompleted {
            get {
                // Only the tc1Tc2 steps decide completion, and a skipped step counts here too,
                // since IsEmpty is false for a single empty TxRx.
                if (!Tc1Tc2Loss.IsEmpty || !Tc1Tc2Length.IsEmpty) {
                    return true;
                }
               
                return false;
                
            }
        }

        public override KeyValuePair<string, TxRxCollection>[] Acquisitions {
            get {
                // The keys match the names used in GetObjectData, and the pairs come in a fixed
                // order with the tc1 steps before the tc1Tc2 steps. The getters make sure no value
                // is null.
                return new List<KeyValuePair<string, TxRxCollection>>() { 
                    new KeyValuePair<string, TxRxCollection>("tc1Length", Tc1Length),
                    new KeyValuePair<string, TxRxCollection>("tc1Loss", Tc1Loss),
                    new KeyValuePair<string, TxRxCollection>("tc1Tc2Length", Tc1Tc2Length),
                    new KeyValuePair<string, TxRxCollection>("tc1Tc2Loss", Tc1Tc2Loss)
                }.ToArray();
            }
        }

        public override void ClearResults() {
            // Only the results are cleared here; the acquired step data stays until
            // ClearAllAcquisitions.
            base.ClearResults();
            if(results != null) {
                results.Clear();
            }
        }
        
    }
}
