/*
 * Reports smart loopback availability and pass/fail verdict support, both taken from the module
 * manifest's model name each time a getter runs.
 */
namespace Ralsanex.Product86x.Instrument.ProductManager
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.DetectionTypes;
    using Ralsanex.Protocol.Capability.Framework;

    internal class SmartLoopBackCapabilities86x : Capabilities, ISmartLoopBackCapabilities
    {
        private readonly IProtocolModuleManifest m_moduleManifest;
        public SmartLoopBackCapabilities86x(IProtocolModuleManifest moduleManifest)
        {
            Guard.ThrowIfParamNull(moduleManifest, "moduleManifest");

            this.m_moduleManifest = moduleManifest;
        }

		#region ISmartLoopBackCapability

        public bool SmartLoopBackEnabled
        {
            get
            {
				string model = this.m_moduleManifest.ModelName;
				// Every listed name, "FTB-860GL" included, yields true; null or unlisted names
				// fall through to false.
				switch(model)
				{
					case "FTB-860G":
					case "FTB-860":
					case "FTB-880":
					case "FTB-860GL": return true;
				}
				return false;
            }
        }

		public bool PassFailVerdictEnabled
		{
			get
			{
				// "FTB-860GL" can run smart loopback but is the one listed model without pass/fail
				// verdicts.
				return this.m_moduleManifest.ModelName != "FTB-860GL";
			}
		}

        
		#endregion
	}
}
