/*
 * Holds the identity, formatter pair and position container that accompany a database object, and
 * exposes them only through the IDbObjectAttributes interface. The ID and formatter pair are fixed
 * at construction and stored as given. The position container starts as a new PositionContainer
 * and can be replaced later through the interface setter.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    public sealed class DbObjectAttributes : IDbObjectAttributes
    {
        private readonly IDbObjectID        m_id;
        private readonly DbObjectFormatterPair m_dbObjectFormatterPair;
        private IPositionContainer m_positionContainer;

        public DbObjectAttributes(IDbObjectID objectID, DbObjectFormatterPair dbObjectFormatterPair)
        {
            m_id = objectID;
            m_dbObjectFormatterPair = dbObjectFormatterPair;
            m_positionContainer = new PositionContainer();
        }

        #region IDbObjectAttributes implementation

        IDbObjectID IDbObjectAttributes.ID
        {
            get { return m_id; }
        }

        DbObjectFormatterPair IDbObjectAttributes.DbObjectFormatters
        {
            get { return m_dbObjectFormatterPair; }
        }

        IPositionContainer IDbObjectAttributes.PositionContainer
        {
            get { return m_positionContainer; }
            set { m_positionContainer = value; }
        }

        #endregion
    }
}
