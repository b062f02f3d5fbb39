/*
 * Reads received-pattern error and alarm statistics from the wrapped COM interface and wraps each
 * COM result in a managed Error or Alarm object. The class and both getters are marked
 * Recordable(false). OnNotifyUpdate drops the update XML and raises the base event with empty
 * PatternStatisticRxEventArgs.
 */
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// For more information on GetError and GetAlarm, see "API Reference for
	/// Programming Language > PatternStatisticRx" in the Help Files.
	/// </summary>
	[Services.Script.Recorder.Recordable(false)]
	public class PatternStatisticRx : BaseObject, IPatternStatisticRx
	{
		readonly IPatternStatisticRx comObject;

		internal PatternStatisticRx(IPatternStatisticRx comObject) : base(comObject)
		{
			this.comObject = comObject;
		}

		[Services.Script.Recorder.Recordable(false)]
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			PatternStatisticRxEventArgs eventArgs = new PatternStatisticRxEventArgs();

			OnBaseNotifyUpdate(eventArgs);
		}

		[Services.Script.Recorder.Recordable(false)]
		public ComError GetError(EPatternErrorType errorType)
		{
			// Each call fetches a new COM result for the given error type, so two calls can return
			// different counts.
			return new Error(this.comObject.GetError(errorType));
		}

		[Services.Script.Recorder.Recordable(false)]
		public ComAlarm GetAlarm(EPatternAlarmType alarmType)
		{
			return new Alarm(this.comObject.GetAlarm(alarmType));
		}
	}
}
