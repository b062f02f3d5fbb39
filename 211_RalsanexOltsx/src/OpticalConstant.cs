/*
 * Holds one constant and one temperature factor for a single wavelength, with both factors
 * defaulting to 1.0 and the wavelength to 0. It is persisted either through ISerializableInfo
 * under the keys "wavelength", "constant" and "temperatureFactor", or through WriteTo and
 * CreateFrom as a version byte followed by three doubles in that order. Clone starts from a
 * memberwise copy and then calls CloneReferenceMembers, the hook where a subclass makes copies of
 * its reference fields.
 */
namespace Ralsanex.Oltsx
{
    using System;
    using System.IO;
    using Ralsanex.Kernos;

    /// <summary>
    /// Define the optical constant as function of the wavelength.
    /// </summary>
    /// \nosubgrouping
    [Serializable]
    public class OpticalConstant : ICloneable, ISerializableInfo
    {
        #region Fields
        #region Constants
        /// <summary>
        /// WriteTo writes this first and CreateFrom hands it to FsReader; a zero byte in its place
        /// marks a null constant.
        /// </summary>
        private const byte FieldsStreamVersion = 1;
        #endregion Constants

        #region Variables
        private double wavelength;
        /// <summary>
        /// The 1.0 defaults, like the 0 wavelength, are what remain when the deserialization
        /// constructor's reads are cut short.
        /// </summary>
        private double constant = 1.0;
        private double temperatureFactor = 1.0;
        #endregion Variables
        #endregion Fields

        public OpticalConstant()
        {
        }

        [CLSCompliant(false)]
        protected OpticalConstant(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Reset the property value using the GetValue method.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // A SerializationException from any read is swallowed. Fields read before it keep
            // their values and the rest keep their initializers; for example, a failure on
            // "constant" leaves the wavelength set and both factors at 1.0.
            try
            {
                this.wavelength = info.GetDouble("wavelength");
                this.constant = info.GetDouble("constant");
                this.temperatureFactor = info.GetDouble("temperatureFactor");
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                // Handle Salor Pro projects where this type was serialized with fields of type string.
            }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("wavelength", this.wavelength);
            info.AddValue("constant", this.constant);
            info.AddValue("temperatureFactor", this.temperatureFactor);
        }

        #region Byte array and stream management methods

        /// <summary>
        /// The layout is a version byte followed by wavelength, constant and temperature factor as
        /// doubles, 25 bytes in all, while a null constant is a single zero byte.
        /// </summary>
        internal static void WriteTo(OpticalConstant oc, BinaryWriter bw)
        {
            if (oc != null)
            {
                // Write the stream version number.
                bw.Write( FieldsStreamVersion );

                bw.Write(oc.wavelength);
                bw.Write(oc.constant);
                bw.Write(oc.temperatureFactor);
            }
            else
            {
                bw.Write((byte)0);
            }
        }

        /// <summary>
        /// Reads the three doubles in the order WriteTo wrote them, and returns null when FsReader
        /// reports a version that is not above zero, which is the marker for a null constant.
        /// </summary>
        internal static OpticalConstant CreateFrom(BinaryReader br)
        {
            OpticalConstant oc = null;
            using (FsReader fsReader = new FsReader(br, FieldsStreamVersion, FieldsStreamVersion))
            {
                if (fsReader.Version > 0)
                {
                    oc = new OpticalConstant();
                    oc.wavelength = br.ReadDouble();
                    oc.constant = br.ReadDouble();
                    oc.temperatureFactor = br.ReadDouble();
                    // Align the stream
                    fsReader.Align();
                }
            }
            return oc;
        }

        #endregion Byte array and stream management methods

        #region ICloneable members

        public virtual object Clone()
        {
            OpticalConstant retval;
             // The memberwise copy already duplicates all three doubles; CloneReferenceMembers
             // then lets subclasses replace any shared references.
             retval = (OpticalConstant)this.MemberwiseClone();

            retval.CloneReferenceMembers();
            return retval;
        }

        /// <summary>
        /// Empty here because every field is a double that MemberwiseClone has already copied.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }


        #endregion ICloneable members

        /// <summary>
        /// Wavelength of the defined optical constant.
        /// </summary>
        [Unit(Unit.nm)]
        public double Wavelength
        {
            get
            {
                return this.wavelength;
            }

            set
            {
                this.wavelength = value;
            }
        }

        /// <summary>
        /// Constant factor.
        /// </summary>
        public double Constant
        {
            get
            {
                return this.constant;
            }

            set
            {
                this.constant = value;
            }
        }

        /// <summary>
        /// Temperature factor.
        /// </summary>
        public double TemperatureFactor
        {
            get
            {
                return this.temperatureFactor;
            }

            set
            {
                this.temperatureFactor = value;
            }
        }
    }
}
