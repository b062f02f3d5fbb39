/*
 * Holds one DbData<DsnPdhMapping> value and five DbDataValidRange<uint> values, all created by the
 * constructor. They are exposed as get-only properties that return the stored objects themselves,
 * so callers and the formatters change their contents in place rather than replacing them. Every
 * member is offered twice: once through public properties of the concrete types and once through
 * explicit ITFDsnPdhPositionContainer properties that return the same instances.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    /// <summary>
    /// Marks the type for .NET runtime serialization, which requires every field's type to be
    /// serializable as well.
    /// </summary>
    [Serializable]
    public class TFDsnPdhPositionContainer : ITFDsnPdhPositionContainer
    {
        /// <summary>
        /// Assigned only in the constructor; no setter exists, so a member can be changed but never
        /// swapped for another object.
        /// </summary>
        private DbData<DsnPdhMapping> m_mapping;
        private DbDataValidRange<UInt32> m_ds2NumberInDs3;
        private DbDataValidRange<UInt32> m_e1Ds1NumberInDs2;
        private DbDataValidRange<UInt32> m_e3TimeSlotInE4;
        private DbDataValidRange<UInt32> m_e2TimeSlotInE3;
        private DbDataValidRange<UInt32> m_e1TimeSlotInE2;

        /// <summary>
        /// Gives every member a fresh empty instance so no getter returns null; the binary and text
        /// deserializers rely on this, since they fill o.Mapping and the five ranges in place.
        /// </summary>
        public TFDsnPdhPositionContainer()
        {
            m_mapping = new DbData<DsnPdhMapping>();
            m_ds2NumberInDs3 = new DbDataValidRange<uint>();
            m_e1Ds1NumberInDs2 = new DbDataValidRange<uint>();
            m_e3TimeSlotInE4 = new DbDataValidRange<uint>();
            m_e2TimeSlotInE3 = new DbDataValidRange<uint>();
            m_e1TimeSlotInE2 = new DbDataValidRange<uint>();
        }

        #region ITFDsnPdhPositionContainer Members

        public DbData<DsnPdhMapping> Mapping
        {
            get { return m_mapping; }
        }

        public DbDataValidRange<UInt32> Ds2NumberInDs3
        {
            get { return m_ds2NumberInDs3; }
        }

        public DbDataValidRange<UInt32> E1Ds1NumberInDs2
        {
            get { return m_e1Ds1NumberInDs2; }
        }

        public DbDataValidRange<UInt32> E3TimeSlotInE4
        {
            get { return m_e3TimeSlotInE4; }
        }

        public DbDataValidRange<UInt32> E2TimeSlotInE3
        {
            get { return m_e2TimeSlotInE3; }
        }

        public DbDataValidRange<UInt32> E1TimeSlotInE2
        {
            get { return m_e1TimeSlotInE2; }
        }

        #endregion

        #region ITFDsnPdhPositionContainer Members


        /// <summary>
        /// These explicit members return the same objects as the public properties above, so a
        /// change made through the interface view is also seen through the concrete view.
        /// </summary>
        IDbData<DsnPdhMapping> ITFDsnPdhPositionContainer.Mapping
        {
            get { return m_mapping; }
        }

        IDbDataValidRange<uint> ITFDsnPdhPositionContainer.Ds2NumberInDs3
        {
            get { return m_ds2NumberInDs3; }
        }

        IDbDataValidRange<uint> ITFDsnPdhPositionContainer.E1Ds1NumberInDs2
        {
            get { return m_e1Ds1NumberInDs2; }
        }

        IDbDataValidRange<uint> ITFDsnPdhPositionContainer.E3TimeSlotInE4
        {
            get { return m_e3TimeSlotInE4; }
        }

        IDbDataValidRange<uint> ITFDsnPdhPositionContainer.E2TimeSlotInE3
        {
            get { return m_e2TimeSlotInE3; }
        }

        IDbDataValidRange<uint> ITFDsnPdhPositionContainer.E1TimeSlotInE2
        {
            get { return m_e1TimeSlotInE2; }
        }

        #endregion
    }
}
