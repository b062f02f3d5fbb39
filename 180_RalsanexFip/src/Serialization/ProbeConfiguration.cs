/*
 * Holds the list of probe settings and stores it under "probesList", for use with
 * ConfigurationFormatter's surrogate.
 */
using Ralsanex.Kernos;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Serialization
{
    [Serializable]
    public class ProbeConfiguration : ISerializableInfo
    {
        public List<ProbeInfo> ProbesList { get; private set; }

        public ProbeConfiguration()
        {
            ProbesList = new List<ProbeInfo>();
        }

        /// <summary>
        /// Chaining to this() leaves an empty list when "probesList" is missing and the
        /// SerializationException is swallowed.
        /// </summary>
        protected ProbeConfiguration(ISerializationInfo info, StreamingContext context)
            : this()
        {
            try
            {
                ProbesList = info.Get<List<ProbeInfo>>("probesList");
            }
            catch (SerializationException) {}
        }

        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.AddValue("probesList", ProbesList);
        }
    }
}
