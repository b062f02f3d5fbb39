using System;
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Database object for E1 received statistic
    /// information.
    /// </summary>
    [Serializable]
    public class DbE1StatisticRx :
        DbBaseStatistic, IDbE1StatisticRx
    {
        #region Member Variables

        /// <summary>
        /// The per alarm count.
        /// </summary>
        private DictionaryDbDataContainer<E1AlarmType,
            AlarmContainer, IAlarmContainer>
            m_alarms;

        /// <summary>
        /// The per error count.
        /// </summary>
        private DictionaryDbDataContainer<E1ErrorType,
            ErrorContainer, IErrorContainer>
            m_errors;

        /// <summary>
        /// The spare bit for Si-0 data.
        /// </summary>
        private DbDataValidRange<byte> m_spareBitSi0;

        /// <summary>
        /// The spare bit mask for Si-0 data.
        /// </summary>
        private DbDataValidRange<byte> m_spareBitSi0Mask;

        /// <summary>
        /// The spare bit for Si-1 data.
        /// </summary>
        private DbDataValidRange<byte> m_spareBitSi1;

        /// <summary>
        /// The spare bit mask for Si-1 data.
        /// </summary>
        private DbDataValidRange<byte> m_spareBitSi1Mask;

        /// <summary>
        /// The spare bit for Sa-4 data.
        /// </summary>
        private DbDataValidRange<byte> m_spareBitSa4;

        /// <summary>
        /// The spare bit mask for Sa-4 data.
        /// </summary>
        private DbDataValidRange<byte> m_spareBitSa4Mask;

        /// <summary>
        /// The spare bit for Sa-5 data.
        /// </summary>
        private DbDataValidRange<byte> m_spareBitSa5;

        /// <summary>
        /// The spare bit mask for Sa-5 data.
        /// </summary>
        private DbDataValidRange<byte> m_spareBitSa5Mask;

        /// <summary>
        /// The spare bit for Sa-6 data.
        /// </summary>
        private DbDataValidRange<byte> m_spareBitSa6;

        /// <summary>
        /// The spare bit mask for Sa-6 data.
        /// </summary>
        private DbDataValidRange<byte> m_spareBitSa6Mask;

        /// <summary>
        /// The spare bit for Sa-7 data.
        /// </summary>
        private DbDataValidRange<byte> m_spareBitSa7;

        /// <summary>
        /// The spare bit mask for Sa-7 data.
        /// </summary>
        private DbDataValidRange<byte> m_spareBitSa7Mask;

        /// <summary>
        /// The spare bit for Sa-8 data.
        /// </summary>
        private DbDataValidRange<byte> m_spareBitSa8;

        /// <summary>
        /// The spare bit mask for Sa-8 data.
        /// </summary>
        private DbDataValidRange<byte> m_spareBitSa8Mask;

        /// <summary>
        /// The spare bit for TS16 data.
        /// </summary>
        private DbDataValidRange<byte> m_spareBitTs16;

        /// <summary>
        /// The spare bit mask for TS16 data.
        /// </summary>
        private DbDataValidRange<byte> m_spareBitTs16Mask;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructs the database object.
        /// </summary>
        public DbE1StatisticRx() : base()
        {
            // Both count dictionaries start with no entries, so a lookup by alarm or error type
            // fails until that key has been added.
            m_alarms =
                new DictionaryDbDataContainer<E1AlarmType,
                    AlarmContainer, IAlarmContainer>();
            m_errors =
                new DictionaryDbDataContainer<E1ErrorType,
                    ErrorContainer, IErrorContainer>();

            // The received spare bit fields and masks copy the injection layout one for one, so a
            // sent value can be checked against the value seen on receive, field by field.
            m_spareBitSi0 =
                new DbDataValidRange<byte>();
            m_spareBitSi0Mask =
                new DbDataValidRange<byte>();

            m_spareBitSi1 =
                new DbDataValidRange<byte>();
            m_spareBitSi1Mask =
                new DbDataValidRange<byte>();

            m_spareBitSa4 =
                new DbDataValidRange<byte>();
            m_spareBitSa4Mask =
                new DbDataValidRange<byte>();

            m_spareBitSa5 =
                new DbDataValidRange<byte>();
            m_spareBitSa5Mask =
                new DbDataValidRange<byte>();

            m_spareBitSa6 =
                new DbDataValidRange<byte>();
            m_spareBitSa6Mask =
                new DbDataValidRange<byte>();

            m_spareBitSa7 =
                new DbDataValidRange<byte>();
            m_spareBitSa7Mask =
                new DbDataValidRange<byte>();

            m_spareBitSa8 =
                new DbDataValidRange<byte>();
            m_spareBitSa8Mask =
                new DbDataValidRange<byte>();

            m_spareBitTs16 =
                new DbDataValidRange<byte>();
            // Here the mask is named m_spareBitTs16Mask, unlike m_spareBitsTs16Mask in
            // DbE1Injection; code that maps between the two classes has to match these names by
            // hand.
            m_spareBitTs16Mask =
                new DbDataValidRange<byte>();
        }

        #endregion

        #region DbE1StatisticRx Members

        /// <summary>
        /// The per alarm count.
        /// </summary>
        public Dictionary<E1AlarmType, DbData<AlarmContainer>> Alarms
        {
            get
            {
                // Returns the writable dictionary typed as its Dictionary base, so entries added
                // here go into the stored counts.
                return m_alarms;
            }
        }

        /// <summary>
        /// The per error count.
        /// </summary>
        public Dictionary<E1ErrorType, DbData<ErrorContainer>> Errors
        {
            get
            {
                return m_errors;
            }
        }

        /// <summary>
        /// The spare bit for Si-0 data.
        /// </summary>
        public DbDataValidRange<byte> SpareBitSi0
        {
            get
            {
                return m_spareBitSi0;
            }
        }

        /// <summary>
        /// The spare bit mask for Si-0 data.
        /// </summary>
        public DbDataValidRange<byte> SpareBitSi0Mask
        {
            get
            {
                return m_spareBitSi0Mask;
            }
        }

        /// <summary>
        /// The spare bit for Si-1 data.
        /// </summary>
        public DbDataValidRange<byte> SpareBitSi1
        {
            get
            {
                return m_spareBitSi1;
            }
        }

        /// <summary>
        /// The spare bit mask for Si-1 data.
        /// </summary>
        public DbDataValidRange<byte> SpareBitSi1Mask
        {
            get
            {
                return m_spareBitSi1Mask;
            }
        }

        /// <summary>
        /// The spare bit for Sa-4 data.
        /// </summary>
        public DbDataValidRange<byte> SpareBitSa4
        {
            get
            {
                return m_spareBitSa4;
            }
        }

        /// <summary>
        /// The spare bit mask for Sa-4 data.
        /// </summary>
        public DbDataValidRange<byte> SpareBitSa4Mask
        {
            get
            {
                return m_spareBitSa4Mask;
            }
        }

        /// <summary>
        /// The spare bit for Sa-5 data.
        /// </summary>
        public DbDataValidRange<byte> SpareBitSa5
        {
            get
            {
                return m_spareBitSa5;
            }
        }

        /// <summary>
        /// The spare bit mask for Sa-5 data.
        /// </summary>
        public DbDataValidRange<byte> SpareBitSa5Mask
        {
            get
            {
                return m_spareBitSa5Mask;
            }
        }

        /// <summary>
        /// The spare bit for Sa-6 data.
        /// </summary>
        public DbDataValidRange<byte> SpareBitSa6
        {
            get
            {
                return m_spareBitSa6;
            }
        }

        /// <summary>
        /// The spare bit mask for Sa-6 data.
        /// </summary>
        public DbDataValidRange<byte> SpareBitSa6Mask
        {
            get
            {
                return m_spareBitSa6Mask;
            }
        }

        /// <summary>
        /// The spare bit for Sa-7 data.
        /// </summary>
        public DbDataValidRange<byte> SpareBitSa7
        {
            get
            {
                return m_spareBitSa7;
            }
        }

        /// <summary>
        /// The spare bit mask for Sa-7 data.
        /// </summary>
        public DbDataValidRange<byte> SpareBitSa7Mask
        {
            get
            {
                return m_spareBitSa7Mask;
            }
        }

        /// <summary>
        /// The spare bit for Sa-8 data.
        /// </summary>
        public DbDataValidRange<byte> SpareBitSa8
        {
            get
            {
                return m_spareBitSa8;
            }
        }

        /// <summary>
        /// The spare bit mask for Sa-8 data.
        /// </summary>
        public DbDataValidRange<byte> SpareBitSa8Mask
        {
            get
            {
                return m_spareBitSa8Mask;
            }
        }

        /// <summary>
        /// The spare bit for TS16 data.
        /// </summary>
        public DbDataValidRange<byte> SpareBitTs16
        {
            get
            {
                return m_spareBitTs16;
            }
        }

        /// <summary>
        /// The spare bit mask for TS16 data.
        /// </summary>
        public DbDataValidRange<byte> SpareBitTs16Mask
        {
            get
            {
                return m_spareBitTs16Mask;
            }
        }
        #endregion

        #region IDbE1StatisticRx Members

        /// <summary>
        /// Read-only views of the counts are built anew with AsReadOnly on each access and present
        /// the containers through their I-prefixed interfaces.
        /// </summary>
        IDictionary<E1AlarmType, IDbData<IAlarmContainer>> IDbE1StatisticRx.Alarms
        {
            get
            {
                return m_alarms.AsReadOnly();
            }
        }

        IDictionary<E1ErrorType, IDbData<IErrorContainer>> IDbE1StatisticRx.Errors
        {
            get
            {
                return m_errors.AsReadOnly();
            }
        }

        /// <summary>
        /// These spare bit members hand back the shared range objects typed as interfaces, not
        /// snapshots, so their values follow the stored fields.
        /// </summary>
        IDbDataValidRange<byte>
            IDbE1StatisticRx.SpareBitSi0
        {
            get
            {
                return m_spareBitSi0;
            }
        }

        IDbDataValidRange<byte>
            IDbE1StatisticRx.SpareBitSi0Mask
        {
            get
            {
                return m_spareBitSi0Mask;
            }
        }

        IDbDataValidRange<byte>
            IDbE1StatisticRx.SpareBitSi1
        {
            get
            {
                return m_spareBitSi1;
            }
        }

        IDbDataValidRange<byte>
            IDbE1StatisticRx.SpareBitSi1Mask
        {
            get
            {
                return m_spareBitSi1Mask;
            }
        }

        IDbDataValidRange<byte>
            IDbE1StatisticRx.SpareBitSa4
        {
            get
            {
                return m_spareBitSa4;
            }
        }

        IDbDataValidRange<byte>
            IDbE1StatisticRx.SpareBitSa4Mask
        {
            get
            {
                return m_spareBitSa4Mask;
            }
        }

        IDbDataValidRange<byte>
            IDbE1StatisticRx.SpareBitSa5
        {
            get
            {
                return m_spareBitSa5;
            }
        }

        IDbDataValidRange<byte>
            IDbE1StatisticRx.SpareBitSa5Mask
        {
            get
            {
                return m_spareBitSa5Mask;
            }
        }

        IDbDataValidRange<byte>
            IDbE1StatisticRx.SpareBitSa6
        {
            get
            {
                return m_spareBitSa6;
            }
        }

        IDbDataValidRange<byte>
            IDbE1StatisticRx.SpareBitSa6Mask
        {
            get
            {
                return m_spareBitSa6Mask;
            }
        }


        IDbDataValidRange<byte>
            IDbE1StatisticRx.SpareBitSa7
        {
            get
            {
                return m_spareBitSa7;
            }
        }

        IDbDataValidRange<byte>
            IDbE1StatisticRx.SpareBitSa7Mask
        {
            get
            {
                return m_spareBitSa7Mask;
            }
        }

        IDbDataValidRange<byte>
            IDbE1StatisticRx.SpareBitSa8
        {
            get
            {
                return m_spareBitSa8;
            }
        }

        IDbDataValidRange<byte>
            IDbE1StatisticRx.SpareBitSa8Mask
        {
            get
            {
                return m_spareBitSa8Mask;
            }
        }

        IDbDataValidRange<byte>
            IDbE1StatisticRx.SpareBitTs16
        {
            get
            {
                return m_spareBitTs16;
            }
        }

        IDbDataValidRange<byte>
            IDbE1StatisticRx.SpareBitTs16Mask
        {
            get
            {
                return m_spareBitTs16Mask;
            }
        }
        #endregion
    }
}
