/*
 * Holds a position description as ten field objects on top of the inherited PositionElement data:
 * Rate and Ho as enum fields, six uint fields that carry a valid range, and two plain uint step
 * values. The constructor creates every field object, and no member replaces one, so callers
 * change values through the objects the properties return. Each field is exposed twice: through a
 * public property of the concrete type and through an explicit ITFSonetSdhHoPositionContainer
 * member of the interface type. Both return the same instance, so a change made through either
 * view shows in the other. The binary and text formatters pass these existing instances to their
 * nested Deserialize and Serialize calls.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Kernos.Framework.Core;
using	Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	[Serializable]
	public class TFSonetSdhHoPositionContainer : PositionElement, ITFSonetSdhHoPositionContainer
	{
		/// <summary>
		/// Every field must exist before a formatter runs, because the formatters hand these
		/// instances straight to their nested Deserialize calls instead of assigning new ones.
		/// </summary>
		public TFSonetSdhHoPositionContainer()
		{
            m_rate = new DbData<RateType>();
            m_ho = new DbData<HoType>();
            m_aValue = new DbDataValidRange<uint>();
            m_bValue = new DbDataValidRange<uint>();
            // BValueStep and SequentialValueStep are plain DbData objects rather than valid-range
            // ones, so both formatters use a separate DbData formatter for these two fields.
            m_bValueStep = new DbData<uint>();
            m_cValue = new DbDataValidRange<uint>();
            m_dValue = new DbDataValidRange<uint>();
            m_eValue = new DbDataValidRange<uint>();
            m_sequentialValue = new DbDataValidRange<uint>();
            m_sequentialValueStep = new DbData<uint>();
		}

        public DbData<RateType> Rate
		{
			get { return m_rate; }
		}

        public DbData<HoType> Ho
		{
			get { return m_ho; }
		}

        public DbDataValidRange<uint> AValue
        {
            get { return m_aValue; }
        }

        public DbDataValidRange<uint> BValue
        {
            get { return m_bValue; }
        }

        public DbData<uint> BValueStep
        {
            get { return m_bValueStep; }
        }

        public DbDataValidRange<uint> CValue
        {
            get { return m_cValue; }
        }

        public DbDataValidRange<uint> DValue
        {
            get { return m_dValue; }
        }

        public DbDataValidRange<uint> EValue
        {
            get { return m_eValue; }
        }

        public DbDataValidRange<uint> SequentialValue
        {
            get { return m_sequentialValue; }
        }

        public DbData<uint> SequentialValueStep
        {
            get { return m_sequentialValueStep; }
        }

		/// <summary>
		/// The explicit members return the same objects as the public properties, typed as the
		/// interfaces, so code that holds only ITFSonetSdhHoPositionContainer works on the same
		/// data.
		/// </summary>
		IDbData<RateType> ITFSonetSdhHoPositionContainer.Rate
		{
            get { return m_rate; }
		}

        IDbData<HoType> ITFSonetSdhHoPositionContainer.Ho
		{
            get { return m_ho; }
		}

        IDbDataValidRange<uint> ITFSonetSdhHoPositionContainer.AValue
        {
            get { return m_aValue; }
        }

        IDbDataValidRange<uint> ITFSonetSdhHoPositionContainer.BValue
        {
            get { return m_bValue; }
        }

        IDbData<uint> ITFSonetSdhHoPositionContainer.BValueStep
        {
            get { return m_bValueStep; }
        }

        IDbDataValidRange<uint> ITFSonetSdhHoPositionContainer.CValue
        {
            get { return m_cValue; }
        }

        IDbDataValidRange<uint> ITFSonetSdhHoPositionContainer.DValue
        {
            get { return m_dValue; }
        }

        IDbDataValidRange<uint> ITFSonetSdhHoPositionContainer.EValue
        {
            get { return m_eValue; }
        }

        IDbDataValidRange<uint> ITFSonetSdhHoPositionContainer.SequentialValue
        {
            get { return m_sequentialValue; }
        }

        IDbData<uint> ITFSonetSdhHoPositionContainer.SequentialValueStep
        {
            get { return m_sequentialValueStep; }
        }

		/// <summary>
		/// Only the constructor assigns these fields. A reference taken from a property therefore
		/// keeps pointing at this container's current field for the object's whole lifetime.
		/// </summary>
		private DbData<RateType> m_rate;
        private DbData<HoType> m_ho;
        private DbDataValidRange<uint> m_aValue;
        private DbDataValidRange<uint> m_bValue;
        private DbData<uint> m_bValueStep;
        private DbDataValidRange<uint> m_cValue;
        private DbDataValidRange<uint> m_dValue;
        private DbDataValidRange<uint> m_eValue;
        private DbDataValidRange<uint> m_sequentialValue;
        private DbData<uint> m_sequentialValueStep;
	}
}
