/*
 * Declares the connector and electrical-line enumerations, the connector capability flags, the
 * frequency-offset unit and AUI lane alarm enumerations, and the read-side interface for the AUI
 * lane controller frequency thresholds. Enum members without explicit values are numbered from 0
 * in declaration order, so inserting a member shifts every later implicit value.
 */
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
	#region Enumerations

	/// <summary>
	/// None is 0 and therefore the default value of any ConnectorType field that has not been set.
	/// </summary>
	public enum ConnectorType
	{
		None,
		Trn,              // Transceiver
		Xfp,
		Sfp,
		SfpPlus,
		Bnc,
		Bantam,
		Rj48c,
		Rj45,
		Cfp,
		Cxp,
		ProprietaryCxp,
		Qsfp,
		CfpElectricalLoopback,
		InternalLoopback
	}

	public enum ElectricalErrorTypeRx
	{
		Cv,
		Exz
	}

	public enum ElectricalErrorTypeTx
	{
		Cv,
		Exz
	}

	public enum ElectricalAlarmTypeRx
	{
		Los,
		Frequency
	}

	public enum ElectricalAlarmTypeTx
	{
		Los
	}

	public enum ElectricalTerminationMode
	{
		Terminal,
		Monitor,
		Bridge
	}

	/// <summary>
	/// The first eleven members take implicit values 0 to 10, so LboNeg22dot5 is 10. The rest are
	/// explicit and not ascending: Lbo225To450 is 32, Lbo0To225 is 38 and Lbo450To900 is 40, so
	/// ordering by value does not follow declaration order.
	/// </summary>
	public enum ElectricalLbo
	{
		LboPos3dot4,
		LboPos3dot0,
		LboPos2dot4,
		LboPos1dot8,
		LboPos1dot2,
		LboPos0dot6,
		Lbo0,
		LboNeg7dot5,
		LboNeg12,
		LboNeg15,
		LboNeg22dot5,
		Lbo450To900 = 40,
		Lbo225To450 = 32,
		Lbo0To225 = 38,
		LboLongHaul = 64,
		LboShortHaul = 70,
		LboCableSim900ft = 136
	}

	public enum ElectricalLineCoding
	{
		B8zs,
		Hdb3,
		Ami,
		Cmi,
		B3zs
	}

	public enum CfpPowerRatingEnum
	{
		Power8W,
		Power16W,
		Power24W,
		Power24WPlus
	}

    public enum ConnectorLaneConfiguration
    {
        NoLanes,
        Lane4x10,
        Lane4x25,
        Lane10x10
    }

	#endregion

	#region Capabilities

	/// <summary>
	/// One flag for each ConnectorType member except None, 14 in all, plus two flags for the serial
	/// and parallel interfaces.
	/// </summary>
	public interface IConnectorCapabilities : Ralsanex.Protocol.Capability.FrameworkTypes.ICapabilities
	{
		bool TrnConnectorEnabled { get; }
		bool XfpConnectorEnabled { get; }
		bool SfpConnectorEnabled { get; }
		bool SfpPlusConnectorEnabled { get; }
		bool BncConnectorEnabled { get; }
		bool BantamConnectorEnabled { get; }
		bool Rj48cConnectorEnabled { get; }
		bool Rj45ConnectorEnabled { get; }
		bool CfpConnectorEnabled { get; }
		bool CfpElectricalLoopbackConnectorEnabled { get; }
		bool CxpConnectorEnabled { get; }
		bool InternalLoopbackConnectorEnabled { get; }
		bool QsfpConnectorEnabled { get; }
		bool ProprietaryCxpConnectorEnabled { get; }
		bool SerialInterfaceEnabled { get; }
		bool ParallelInterfaceEnabled { get; }
	}

	#endregion

	/// <summary>
	/// Bps, with value 0, is the default, so it is the CurrentUnit of every newly created
	/// FrequencyOffsetContainer.
	/// </summary>
	public enum FrequencyOffsetUnit
	{
		Bps,
		Ppm,
		MHz
	}

	public enum AuiLaneFrequencyAlarmType
	{
		Loc,
		Frequency
	}

	public enum AuiLaneControllerFrequencyAlarmType
	{
		Loc,
		Frequency
	}

	/// <summary>
	/// Read-side counterpart of IDbAuiLaneControllerFrequencyInjectionRxCtrl, which exposes the
	/// same two threshold names as setters only.
	/// </summary>
	public interface IDbAuiLaneControllerFrequencyInjectionRx : IDbBaseInjection, DatabaseTypes.IDbObject
	{
		IDbData<double> FrequencyOffsetAboveThreshold { get; }
		IDbData<double> FrequencyOffsetBelowThreshold { get; }
	}
}
