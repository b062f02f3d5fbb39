/*
 * Holds transmit-side pre-emphasis settings for a lane controller: an apply-to-all flag plus four
 * uint settings, Vod and PreTap0 through PreTap2, each in a DbDataValidList<uint>. It has the same
 * four settings as DbAuiLanePreEmphasisConfigurationTx, with the flag added. Every field is
 * assigned once in the constructor, and each public property and its explicit
 * IDbAuiLaneControllerPreEmphasisConfigurationTx member return that same object.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    [Serializable]
    public class DbAuiLaneControllerPreEmphasisConfigurationTx : DbObject, IDbAuiLaneControllerPreEmphasisConfigurationTx
    {
        public DbAuiLaneControllerPreEmphasisConfigurationTx()
        {
            // Building all five containers up front means every getter returns a non-null object
            // for instances made through this constructor.
            m_applyPreEmphasisToAllStatus = new DbData<bool>();
            m_vod = new DbDataValidList<uint>();
            m_preTap0 = new DbDataValidList<uint>();
            m_preTap1 = new DbDataValidList<uint>();
            m_preTap2 = new DbDataValidList<uint>();
        }
        private DbData<bool> m_applyPreEmphasisToAllStatus;
        public DbData<bool> ApplyPreEmphasisToAllStatus
        {
            get { return m_applyPreEmphasisToAllStatus; }
        }
        IDbData<bool> IDbAuiLaneControllerPreEmphasisConfigurationTx.ApplyPreEmphasisToAllStatus
        {
            get { return m_applyPreEmphasisToAllStatus; }
        }

        private DbDataValidList<uint> m_vod;
        public DbDataValidList<uint> Vod
        {
            get { return m_vod; }
        }
        IDbDataValidList<uint> IDbAuiLaneControllerPreEmphasisConfigurationTx.Vod
        {
            get { return m_vod; }
        }

        /// <summary>
        /// The three tap settings share one container type, and nothing in this class ties their
        /// values to each other or to Vod.
        /// </summary>
        private DbDataValidList<uint> m_preTap0;
        public DbDataValidList<uint> PreTap0
        {
            get { return m_preTap0; }
        }
        IDbDataValidList<uint> IDbAuiLaneControllerPreEmphasisConfigurationTx.PreTap0
        {
            get { return m_preTap0; }
        }

        private DbDataValidList<uint> m_preTap1;
        public DbDataValidList<uint> PreTap1
        {
            get { return m_preTap1; }
        }
        IDbDataValidList<uint> IDbAuiLaneControllerPreEmphasisConfigurationTx.PreTap1
        {
            get { return m_preTap1; }
        }

        private DbDataValidList<uint> m_preTap2;
        public DbDataValidList<uint> PreTap2
        {
            get { return m_preTap2; }
        }
        IDbDataValidList<uint> IDbAuiLaneControllerPreEmphasisConfigurationTx.PreTap2
        {
            get { return m_preTap2; }
        }
    }
}
