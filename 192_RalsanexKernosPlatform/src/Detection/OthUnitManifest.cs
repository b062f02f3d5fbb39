using System;
using SerializationInfo = System.Runtime.Serialization.SerializationInfo;
using StreamingContext = System.Runtime.Serialization.StreamingContext;

namespace Ralsanex.Kernos.Platform.Detection
{
    /// <summary>
    /// Represents the Set of Test Heads.
    /// </summary>
    [Serializable]
    public class OthUnitManifest : UnitManifest
    {
        /// <summary>
        /// Initialize a new instance of the optical test head.
        /// </summary>
        public OthUnitManifest()
        {
            // A default test head starts with no casing and an undefined development phase rather
            // than the base class defaults.
            this.Casing = ModuleCasing.None;
            this.DevelopmentPhase = DevelopmentPhase.Undefined;
        }

        #region Serialization Members
        /// <summary>
        /// Initializes a new instance of the <see cref="OthUnitManifest"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        [CLSCompliant(false)]
        protected OthUnitManifest(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Gets the object data.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2236:CallBaseClassMethodsOnISerializableTypes")]
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // This class adds no fields of its own, so the base data is the whole serialized
            // state; new fields would need to be written here and read in the constructor.
            base.GetObjectData(info, context);
        }
        #endregion

        /// <summary>
        /// Provides a string representation of the OthUnitManifest instance.
        /// </summary>
        /// <returns>Provides a string representation of the OthUnitManifest instance.</returns>
        public override string ToString()
        {
            // Same layout as the base ToString; kept as an override so the format can diverge for
            // test heads.
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} Name:{1} {2} S/N:{3}",
               Address, ModelName, Name, SerialNumber);
        }
    }
}
