using System;
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Database object for the E1 framing injection
    /// object.
    /// </summary>
    [Serializable]
    public class DbE1Injection :
        DbBaseInjection, IDbE1Injection
    {
        #region Member Variables

        /// <summary>
        /// The valid alarm types.
        /// </summary>
        private DbDataValidList<E1AlarmType> m_alarmType;

        /// <summary>
        /// The valid error types.
        /// </summary>
        private DbDataValidList<E1ErrorType> m_manualErrorType;

        /// <summary>
        /// The error type used during graduated testing.
        /// </summary>
        private DbDataValidList<E1ErrorType> m_automatedErrorType;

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
        private DbDataValidRange<byte> m_spareBitsTs16Mask;

        /// <summary>
        /// The per E0 channel payload content.
        /// </summary>
        private DictionaryDbDataValidList<E0Channel, E0Content>
            m_channelPayloadContent;

        /// <summary>
        /// The payload content.
        /// </summary>
        private DbDataValidList<E0Content> m_payloadContent;

        /// <summary>
        /// The idle code value.
        /// </summary>
        private DbDataValidRange<byte> m_idleCode;

        /// <summary>
        /// The E0 tone frequency.
        /// </summary>
        private DbDataValidList<E0ToneFrequency> m_toneFrequency;

        /// <summary>
        /// Sets whether the Rx E0 timeslot is the
        /// same as the Tx timeslot.
        /// </summary>
        private DbData<bool> m_syncRxTxE0Timeslot;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs the object.
        /// </summary>
        public DbE1Injection() :
            base()
        {
            // Every field is created here and never reassigned, so each getter always returns the
            // same non-null instance and callers may hold on to it across the object's lifetime.
            m_alarmType =
                new DbDataValidList<E1AlarmType>();

            m_manualErrorType =
                new DbDataValidList<E1ErrorType>();

            m_automatedErrorType =
                new DbDataValidList<E1ErrorType>();

            // Each spare bit value is paired with its own mask field; both are kept as separate
            // range objects so that changing a value never touches its mask.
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

            // The mask field for TS16 is named m_spareBitsTs16Mask, with a plural "Bits", unlike
            // the other masks; the public and interface members keep that spelling.
            m_spareBitTs16 =
                new DbDataValidRange<byte>();
            m_spareBitsTs16Mask =
                new DbDataValidRange<byte>();

            // The dictionary starts empty; no channel has a payload entry until one is added.
            m_channelPayloadContent =
                new DictionaryDbDataValidList<E0Channel,E0Content>();

            // PayloadContent is kept apart from the per channel dictionary, so one payload setting
            // and the per channel entries can hold different values.
            m_payloadContent =
                new DbDataValidList<E0Content>();

            m_idleCode =
                new DbDataValidRange<byte>();

            m_toneFrequency =
                new DbDataValidList<E0ToneFrequency>();

            // Starts at whatever default DbData<bool> gives; nothing here ties it to the Rx
            // object's flag of the same name.
            m_syncRxTxE0Timeslot =
                new DbData<bool>();
        }

        #endregion

        #region DbE1Injection Members

        /// <summary>
        /// The valid alarm types.
        /// </summary>
        public DbDataValidList<E1AlarmType> AlarmType
        {
            get
            {
                return m_alarmType;
            }
        }

        /// <summary>
        /// The valid error types.
        /// </summary>
        public DbDataValidList<E1ErrorType> ManualErrorType
        {
            get
            {
                return m_manualErrorType;
            }
        }

        /// <summary>
        /// The error type used during graduated testing.
        /// </summary>
        public DbDataValidList<E1ErrorType> AutomatedErrorType
        {
            get
            {
                return m_automatedErrorType;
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
        public DbDataValidRange<byte> SpareBitsTs16Mask
        {
            get
            {
                return m_spareBitsTs16Mask;
            }
        }

        /// <summary>
        /// The per E0 channel payload content.
        /// </summary>
        public Dictionary<E0Channel, DbDataValidList<E0Content>>
            ChannelPayloadContent
        {
            // Returns the live dictionary typed as its Dictionary base, so adding or removing
            // channels through this property changes the stored content directly.
            get
            {
                return m_channelPayloadContent;
            }
        }

        /// <summary>
        /// The payload content.
        /// </summary>
        public DbDataValidList<E0Content> PayloadContent
        {
            get
            {
                return m_payloadContent;
            }
        }

        /// <summary>
        /// The idle code value.
        /// </summary>
        public DbDataValidRange<byte> IdleCode
        {
            get
            {
                return m_idleCode;
            }
        }

        /// <summary>
        /// The E0 tone frequency.
        /// </summary>
        public DbDataValidList<E0ToneFrequency> ToneFrequency
        {
            get
            {
                return m_toneFrequency;
            }
        }

        /// <summary>
        /// Sets whether the Rx E0 timeslot is the
        /// same as the Tx timeslot.
        /// </summary>
        public DbData<bool> SyncRxTxE0Timeslot
        {
            get
            {
                return m_syncRxTxE0Timeslot;
            }
        }

        #endregion

        #region IDbE1Injection Members

        /// <summary>
        /// The interface members below return the same instances as the public properties, only
        /// typed as their read-only interfaces; changes made through the full view show up here.
        /// </summary>
        IDbDataValidList<E1AlarmType>
            IDbE1Injection.AlarmType
        {
            get
            {
                return m_alarmType;
            }
        }

        IDbDataValidList<E1ErrorType>
            IDbE1Injection.ManualErrorType
        {
            get
            {
                return m_manualErrorType;
            }
        }

        IDbDataValidList<E1ErrorType>
            IDbE1Injection.AutomatedErrorType
        {
            get
            {
                return m_automatedErrorType;
            }
        }

        /// <summary>
        /// Spare bit values and masks go out as the same objects behind an interface type, not as
        /// copies, so a holder of the read-only view still sees later updates.
        /// </summary>
        IDbDataValidRange<byte>
            IDbE1Injection.SpareBitSi0
        {
            get
            {
                return m_spareBitSi0;
            }
        }

        IDbDataValidRange<byte>
            IDbE1Injection.SpareBitSi0Mask
        {
            get
            {
                return m_spareBitSi0Mask;
            }
        }

        IDbDataValidRange<byte>
            IDbE1Injection.SpareBitSi1
        {
            get
            {
                return m_spareBitSi1;
            }
        }

        IDbDataValidRange<byte>
            IDbE1Injection.SpareBitSi1Mask
        {
            get
            {
                return m_spareBitSi1Mask;
            }
        }

        IDbDataValidRange<byte>
            IDbE1Injection.SpareBitSa4
        {
            get
            {
                return m_spareBitSa4;
            }
        }

        IDbDataValidRange<byte>
            IDbE1Injection.SpareBitSa4Mask
        {
            get
            {
                return m_spareBitSa4Mask;
            }
        }

        IDbDataValidRange<byte>
            IDbE1Injection.SpareBitSa5
        {
            get
            {
                return m_spareBitSa5;
            }
        }

        IDbDataValidRange<byte>
            IDbE1Injection.SpareBitSa5Mask
        {
            get
            {
                return m_spareBitSa5Mask;
            }
        }

        IDbDataValidRange<byte>
            IDbE1Injection.SpareBitSa6
        {
            get
            {
                return m_spareBitSa6;
            }
        }

        IDbDataValidRange<byte>
            IDbE1Injection.SpareBitSa6Mask
        {
            get
            {
                return m_spareBitSa6Mask;
            }
        }


        IDbDataValidRange<byte>
            IDbE1Injection.SpareBitSa7
        {
            get
            {
                return m_spareBitSa7;
            }
        }

        IDbDataValidRange<byte>
            IDbE1Injection.SpareBitSa7Mask
        {
            get
            {
                return m_spareBitSa7Mask;
            }
        }

        IDbDataValidRange<byte>
            IDbE1Injection.SpareBitSa8
        {
            get
            {
                return m_spareBitSa8;
            }
        }

        IDbDataValidRange<byte>
            IDbE1Injection.SpareBitSa8Mask
        {
            get
            {
                return m_spareBitSa8Mask;
            }
        }

        IDbDataValidRange<byte>
            IDbE1Injection.SpareBitTs16
        {
            get
            {
                return m_spareBitTs16;
            }
        }

        IDbDataValidRange<byte>
            IDbE1Injection.SpareBitsTs16Mask
        {
            get
            {
                return m_spareBitsTs16Mask;
            }
        }

        /// <summary>
        /// Only this member wraps its collection with AsReadOnly, because a dictionary cannot be
        /// handed out as the interface type the way the single value objects can.
        /// </summary>
        IDictionary<E0Channel, IDbDataValidList<E0Content>>
            IDbE1Injection.ChannelPayloadContent
        {
            get
            {
                // A new read-only wrapper is built on each call; code that compares results by
                // reference will not find them equal.
                return m_channelPayloadContent.AsReadOnly();
            }
        }

        IDbDataValidList<E0Content>
            IDbE1Injection.PayloadContent
        {
            get
            {
                return m_payloadContent;
            }
        }

        IDbDataValidRange<byte>
            IDbE1Injection.IdleCode
        {
            get
            {
                return m_idleCode;
            }
        }

        IDbDataValidList<E0ToneFrequency>
            IDbE1Injection.ToneFrequency
        {
            get
            {
                return m_toneFrequency;
            }
        }

        IDbData<bool>
            IDbE1Injection.SyncRxTxE0Timeslot
        {
            get
            {
                return m_syncRxTxE0Timeslot;
            }
        }
        #endregion
    }
}
