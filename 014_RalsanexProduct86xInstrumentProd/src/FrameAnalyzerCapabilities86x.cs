/*
 * Builds frame-analyzer flags from two software options and the module manifest. Traffic
 * generation needs both an allowed model name and its option, multiple streams follow their own
 * option with no model check, and pass/fail verdicts depend on the model name alone.
 */
namespace Ralsanex.Product86x.Instrument.ProductManager
{
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Protocol.DetectionTypes;
	using Ralsanex.Protocol.ModuleDetection86xTypes;
	using Ralsanex.Protocol.Capability.Framework;

	internal class FrameAnalyzerCapabilities86x : Capabilities, IFrameAnalyzerCapabilities
	{
		private readonly IProtocolOption     m_trafficGenSoftwareOption;
		private readonly IProtocolOption     m_multipleStreamsSoftwareOption;
		private readonly IProtocolModuleManifest m_moduleManifest;
		public FrameAnalyzerCapabilities86x (IProtocolOption trafficGenSoftwareOption,
												IProtocolOption multipleStreamsSoftwareOption,
												IProtocolModuleManifest moduleManifest)
		{
			Guard.ThrowIfParamNull (moduleManifest, "moduleManifest");

			this.m_moduleManifest 		      = moduleManifest;		 
			this.m_trafficGenSoftwareOption   = trafficGenSoftwareOption;
			this.m_multipleStreamsSoftwareOption = multipleStreamsSoftwareOption;
		}

		#region IFrameAnalyzerCapability

		public bool TrafficGenEnabled
		{
			get
			{
				string model = this.m_moduleManifest.ModelName;
				// Example: "FTB-860" with the traffic-gen option enabled gives true, while
				// "FTB-860GL" or an unlisted name gives false whatever the option says.
				switch(model)
				{
					case "FTB-860GL": return false;
					case "FTB-860G":
					case "FTB-860":
					case "FTB-880": return (IsOptionEnabled(this.m_trafficGenSoftwareOption) == true);
				}
				return false;
				#endregion
			}
		}
		public bool MultipleStreamsEnabled
		{
			get
			{
				// Independent of TrafficGenEnabled, so this can be true on a model where traffic
				// generation itself is false.
				return IsOptionEnabled(this.m_multipleStreamsSoftwareOption);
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
