using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	/// <summary>
	/// A Command used to get or set Global Connector database configuration.
	/// </summary>
	public interface IDbOpConnConfigurationTxCommand
	{
		/// <summary>
		/// This method creates the serialized command for Transceiver mode
		/// </summary>
		/// <param name="transceiverMode">Transceiver mode </param>
		/// <returns>Returns the serializable command</returns>
		ISerializedCommand CreateTransceiverModeCommand(OpticalTransceiverMode transceiverMode);

		/// <summary>
		/// This method creates the serialized command for Laser status
		/// </summary>
		/// <param name="laserStatus">Laser status </param>
		/// <returns>Returns the serializable command</returns>
		ISerializedCommand CreateLaserStatusCommand(bool laserStatus);

		/// <summary>
		/// This method creates the serialized command for Wis status
		/// </summary>
		/// <param name="wisStatus">Wis status </param>
		/// <returns>Returns the serializable command</returns>
		ISerializedCommand CreateWisStatusCommand(bool wisStatus);

		/// <summary>
		/// This method creates the serialized command for Laser Wavelength
		/// </summary>
		/// <param name="laserWavelength">Laser wavelength </param>
		/// <returns>Returns the serializable command</returns>
		ISerializedCommand CreateLaserWavelengthCommand(double laserWavelength);

		/// <summary>
		/// This method creates the serialized command for Inverted polarity status
		/// </summary>
		/// <param name="invertedPolarityStatus">Inverted polarity status </param>
		/// <returns>Returns the serializable command</returns>
		ISerializedCommand CreateInvertedPolarityStatusCommand(bool invertedPolarityStatus);

		/// <summary>
		///  This method creates the serialized command for set frequency offset
		/// </summary>
		/// <param name="unit"> Input values frequency offset unit</param>
		/// <param name="offset"> Input values frequency offset in Ppm or Ppb </param>
		/// <returns> command to to execute set frequency offset </returns>
		ISerializedCommand CreateSetFrequencyOffsetCommand(FrequencyOffsetUnit unit, double offset);
	}
}
