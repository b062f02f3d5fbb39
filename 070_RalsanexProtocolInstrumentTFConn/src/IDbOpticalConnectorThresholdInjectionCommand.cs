using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	/// <summary>
	/// A Command used to get or set Global Connector database configuration.
	/// </summary>
	public interface IDbOpticalConnectorThresholdInjectionCommand
	{
		/// <summary>
		/// This method creates the serialized command for set active threshold unit
		/// </summary>
		/// <param name="thresholdId">threshold Id</param>
		/// <param name="thresholdUnitId">threshold unit Id</param>
		/// <returns>Returns serializable command with config</returns>
		ISerializedCommand CreateSetActiveThresholdUnitCommand(OpticalThreshold thresholdId, ThresholdUnit thresholdUnitId);

		/// <summary>
		/// This method creates the serialized command to set threshold value on active unit
		/// </summary>
		/// <param name="thresholdId">threshold Id</param>
		/// <param name="thresholdValue">threshold value</param>
		/// <returns>Returns serializable command with config</returns>
		ISerializedCommand CreateSetThresholdValueOnActiveUnitCommand(OpticalThreshold thresholdId, double thresholdValue);
	}
}
