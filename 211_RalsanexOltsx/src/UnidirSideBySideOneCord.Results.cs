/*
 * Holds one set of results for UnidirSideBySideOneCord: a wavelength and nine values for powers,
 * lengths and losses. Every field starts as NaN until it is set. GetObjectData and the
 * deserializing constructor store the values as named entries. WriteTo and CreateFrom store them
 * as a versioned binary record, in which the wavelength is cut down to a 16-bit nominal number.
 * Clone gives an independent copy, since every field is a double.
 */
using System;
using Ralsanex.Kernos;
using System.IO;

namespace Ralsanex.Oltsx {
    [Serializable]
    public class UnidirSideBySideOneCordResults : ICloneable, ISerializableInfo {
        const byte FieldsStreamVersion = 1;

        public UnidirSideBySideOneCordResults() { }

        [CLSCompliant(false)]
        protected UnidirSideBySideOneCordResults(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            if (info == null) throw new ArgumentNullException("info");

            // Entries are read one by one. A missing entry throws SerializationException, which is
            // swallowed, so that field and every later one keep their NaN start value.
            try {
                wavelength = info.GetDouble("wavelength");
                initialPowerReference = info.GetDouble("initialPowerReference");
                factoryPowerAtDetector = info.GetDouble("factoryPowerAtDetector");
                tc1Length = info.GetDouble("tc1Length");
                tc1LossTc1OnEui = info.GetDouble("tc1LossTc1OnEui");
                tc1Tc2ConnectionLossTc1Tc2 = info.GetDouble("tc1Tc2ConnectionLossTc1Tc2");
                tc1Tc2Loss = info.GetDouble("tc1Tc2Loss");
                tc1Tc2Length = info.GetDouble("tc1Tc2Length");
                tc1Tc2LengthTc2 = info.GetDouble("tc1Tc2LengthTc2");
                referencePower = info.GetDouble("referencePower");
            }
            catch (System.Runtime.Serialization.SerializationException) { }   // ignore
        }
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info,
           System.Runtime.Serialization.StreamingContext context) {
            if (info == null) throw new ArgumentNullException("info");

            // Here the wavelength is stored as the full double, unlike in the binary record.
            info.AddValue("wavelength", wavelength);
            info.AddValue("initialPowerReference", initialPowerReference);
            info.AddValue("factoryPowerAtDetector", factoryPowerAtDetector);
            info.AddValue("tc1Length", tc1Length);
            info.AddValue("tc1LossTc1OnEui", tc1LossTc1OnEui);
            info.AddValue("tc1Tc2ConnectionLossTc1Tc2", tc1Tc2ConnectionLossTc1Tc2);
            info.AddValue("tc1Tc2Loss", tc1Tc2Loss);
            info.AddValue("tc1Tc2Length", tc1Tc2Length);
            info.AddValue("tc1Tc2LengthTc2", tc1Tc2LengthTc2);
            info.AddValue("referencePower", referencePower);
        }

        internal static void WriteTo(UnidirSideBySideOneCordResults results, BinaryWriter bw) {
            if (results != null) {
                // A version byte starts each record; a zero byte instead marks a null result, and
                // CreateFrom returns null for it.
                bw.Write(FieldsStreamVersion);
                // The wavelength is written as the 16-bit NominalValue of a Wavelength built from
                // the double, not as the double itself. After CreateFrom the field holds whatever
                // Wavelength gives back for that nominal number, which may differ from the
                // original value.
                bw.Write((short)new Wavelength(results.wavelength).NominalValue);
                // The nine doubles follow in a fixed order, and CreateFrom must read them in
                // exactly the same sequence.
                bw.Write(results.initialPowerReference);
                bw.Write(results.factoryPowerAtDetector);
                bw.Write(results.tc1Length);
                bw.Write(results.tc1LossTc1OnEui);
                bw.Write(results.tc1Tc2ConnectionLossTc1Tc2);
                bw.Write(results.tc1Tc2Loss);
                bw.Write(results.tc1Tc2Length);
                bw.Write(results.tc1Tc2LengthTc2);
                bw.Write(results.referencePower);
            }
            else {
                bw.Write((byte)0x00);
            }
        }

