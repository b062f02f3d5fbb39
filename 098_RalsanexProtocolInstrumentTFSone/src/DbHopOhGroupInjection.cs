/*
 * Holds two boolean database values for the HopOh group injection: a global intrusive status and a
 * flag telling whether all overhead bytes are at their default values. Both are created in the
 * constructor. Each is exposed as DbData<bool> through a public getter and as IDbData<bool>
 * through an explicit IDbHopOhGroupInjection member returning the same field.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    [Serializable]
    public class DbHopOhGroupInjection : DbObject, IDbHopOhGroupInjection
    {
        private DbData<bool> m_globalHopOhIntrusiveStatus;
        /// <summary>
        /// The class only stores this flag; nothing here derives it from any overhead byte values.
        /// </summary>
        private DbData<bool> m_areAllOverheadBytesAtTheirDefaultValue;

        public DbHopOhGroupInjection()
        {
            m_globalHopOhIntrusiveStatus = new DbData<bool>();
            m_areAllOverheadBytesAtTheirDefaultValue = new DbData<bool>();
        }

        public DbData<bool> GlobalHopOhIntrusiveStatus
        {
            get { return m_globalHopOhIntrusiveStatus; }
        }

        public DbData<bool> AreAllOverheadBytesAtTheirDefaultValue
        {
            get { return m_areAllOverheadBytesAtTheirDefaultValue; }
        }

        IDbData <bool> IDbHopOhGroupInjection.GlobalHopOhIntrusiveStatus
        {
            get { return m_globalHopOhIntrusiveStatus; }
        }

        IDbData <bool> IDbHopOhGroupInjection.AreAllOverheadBytesAtTheirDefaultValue
        {
            get { return m_areAllOverheadBytesAtTheirDefaultValue; }
        }
    }
}
