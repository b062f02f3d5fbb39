using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// For more information on GetError and GetAlarm, see "API Reference for
	/// Programming Language > PatternStatisticRx" in the Help Files.
	/// </summary>
	[Serializable]
	public class PatternStatisticRxEventArgs : BaseObjectEventArgs, IPatternStatisticRx
	{
		/// <summary>
		/// Both getters throw NotImplementedException; this object only signals that pattern
		/// statistics changed.
		/// </summary>
		public PatternStatisticRxEventArgs() : base()
		{
			// no code
		}

		public ComError GetError(EPatternErrorType errorType)
		{
			throw new NotImplementedException();
		}

		public ComAlarm GetAlarm(EPatternAlarmType alarmType)
		{
			throw new NotImplementedException();
		}
	}
}