        internal static UnidirSideBySideOneCordResults CreateFrom(BinaryReader br) {
            UnidirSideBySideOneCordResults results = null;
            using (FsReader fs = new FsReader(br, FieldsStreamVersion, FieldsStreamVersion)) {
                if (fs.Version > 0x00) {
                    results = new UnidirSideBySideOneCordResults();
                    // ReadInt16 matches the short written by WriteTo. Widening it to int passes it
                    // to Wavelength's int constructor, whose Value becomes the field.
                    results.wavelength = new Wavelength((int)br.ReadInt16()).Value;
                    results.initialPowerReference = br.ReadDouble();
                    results.factoryPowerAtDetector = br.ReadDouble();
                    results.tc1Length = br.ReadDouble();
                    results.tc1LossTc1OnEui = br.ReadDouble();
                    results.tc1Tc2ConnectionLossTc1Tc2 = br.ReadDouble();
                    results.tc1Tc2Loss = br.ReadDouble();
                    results.tc1Tc2Length = br.ReadDouble();
                    results.tc1Tc2LengthTc2 = br.ReadDouble();
                    results.referencePower = br.ReadDouble();
                    fs.Align();
                }
            }
            return results;
        }

        public virtual object Clone() {
            // All ten fields are doubles, so the memberwise copy alone shares nothing with the
            // original.
            UnidirSideBySideOneCordResults clone = (UnidirSideBySideOneCordResults)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>When overriden in a derived class, copies dereferenced copies of all reference members.</summary>
        protected virtual void CloneReferenceMembers() { }

        /// <summary>
        /// Every field starts as NaN, so values never set, or skipped during deserialization, can
        /// be told apart from a real zero.
        /// </summary>
        private double wavelength = Double.NaN;
        private double initialPowerReference = Double.NaN;
        private double factoryPowerAtDetector = Double.NaN;
        private double tc1Length = Double.NaN;
        private double tc1LossTc1OnEui = Double.NaN;
        private double tc1Tc2ConnectionLossTc1Tc2 = Double.NaN;
        private double tc1Tc2Loss = Double.NaN;
        private double tc1Tc2Length = Double.NaN;
        private double tc1Tc2LengthTc2 = Double.NaN;
        private double referencePower = Double.NaN;

        #region Properties
        /// <summary>
        /// Tagged with Unit.m; the binary record keeps only the 16-bit nominal form of this value.
        /// </summary>
        [Unit(Unit.m)]
        public double Wavelength {
            get { return this.wavelength; }
            set { this.wavelength = value; }
        }

        public double InitialPowerReference {
            get { return this.initialPowerReference; }
            set { this.initialPowerReference = value; }
        }
        public double FactoryPowerAtDetector {
            get { return this.factoryPowerAtDetector; }
            set { this.factoryPowerAtDetector = value; }
        }

        public double Tc1Length {
            get { return this.tc1Length; }
            set { this.tc1Length = value; }
        }

        public double Tc1LossTc1OnEui {
            get { return this.tc1LossTc1OnEui; }
            set { this.tc1LossTc1OnEui = value; }
        }
        public double Tc1Tc2ConnectionLossTc1Tc2 {
            get { return this.tc1Tc2ConnectionLossTc1Tc2; }
            set { this.tc1Tc2ConnectionLossTc1Tc2 = value; }
        }
        public double Tc1Tc2Loss {
            get { return this.tc1Tc2Loss; }
            set { this.tc1Tc2Loss = value; }
        }
        public double Tc1Tc2Length {
            get { return this.tc1Tc2Length; }
            set { this.tc1Tc2Length = value; }
        }
        public double Tc1Tc2LengthTc2 {
            get { return this.tc1Tc2LengthTc2; }
            set { this.tc1Tc2LengthTc2 = value; }
        }

        public double ReferencePower {
            get { return this.referencePower; }
            set { this.referencePower = value; }
        }

        #endregion
    }
}
