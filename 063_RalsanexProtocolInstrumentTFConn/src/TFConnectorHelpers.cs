/*
 * Enumerations for optical connector settings: receive alarm kinds, laser wavelength, transceiver
 * mode and framing type.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFInterfaceTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
	public enum OpticalAlarmTypeRx
	{
		Los = 0,
		Frequency = 1,

		/// <summary>
		/// The value 2 is left unassigned, so casting 2 to this enum gives no named member.
		/// </summary>
		MaskAll = 3,
		Tuning = 4
	}

	// \brief
	//        A  summary of each LaserWavelength.
	public enum LaserWavelength : int
	{
		/// <summary>
		/// These values do not follow declaration order (_850nm is 3, _1310nm is 0), so anything
		/// that stores or casts them must use the explicit numbers.
		/// </summary>
		_850nm = 3,
		_1310nm = 0,
		_1550nm = 1,
		Unknown = 2,
		_1531nm = 4

	}

    // \brief
    //       summary of Optic transceiver mode
    public enum OpticalTransceiverMode : int
    {
        SonetSdh,
        Wan10Gig,
        Lan10Gig,
    }

	public enum OpticalFramingType
	{
		Framed,
		Unframed
	}
}
