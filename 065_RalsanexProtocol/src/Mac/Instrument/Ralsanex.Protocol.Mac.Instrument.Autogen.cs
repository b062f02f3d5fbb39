/*
 * Gathers the string constants that name members of the MAC instrument objects, one per counter,
 * setting or result. The C# names carry Rx, Tx or ConfigurationRx prefixes, but the string values
 * mostly drop them. As a result, Rx and Tx members of the same kind share one value: RxFramesTotal
 * and TxFramesTotal are both "FramesTotal". The direction is therefore not encoded in the string
 * itself. The class holds only const fields.
 */
using System.Runtime.CompilerServices;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Mac.Instrument;

namespace Ralsanex.Protocol.Mac.Instrument
{
	public class MemberIdsMac
	{
		 
		/// <summary>
		/// The value drops the ConfigurationRx prefix that the name carries.
		/// </summary>
		public const string  ConfigurationRxIncludeOversizeFramesStatus = "IncludeOversizeFramesStatus";
		
		public const string  RxOctetsTotalOk = "OctetsTotalOk";
		
		public const string  RxOctetsTotal = "OctetsTotal";
		
		public const string  RxFramesTotalOk = "FramesTotalOk";
		
		public const string  RxFramesTotal = "FramesTotal";
		
		public const string  RxUnicastFrames = "UnicastFrames";
		
		public const string  RxNonUnicastFrames = "NonUnicastFrames";
		
		public const string  RxMulticastFrames = "MulticastFrames";
		
		public const string  RxBroadcastFrames = "BroadcastFrames";
		
		public const string  RxPortPauseFrames = "PortPauseFrames";
		
		public const string  RxNonZeroPauseFrames = "NonZeroPauseFrames";
		
		public const string  RxAbortPauseFrames = "AbortPauseFrames";
		
		public const string  RxPauseFrames = "PauseFrames";
		
		/// <summary>
		/// Frame-size counters. The values spell "To" with a capital T, while the names use
		/// lowercase "to", so code that matches strings must use the values and not the names.
		/// </summary>
		public const string  RxFramesLess64Octets = "FramesLess64Octets";
		
		public const string  RxFrames64Octets = "Frames64Octets";
		
		public const string  RxFrames65to127Octets = "Frames65To127Octets";
		
		public const string  RxFrames128to255Octets = "Frames128To255Octets";
		
		public const string  RxFrames256to511Octets = "Frames256To511Octets";
		
		public const string  RxFrames512to1023Octets = "Frames512To1023Octets";
		
		public const string  RxFrames1024to1518Octets = "Frames1024To1518Octets";
		
		public const string  RxFrames1519toMaxOctets = "Frames1519ToMaxOctets";
		
		/// <summary>
		/// Receive error counters. RxTotalErrors has the value "TotalErrors", the same as
		/// TxTotalErrors.
		/// </summary>
		public const string  RxAlignment = "Alignment";
		
		public const string  RxBadFcs = "BadFcs";
		
		public const string  RxUndersize = "Undersize";
		
		public const string  RxOversize = "Oversize";
		
		public const string  RxRunt = "Runt";
		
		public const string  RxJabber = "Jabber";
		
		public const string  RxPauseFramesError = "PauseFramesError";
		
		public const string  RxTotalErrors = "TotalErrors";
		
		/// <summary>
		/// Pause-time results for received pause frames: minimum, maximum, last and total.
		/// </summary>
		public const string  RxMinPauseTime = "MinPauseTime";
		
		public const string  RxMaxPauseTime = "MaxPauseTime";
		
		public const string  RxLastPauseTime = "LastPauseTime";
		
		public const string  RxTotalPauseTime = "TotalPauseTime";
		
		public const string  RxUtilization = "Utilization";
		
		public const string  RxUtilizationBps = "UtilizationBps";
		
		/// <summary>
		/// Unlike their receive counterparts, TxUtilization and TxBandwidth carry a Tx suffix in
		/// their values. They therefore do not collide with "Utilization" and "Bandwidth".
		/// </summary>
		public const string  TxUtilization = "UtilizationTx";
		
		public const string  RxUtilizationHistory = "UtilizationHistory";
		
		/// <summary>
		/// The value puts the words in the order UtilizationBpsHistory, which differs from the
		/// order in the name.
		/// </summary>
		public const string  RxUtilizationHistoryBps = "UtilizationBpsHistory";
		
		public const string  RxUtilizationHistoryPercent = "UtilizationPercentHistory";
		
		public const string  RxBandwidth = "Bandwidth";
		
		public const string  TxBandwidth = "BandwidthTx";
		
		public const string  RxUtilizationSampleRecords = "UtilizationSampleRecords";
		
		public const string  RxUtilizationSampleRecordsFirstId = "UtilizationSampleRecordsFirstId";
		
		public const string  RxUtilizationSampleRecordsLastId = "UtilizationSampleRecordsLastId";
		
		public const string  RxUtilizationSampleCount = "UtilizationSampleCount";
		
		public const string  RxUtilizatonSamplingRate = "UtilizatonSamplingRate";
		
		public const string  TxCollision = "Collision";
		
		public const string  TxLateCollision = "LateCollision";
		
		public const string  TxExcessiveCollision = "ExcessiveCollision";
		
		/// <summary>
		/// From here on, the Tx constants repeat the Rx values, from FramesTotalOk through
		/// BroadcastFrames, plus PauseFrames.
		/// </summary>
		public const string  TxFramesTotalOk = "FramesTotalOk";
		
		public const string  TxFramesTotal = "FramesTotal";
		
		public const string  TxUnicastFrames = "UnicastFrames";
		
		public const string  TxNonUnicastFrames = "NonUnicastFrames";
		
		public const string  TxMulticastFrames = "MulticastFrames";
		
		public const string  TxBroadcastFrames = "BroadcastFrames";
		
		public const string  TxPauseFrames = "PauseFrames";
		
		public const string  TxPauseTime = "PauseTime";
		
		public const string  TxTotalErrors = "TotalErrors";
		
		/// <summary>
		/// The remaining constants carry no Rx or Tx prefix, and each name equals its value.
		/// </summary>
		public const string  FramePauseTime = "FramePauseTime";
		
		public const string  UserPauseAddress = "UserPauseAddress";
		
		public const string  UserPauseAddressStatus = "UserPauseAddressStatus";
		
		public const string  SendPause = "SendPause";
		
		public const string  Quanta = "Quanta";
		
		public const string  Second = "Second";
		
		public const string  Identifier = "Identifier";
		
		public const string  Time = "Time";
		
		public const string  MonitoredValue = "MonitoredValue";
		
		public const string  Name = "Name";	}
}
