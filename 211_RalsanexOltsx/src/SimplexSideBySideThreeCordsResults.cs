/*
 * Holds the numbers computed for one wavelength of a three-cord side-by-side simplex reference.
 * Every field is a double; all start at NaN except the wavelength, which starts at 0. There are
 * two persistence paths: named entries through GetObjectData and the deserialization constructor,
 * and a compact positional binary format through WriteTo and CreateFrom that the owning collection
 * chains record after record. The binary format is versioned, so streams written before
 * loopbackTc2ReferencePower existed still load, taking that value from initialPowerReference.
 * Cloning is a memberwise copy followed by an overridable hook.
 */
using System;
using System.Runtime.Serialization;

using Ralsanex.Instruments;
using Ralsanex.Kernos;
using Ralsanex.Platform.Definitions;

namespace Ralsanex.Oltsx
{
    /// <summary>
    /// Plain data holder. Every member is a double, so a memberwise copy yields a fully independent
    /// object.
    /// </summary>
    [Serializable]
    public class SimplexSideBySideThreeCordsResults : ICloneable, ISerializableInfo
    {
        #region Serialization Data

        /// <summary>
        /// Current binary format version. Version 2 appends loopbackTc2ReferencePower after the
        /// seventeen doubles that version 1 carries.
        /// </summary>
        const byte FieldsStreamVersion = 0x02;

        #endregion Serialization Data

        #region Data

        /// <summary>
        /// NaN marks a value that has not been measured or computed yet. wavelength has no
        /// initializer, so it starts at 0.
        /// </summary>
        double wavelength,
               initialPowerReference = double.NaN,
               factoryPowerAtDetector = double.NaN,
               loopbackTc1Length = double.NaN,
               loopbackTc1LossTc1OnEui = double.NaN,
               loopbackTc1Tc2ConnectionLossTc1Tc2 = double.NaN,
               loopbackTc1Tc2Loss = double.NaN,
               loopbackTc1Tc2Length = double.NaN,
               loopbackTc1Tc2LengthTc2 = double.NaN,
               loopbackTc1Tc3Tc2ConnectionLossTc1Tc3Tc2 = double.NaN,
               loopbackTc1Tc3Tc2Loss = double.NaN,
               loopbackTc1Tc3Tc2Length = double.NaN,
               loopbackTc1Tc3Tc2LengthTc3 = double.NaN,
               loopbackTc2LossTc2OnEui = double.NaN,
               loopbackTc2ReferencePower = double.NaN,
               referenceGlobalLossAB = double.NaN,
               referenceGlobalLossBA = double.NaN,
               referencePowerAB = double.NaN,
               referencePowerBA = double.NaN;

        #endregion Data

        #region Life Cycle

        /// <summary>
        /// Leaves every field at its declared default.
        /// </summary>
        public SimplexSideBySideThreeCordsResults()
        {
        }

