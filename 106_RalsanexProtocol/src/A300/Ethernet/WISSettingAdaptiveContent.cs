/*
 * Tracks whether WIS applies to the current test setup by watching the simplified test
 * configuration model and storing the result in WisAvailable.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
	public sealed class WISSettingAdaptiveContent : BaseObjectAdaptiveContent<IWISSettingAdaptiveContent, IWISSettingAdaptiveContentModelProvider>
															, IWISSettingAdaptiveContent
	{
		public bool WisAvailable { get; private set; }

		public WISSettingAdaptiveContent(IInvokable invokable) : base(invokable)
		{
		}

		protected override void OnRegisterBaseObjectForNotification(IWISSettingAdaptiveContentModelProvider modelProvider)
		{
			RegisterBaseObjectForNotification(modelProvider.SimplifiedTestConfigurationModel, OnWISSettingChanged);
		}

		private bool OnWISSettingChanged(IBaseObject baseObject)
		{
			ISimplifiedTestConfiguration simplifiedTestConfig = baseObject as ISimplifiedTestConfiguration;
			Guard.ThrowIfParamNull(simplifiedTestConfig, "simplifiedTestConfig");

			// Only port 1 is inspected. WIS counts as available only when that port's interface
			// type is TestInterfaceTypeOptical_10GIG_WAN, and any other interface type makes it
			// false.
			bool wisAvailable = simplifiedTestConfig.GetInterfaceType(EPortId.PortId1) == EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN;
			// Returns true only when availability flips.
			if (wisAvailable != WisAvailable)
			{
				WisAvailable = wisAvailable;
				return true;
			}

			return false;
		}
	}
}
