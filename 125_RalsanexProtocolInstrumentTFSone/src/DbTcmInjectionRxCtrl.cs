/*
 * Turns writes to the receive-side settings of one database object into serialized commands and
 * passes each one to the injected commander straight away. The constructor builds a
 * DbTcmInjectionRxBinaryFormatter as the command factory, bound to the same object ID, so every
 * command it creates uses that ID. The properties are write-only, and no field changes after
 * construction, so nothing is cached or read back here.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
	public class DbTcmInjectionRxCtrl : ActivatableCtrlBase, IDbTcmInjectionRxCtrl
	{
		protected readonly IDbCommander m_dbCommander;
		private readonly IDbObjectID m_dbObjectID;
		private readonly IDbTcmInjectionRxCommand m_commandFactory;

		public DbTcmInjectionRxCtrl(
			IDbCommander dbCommander,
			IDbObjectID dbObjectID)
		{
			m_dbCommander = dbCommander;
			m_dbObjectID = dbObjectID;
			// The object ID is checked by the formatter constructor's Guard.ThrowIfParamNull call,
			// while dbCommander gets no such check and is first used when a command is sent.
			m_commandFactory = new DbTcmInjectionRxBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
		}

		#region IDbObjectController Members

		public IDbObjectID ObjectID
		{
			get { return m_dbObjectID; }
		}

		#endregion

		#region IDbTcmInjectionRxCtrl Members

		ApidContainer IDbTcmInjectionRxCtrl.ExpectedApid
		{
			set
			{
				ISerializedCommand command = m_commandFactory.CreateExpectedApidCommand(value);
				m_dbCommander.SendCommand(command);
			}
		}

		bool IDbTcmInjectionRxCtrl.MonitoringAlarmTim
		{
			set
			{
				ISerializedCommand command = m_commandFactory.CreateMonitoringAlarmTimCommand(value);
				m_dbCommander.SendCommand(command);
			}
		}

		bool IDbTcmInjectionRxCtrl.MonitoringAlarmUneq
		{
			set
			{
				ISerializedCommand command = m_commandFactory.CreateMonitoringAlarmUneqCommand(value);
				m_dbCommander.SendCommand(command);
			}
		}

		void IDbTcmInjectionRxCtrl.CopyTraceFromReceived()
		{
			ISerializedCommand command = m_commandFactory.CreateCopyTraceFromReceivedCommand();
			m_dbCommander.SendCommand(command);
		}

		#endregion
	}
}
