/*
 * Describes one source modulation: its type, frequency, a DAC range from minDac to maxDac, a start
 * time and a duration. The same six values are stored in three ways. GetObjectData and the
 * deserializing constructor use named entries. WriteTo and CreateFrom, which
 * SourceModulationCollection calls, use a versioned binary record. Clone copies the values member
 * by member.
 */
using System;
using Ralsanex.Kernos;
using System.IO;
using Ralsanex.Kernos.Dac;
using Ralsanex.Kernos.Dsp;

namespace Ralsanex.Oltsx {
    [Serializable]
    public class SourceModulation : ICloneable, ISerializableInfo {
        /// <summary>
        /// Written as the first byte of each binary record; a zero byte in that place marks a null
        /// item instead.
        /// </summary>
        const byte FieldsStreamVersion = 1;

        private SourceModulationType type;
        private double frequency;
        private int minDac;
        private int maxDac;
        private double startTime;
        private double duration;

        public SourceModulation() { }

        [CLSCompliant(false)]
        protected SourceModulation(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            if (info == null) throw new ArgumentNullException("info");

            // Entries are read in order. If one throws SerializationException, the fields read
            // before it keep their values, the rest stay at their defaults, and the object is
            // still built.
            try {
                type = (SourceModulationType) info.GetInt32("type");
                frequency = info.GetDouble("frequency");
                minDac = info.GetInt32("minDac");
                maxDac = info.GetInt32("maxDac");
                startTime = info.GetDouble("startTime");
                duration = info.GetDouble("duration");
            }
            catch (System.Runtime.Serialization.SerializationException) { }   // ignore
        }
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, 
           System.Runtime.Serialization.StreamingContext context) {
            if (info == null) throw new ArgumentNullException("info");

            // The type goes in as an int here, while the binary record stores it as a single byte.
            info.AddValue("type", (int) type);
            info.AddValue("frequency", frequency);
            info.AddValue("minDac", minDac);
            info.AddValue("maxDac", maxDac);
            info.AddValue("startTime", startTime);
            info.AddValue("duration", duration);
        }
        internal static void WriteTo(SourceModulation sm, BinaryWriter bw) {
		    if (sm != null) {
                bw.Write(FieldsStreamVersion);
                // Because the type is stored as a byte, only enum values from 0 to 255 come back
                // unchanged from a binary round trip.
                bw.Write((byte) sm.type);
                // The record holds no names or lengths for its fields, so the order of these
                // writes must match the reads in CreateFrom exactly.
                bw.Write(sm.frequency);
                bw.Write(sm.minDac);
                bw.Write(sm.maxDac);
                bw.Write(sm.startTime);
                bw.Write(sm.duration);
		    }
		    else { 
                bw.Write((byte) 0x00);
		    }
        }
        internal static SourceModulation CreateFrom(BinaryReader br) {
            SourceModulation sm = null;
            using (FsReader fs = new FsReader(br, FieldsStreamVersion, FieldsStreamVersion)) {
                if (fs.Version > 0x00) {
                    sm = new SourceModulation();
                    // Reads follow the write order in WriteTo: the type byte, the frequency
                    // double, two Int32 DAC limits, then the start time and duration doubles.
                    sm.type = (SourceModulationType)br.ReadByte();
                    sm.frequency = br.ReadDouble();
                    sm.minDac = br.ReadInt32();
                    sm.maxDac = br.ReadInt32();
                    sm.startTime = br.ReadDouble();
                    sm.duration = br.ReadDouble();
                    fs.Align();
                }
            }
            return sm;
        }

        public virtual object Clone() {
            // All six fields are value types, so the memberwise copy is already independent of the
            // original.
            SourceModulation clone = (SourceModulation)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>When overriden in a derived class, copies dereferenced copies of all reference members.</summary>
        protected virtual void CloneReferenceMembers() { }

        public SourceModulationType Type {
            get { return this.type; }
            set { this.type = value; }
        }

        [Unit(Unit.Hz)]
        public double Frequency {
            get { return this.frequency; }
            set { this.frequency = value; }
        }

        public int MinDac {
            get { return this.minDac; }
            set { this.minDac = value; }
        }
        public int MaxDac {
            get { return this.maxDac; }
            set { this.maxDac = value; }
        }

        [Unit(Unit.s)]
        public double StartTime {
            get { return this.startTime; }
            set { this.startTime = value; }
        }

        [Unit(Unit.s)]
        public double Duration {
            get { return this.duration; }
            set { this.duration = value; }
        }

    }
}
