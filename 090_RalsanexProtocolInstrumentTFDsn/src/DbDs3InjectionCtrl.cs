/*
 * Defines the contract for building DS3 injection setting commands, plus a controller that applies
 * each setting change by building a command and sending it at once through the inherited
 * commander.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
	public interface IDbDs3InjectionCommand
	{
		ISerializedCommand CreateAlarmTypeCommand( Ds3AlarmType alarmType );
		ISerializedCommand CreateManualErrorTypeCommand( Ds3ErrorType manualErrorType );
		ISerializedCommand CreateAutomatedErrorTypeCommand( Ds3ErrorType automatedErrorType );
	}

	public class DbDs3InjectionCtrl :
		DbBaseInjectionCtrl,
		IDbDs3InjectionCtrl
	{
		private readonly IDbDs3InjectionCommand m_commandFactory;

		public DbDs3InjectionCtrl( IDbCommander dbCommander, IDbObjectID dbObjectID )
			: base( dbCommander, dbObjectID )
		{
			// Builds its own binary formatter as the command source, using the same object ID as
			// the base class so that commands address this object.
			m_commandFactory = new DbDs3InjectionBinaryFormatter(
				new PrimitiveBinaryFormatterFactory(), dbObjectID );
		}

		Ds3AlarmType IDbDs3InjectionCtrl.AlarmType
		{
			// Write-only: each assignment sends one command and stores nothing locally, so there
			// is no value to read back.
			set
			{
				ISerializedCommand command = m_commandFactory.CreateAlarmTypeCommand( value );
				m_dbCommander.SendCommand( command );
			}
		}

		Ds3ErrorType IDbDs3InjectionCtrl.ManualErrorType
		{
			set
			{
				ISerializedCommand cmd = m_commandFactory.CreateManualErrorTypeCommand( value );
				m_dbCommander.SendCommand( cmd );
			}
		}

		Ds3ErrorType IDbDs3InjectionCtrl.AutomatedErrorType
		{
			set
			{
				ISerializedCommand cmd = m_commandFactory.CreateAutomatedErrorTypeCommand( value );
				m_dbCommander.SendCommand( cmd );
			}
		}
	}
}
