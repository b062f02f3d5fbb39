/*
 * Update event arguments for MultiplexSectionOhInjectionRx. Both ApsSwitchingMode accessors and
 * GetAvailableApsSwitchingModes throw NotImplementedException, so values come from the wrapper.
 */
using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[Serializable]
	public class MultiplexSectionOhInjectionRxEventArgs : BaseObjectEventArgs, IMultiplexSectionOhInjectionRx
	{
		#region IMultiplexSectionOhInjectionRx Members

		public EApsSwitchingMode ApsSwitchingMode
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

		public ComApsSwitchingModeList GetAvailableApsSwitchingModes()
		{
			throw new NotImplementedException();
		}

		#endregion
	}
}
