/*
 * Turns assignments to LpInjection settings into commands and sends each one at once through the
 * commander inherited from DbBaseInjectionCtrl. Every setter and SetTraceMessage asks a
 * DbLpInjectionBinaryFormatter, used only through its command interface, to build the command for
 * this controller's object ID. No setting value is kept here; the properties are write-only.
 */
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
	/// <summary>
	/// Database controller for a LpInjection.
	/// Sends the commands that change the LpInjection settings.
	/// </summary>
	public class DbLpInjectionCtrl : DbBaseInjectionCtrl, IDbLpInjectionCtrl
	{
		#region members
		
		/// <summary>
		/// Builds the serialized commands; it is created once in the constructor and is never
		/// replaced.
		/// </summary>
		private readonly IDbLpInjectionCommand m_commandFactory;
		
		#endregion
		#region constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dbObjectID">The ID of this Def.</param>
		public DbLpInjectionCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
			: base(dbCommander, dbObjectID)
		{
			// The formatter gets a new primitive factory and the same object ID passed to the
			// base, so every command targets this controller's object.
			m_commandFactory = new DbLpInjectionBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
		}

		#endregion

		#region IDbLpInjectionCtrl

		/// <summary>
		/// Each assignment builds and sends exactly one command, even when the value is the same as
		/// before.
		/// </summary>
		SdhLowPathAlarmType IDbLpInjectionCtrl.AlarmType
		{
			set
			{
				ISerializedCommand command = m_commandFactory.CreateAlarmTypeCommand(value);

				m_dbCommander.SendCommand(command);
			}
		}
		
		SdhLowPathAlarmType IDbLpInjectionCtrl.AlarmBurstType
		{
			set
			{
				ISerializedCommand command = m_commandFactory.CreateAlarmBurstTypeCommand(value);

				m_dbCommander.SendCommand(command);
			}
		}
		
		SdhLowPathErrorType IDbLpInjectionCtrl.ManualErrorType
		{
			set
			{
				ISerializedCommand command = m_commandFactory.CreateManualErrorTypeCommand(value);

				m_dbCommander.SendCommand(command);
			}
		}
		
		SdhLowPathErrorType IDbLpInjectionCtrl.AutomatedErrorType
		{
			set
			{
				ISerializedCommand command = m_commandFactory.CreateAutomatedErrorTypeCommand(value);

				m_dbCommander.SendCommand(command);
			}
		}

		SdhLowPathErrorType IDbLpInjectionCtrl.ErrorBurstType
		{
			set
			{
				ISerializedCommand command = m_commandFactory.CreateErrorBurstTypeCommand(value);

				m_dbCommander.SendCommand(command);
			}
		}

		/// <summary>
		/// Like the other setters, this sends the new trace format as its own command.
		/// </summary>
		TraceFormat IDbLpInjectionCtrl.TraceFormat
		{
			set
			{
                ISerializedCommand command = m_commandFactory.CreateTraceFormatCommand(value);

                m_dbCommander.SendCommand(command);
			}
		}
        /// <summary>
        /// Sends the trace format and the message together in a single command, so one key's
        /// message changes without touching the other keys.
        /// </summary>
        void IDbLpInjectionCtrl.SetTraceMessage(TraceFormat traceFormat, StringContainerT50 traceMessage)
		{
            ISerializedCommand command = m_commandFactory.CreateSetTraceMessageCommand(traceFormat, traceMessage);

			m_dbCommander.SendCommand(command);
		}

		#endregion
	}
}
