using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// The fractional t1 e1 settings.
    /// </summary>
    [Serializable]
    public class DbFractionalT1E1Settings : DbObject, IDbFractionalT1E1Settings
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DbFractionalT1E1Settings()
        {
            // All three DbData holders are created up front, so the getters never return null and
            // the formatter can deserialize straight into them.
            m_ds0IdleBinaryFormat = new DbData<bool>();
            m_e0IdleBinaryFormat = new DbData<bool>();
            m_channelUsage = new DbData<string>();
        }

        #region IDbFractionalT1E1Settings Members

        /// <summary>
        /// The DS0 idle binary format.
        /// </summary>
        public DbData<bool> Ds0IdleBinaryFormat
        {
            get
            {
                return m_ds0IdleBinaryFormat;
            }
        }

        /// <summary>
        /// The E0 idle binary format.
        /// </summary>
        public DbData<bool> E0IdleBinaryFormat
        {
            get
            {
                return m_e0IdleBinaryFormat;
            }
        }

        /// <summary>
        /// The channel usage.
        /// </summary>
        public DbData<string> ChannelUsage
        {
            get
            {
                return m_channelUsage;
            }
        }

        /// <summary>
        /// The explicit interface members hand out the same instances as the public properties, so
        /// a change made through either view is seen by both.
        /// </summary>
        IDbData<bool> IDbFractionalT1E1Settings.Ds0IdleBinaryFormat
        {
            get
            {
                return m_ds0IdleBinaryFormat;
            }
        }
        IDbData<bool> IDbFractionalT1E1Settings.E0IdleBinaryFormat
        {
            get
            {
                return m_e0IdleBinaryFormat;
            }
        }

        IDbData<string> IDbFractionalT1E1Settings.ChannelUsage
        {
            get
            {
                return m_channelUsage;
            }
        }

        #endregion

        /// <summary>
        /// The DS0 idle binary format.
        /// </summary>
        DbData<bool> m_ds0IdleBinaryFormat;

        /// <summary>
        /// The E0 idle binary format.
        /// </summary>
        DbData<bool> m_e0IdleBinaryFormat;

        /// <summary>
        /// The channel usage.
        /// </summary>
        DbData<string> m_channelUsage;
    }
}
