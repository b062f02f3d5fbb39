/*
 * Adds DS3 framing to the receive-side auto-detect statistics inherited from
 * DbSignalAutoDetectStatisticRx. Its single cell is created once in the constructor and returned
 * unchanged both as DbData and, through IDbDs3SignalAutoDetectStatisticRx, as IDbData, so both
 * views share one value.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// The DS3 autodetect statistics
    /// </summary>
    [Serializable]
    public class DbDs3SignalAutoDetectStatisticRx : DbSignalAutoDetectStatisticRx, IDbDs3SignalAutoDetectStatisticRx
    {
        private readonly DbData<Ds3Framing> m_autoDetectedFraming;

        /// <summary>
        /// Creates a new <see cref="DbDs3SignalAutoDetectStatisticRx" /> instance.
        /// </summary>
        public DbDs3SignalAutoDetectStatisticRx()
        {
            // The base constructor runs before this line and sets up the inherited state, so only
            // the DS3-specific cell is built here.
            m_autoDetectedFraming = new DbData<Ds3Framing>();
        }


        /// <summary>
        /// Auto Detected Framing
        /// </summary>
        public DbData<Ds3Framing> AutoDetectedFraming
        {
            get
            {
                return m_autoDetectedFraming;
            }
        }

        #region IDbDs3SignalAutoDetectStatisticRx Members

        IDbData<Ds3Framing> IDbDs3SignalAutoDetectStatisticRx.AutoDetectedFraming
        {
            get
            {
                return m_autoDetectedFraming;
            }
        }

        #endregion
    }
}
