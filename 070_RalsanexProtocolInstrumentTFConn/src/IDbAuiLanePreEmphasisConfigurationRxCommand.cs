using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	/// <summary>
	/// A Command used to get or set Global Connector database configuration.
	/// </summary>
	public interface IDbAuiLanePreEmphasisConfigurationRxCommand
	{
		/// <summary>
		/// This method creates the serialized command for Equalizer Gain
		/// </summary>
		/// <param name="equalizerGain">
		/// Gain value from 0.00 to 21.93
		/// </param>
		/// <returns>Returns the serializable command</returns>
		ISerializedCommand CreateEqualizerGainCommand(uint equalizerGain);

		/// <summary>
		/// This method creates the serialized command for Equalizer Control
		/// </summary>
		/// <param name="equalizerControl"> 
		/// Equalizer boost value config name | Hardware Value |
		/// Auto HW-driven mode             | 0x0 |
		/// Manual Gain Config              | 0x1 |
		/// </param>
		/// <returns>Returns the serializable command</returns>
		ISerializedCommand CreateEqualizerControlCommand(uint equalizerControl);
	}
}
