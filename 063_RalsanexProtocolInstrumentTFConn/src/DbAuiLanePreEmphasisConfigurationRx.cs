/*
 * Holds receive-side equalizer settings for one lane, EqualizerControl and EqualizerGain, each a
 * DbDataValidList<uint> created in the constructor. It matches
 * DbAuiLaneControllerPreEmphasisConfigurationRx without the apply-to-all flag. The public and
 * explicit IDbAuiLanePreEmphasisConfigurationRx properties return the same instance.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    [Serializable]
    public class DbAuiLanePreEmphasisConfigurationRx : DbObject, IDbAuiLanePreEmphasisConfigurationRx
    {
        public DbAuiLanePreEmphasisConfigurationRx()
        {
            // Allocated here so that neither getter returns null.
            m_equalizerControl = new DbDataValidList<uint>();
            m_equalizerGain = new DbDataValidList<uint>();
        }
        private DbDataValidList<uint> m_equalizerControl;
        public DbDataValidList<uint> EqualizerControl
        {
            get { return m_equalizerControl; }
        }
        IDbDataValidList<uint> IDbAuiLanePreEmphasisConfigurationRx.EqualizerControl
        {
            get { return m_equalizerControl; }
        }

        private DbDataValidList<uint> m_equalizerGain;
        public DbDataValidList<uint> EqualizerGain
        {
            get { return m_equalizerGain; }
        }
        IDbDataValidList<uint> IDbAuiLanePreEmphasisConfigurationRx.EqualizerGain
        {
            get { return m_equalizerGain; }
        }
    }
}
