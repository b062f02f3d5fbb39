/*
 * Holds the received low-path overhead byte values, one DbData<Byte> per LowPathOverheadByteId,
 * created in the constructor. Class-typed callers get the dictionary as Dictionary, while
 * IDbLpOhStatisticRx callers get it through AsReadOnly() with IDbData<Byte> values.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    [Serializable]
    public class DbLpOhStatisticRx : DbObject, IDbLpOhStatisticRx
    {
        /// <summary>
        /// Received values are plain DbData&lt;Byte&gt;, unlike the DbDataValidRange&lt;byte&gt;
        /// used on the injection side, so no range type is attached here.
        /// </summary>
        private DictionaryDbData<LowPathOverheadByteId, Byte> m_overheadByteValues;

        public DbLpOhStatisticRx()
        {
            m_overheadByteValues = new DictionaryDbData<LowPathOverheadByteId, Byte>();
        }

        public Dictionary<LowPathOverheadByteId, DbData<Byte>> OverheadByteValues
        {
            get { return m_overheadByteValues; }
        }

        IDictionary<LowPathOverheadByteId, IDbData<Byte>> IDbLpOhStatisticRx.OverheadByteValues
        {
            get { return m_overheadByteValues.AsReadOnly(); }
        }
    }
}
