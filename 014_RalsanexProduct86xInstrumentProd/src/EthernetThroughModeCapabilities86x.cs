/*
 * Gates Ethernet through mode on both the model name and a software option. The manifest picks
 * which models may use it, and for those models the option's IsOptionEnabled result decides. The
 * pass/fail flag depends on the model name only.
 */
namespace Ralsanex.Product86x.Instrument.ProductManager
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.DetectionTypes;
    using Ralsanex.Protocol.ModuleDetection86xTypes;
    using Ralsanex.Protocol.Capability.Framework;

    internal class EthernetThroughModeCapabilities86x : Capabilities, IEthernetThroughModeCapabilities
	{
		private readonly IProtocolOption m_ethernetThoughModeSoftwareOption;
		private readonly IProtocolModuleManifest m_moduleManifest;
		
		public EthernetThroughModeCapabilities86x (IProtocolOption ethernetThoughModeSoftwareOption, IProtocolModuleManifest moduleManifest)
		{
			Guard.ThrowIfParamNull (moduleManifest, "moduleManifest");

			this.m_moduleManifest 		      = moduleManifest;		 
			this.m_ethernetThoughModeSoftwareOption   = ethernetThoughModeSoftwareOption;
		}

		#region IEthernetThroughModeModeCapability

		public bool EthernetThroughModeEnabled
		{
			get
			{
				string model = this.m_moduleManifest.ModelName;
				switch(model)
				{
					case "FTB-860GL": return false;
					case "FTB-860G":
					case "FTB-860":
					// Example: "FTB-880" with the option disabled returns false, while "FTB-860GL"
					// returns false without consulting the option at all.
					case "FTB-880": return (IsOptionEnabled(this.m_ethernetThoughModeSoftwareOption) == true);
				}
				return false;
				#endregion
			}
		}

		public bool PassFailVerdictEnabled
		{
			get
			{
				return this.m_moduleManifest.ModelName != "FTB-860GL";
			}
		}

	}
}