        /// <summary>
        /// Reads named entries in a fixed order. The first missing key throws
        /// SerializationException, which is swallowed, so that field and every field read after it
        /// keep their defaults (NaN, or 0 for wavelength). For example, an object stored without
        /// loopbackTc2ReferencePower, the last key read, loads every other value and leaves that
        /// one at NaN.
        /// </summary>
        [CLSCompliant(false)]
        protected SimplexSideBySideThreeCordsResults(ISerializationInfo info, StreamingContext context)
        {
            if (info == null) { throw new ArgumentNullException("info"); }

            try
            {
                wavelength = info.GetDouble("wavelength");
                initialPowerReference = info.GetDouble("initialPowerReference");
                factoryPowerAtDetector = info.GetDouble("factoryPowerAtDetector");
                loopbackTc1Length = info.GetDouble("loopbackTc1Length");

                loopbackTc1LossTc1OnEui = info.GetDouble("loopbackTc1LossTc1OnEui");

                loopbackTc1Tc2ConnectionLossTc1Tc2 = info.GetDouble("loopbackTc1Tc2ConnectionLossTc1Tc2");

                loopbackTc1Tc2Loss = info.GetDouble("loopbackTc1Tc2Loss");
                loopbackTc1Tc2Length = info.GetDouble("loopbackTc1Tc2Length");
                loopbackTc1Tc2LengthTc2 = info.GetDouble("loopbackTc1Tc2LengthTc2");
                
                loopbackTc1Tc3Tc2ConnectionLossTc1Tc3Tc2 = info.GetDouble("loopbackTc1Tc3Tc2ConnectionLossTc1Tc3Tc2");
                
                loopbackTc1Tc3Tc2Loss = info.GetDouble("loopbackTc1Tc3Tc2Loss");
                loopbackTc1Tc3Tc2Length = info.GetDouble("loopbackTc1Tc3Tc2Length");
                loopbackTc1Tc3Tc2LengthTc3 = info.GetDouble("loopbackTc1Tc3Tc2LengthTc3");
                
                loopbackTc2LossTc2OnEui = info.GetDouble("loopbackTc2LossTc2OnEui");
                referenceGlobalLossAB = info.GetDouble("referenceGlobalLossAB");
                referenceGlobalLossBA = info.GetDouble("referenceGlobalLossBA");
                
                referencePowerAB = info.GetDouble("referencePowerAB");
                referencePowerBA = info.GetDouble("referencePowerBA");

                loopbackTc2ReferencePower = info.GetDouble("loopbackTc2ReferencePower");
            }
            catch (SerializationException)
            {
                // compatibility with old objects: no new fields
            }
        }

        #endregion Life Cycle

        #region ISerializable Members

        /// <summary>
        /// Writes each field under its own name. The order of entries does not matter here, because
        /// the constructor looks each one up by key.
        /// </summary>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null) { throw new ArgumentNullException("info"); }

            info.AddValue("wavelength", wavelength);
            info.AddValue("initialPowerReference", initialPowerReference);
            info.AddValue("factoryPowerAtDetector", factoryPowerAtDetector);
            info.AddValue("loopbackTc1Length", loopbackTc1Length);
            
            info.AddValue("loopbackTc1LossTc1OnEui", loopbackTc1LossTc1OnEui);

            info.AddValue("loopbackTc1Tc2ConnectionLossTc1Tc2", loopbackTc1Tc2ConnectionLossTc1Tc2);

            info.AddValue("loopbackTc1Tc2Loss", loopbackTc1Tc2Loss);
            info.AddValue("loopbackTc1Tc2Length", loopbackTc1Tc2Length);
            info.AddValue("loopbackTc1Tc3Tc2ConnectionLossTc1Tc3Tc2", loopbackTc1Tc3Tc2ConnectionLossTc1Tc3Tc2);
            info.AddValue("loopbackTc1Tc3Tc2Loss", loopbackTc1Tc3Tc2Loss);
            info.AddValue("loopbackTc1Tc3Tc2Length", loopbackTc1Tc3Tc2Length);
            info.AddValue("loopbackTc1Tc3Tc2LengthTc3", loopbackTc1Tc3Tc2LengthTc3);
            
            info.AddValue("loopbackTc1Tc2LengthTc2", loopbackTc1Tc2LengthTc2);
            
            info.AddValue("loopbackTc2LossTc2OnEui", loopbackTc2LossTc2OnEui);
            info.AddValue("referenceGlobalLossAB", referenceGlobalLossAB);
            info.AddValue("referenceGlobalLossBA", referenceGlobalLossBA);
            
            info.AddValue("referencePowerAB", referencePowerAB);
            info.AddValue("referencePowerBA", referencePowerBA);

            info.AddValue("loopbackTc2ReferencePower", loopbackTc2ReferencePower);
        }

        #endregion ISerializable Members

        #region Custom Serialization

