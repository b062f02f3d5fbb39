/*
 * Stores one acquisition: source settings, detector and monitor data, per-detector-pair results
 * and seven cycle timing values. For the formatter, the seven numbers are packed into a versioned
 * byte blob under "fs". Sources and results go in as byte arrays from their collections'
 * ToByteArray, and detector and monitor are stored as objects. Clone copies the numbers member by
 * member, then replaces each non-null reference with its own clone. Sources and Results are
 * created on first read, while Detector and Monitor may stay null.
 */
using System;
using Ralsanex.Kernos;
using System.IO;

namespace Ralsanex.Oltsx {
    [Serializable]
    public class TxRx : ICloneable, ISerializableInfo {
        const byte FieldsStreamVersion = 1;

        private SourceCollection sources;
        private AcquisitionData detector;
        private AcquisitionData monitor;
        private DetectorPairResultsCollection results;
        private double cycleDuration;
        private int numberOfCycles;
        private int numberOfDiscardedCycles;
        private double autoScaleDuration;
        private double acquisitionOffset;
        private double autoScaleUpTime;
        private double autoScaleDownTime;

        #region Ctor/Dtor
        public TxRx() { }
        #endregion


        [CLSCompliant(false)]
        protected TxRx(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            if (info == null) throw new ArgumentNullException("info");

            // This blob is read outside the try block, so an exception here is not caught, unlike
            // the four entries below.
            using (FsReader fs = new FsReader((byte[])info.GetValue("fs", typeof(byte[])), FieldsStreamVersion, FieldsStreamVersion)) {
                BinaryReader br = fs.BinaryReader;
                // Reads must follow the write order in GetObjectData: one double, two Int32
                // values, then four doubles.
                cycleDuration = br.ReadDouble();
                numberOfCycles = br.ReadInt32();
                numberOfDiscardedCycles = br.ReadInt32();
                autoScaleDuration = br.ReadDouble();
                acquisitionOffset = br.ReadDouble();
                autoScaleUpTime = br.ReadDouble();
                autoScaleDownTime = br.ReadDouble();
                fs.Align();
            }
            // If an entry is missing, the SerializationException is swallowed, and that field and
            // the ones after it stay null. The Sources and Results getters later turn a null into
            // an empty collection.
            try {
                sources = SourceCollection.FromByteArray((byte[])info.GetValue("sources", typeof(byte[])));
                detector = (AcquisitionData)info.GetValue("detector", typeof(AcquisitionData));
                monitor = (AcquisitionData)info.GetValue("monitor", typeof(AcquisitionData));
                results = DetectorPairResultsCollection.FromByteArray((byte[])info.GetValue("results", typeof(byte[])));
            }
            catch (System.Runtime.Serialization.SerializationException) { }   // ignore
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, 
           System.Runtime.Serialization.StreamingContext context) {
            if (info == null) throw new ArgumentNullException("info");

            using (MemoryStream ms = new MemoryStream()) {
                using (BinaryWriter bw = new BinaryWriter(ms)) {
                    // The leading version byte matches FieldsStreamVersion, the value passed to
                    // the FsReader that reads this blob back.
                    bw.Write(FieldsStreamVersion);
                    bw.Write(cycleDuration);
                    bw.Write(numberOfCycles);
                    bw.Write(numberOfDiscardedCycles);
                    bw.Write(autoScaleDuration);
                    bw.Write(acquisitionOffset);
                    bw.Write(autoScaleUpTime);
                    bw.Write(autoScaleDownTime);
                    info.AddValue("fs", ms.ToArray());
                }
            }
            // Sources and results are stored as byte arrays, not objects, so the constructor
            // rebuilds each with its collection's FromByteArray.
            info.AddValue("sources", SourceCollection.ToByteArray(sources));
            info.AddValue("detector", detector);
            info.AddValue("monitor", monitor);
            info.AddValue("results", DetectorPairResultsCollection.ToByteArray(results));
        }

        public virtual object Clone() {
            TxRx clone = (TxRx)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>When overriden in a derived class, copies dereferenced copies of all reference members.</summary>
        protected virtual void CloneReferenceMembers() {
            // Each non-null reference is replaced by its clone, so the copy shares no collection
            // or acquisition data with the original; nulls stay null.
            if (sources != null) sources = (SourceCollection) this.sources.Clone();
            if (detector != null) detector = (AcquisitionData) this.detector.Clone();
            if (monitor != null) monitor = (AcquisitionData) this.monitor.Clone();
            if (results != null) results = (DetectorPairResultsCollection)this.results.Clone();
        }

        public SourceCollection Sources {
            get { 
                // Created on first read, so callers never see null. A later GetObjectData then
                // stores an empty collection instead of null.
                if (this.sources == null) sources = new SourceCollection();
                return this.sources; 
            }
            set { this.sources = value; }
        }

        public AcquisitionData Detector {
            get { return this.detector; }
            set { this.detector = value; }
        }
        
        public AcquisitionData Monitor {
            get { return this.monitor; }
            set { this.monitor = value; }
        }
        public bool IsEmpty {
            get { 
                // Only measured data counts here; sources and timing values are ignored. The
                // results field is read directly so that the check does not create an empty
                // Results collection.
                return (this.detector == null) && (this.monitor == null) && (this.results == null || this.results.Count == 0);
            }
        }
        public DetectorPairResultsCollection Results {
            get { 
                if (this.results == null) results = new DetectorPairResultsCollection();
                return this.results; 
            }
            set { this.results = value; }
        }

        [Unit(Unit.s)]
        public double CycleDuration { 
            get { return this.cycleDuration; }
            set { this.cycleDuration = value; }
        }

        public int NumberOfCycles { 
            get { return this.numberOfCycles;} 
            set { this.numberOfCycles = value;}
        }

        public int NumberOfDiscardedCycles { 
            get { return this.numberOfDiscardedCycles; }
            set { this.numberOfDiscardedCycles = value; }
        }
        [Unit(Unit.s)]
        public double AutoScaleDuration { 
            get { return this.autoScaleDuration; }
            set { this.autoScaleDuration = value;}
        }

        [Unit(Unit.s)]
        public double AcquisitionOffset { 
            get { return this.acquisitionOffset; }
            set { this.acquisitionOffset = value; }
        }

        [Unit(Unit.s)]
        public double AutoScaleUpTime { 
            get { return this.autoScaleUpTime; }
            set { this.autoScaleUpTime = value; }
        }

        [Unit(Unit.s)]
        public double AutoScaleDownTime { 
            get { return this.autoScaleDownTime; }
            set { this.autoScaleDownTime = value; }
        }
    }
}
