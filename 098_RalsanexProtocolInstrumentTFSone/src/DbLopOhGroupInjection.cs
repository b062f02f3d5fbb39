/*
 * Holds one boolean database value telling whether all overhead bytes of the LopOh group are at
 * their defaults; it is created in the constructor and exposed both as DbData<bool> and, through
 * IDbLopOhGroupInjection, as IDbData<bool>.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    [Serializable]
    public class DbLopOhGroupInjection : DbObject, IDbLopOhGroupInjection
    {
        private DbData<bool> m_areAllOverheadBytesAtTheirDefaultValue;

        public DbLopOhGroupInjection()
        {
            m_areAllOverheadBytesAtTheirDefaultValue = new DbData<bool>();
        }

        public DbData<bool> AreAllOverheadBytesAtTheirDefaultValue
        {
            get { return m_areAllOverheadBytesAtTheirDefaultValue; }
        }

        IDbData <bool> IDbLopOhGroupInjection.AreAllOverheadBytesAtTheirDefaultValue
        {
            get { return m_areAllOverheadBytesAtTheirDefaultValue; }
        }
    }
}
