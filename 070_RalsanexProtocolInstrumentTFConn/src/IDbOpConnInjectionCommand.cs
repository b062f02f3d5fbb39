using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	/// <summary>
	/// A Command used to get or set Global Connector database configuration.
	/// </summary>
	public interface IDbOpConnInjectionCommand
	{
		/// <summary>
		/// This method creates the serialized command for Alarm Type
		/// </summary>
		/// <param name="alarmType">Alarm Type</param>
		/// <returns>Returns the serializable command</returns>
		ISerializedCommand CreateAlarmTypeCommand(OpticalAlarmTypeRx alarmType);

		/// <summary>
		/// This method creates the serialized command for Alarm Burst Type
		/// </summary>
		/// <param name="alarmBurstType">Alarm Burst Type</param>
		/// <returns>Returns the serializable command</returns>
		ISerializedCommand CreateAlarmBurstTypeCommand(OpticalAlarmTypeRx alarmBurstType);

		/// <summary>
		/// This method creates the serialized command for laser status
		/// </summary>
		/// <param name="laserStatus">laser status</param>
		/// <returns>Returns serializable command with config</returns>
		ISerializedCommand CreateLaserStatusCommand(bool laserStatus);

		/// <summary>
		///  This method creates the serialized command for frequency offset status
		/// </summary>
		/// <param name="frequencyOffsetStatus"> enable/disable frequency offset</param>
		/// <returns> command to execute frequency offset status</returns>
		ISerializedCommand CreateFrequencyOffsetStatusCommand(bool frequencyOffsetStatus);

		/// <summary>
		/// This method creates the serialized command for set frequency offset
		/// </summary>
		/// <param name="unit"> Input values frequency offset unit</param>
		/// <param name="offset"> Input values frequency offset in Ppm or Ppb </param>
		/// <returns> command to to execute set frequency offset </returns>
		ISerializedCommand CreateSetFrequencyOffsetCommand(FrequencyOffsetUnit unit, double offset);
	}
}
