/*
 * Holds one lower-order position as five database-backed values: the enum values Ho and Lo, and
 * the unsigned values KValue, LValue and MValue, which use range-checked wrappers. The constructor
 * creates every wrapper. The public properties and the interface view return the same wrapper
 * objects, so callers change values inside them rather than replace them.
 */
namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Protocol.Instrument.DatabaseTypes;
	using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

	/// <summary>
	/// TFSonetSdhLoPositionContainer.
	/// </summary>
	[System.Serializable]
	public class TFSonetSdhLoPositionContainer : PositionElement, ITFSonetSdhLoPositionContainer
	{
		private DbData<HoType> m_ho;
		private DbData<LoType> m_lo;
		private DbDataValidRange<uint> m_kValue;
        private DbDataValidRange<uint> m_lValue;
        private DbDataValidRange<uint> m_mValue;

		/// <summary>
		/// Initializes a new instance of the <see cref="TFSonetSdhLoPositionContainer"/> class.
		/// </summary>
		public TFSonetSdhLoPositionContainer()
		{
            // All five fields are set only here, so each getter returns the same non-null object
            // for the life of the instance.
            m_ho = new DbData<HoType>();
            m_lo = new DbData<LoType>();
            m_kValue = new DbDataValidRange<uint>();
            m_lValue = new DbDataValidRange<uint>();
            m_mValue = new DbDataValidRange<uint>();
		}
		/// <summary>
		/// Gets Ho
		/// </summary>
		public DbData<HoType> Ho
		{
			get {return m_ho;}
		}
		/// <summary>
		/// Gets Lo
		/// </summary>
		public DbData<LoType> Lo
		{
			get {return m_lo;}
		}
		/// <summary>
		/// Gets KValue
		/// </summary>
		public DbDataValidRange<uint> KValue
		{
			get {return m_kValue;}
		}
        /// <summary>
        /// Gets LValue
        /// </summary>
        public DbDataValidRange<uint> LValue
        {
            get { return m_lValue; }
        }
        /// <summary>
        /// Gets MValue
        /// </summary>
        public DbDataValidRange<uint> MValue
        {
            get { return m_mValue; }
        }

		#region ITFSonetSdhLoPositionContainer Members
		/// <summary>
		/// The explicit interface members return the same field instances as the public properties,
		/// so a change made through the interface is seen through the class, and the reverse.
		/// </summary>
		IDbData<HoType> ITFSonetSdhLoPositionContainer.Ho
		{
			get {return m_ho;}
		}

		IDbData<LoType> ITFSonetSdhLoPositionContainer.Lo
		{
			get {return m_lo;}
		}

		IDbDataValidRange<uint> ITFSonetSdhLoPositionContainer.KValue
		{
			get {return m_kValue;}
		}
        IDbDataValidRange<uint> ITFSonetSdhLoPositionContainer.LValue
        {
            get { return m_lValue; }
        }
		IDbDataValidRange<uint> ITFSonetSdhLoPositionContainer.MValue
		{
			get {return m_mValue;}
		}

        #endregion
    }
}
