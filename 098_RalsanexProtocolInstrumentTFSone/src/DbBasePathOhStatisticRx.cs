using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Received low-order overhead byte values, one DbData&lt;Byte&gt; per overhead byte id.
    /// </summary>
    [Serializable]
    public class DbBasePathOhStatisticRx : DbObject, IDbBasePathOhStatisticRx
    {
        private DictionaryDbData<PathOverheadByteId, Byte> m_overheadByteValues;

        /// <summary>
        /// Starts with no byte ids, so lookups fail until something adds entries.
        /// </summary>
        public DbBasePathOhStatisticRx()
        {
            m_overheadByteValues = new DictionaryDbData<PathOverheadByteId, Byte>();
        }

        public Dictionary<PathOverheadByteId, DbData<Byte>> OverheadByteValues
        {
            get { return m_overheadByteValues; }
        }

        /// <summary>
        /// AsReadOnly() stops interface callers from adding or removing byte ids.
        /// </summary>
        IDictionary<PathOverheadByteId, IDbData<Byte>> IDbBasePathOhStatisticRx.OverheadByteValues
        {
            get { return m_overheadByteValues.AsReadOnly(); }
        }
    }
}
