using System;
using System.Collections.Generic;

namespace Ralsanex.Otdr.Instrument.Eeprom
{
    /// <summary>
    /// The binary format version of each EEPROM record type: the one read for it, or the one to
    /// write it in.
    /// </summary>
    internal sealed class EepromVersions
    {
        private readonly Dictionary<Type, byte> versions = new Dictionary<Type, byte>();

        public void SetVersion(Type type, byte version)
        {
            versions[type] = version;
        }

        /// <summary>The version set for the type, else <paramref name="defaultVersion"/>.</summary>
        public byte GetVersion(Type type, byte defaultVersion)
        {
            byte version;
            return versions.TryGetValue(type, out version) ? version : defaultVersion;
        }
    }
}
