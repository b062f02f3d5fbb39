using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	/// <summary>
	/// A Command used to get or set Global Connector database configuration.
	/// </summary>
	public interface IDbElecConnInjectionCommand
	{       
		/// <summary>
		/// This method creates the serialized command for Alarm Type
		/// </summary>
		/// <param name="alarmType">Alarm Type</param>
		/// <returns>Returns the serializable command</returns>
		ISerializedCommand CreateAlarmTypeCommand(ElectricalAlarmTypeTx alarmType);

		/// <summary>
		/// This method creates the serialized command for Alarm Burst Type
		/// </summary>
		/// <param name="alarmBurstType">Alarm Burst Type</param>
		/// <returns>Returns the serializable command</returns>
		ISerializedCommand CreateAlarmBurstTypeCommand(ElectricalAlarmTypeTx alarmBurstType);

		/// <summary>
		/// This method creates the serialized command for Manual Error Type
		/// </summary>
		/// <param name="manualErrorType">Manual Error Type</param>
		/// <returns>Returns the serializable command</returns>
		ISerializedCommand CreateManualErrorTypeCommand(ElectricalErrorTypeTx manualErrorType);

		/// <summary>
		/// This method creates the serialized command for Automated Error Type
		/// </summary>
		/// <param name="automatedErrorType">Automated Error Type</param>
		/// <returns>Returns the serializable command</returns>
		ISerializedCommand CreateAutomatedErrorTypeCommand(ElectricalErrorTypeTx automatedErrorType);

		/// <summary>
		/// This method creates the serialized command for ErrorBurst Type
		/// </summary>
		/// <param name="errorBurstType">ErrorBurst Type</param>
		/// <returns>Returns the serializable command</returns>
		ISerializedCommand CreateErrorBurstTypeCommand(ElectricalErrorTypeTx errorBurstType);

		/// <summary>
		///  This method creates the serialized command for frequency offset status
		/// </summary>
		/// <param name="frequencyOffsetStatus"> enable/disable frequency offset</param>
		/// <returns> command to execute frequency offset status</returns>
		ISerializedCommand CreateFrequencyOffsetStatusCommand(bool frequencyOffsetStatus);

		/// <summary>
		///  This method creates the serialized command for set frequency offset
		/// </summary>
		/// <param name="unit"> Input values frequency offset unit</param>
		/// <param name="offset"> Input values frequency offset in Ppm, Ppb, Hz or Khz </param>
		/// <returns> command to to execute set frequency offset </returns>
		ISerializedCommand CreateSetFrequencyOffsetCommand(FrequencyOffsetUnit unit, double offset);
	}
}
