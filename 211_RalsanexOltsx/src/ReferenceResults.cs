/*
 * Holds the results for one wavelength of a reference: the wavelength, the length, and the
 * transmittance overall and at the source connector. The losses are derived from those
 * transmittances on each read. Results are stored in two ways: as named doubles through
 * ISerializableInfo, and as a compact versioned record inside the enclosing collection's stream
 * through WriteTo and CreateFrom.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx
{
    [Serializable]
    public class ReferenceResults : ICloneable, ISerializableInfo
    {
        #region Fields

        private const byte FieldsStreamVersion = 1;

        private double wavelength;
        private Double length = Double.NaN;
        private double transmittance = Double.NaN;
        private double transmittanceAtSourceConnector = Double.NaN;
        #endregion

        public ReferenceResults()
        {
        }

        #region ISerializableInfo methods

        /// <summary>
        /// The values are read in order inside one try block, so a SerializationException on any
        /// key leaves that value and every later one at its default. Example: without "length", the
        /// fields length, transmittance and transmittanceAtSourceConnector stay NaN while
        /// wavelength is already set.
        /// </summary>
        [CLSCompliant(false)]
        protected ReferenceResults(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            try
            {
                wavelength = info.GetDouble("wavelength");
                length = info.GetDouble("length");
                transmittance = info.GetDouble("transmittance");
                transmittanceAtSourceConnector = info.GetDouble("transmittanceAtSourceConnector");
            }
            catch (System.Runtime.Serialization.SerializationException) { }
        }

        [CLSCompliant(false)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            info.AddValue("wavelength", wavelength);
            info.AddValue("length", length);
            info.AddValue("transmittance", transmittance);
            info.AddValue("transmittanceAtSourceConnector", transmittanceAtSourceConnector);
        }

        /// <summary>
        /// Record layout: a version byte, the wavelength as a 16-bit value, then three doubles. A
        /// null entry becomes a lone 0 byte, which CreateFrom reads back as null, so null items
        /// survive a round trip.
        /// </summary>
        internal static void WriteTo(ReferenceResults results, BinaryWriter bw)
        {
            if (results == null)
                bw.Write((byte)0);
            else
            {
                bw.Write(FieldsStreamVersion);
                // The wavelength is stored as Wavelength's NominalValue narrowed to short and
                // rebuilt through Wavelength on read. The round trip therefore goes through that
                // type's conversion, not the raw double.
                bw.Write((short) new Wavelength(results.wavelength).NominalValue);
                bw.Write(results.length);
                bw.Write(results.transmittance);
                bw.Write(results.transmittanceAtSourceConnector);
            }
        }

        /// <summary>
        /// The FsReader shares the caller's reader and leaves it open. It consumes the version byte
        /// and any newer-version headers before the fields are read.
        /// </summary>
        internal static ReferenceResults CreateFrom(BinaryReader br)
        {
            ReferenceResults results = null;
            using (FsReader fsReader = new FsReader(br, FieldsStreamVersion, FieldsStreamVersion))
            {
                if (fsReader.Version > 0)
                {
                    results = new ReferenceResults();
                    results.wavelength = new Wavelength((int)br.ReadInt16()).Value;
                    results.length = br.ReadDouble();
                    results.transmittance = br.ReadDouble();
                    results.transmittanceAtSourceConnector = br.ReadDouble();
                    // Skips fields that a newer writer appended after the four known ones, leaving
                    // br positioned at the next record.
                    fsReader.Align();
                }
            }
            return results;
        }
        #endregion

        #region Cloning

        /// <summary>
        /// MemberwiseClone is enough here because every field is a value type. Subclasses copy
        /// their own reference fields in CloneReferenceMembers.
        /// </summary>
        public virtual object Clone()
        {
            var clone = (ReferenceResults)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        protected virtual void CloneReferenceMembers()
        {
        }
        #endregion

        #region Properties

        [Unit(Unit.m)]
        public double Wavelength
        {
            get { return wavelength; }
            set { wavelength = value; }
        }

        [Unit(Unit.m)]
        public double Length
        {
            get { return length; }
            set { length = value; }
        }

        public double Transmittance
        {
            get { return transmittance; }
            set { transmittance = value; }
        }

        public double TransmittanceAtSourceConnector
        {
            get { return transmittanceAtSourceConnector; }
            set { transmittanceAtSourceConnector = value; }
        }

        [Unit(Unit.dB)]
        public double Loss
        {
            // Not stored; Loss.FromTransmittance recomputes it from transmittance on each read.
            get { return (double)Ralsanex.Oltsx.Loss.FromTransmittance(transmittance); }
        }

        [Unit(Unit.dB)]
        public double LossAtSourceConnector
        {
            get { return (double)Ralsanex.Oltsx.Loss.FromTransmittance(transmittanceAtSourceConnector); }
        }

        #endregion
    }
}
