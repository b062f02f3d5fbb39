/*
 * Turns injection settings into commands for the device-side object: each setter or method builds
 * one serialized command with a binary formatter bound to this object's ID, and sends it at once
 * through the IDbCommander. No value is stored locally, so the properties are write-only and
 * cannot be read back, and nothing is batched or skipped when a value repeats.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
	public class DbBaseInjectionCtrl : ActivatableCtrlBase, IDbBaseInjectionCtrl
	{
		public DbBaseInjectionCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
		{
			m_dbCommander = dbCommander;
			m_dbObjectID = dbObjectID;
			// The formatter is bound to dbObjectID here, so every command it creates is addressed
			// to this object.
			m_commandFactory = new DbBaseInjectionBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
		}

		public IDbObjectID ObjectID
		{
			get { return m_dbObjectID; }
		}

		#region IDbBaseInjectionCtrl Members

		/// <summary>
		/// Each assignment sends exactly one command, even when the value has not changed.
		/// </summary>
		bool IDbBaseInjectionCtrl.AlarmGenerationStatus
		{
			set
			{
				ISerializedCommand alarmGenerationStatusCommand = m_commandFactory.CreateAlarmGenerationStatusCommand(value);
				m_dbCommander.SendCommand(alarmGenerationStatusCommand);
			}
		}
		BurstInjectionMode IDbBaseInjectionCtrl.AlarmBurstMode
		{
			set
			{
				ISerializedCommand alarmBurstModeCommand = m_commandFactory.CreateAlarmBurstModeCommand(value);
				m_dbCommander.SendCommand(alarmBurstModeCommand);
			}
		}
		bool IDbBaseInjectionCtrl.AlarmBurstStatus
		{
			set
			{
				ISerializedCommand alarmBurstStatusCommand = m_commandFactory.CreateAlarmBurstStatusCommand(value);
				m_dbCommander.SendCommand(alarmBurstStatusCommand);
			}
		}
		/// <summary>
		/// Because the type is byte, the amount is limited to 0 through 255 before any command is
		/// built.
		/// </summary>
		byte IDbBaseInjectionCtrl.AmountOfManualErrors
		{
			set
			{
				ISerializedCommand amountOfManualErrorsCommand = m_commandFactory.CreateAmountOfManualErrorsCommand(value);
				m_dbCommander.SendCommand(amountOfManualErrorsCommand);
			}
		}
		double IDbBaseInjectionCtrl.AutomatedErrorRate
		{
			set
			{
				ISerializedCommand automatedErrorRateCommand = m_commandFactory.CreateAutomatedErrorRateCommand(value);
				m_dbCommander.SendCommand(automatedErrorRateCommand);
			}
		}
		bool IDbBaseInjectionCtrl.AutomatedErrorGenerationStatus
		{
			set
			{
				ISerializedCommand automatedErrorGenerationStatusCommand = m_commandFactory.CreateAutomatedErrorGenerationStatusCommand(value);
				m_dbCommander.SendCommand(automatedErrorGenerationStatusCommand);
			}
		}
		bool IDbBaseInjectionCtrl.AutomatedErrorContinuousModeStatus
		{
			set
			{
				ISerializedCommand automatedErrorContinuousModeStatusCommand = m_commandFactory.CreateAutomatedErrorContinuousModeStatusCommand(value);
				m_dbCommander.SendCommand(automatedErrorContinuousModeStatusCommand);
			}
		}
		BurstInjectionMode IDbBaseInjectionCtrl.ErrorBurstMode
		{
			set
			{
				ISerializedCommand errorBurstModeCommand = m_commandFactory.CreateErrorBurstModeCommand(value);
				m_dbCommander.SendCommand(errorBurstModeCommand);
			}
		}
		bool IDbBaseInjectionCtrl.ErrorBurstStatus
		{
			set
			{
				ISerializedCommand errorBurstStatusCommand = m_commandFactory.CreateErrorBurstStatusCommand(value);
				m_dbCommander.SendCommand(errorBurstStatusCommand);
			}
		}
		/// <summary>
		/// Sends a command that carries no parameters; how many errors it produces is not set here.
		/// </summary>
		void IDbBaseInjectionCtrl.SendManualError()
		{
			ISerializedCommand sendManualErrorCommand = m_commandFactory.CreateSendManualErrorCommand();
			m_dbCommander.SendCommand(sendManualErrorCommand);
		}
		/// <summary>
		/// The unit and the duration travel together in a single command, so they are always set as
		/// a pair.
		/// </summary>
		void IDbBaseInjectionCtrl.SetAlarmBurstDuration(BurstInjectionUnit alarmBurstUnit, double alarmBurstDuration)
		{
			ISerializedCommand setAlarmBurstDurationCommand = m_commandFactory.CreateSetAlarmBurstDurationCommand(alarmBurstUnit, alarmBurstDuration);
			m_dbCommander.SendCommand(setAlarmBurstDurationCommand);
		}
		void IDbBaseInjectionCtrl.SetAlarmBurstPeriod(BurstInjectionUnit alarmBurstUnit, double alarmBurstPeriod)
		{
			ISerializedCommand setAlarmBurstPeriodCommand = m_commandFactory.CreateSetAlarmBurstPeriodCommand(alarmBurstUnit, alarmBurstPeriod);
			m_dbCommander.SendCommand(setAlarmBurstPeriodCommand);
		}
		void IDbBaseInjectionCtrl.SetErrorBurstDuration(BurstInjectionUnit errorBurstUnit, double errorBurstDuration)
		{
			ISerializedCommand setErrorBurstDurationCommand = m_commandFactory.CreateSetErrorBurstDurationCommand(errorBurstUnit, errorBurstDuration);
			m_dbCommander.SendCommand(setErrorBurstDurationCommand);
		}
		void IDbBaseInjectionCtrl.SetErrorBurstPeriod(BurstInjectionUnit errorBurstUnit, double errorBurstPeriod)
		{
			ISerializedCommand setErrorBurstPeriodCommand = m_commandFactory.CreateSetErrorBurstPeriodCommand(errorBurstUnit, errorBurstPeriod);
			m_dbCommander.SendCommand(setErrorBurstPeriodCommand);
		}


		#endregion

		/// <summary>
		/// Protected so that derived classes can send further commands through the same commander.
		/// </summary>
		protected readonly IDbCommander m_dbCommander;
		private readonly IDbObjectID m_dbObjectID;
		/// <summary>
		/// All commands for this object are created by this formatter, which holds the object ID
		/// given to the constructor.
		/// </summary>
		private readonly IDbBaseInjectionCommand m_commandFactory;
	}
}
