using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// High-order path overhead injection: a value per overhead byte, each with its own valid range,
    /// a separate table of default values and, per byte, whether its value replaces the through traffic's.
    /// </summary>
    [Serializable]
    public class DbBasePathOhInjection : DbObject, IDbBasePathOhInjection
    {
        /// <summary>
        /// Each byte's value is a DbDataValidRange, so a range is kept next to each byte value.
        /// </summary>
        private DictionaryDbDataValidRange<PathOverheadByteId, byte> m_overheadByteValues;
        // Eventhough the control and the runtime values are the same the default must not be promoted automatically.
        private DictionaryPrimitive<PathOverheadByteId, byte> m_overheadByteDefaultValues;
        private DictionaryDbData<PathOverheadByteId, bool> m_overheadByteIntrusiveStatuses;
        private DbDataValidList<PathSignalLabel> m_pathSignalLabel;

        /// <summary>
        /// The value and default dictionaries start empty and separately, and nothing here keeps
        /// their keys in step.
        /// </summary>
        public DbBasePathOhInjection()
        {
            m_overheadByteValues = new DictionaryDbDataValidRange<PathOverheadByteId, byte>();
            m_overheadByteDefaultValues = new DictionaryPrimitive<PathOverheadByteId, byte>();
            m_overheadByteIntrusiveStatuses = new DictionaryDbData<PathOverheadByteId, bool>();
            m_pathSignalLabel = new DbDataValidList<PathSignalLabel>();
        }

        public Dictionary<PathOverheadByteId, DbDataValidRange<byte>> OverheadByteValues
        {
            get { return m_overheadByteValues; }
        }
        
        // Eventhough the control and the runtime values are the same the default must not be promoted automatically.
        public Dictionary<PathOverheadByteId, byte> OverheadByteDefaultValues
        {
            get { return m_overheadByteDefaultValues; }
        }

        public Dictionary<PathOverheadByteId, DbData<bool>> OverheadByteIntrusiveStatuses
        {
            get { return m_overheadByteIntrusiveStatuses; }
        }

        public DbDataValidList<PathSignalLabel> PathSignalLabel
        {
            get { return m_pathSignalLabel; }
        }

        IDictionary<PathOverheadByteId, IDbDataValidRange<byte>> IDbBasePathOhInjection.OverheadByteValues
        {
            get { return m_overheadByteValues.AsReadOnly(); }
        }

        /// <summary>
        /// Exposed read-only through the interface, so interface callers cannot change the stored
        /// defaults.
        /// </summary>
        IDictionary<PathOverheadByteId, byte> IDbBasePathOhInjection.OverheadByteDefaultValues
        {
            get { return m_overheadByteDefaultValues.AsReadOnly(); }
        }

        IDictionary<PathOverheadByteId, IDbData<bool>> IDbBasePathOhInjection.OverheadByteIntrusiveStatuses
        {
            get { return m_overheadByteIntrusiveStatuses.AsReadOnly(); }
        }

        IDbDataValidList<PathSignalLabel> IDbBasePathOhInjection.PathSignalLabel
        {
            get { return m_pathSignalLabel; }
        }
    }
}
