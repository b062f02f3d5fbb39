/*
 * Describes one optical source through five values: an enabled flag, an output port index, a
 * SourceMode, a wavelength and a collection of source wavelengths. The wavelength is rounded to
 * nine decimal places both when it is set and when it is loaded. As a result, a value set through
 * the property and the same value loaded back agree. Clone copies every field and then replaces
 * the wavelength collection with that collection's clone.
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
	/// Holds the configuration for an optical source.
	/// </summary>
	/// <remark>
	/// This class is compatible with the System.Xml serializer.
	/// </remark>
    [Serializable]
    public class SourceConfiguration : ISerializable, ISerializableInfo, ICloneable
    {
        #region fields

        private bool enabled;
        private int outputPortIndex;
        /// <summary>
        /// Created by the field initializer, so a newly constructed instance always has a
        /// collection. The property has no setter, so only deserialization or Clone replace it.
        /// </summary>
        private SourceWavelengthCollection sourceWavelengths = new SourceWavelengthCollection();
        private SourceMode mode = SourceMode.Continuous;
        /// <summary>
        /// Starts as NaN. Math.Round returns NaN unchanged, so NaN also passes through the setter
        /// and the loader.
        /// </summary>
        private double wavelength = double.NaN;

        #endregion


        #region constructor

        public SourceConfiguration()
            : base()
        { }
        #endregion

        #region serialization

        protected SourceConfiguration(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        [CLSCompliant(false)]
        protected SourceConfiguration(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // Field initializers also run for this constructor. If a read fails, the fields after
            // it keep the defaults above: an empty wavelength collection, disabled, port index 0,
            // Continuous mode and a NaN wavelength.
            try
            {
                this.sourceWavelengths = (SourceWavelengthCollection)info.GetValue("sourceWavelengths",
                    typeof(SourceWavelengthCollection));
                this.enabled = info.GetBoolean("enabled");
                this.outputPortIndex = info.GetInt32("outputPortIndex");
                // Mode is read as the integer GetObjectData wrote and cast back to SourceMode.
                this.mode = (SourceMode)info.GetInt32("mode");
                // For example, a stored 1310.0000000004 loads as 1310.
                this.wavelength = Math.Round(info.GetDouble("wavelength"), 9);
            }
            catch (SerializationException)
            {
                // if a serialization error occurrs use the default value.
            }
        }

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

            info.AddValue("sourceWavelengths", this.sourceWavelengths);
            info.AddValue("enabled", this.enabled);
            info.AddValue("outputPortIndex", this.outputPortIndex);
            info.AddValue("mode", (int)this.mode);
            info.AddValue("wavelength", this.wavelength);
        }
        #endregion
        #region clone

        public object Clone()
        {
            SourceConfiguration clone = (SourceConfiguration)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Runs on the copy. If the wavelength collection is null, the ICloneable check skips it
        /// and the copy's collection stays null.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            ICloneable cloneable = this.sourceWavelengths;

            if (cloneable != null)
                sourceWavelengths = (SourceWavelengthCollection)cloneable.Clone();
        }
        #endregion

        #region public properties

        /// <summary>
        /// Read-only reference; callers change the collection's contents in place.
        /// </summary>
        public SourceWavelengthCollection SourceWavelengths
        {
            get { return this.sourceWavelengths; }
        }

        public bool Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }

        public int OutputPortIndex
        {
            get { return this.outputPortIndex; }
            set { this.outputPortIndex = value; }
        }

        public SourceMode Mode
        {
            get { return this.mode; }
            set { this.mode = value; }
        }

        public double Wavelength
        {
            get { return this.wavelength; }
            set { this.wavelength = Math.Round(value, 9); }
        }

        #endregion
    }
}
