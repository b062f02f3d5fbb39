/*
 * A database object carrying one unsigned integer token ID. The slot is created in the
 * constructor, and the public and interface TokenID properties hand out that same instance.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    [Serializable]
    public class ConfirmationToken : DbObject, IConfirmationToken
    {
        private DbData<uint> m_tokenID;

        public ConfirmationToken()
        {
            m_tokenID = new DbData<uint>();
        }

        public DbData<uint> TokenID
        {
            get { return m_tokenID; }
        }
        IDbData<uint> IConfirmationToken.TokenID
        {
            get { return m_tokenID; }
        }
    }
}
