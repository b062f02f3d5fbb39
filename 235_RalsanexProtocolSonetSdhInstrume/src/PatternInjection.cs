/*
 * Exposes pattern error and alarm injection by forwarding each call to the wrapped COM interface.
 * Error types are read and set separately for each EErrorGenerationMode. The lists of available
 * error and alarm types are returned in managed wrapper types. OnNotifyUpdate discards the update
 * XML and raises the base event with empty PatternInjectionEventArgs.
 */
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// For more information on GetErrorType, SetErrorType, GetAvailableErrorTypes,
	/// GetAvailableAlarmTypes, and AlarmType, see
	/// "API Reference for Programming Language > PatternInjection" in the
	/// Help Files.
	/// </summary>
	public class PatternInjection : BaseInjection, IPatternInjection
	{
		readonly IPatternInjection comObject;

		internal PatternInjection(IPatternInjection comObject) : base(comObject)
		{
			this.comObject = comObject;
		}

		[Services.Script.Recorder.Recordable(false)]
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			PatternInjectionEventArgs eventArgs = new PatternInjectionEventArgs();

			OnBaseNotifyUpdate(eventArgs);
		}

		/// <summary>
		/// Each generation mode has its own error type, so a value set under one mode is read back
		/// only by passing that same mode here.
		/// </summary>
		[Services.Script.Recorder.Recordable(false)]
		public EPatternErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
		{
			return this.comObject.GetErrorType(errorInjectionMode);
		}

		/// <summary>
		/// Unlike the getters around it, SetErrorType and the AlarmType property carry no
		/// Recordable(false) attribute.
		/// </summary>
		public void SetErrorType(EErrorGenerationMode errorInjectionMode, EPatternErrorType errorType)
		{
			this.comObject.SetErrorType(errorInjectionMode, errorType);
		}

		[Services.Script.Recorder.Recordable(false)]
		public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorInjectionMode)
		{
			// The raw COM list is handed to ErrorTypeList, and the caller receives the wrapper
			// instead of the COM object.
			return new ErrorTypeList(this.comObject.GetAvailableErrorTypes(errorInjectionMode));
		}

		[Services.Script.Recorder.Recordable(false)]
		public ComAlarmTypeList GetAvailableAlarmTypes()
		{
			return new AlarmTypeList(this.comObject.GetAvailableAlarmTypes());
		}

		public EPatternAlarmType AlarmType
		{
			get
			{
				return this.comObject.AlarmType;
			}
			set
			{
				this.comObject.AlarmType = value;
			}
		}
	}
}
