/*
 * Extends a wavelength with a power correction factor, which starts at 1, and a reference power
 * measurement, and carries both through serialization and cloning. The framework's
 * SerializationInfo overloads wrap the info and pass it to the ISerializationInfo constructor and
 * GetObjectData. Those call the base class first and then read or write the two extra entries,
 * "correctionFactor" and "reference". Reading is tolerant: a SerializationException leaves any
 * field not yet read at its default.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos;

namespace Ralsanex.CertificationOlts
{
    [Serializable]
    public class PMWavelength : Wavelength, ISerializable
    {
        /// <summary>
        /// Starts at 1, and stays 1 when deserialized data has no "correctionFactor" entry.
        /// </summary>
        private double correctionFactor = 1;
        private PMMeasureValue reference;

        public PMWavelength()
        {
        }

        #region Serialization

        [CLSCompliant(false)] 
        protected PMWavelength(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // The reads run in order. If reading the factor throws, the reference is never read.
            // If only the reference read throws, the factor read before it is kept.
            try
            {
                correctionFactor = info.GetDouble("correctionFactor");
                reference = (PMMeasureValue)info.GetValue("reference", typeof(PMMeasureValue));
            }
            catch (SerializationException)
            {
            }
        }

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            base.GetObjectData(info, context);

            info.AddValue("correctionFactor", correctionFactor);
            info.AddValue("reference", reference);
        }

        protected override void CloneReferenceMembers()
        {
            // Replaces the reference the clone shares with its source by the result of Clone(). A
            // null reference stays null.
            ICloneable clone = reference;
            if (clone != null)
                reference = (PMMeasureValue)clone.Clone();
            
            base.CloneReferenceMembers();
        }

        #endregion

        #region New properties

        public double CorrectionFactor
        {
            get { return correctionFactor; }
            set { correctionFactor = value; }
        }

        public PMMeasureValue Reference
        {
            get { return reference; }
            set { reference = value; }
        }

        #endregion
        protected PMWavelength(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : this(new Ralsanex.Kernos.SerializationInfoWrapper(info), context)
        {
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            GetObjectData(new Ralsanex.Kernos.SerializationInfoWrapper(info), context);
        }
    }
}
