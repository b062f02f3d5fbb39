/*
 * Holds receive-side pre-emphasis settings for a lane controller: an apply-to-all flag and two
 * uint settings, EqualizerControl and EqualizerGain, each in a DbDataValidList<uint>. Unlike the
 * statistic and injection classes, it derives directly from DbObject. Each container is made once
 * in the constructor, so the public and explicit IDbAuiLaneControllerPreEmphasisConfigurationRx
 * properties share one instance per setting.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    [Serializable]
    public class DbAuiLaneControllerPreEmphasisConfigurationRx : DbObject, IDbAuiLaneControllerPreEmphasisConfigurationRx
    {
        public DbAuiLaneControllerPreEmphasisConfigurationRx()
        {
            m_applyPreEmphasisToAllStatus = new DbData<bool>();
            m_equalizerControl = new DbDataValidList<uint>();
            m_equalizerGain = new DbDataValidList<uint>();
        }
        /// <summary>
        /// The flag is only stored in this class and is not applied to the equalizer settings here.
        /// </summary>
        private DbData<bool> m_applyPreEmphasisToAllStatus;
        public DbData<bool> ApplyPreEmphasisToAllStatus
        {
            get { return m_applyPreEmphasisToAllStatus; }
        }
        IDbData<bool> IDbAuiLaneControllerPreEmphasisConfigurationRx.ApplyPreEmphasisToAllStatus
        {
            get { return m_applyPreEmphasisToAllStatus; }
        }

        private DbDataValidList<uint> m_equalizerControl;
        public DbDataValidList<uint> EqualizerControl
        {
            get { return m_equalizerControl; }
        }
        IDbDataValidList<uint> IDbAuiLaneControllerPreEmphasisConfigurationRx.EqualizerControl
        {
            get { return m_equalizerControl; }
        }

        private DbDataValidList<uint> m_equalizerGain;
        public DbDataValidList<uint> EqualizerGain
        {
            get { return m_equalizerGain; }
        }
        IDbDataValidList<uint> IDbAuiLaneControllerPreEmphasisConfigurationRx.EqualizerGain
        {
            get { return m_equalizerGain; }
        }
    }
}
