/*
 * Holds a single boolean database value, LaserStatus, for a transmit-side optic lane laser
 * injection on top of DbBaseInjection. The constructor creates it, and both the explicit interface
 * property and the public property return that same field.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
#pragma warning disable 0618
	[Serializable]
	public class DbOpticLaneLaserInjectionTx : DbBaseInjection, IDbOpticLaneLaserInjectionTx
	{
		public DbOpticLaneLaserInjectionTx()
		{
			m_laserStatus = new DbData<bool>();
		}

		#region Interface IDbOpticLaneLaserInjectionTx
		IDbData<bool> IDbOpticLaneLaserInjectionTx.LaserStatus
		{
			get { return m_laserStatus; }
		}
		#endregion

		#region Database object access
		public DbData<bool> LaserStatus
		{
			get { return m_laserStatus; }
		}
		#endregion

		#region Private Members
		private DbData<bool> m_laserStatus;
		#endregion
	}
	#pragma warning restore 0618
}
