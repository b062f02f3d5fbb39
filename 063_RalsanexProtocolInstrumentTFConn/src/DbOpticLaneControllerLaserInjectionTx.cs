/*
 * Holds two boolean database values, ApplyLaserStatusToAllStatus and LaserStatus, on top of
 * DbBaseInjection. Each is created in the constructor and returned from the same field in two
 * ways: as IDbData<bool> through IDbOpticLaneControllerLaserInjectionTx, and as the concrete
 * DbData<bool> through a public property.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
#pragma warning disable 0618
	[Serializable]
	public class DbOpticLaneControllerLaserInjectionTx : DbBaseInjection, IDbOpticLaneControllerLaserInjectionTx
	{
		/// <summary>
		/// Both values are created here, so neither getter returns null on a newly constructed
		/// object. No setter exists, so callers change what these instances hold, not the instances
		/// themselves.
		/// </summary>
		public DbOpticLaneControllerLaserInjectionTx()
		{
			m_applyLaserStatusToAllStatus = new DbData<bool>();
			m_laserStatus = new DbData<bool>();
		}

		#region Interface IDbOpticLaneControllerLaserInjectionTx
		IDbData<bool> IDbOpticLaneControllerLaserInjectionTx.ApplyLaserStatusToAllStatus
		{
			get { return m_applyLaserStatusToAllStatus; }
		}

		IDbData<bool> IDbOpticLaneControllerLaserInjectionTx.LaserStatus
		{
			get { return m_laserStatus; }
		}
		#endregion

		#region Database object access
		public DbData<bool> ApplyLaserStatusToAllStatus
		{
			get { return m_applyLaserStatusToAllStatus; }
		}

		public DbData<bool> LaserStatus
		{
			get { return m_laserStatus; }
		}
		#endregion

		#region Private Members
		private DbData<bool> m_applyLaserStatusToAllStatus;
		private DbData<bool> m_laserStatus;
		#endregion
	}
	#pragma warning restore 0618
}
