/*
 * Holds transmit-side pre-emphasis settings for one lane: Vod and PreTap0 through PreTap2, each a
 * DbDataValidList<uint>. These are the same four settings as
 * DbAuiLaneControllerPreEmphasisConfigurationTx, without its apply-to-all flag. Each container is
 * assigned once in the constructor, so the public property and the explicit
 * IDbAuiLanePreEmphasisConfigurationTx member for a setting hand out the same object.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    [Serializable]
    public class DbAuiLanePreEmphasisConfigurationTx : DbObject, IDbAuiLanePreEmphasisConfigurationTx
    {
        public DbAuiLanePreEmphasisConfigurationTx()
        {
            // The constructor allocates every container, because a setting left unallocated would
            // make its getter return null.
            m_vod = new DbDataValidList<uint>();
            m_preTap0 = new DbDataValidList<uint>();
            m_preTap1 = new DbDataValidList<uint>();
            m_preTap2 = new DbDataValidList<uint>();
        }
        private DbDataValidList<uint> m_vod;
        public DbDataValidList<uint> Vod
        {
            get { return m_vod; }
        }
        IDbDataValidList<uint> IDbAuiLanePreEmphasisConfigurationTx.Vod
        {
            get { return m_vod; }
        }

        private DbDataValidList<uint> m_preTap0;
        public DbDataValidList<uint> PreTap0
        {
            get { return m_preTap0; }
        }
        IDbDataValidList<uint> IDbAuiLanePreEmphasisConfigurationTx.PreTap0
        {
            get { return m_preTap0; }
        }

        private DbDataValidList<uint> m_preTap1;
        public DbDataValidList<uint> PreTap1
        {
            get { return m_preTap1; }
        }
        IDbDataValidList<uint> IDbAuiLanePreEmphasisConfigurationTx.PreTap1
        {
            get { return m_preTap1; }
        }

        private DbDataValidList<uint> m_preTap2;
        public DbDataValidList<uint> PreTap2
        {
            get { return m_preTap2; }
        }
        IDbDataValidList<uint> IDbAuiLanePreEmphasisConfigurationTx.PreTap2
        {
            get { return m_preTap2; }
        }
    }
}
