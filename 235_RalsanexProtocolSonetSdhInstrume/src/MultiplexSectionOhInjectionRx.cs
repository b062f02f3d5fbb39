/*
 * Managed wrapper over the receive-side overhead injection object that exposes only the APS
 * switching mode. The property reads and writes straight through to the
 * IMultiplexSectionOhInjectionRx in comObject. GetAvailableApsSwitchingModes wraps the
 * instrument's list in a new ApsSwitchingModeList on each call.
 */
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Script.Recorder;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	public class MultiplexSectionOhInjectionRx :  BaseObject, IMultiplexSectionOhInjectionRx
	{
		private readonly IMultiplexSectionOhInjectionRx comObject;

		internal MultiplexSectionOhInjectionRx(IMultiplexSectionOhInjectionRx comObject) : base(comObject)
		{
			this.comObject = comObject;
		}

		[Recordable(false)]
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			// Args are built empty; handlers read ApsSwitchingMode from this wrapper.
			MultiplexSectionOhInjectionRxEventArgs e = new MultiplexSectionOhInjectionRxEventArgs();
			OnBaseNotifyUpdate(e);
		}

		#region IMultiplexSectionOhInjectionRx implementation

		public EApsSwitchingMode ApsSwitchingMode
		{
			get
			{
				return comObject.ApsSwitchingMode;
			}
			set
			{
				comObject.ApsSwitchingMode = value;
			}
		}

		[Recordable(false)]
		public ComApsSwitchingModeList GetAvailableApsSwitchingModes()
		{
			return new ApsSwitchingModeList(this.comObject.GetAvailableApsSwitchingModes());
		}

		#endregion
	}
}
