using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
	public enum RxApplicationType
	{
		Main,
		Auxiliary
	}
	
	public enum OpticLaneControllerFrequencyAlarmType
	{
		Loc
	}

	public enum OpticLaneControllerLaserAlarmType
	{
		Los
	}

	public enum OpticLaneFrequencyAlarmType
	{
		Loc
	}

	public enum OpticLaneLaserAlarmType
	{
		Los
	}

	public enum OpticalPowerStatus
	{
		Unknown,
		Normal,
		Warning,
		Alarm
	}

	/// <summary>
	/// Key type for threshold dictionaries in injection and statistic objects.
	/// </summary>
	public enum OpticalThreshold
	{
		Los,
		FreqNegOff,
		FreqPosOff
	}

    /// <summary>
    /// Local board position: Port1 is the first board and Port2 the second.
    /// </summary>
    public enum PortNumber : int
    {
        Port1,
        Port2
    }

	// \brief
	//        A summary of each MultiLaneOpticConnectorType.
	public enum MultiLaneOpticConnectorType : int
	{
		Cfp,
		Cxp,
		ProprietaryCxp,
		InternalLoopback,
		Qsfp,
		/// <summary>
		/// Max is a count sentinel, not a real connector type; keep it last when adding members.
		/// </summary>
		Max
	}
	
	// \brief
	//        A  summary of each MDIO start of frame code.
	public enum MdioStartOfFrameCodeEnum : int
	{
		Clause45,
		Clause22
	}

	// \brief
	//        A  summary of each MDIO device type.
	public enum MdioDeviceTypeEnum : int
	{
		Reserved,
		PmaPmd,
		Wis,
		Pcs,
		PhyXs,
		DteXs
	}	
}
