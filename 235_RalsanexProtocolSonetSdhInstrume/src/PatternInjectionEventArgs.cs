using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// For more information on GetErrorType, SetErrorType, GetAvailableErrorTypes,
	/// GetAvailableAlarmTypes, and AlarmType, see
	/// "API Reference for Programming Language > PatternInjection" in the
	/// Help Files.
	/// </summary>
	[Serializable]
	public class PatternInjectionEventArgs : BaseInjectionEventArgs, IPatternInjection
	{
		/// <summary>
		/// Every member throws NotImplementedException; this object only signals that injection
		/// settings changed.
		/// </summary>
		public PatternInjectionEventArgs() : base()
		{
			// no code
		}

		/// <summary>
		/// Read the real value from the PatternInjection instance, not from these arguments.
		/// </summary>
		public EPatternErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
		{
			throw new NotImplementedException();
		}

		public void SetErrorType(EErrorGenerationMode errorInjectionMode, EPatternErrorType errorType)
		{
			throw new NotImplementedException();
		}

		public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorInjectionMode)
		{
			throw new NotImplementedException();
		}

		public ComAlarmTypeList GetAvailableAlarmTypes()
		{
			throw new NotImplementedException();
		}

		public EPatternAlarmType AlarmType
		{
			get
			{
				throw new NotImplementedException();
			}
			set
			{
				throw new NotImplementedException();
			}
		}
	}
}
