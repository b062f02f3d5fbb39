/*
 * Holds a DetectorType and two arrays of default wavelengths, one of them named for CWDM, and
 * serializes them by name. The detector type is stored as its integer value and cast back when
 * loaded. Clone uses MemberwiseClone only, so the copy and the original share both wavelength
 * arrays.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.CertificationOlts
{
	/// <summary>
	/// Holds the optical power meter's manifest.
	/// </summary>
	/// <remark>
	/// This class is compatible with the System.Xml serializer.
	/// </remark>
    [Serializable]
    public class PMManifest : ISerializable, ISerializableInfo, ICloneable
    {
        #region fields

        private DetectorType detectorType;
        /// <summary>
        /// Both arrays start null.
        /// </summary>
        private double[] defaultWavelengths;
        private double[] cwdmDefaultWavelengths;

        #endregion

        #region constructor

        public PMManifest()
            : base()
        { }
        #endregion

        #region serialization

        protected PMManifest(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        [CLSCompliant(false)]
        protected PMManifest(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // Values are read in order. If a read fails, the later fields keep their defaults:
            // detector type 0 and null arrays.
            try
            {
                // An enum cast accepts any integer, so the stored number is taken as it is.
                this.detectorType = (DetectorType)info.GetInt32("detectorType");
                this.defaultWavelengths = (double[])info.GetValue("defaultWavelengths", typeof(double[]));
                this.cwdmDefaultWavelengths = (double[])info.GetValue("cwdmDefaultWavelengths", typeof(double[]));
            }
            catch (SerializationException)
            {
                // if a serialization error occurrs use the default value.
            }
        }

        /// <summary>
        /// Wraps the framework SerializationInfo and delegates, so both overloads write the same
        /// three entries.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(new SerializationInfoWrapper(info), context);
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            info.AddValue("detectorType", (int)this.detectorType);
            info.AddValue("defaultWavelengths", this.defaultWavelengths);
            info.AddValue("cwdmDefaultWavelengths", this.cwdmDefaultWavelengths);
        }
        #endregion
        #region clone

        public virtual object Clone()
        {
            PMManifest clone = (PMManifest)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Empty, so the arrays are not copied. A derived class can override this method to copy
        /// them.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        { }
        #endregion

        #region public properties

        public DetectorType DetectorType
        {
            get { return this.detectorType; }
            set { this.detectorType = value; }
        }

        /// <summary>
        /// Returns and stores the array reference itself, so changing its elements changes this
        /// manifest as well.
        /// </summary>
        public double[] DefaultWavelengths
        {
            get { return this.defaultWavelengths; }
            set { this.defaultWavelengths = value; }
        }

        public double[] CwdmDefaultWavelengths
        {
            get { return this.cwdmDefaultWavelengths; }
            set { this.cwdmDefaultWavelengths = value; }
        }

        #endregion
    }
}
