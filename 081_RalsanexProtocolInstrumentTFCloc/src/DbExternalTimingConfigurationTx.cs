/*
 * Adds transmit-side settings to the shared configuration: clock mode, ClockLineBuildOut and
 * clock-out divider, each a DbDataValidList. The base constructor runs first, so the inherited
 * framing, coding and interface lists exist next to the three created here. The concrete getters
 * and the explicit IDbExternalTimingConfigurationTx members return the same instances; the
 * interface members type them as IDbDataValidList.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.TFClockSyncTypes
{
	[System.Serializable]
	public class DbExternalTimingConfigurationTx
		: DbExternalTimingConfigurationCoupled, IDbExternalTimingConfigurationTx
	{
		#region ext

		#endregion ext

		#region int data members

		private DbDataValidList<TestClockMode> m_clockMode;
		private DbDataValidList<ClockLineBuildOut> m_lbo;
		private DbDataValidList<ClockOutDivider> m_clockOutDivider;

		#endregion int data members

		#region construction

		/// <summary>
		/// Constructor Many Things
		/// </summary>
		public DbExternalTimingConfigurationTx()
		{
			// All three lists are created up front so that each getter, public or interface,
			// returns an object rather than null.
			m_clockMode = new DbDataValidList<TestClockMode>();
			m_lbo = new DbDataValidList<ClockLineBuildOut>();
			m_clockOutDivider = new DbDataValidList<ClockOutDivider>();
		}

		#endregion construction

		#region public

		public DbDataValidList<TestClockMode> ClockMode
		{
			get
			{
				return m_clockMode;
			}
		}

		public DbDataValidList<ClockLineBuildOut> Lbo
		{
			get
			{
				return m_lbo;
			}
		}

		/// <summary>
		/// This property has the same name as its enum type ClockOutDivider. Inside this class C#
		/// reads the name as the property where a value is expected and as the type where a type is
		/// expected.
		/// </summary>
		public DbDataValidList<ClockOutDivider> ClockOutDivider
		{
			get
			{
				return m_clockOutDivider;
			}
		}

        #endregion public
        #region IDbExternalTimingConfigurationTx Members

        IDbDataValidList<TestClockMode> IDbExternalTimingConfigurationTx.ClockMode
        {
            get { return m_clockMode; }
        }

        IDbDataValidList<ClockLineBuildOut> IDbExternalTimingConfigurationTx.Lbo
        {
            get { return m_lbo; }
        }

        IDbDataValidList<ClockOutDivider> IDbExternalTimingConfigurationTx.ClockOutDivider
        {
            get { return m_clockOutDivider; }
        }

        #endregion
    }
}
