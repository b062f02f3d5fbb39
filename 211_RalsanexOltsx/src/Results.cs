/*
 * Holds a wavelength with its length, loss and ORL values, their accuracies, an ORL sensitivity
 * and an ORL pass/fail, and moves them through two persistence paths. WriteTo and CreateFrom form
 * a versioned binary record, and CreateFrom fills only the fields that the stored version carried.
 * The ISerializationInfo constructor and GetObjectData store every field by name instead. Clone
 * copies all fields and then calls the CloneReferenceMembers hook on the copy.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
    [Serializable]
    public class Results : ISerializableInfo, ICloneable
    {
        /// <summary>
        /// Current binary record version. Version 2 added the two accuracies and the ORL
        /// sensitivity, version 3 the ORL pass/fail, and CreateFrom reads only what the stored
        /// version has.
        /// </summary>
        private const byte FieldsStreamVersion = 3;

        internal static void WriteTo(Results results, BinaryWriter bw)
        {
            // A null item becomes a lone 0 byte in place of the version byte, and CreateFrom
            // returns null when the version it reads is 0.
            if (results != null)
            {
                using (FsWriter fsWriter = new FsWriter(bw))
                {
                    bw.Write(FieldsStreamVersion);
                    fsWriter.AddVersion(TypeCode.SByte, TypeCode.SByte, TypeCode.Double);
                    fsWriter.AddVersion(TypeCode.SByte);
                    // Only the nominal wavelength is stored, as a 16-bit integer, so it must fit
                    // in a short. Reading gives back Wavelength(nominal).Value rather than the
                    // exact double that was set.
                    bw.Write((short)(new Wavelength(results.wavelength)).NominalValue);
                    // Fields are written in exactly the order CreateFrom reads them, and later
                    // fields sit at the end under a higher version, so records of earlier versions
                    // still read correctly.
                    bw.Write(results.length);
                    bw.Write(results.loss);
                    bw.Write(results.orl);
                    bw.Write((sbyte)results.lossAccuracy);      // version 2
                    bw.Write((sbyte)results.orlAccuracy);       // version 2
                    bw.Write(results.orlSensitivity);           // version 2

                    bw.Write((sbyte)results.orlPassFail);  // version 3
                }
            }
            else
                bw.Write((byte)0);
        }

        internal static Results CreateFrom(BinaryReader br)
        {
            Results results = null;
            using (FsReader fsReader = new FsReader(br, 1, FieldsStreamVersion))
            {
                // Version 0 is the null marker from WriteTo, and nothing else is read for it.
                if (fsReader.Version > 0)
                {
                    results = new Results();
                    results.wavelength = new Wavelength(br.ReadInt16()).Value;
                    results.length = br.ReadDouble();
                    results.loss = br.ReadDouble();
                    results.orl = br.ReadDouble();
                    // Records older than version 2 leave both accuracies at their default value
                    // and orlSensitivity at NaN.
                    if (fsReader.Version > 1)
                    {
                        results.lossAccuracy = (ValueAccuracy)br.ReadSByte();
                        results.orlAccuracy = (ValueAccuracy)br.ReadSByte();
                        results.orlSensitivity = br.ReadDouble();
                    }
                    // A version 2 record leaves orlPassFail at its default value.
                    if (fsReader.Version > 2)
                        results.orlPassFail = (PassFail)br.ReadSByte();
                    
                    fsReader.Align();
                }
            }
            return results;
        }

        public Results()
        {
        }


        [CLSCompliant(false)]
        protected Results(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            // A SerializationException stops loading at the failing entry. The fields before it
            // keep their loaded values, and the rest keep their initializers: NaN for length,
            // loss, orl and orlSensitivity, and defaults otherwise.
            try
            {
                this.wavelength = info.GetDouble("wavelength");
                this.length = info.GetDouble("length");
                this.loss = info.GetDouble("loss");
                this.orl = info.GetDouble("orl");
                this.lossAccuracy = (ValueAccuracy)info.GetInt32("lossAccuracy");
                this.orlAccuracy = (ValueAccuracy)info.GetInt32("orlAccuracy");
                this.orlSensitivity = info.GetDouble("orlSensitivity");                
                this.orlPassFail = (PassFail)info.GetInt32("orlPassFail");
            }
            catch (SerializationException)
            {
            }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            // Stores the exact wavelength double, unlike WriteTo, and stores the enums as int to
            // match the GetInt32 reads in the constructor.
            info.AddValue("wavelength", wavelength);
            info.AddValue("length", length);
            info.AddValue("loss", loss);
            info.AddValue("orl", orl);
            info.AddValue("lossAccuracy", (int)lossAccuracy);
            info.AddValue("orlAccuracy", (int)orlAccuracy);
            info.AddValue("orlSensitivity", orlSensitivity);            
            info.AddValue("orlPassFail", (int)orlPassFail);
        }

        /// <summary>
        /// MemberwiseClone copies every field, and CloneReferenceMembers then runs on the copy so
        /// that a subclass can replace shared references with its own clones.
        /// </summary>
        public virtual object Clone()
        {
            Results results = (Results)MemberwiseClone();
            results.CloneReferenceMembers();
            return results;
        }

        /// <summary>
        /// Has nothing to do here, since every field of this class is a double or an enum.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }


        [Unit(Unit.m)]
        public double Wavelength { get { return wavelength; } set { wavelength = value; } }
        [Unit(Unit.m)]
        public double Length { get { return length; } set { length = value; } }
        [Unit(Unit.dB)]
        public double Loss { get { return loss; } set { loss = value; } }
        [Unit(Unit.dB)]
        public double Orl { get { return orl; } set { orl = value; } }
        public ValueAccuracy LossAccuracy { get { return lossAccuracy; } set { lossAccuracy = value; } }
        public ValueAccuracy OrlAccuracy { get { return orlAccuracy; } set { orlAccuracy = value; } }
        [Unit(Unit.dB)]
        public double OrlSensitivity { get { return orlSensitivity; } set { orlSensitivity = value; } }
        public PassFail OrlPassFail { get { return orlPassFail; } set { orlPassFail = value; } }


        private double wavelength;
        /// <summary>
        /// Length, loss and ORL start as NaN, while wavelength starts at 0.
        /// </summary>
        private double length = double.NaN;
        private double loss = double.NaN;
        private double orl = double.NaN;
        [OptionalField]
        private ValueAccuracy lossAccuracy;
        [OptionalField]
        private ValueAccuracy orlAccuracy;
        [OptionalField]
        private double orlSensitivity = double.NaN;
        private PassFail orlPassFail;
    }
}
