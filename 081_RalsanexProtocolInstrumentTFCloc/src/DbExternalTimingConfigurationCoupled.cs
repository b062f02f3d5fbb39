/*
 * Holds the settings shared by the receive and transmit external timing configurations: framing,
 * line coding and interface type, each kept in a DbDataValidList. The Rx and Tx classes derive
 * from it and add their own lists. The public getters return the concrete lists. The explicit
 * interface members return the same objects typed as IDbDataValidList, so both routes see the same
 * contents.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFClockSyncTypes
{
	[System.Serializable]
	public partial class DbExternalTimingConfigurationCoupled
		: DbObject, IDbExternalTimingConfigurationCoupled
	{
		#region ext

		#endregion ext

		#region int data members

		private DbDataValidList<ClockFraming> m_framing;
		private DbDataValidList<ClockLineCoding> m_lineCoding;
		private DbDataValidList<ClockInterfaceType> m_interfaceType;

		#endregion int data members

		#region construction

		/// <summary>
		/// Constructor Many Things
		/// </summary>
		public DbExternalTimingConfigurationCoupled()
		{
			// All three lists are created here, before any getter can run, so callers get a list
			// object instead of a field left at its default null.
			m_framing = new DbDataValidList<ClockFraming>();
			m_lineCoding = new DbDataValidList<ClockLineCoding>();
			m_interfaceType = new DbDataValidList<ClockInterfaceType>();
		}

		#endregion construction

		#region public

		public DbDataValidList<ClockFraming> Framing
		{
			get
			{
				return m_framing;
			}
		}

		public DbDataValidList<ClockLineCoding> LineCoding
		{
			get
			{
				return m_lineCoding;
			}
		}

		public DbDataValidList<ClockInterfaceType> InterfaceType
		{
			get
			{
				return m_interfaceType;
			}
		}
        #endregion public

        #region IDbExternalTimingConfigurationCoupled Members

        /// <summary>
        /// Returns the same object as the public Framing getter, typed through the interface;
        /// LineCoding and InterfaceType below do the same.
        /// </summary>
        IDbDataValidList<ClockFraming> IDbExternalTimingConfigurationCoupled.Framing
        {
            get { return m_framing; }
        }

        IDbDataValidList<ClockLineCoding> IDbExternalTimingConfigurationCoupled.LineCoding
        {
            get { return m_lineCoding; }
        }

        IDbDataValidList<ClockInterfaceType> IDbExternalTimingConfigurationCoupled.InterfaceType
        {
            get { return m_interfaceType; }
        }

        #endregion
    }
}