        /// <summary>
        /// Positional binary writer: nothing but position identifies a value, so the field order
        /// here must match CreateFrom exactly. A null object is written as a single 0 byte.
        /// </summary>
        internal static void WriteTo(SimplexSideBySideThreeCordsResults results, System.IO.BinaryWriter bw)
        {
            if (results != null)
            {
                using (FsWriter stream = new FsWriter(bw))
                {
                    // The version byte precedes the payload so that CreateFrom can pick the layout
                    // before reading any value.
                    bw.Write(FieldsStreamVersion);
                    stream.AddVersion(TypeCode.Double);

                    // The wavelength is stored only as the 16-bit NominalValue of a Wavelength
                    // built from it, so the exact double is not kept. CreateFrom rebuilds the
                    // double from the short through Wavelength.Value.
                    bw.Write((short)new Wavelength(results.wavelength).NominalValue);
                    bw.Write(results.initialPowerReference);
                    bw.Write(results.factoryPowerAtDetector);
                    bw.Write(results.loopbackTc1Length);

                    bw.Write(results.loopbackTc1LossTc1OnEui);

                    bw.Write(results.loopbackTc1Tc2ConnectionLossTc1Tc2);
                    
                    bw.Write(results.loopbackTc1Tc2Loss);
                    bw.Write(results.loopbackTc1Tc2Length);
                    bw.Write(results.loopbackTc1Tc2LengthTc2);
                    bw.Write(results.loopbackTc1Tc3Tc2ConnectionLossTc1Tc3Tc2);
                    bw.Write(results.loopbackTc1Tc3Tc2Loss);
                    bw.Write(results.loopbackTc1Tc3Tc2Length);
                    bw.Write(results.loopbackTc1Tc3Tc2LengthTc3);
                    bw.Write(results.loopbackTc2LossTc2OnEui);
                    bw.Write(results.referenceGlobalLossAB);
                    bw.Write(results.referenceGlobalLossBA);
                    bw.Write(results.referencePowerAB);
                    bw.Write(results.referencePowerBA);
                    // Written last, as the one value added in version 2. The payload after the
                    // version data is therefore 2 + 18 × 8 = 146 bytes, against 2 + 17 × 8 = 138
                    // bytes for a version-1 record.
                    bw.Write(results.loopbackTc2ReferencePower);
                }
            }
            else
            {
                bw.Write((byte)0); // version 0 indicates a null object
            }
        }

        /// <summary>
        /// Reads one record written by WriteTo. Returns null when the reader reports version 0, the
        /// marker for a null object.
        /// </summary>
        internal static SimplexSideBySideThreeCordsResults CreateFrom(System.IO.BinaryReader br)
        {
            // Names the version-1 layout; the check below uses it to decide whether the last
            // double is present.
            const byte firstFloatVersion = 0x01;

            SimplexSideBySideThreeCordsResults result = null;

            using (FsReader stream = new FsReader(br, firstFloatVersion, 2))
            {
                if (stream.Version > 0)
                {
                    result = new SimplexSideBySideThreeCordsResults();
                    result.wavelength = new Wavelength(br.ReadInt16()).Value;
                    result.initialPowerReference = br.ReadDouble();
                    result.factoryPowerAtDetector = br.ReadDouble();
                    result.loopbackTc1Length = br.ReadDouble();

                    result.loopbackTc1LossTc1OnEui = br.ReadDouble();

                    result.loopbackTc1Tc2ConnectionLossTc1Tc2 = br.ReadDouble();

                    result.loopbackTc1Tc2Loss = br.ReadDouble();
                    result.loopbackTc1Tc2Length = br.ReadDouble();
                    result.loopbackTc1Tc2LengthTc2 = br.ReadDouble();
                    result.loopbackTc1Tc3Tc2ConnectionLossTc1Tc3Tc2 = br.ReadDouble();
                    result.loopbackTc1Tc3Tc2Loss = br.ReadDouble();
                    result.loopbackTc1Tc3Tc2Length = br.ReadDouble();
                    result.loopbackTc1Tc3Tc2LengthTc3 = br.ReadDouble();
                    result.loopbackTc2LossTc2OnEui = br.ReadDouble();
                    result.referenceGlobalLossAB = br.ReadDouble();
                    result.referenceGlobalLossBA = br.ReadDouble();
                    result.referencePowerAB = br.ReadDouble();
                    result.referencePowerBA = br.ReadDouble();

                    // Only versions above 1 carry this double. For a version-1 record it is
                    // absent, and initialPowerReference is copied in its place.
                    if (stream.Version > firstFloatVersion)
                        result.loopbackTc2ReferencePower = br.ReadDouble();
                    else
                        // compatibility with an old serialized object
                        result.loopbackTc2ReferencePower = result.initialPowerReference;

                    stream.Align();
                }
            }

            return result;
        }

