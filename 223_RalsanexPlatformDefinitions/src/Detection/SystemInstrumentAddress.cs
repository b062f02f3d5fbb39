using System;
using Ralsanex.Platform.Definitions.Serialization;

namespace Ralsanex.Platform.Definitions.Detection
{
    /// <summary>
    /// Identifies a instrument on the underlying system.
    /// </summary>
    [Serializable]
    public class SystemInstrumentAddress : Address, ICloneable, ISerializableInfo
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public SystemInstrumentAddress(String address)
            : base(address)
        {
        }


        /// <summary>
        /// Creates a new <see cref="SystemInstrumentAddress"/> that is an exact
        /// copy of this one.
        /// </summary>
        /// <returns>
        /// The new <see cref="SystemInstrumentAddress"/>.
        /// </returns>
        public override object Clone()
        {
            // Rebuilds the object from Value, so the copy is again a SystemInstrumentAddress.
            return new SystemInstrumentAddress(this.Value);
        }
    }
}
