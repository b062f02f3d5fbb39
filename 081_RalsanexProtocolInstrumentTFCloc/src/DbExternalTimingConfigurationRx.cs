/*
 * Adds a receive-side termination mode list to the shared configuration. The base constructor runs
 * first and creates the framing, line coding and interface-type lists; this constructor then adds
 * the termination list. The public getter and the explicit IDbExternalTimingConfigurationRx member
 * both return that one instance.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFClockSyncTypes
{
	[System.Serializable]
	public class DbExternalTimingConfigurationRx
		: DbExternalTimingConfigurationCoupled, IDbExternalTimingConfigurationRx
	{
		#region ext

		#endregion ext

		#region int data members

		private DbDataValidList<ClockTermination> m_terminationMode;

		#endregion int data members

		#region construction

		/// <summary>
		/// Constructor Many Things
		/// </summary>
		public DbExternalTimingConfigurationRx()
		{
			m_terminationMode = new DbDataValidList<ClockTermination>();
		}

		#endregion construction

		#region public

		public DbDataValidList<ClockTermination> TerminationMode
		{
			get
			{
				return m_terminationMode;
			}
		}

		#endregion public
        #region IDbExternalTimingConfigurationRx Members

        IDbDataValidList<ClockTermination> IDbExternalTimingConfigurationRx.TerminationMode
        {
            get { return m_terminationMode; }
        }

        #endregion
    }
}