        #endregion Custom Serialization

        #region ICloneable Members

        /// <summary>
        /// MemberwiseClone copies every double. CloneReferenceMembers then runs on the copy, so a
        /// subclass with reference fields can replace them with copies of its own.
        /// </summary>
        public virtual object Clone()
        {
            SimplexSideBySideThreeCordsResults clone = (SimplexSideBySideThreeCordsResults)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Empty here because this class has no reference fields to duplicate.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }

        #endregion ICloneable Members

        #region Properties

        [Unit(Unit.nm)]
        public double Wavelength { get { return wavelength; } set { wavelength = value; } }
        public double InitialPowerReference { get { return initialPowerReference; } set { initialPowerReference = value; } }
        public double FactoryPowerAtDetector { get { return factoryPowerAtDetector; } set { factoryPowerAtDetector = value; } }
        public double LoopbackTc1Length { get { return loopbackTc1Length; } set { loopbackTc1Length = value; } }

        public double LoopbackTc1LossTc1OnEui { get { return loopbackTc1LossTc1OnEui; } set { loopbackTc1LossTc1OnEui = value; } }

        public double LoopbackTc1Tc2ConnectionLossTc1Tc2 { get { return loopbackTc1Tc2ConnectionLossTc1Tc2; } set { loopbackTc1Tc2ConnectionLossTc1Tc2 = value; } }

        public double LoopbackTc1Tc2Loss { get { return loopbackTc1Tc2Loss; } set { loopbackTc1Tc2Loss = value; } }
        public double LoopbackTc1Tc2Length { get { return loopbackTc1Tc2Length; } set { loopbackTc1Tc2Length = value; } }

        public double LoopbackTc1Tc3Tc2ConnectionLossTc1Tc3Tc2 { get { return loopbackTc1Tc3Tc2ConnectionLossTc1Tc3Tc2; } set { loopbackTc1Tc3Tc2ConnectionLossTc1Tc3Tc2 = value; } }

        public double LoopbackTc1Tc3Tc2Loss { get { return loopbackTc1Tc3Tc2Loss; } set { loopbackTc1Tc3Tc2Loss = value; } }
        public double LoopbackTc1Tc3Tc2Length { get { return loopbackTc1Tc3Tc2Length; } set { loopbackTc1Tc3Tc2Length = value; } }
        public double LoopbackTc1Tc3Tc2LengthTc3 { get { return loopbackTc1Tc3Tc2LengthTc3; } set { loopbackTc1Tc3Tc2LengthTc3 = value; } }
        public double LoopbackTc1Tc2LengthTc2 { get { return loopbackTc1Tc2LengthTc2; } set { loopbackTc1Tc2LengthTc2 = value; } }
        public double LoopbackTc2LossTc2OnEui { get { return loopbackTc2LossTc2OnEui; } set { loopbackTc2LossTc2OnEui = value; } }
        public double LoopbackTc2ReferencePower { get { return loopbackTc2ReferencePower; } set { loopbackTc2ReferencePower = value; } }
        public double ReferenceGlobalLossAB { get { return referenceGlobalLossAB; } set { referenceGlobalLossAB = value; } }
        public double ReferenceGlobalLossBA { get { return referenceGlobalLossBA; } set { referenceGlobalLossBA = value; } }
        public double ReferencePowerAB { get { return referencePowerAB; } set { referencePowerAB = value; } }
        public double ReferencePowerBA { get { return referencePowerBA; } set { referencePowerBA = value; } }

        #endregion Properties
    }
}
