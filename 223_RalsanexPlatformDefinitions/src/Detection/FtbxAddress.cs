using System;
using Ralsanex.Platform.Definitions.Serialization;

namespace Ralsanex.Platform.Definitions.Detection
{
    /// <summary>
    /// Identifies a FTBx instrument on the underlying system.
    /// </summary>
    [Serializable]
    public class FtbxAddress : Address, ICloneable, ISerializableInfo
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public FtbxAddress(String devicePath)
            : base(devicePath)
        {
        }


        /// <summary>
        /// Creates a new <see cref="FtbxAddress"/> that is an exact
        /// copy of this one.
        /// </summary>
        /// <returns>
        /// The new <see cref="FtbxAddress"/>.
        /// </returns>
        public override object Clone()
        {
            // Rebuilds the object from Value so that the copy stays an FtbxAddress.
            return new FtbxAddress(this.Value);
        }
    }
}
