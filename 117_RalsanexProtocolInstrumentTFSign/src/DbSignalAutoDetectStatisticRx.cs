/*
 * Holds one SignalAutoDetectState data item. It is created in the constructor and returned
 * unchanged by both the public property and the explicit interface member.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes
{
	[Serializable]
	public class DbSignalAutoDetectStatisticRx : DbObject, IDbSignalAutoDetectStatisticRx
	{
		private readonly DbData<SignalAutoDetectState> m_detectionState;

		public DbSignalAutoDetectStatisticRx()
		{
			m_detectionState = new DbData<SignalAutoDetectState>();
		}

		public DbData<SignalAutoDetectState> DetectionState 
		{
			get { return m_detectionState; }
		}

		#region Implementation of IDbSignalAutoDetectStatisticRx

		IDbData<SignalAutoDetectState> IDbSignalAutoDetectStatisticRx.DetectionState 
		{
			get { return m_detectionState; }
		}

		#endregion
	}
}
