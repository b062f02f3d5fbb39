/*
 * Holds the setup of a DSN PDH test: the selected mapping in a DbDataValidList and a position held
 * in a DbDataContainer. Both are created once in the constructor, and each is returned as the same
 * object through the public property and through IDbDsnPdhSetup.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Setup type for DSN PDH tests
    /// </summary>
    [Serializable]
    public class DbDsnPdhSetup : DbObject, IDbDsnPdhSetup
    {
        private readonly DbDataValidList<DsnPdhMapping> m_mapping;
        private readonly DbDataContainer<TFDsnPdhPositionContainer,ITFDsnPdhPositionContainer> m_position;

        /// <summary>
        /// Creates a new <see cref="DbDsnPdhSetup" /> instance.
        /// </summary>
        public DbDsnPdhSetup()
        {
            m_mapping = new DbDataValidList<DsnPdhMapping>();
            // The container's two type arguments let one object appear as a DbData of
            // TFDsnPdhPositionContainer to users of the class and as an IDbData of
            // ITFDsnPdhPositionContainer to users of the interface.
            m_position = new DbDataContainer<TFDsnPdhPositionContainer,ITFDsnPdhPositionContainer>();
        }


        public DbDataValidList<DsnPdhMapping> Mapping
        {
            get
            {
                return m_mapping;
            }
        }

        public DbData<TFDsnPdhPositionContainer> Position
        {
            get
            {
                return m_position;
            }
        }

        #region IDbDsnPdhSetup Members

        IDbDataValidList<DsnPdhMapping> IDbDsnPdhSetup.Mapping
        {
            get
            {
                return m_mapping;
            }
        }

        IDbData<ITFDsnPdhPositionContainer> IDbDsnPdhSetup.Position
        {
            get
            {
                return m_position;
            }
        }

        #endregion
    }
}
