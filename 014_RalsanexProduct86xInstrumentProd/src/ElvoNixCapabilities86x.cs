/*
 * Decides ElvoNix support from the module's model name alone, read from the manifest stored at
 * construction; no software option is consulted.
 */
namespace Ralsanex.Product86x.Instrument.ProductManager
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.DetectionTypes;
    using Ralsanex.Protocol.Capability.Framework;


    internal class ElvoNixCapabilities86x : Capabilities, IElvoNixCapabilities
    {
        private readonly IProtocolModuleManifest m_moduleManifest;
        public ElvoNixCapabilities86x(IProtocolModuleManifest moduleManifest)
        {
            Guard.ThrowIfParamNull(moduleManifest, "moduleManifest");

            this.m_moduleManifest = moduleManifest;
        }
		#region IElvoNixCapabilities

        public bool ElvoNixSupportEnabled
        {
            get
            {
				string model = this.m_moduleManifest.ModelName;
				// Case-sensitive string switch: the four listed model names give true, and
				// anything else, including a null ModelName, falls through to false.
				switch(model)
				{
					case "FTB-860GL":
					case "FTB-860G":
					case "FTB-860":
					case "FTB-880": return true;
				}
				return false;
            }
        }

        #endregion
	}
}
