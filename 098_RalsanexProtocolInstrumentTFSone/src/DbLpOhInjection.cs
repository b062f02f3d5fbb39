/*
 * Holds low-path overhead injection settings. These are one ranged byte value per
 * LowPathOverheadByteId, a separate table of plain default bytes and a VtSignalLabel selection
 * list. The constructor creates all three fields. Public getters return the concrete types, and
 * the explicit IDbLpOhInjection members return both dictionaries through AsReadOnly() and the
 * label list as IDbDataValidList.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    [Serializable]
    public class DbLpOhInjection : DbObject, IDbLpOhInjection
    {
        /// <summary>
        /// Control values keyed by LowPathOverheadByteId, each wrapped as
        /// DbDataValidRange&lt;byte&gt;.
        /// </summary>
        private DictionaryDbDataValidRange<LowPathOverheadByteId, byte> m_overheadByteValues;
        // Eventhough the control and the runtime values are the same the default must not be promoted automatically.
        private DictionaryPrimitive<LowPathOverheadByteId, byte> m_overheadByteDefaultValues;
        private DbDataValidList<VtSignalLabel> m_pathSignalLabel;

        public DbLpOhInjection()
        {
            m_overheadByteValues = new DictionaryDbDataValidRange<LowPathOverheadByteId, byte>();
            // Defaults are plain bytes in a DictionaryPrimitive rather than DbData wrappers;
            // nothing in this class copies them into m_overheadByteValues or compares the two.
            m_overheadByteDefaultValues = new DictionaryPrimitive<LowPathOverheadByteId, byte>();
            m_pathSignalLabel = new DbDataValidList<VtSignalLabel>();
        }

        public Dictionary<LowPathOverheadByteId, DbDataValidRange<byte>> OverheadByteValues
        {
            get { return m_overheadByteValues; }
        }
        
        // Eventhough the control and the runtime values are the same the default must not be promoted automatically.
        public Dictionary<LowPathOverheadByteId, byte> OverheadByteDefaultValues
        {
            get { return m_overheadByteDefaultValues; }
        }

        public DbDataValidList<VtSignalLabel> PathSignalLabel
        {
            get { return m_pathSignalLabel; }
        }

        /// <summary>
        /// Same backing field as OverheadByteValues, typed for interface users with
        /// IDbDataValidRange&lt;byte&gt; values.
        /// </summary>
        IDictionary<LowPathOverheadByteId, IDbDataValidRange<byte>> IDbLpOhInjection.OverheadByteValues
        {
            get { return m_overheadByteValues.AsReadOnly(); }
        }

        IDictionary<LowPathOverheadByteId, byte> IDbLpOhInjection.OverheadByteDefaultValues
        {
            get { return m_overheadByteDefaultValues.AsReadOnly(); }
        }

        IDbDataValidList<VtSignalLabel> IDbLpOhInjection.PathSignalLabel
        {
            get { return m_pathSignalLabel; }
        }
    }
}
