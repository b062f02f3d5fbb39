/*
 * Decides whether the remote loop-up feature is available, using the module manifest's model name
 * as the only input.
 */
namespace Ralsanex.Product86x.Instrument.ProductManager
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.DetectionTypes;
    using Ralsanex.Protocol.Capability.Framework;

    internal class RemoteSystemControlCapabilities86x :  Capabilities, IRemoteSystemControlCapabilities
    {
        private readonly IProtocolModuleManifest m_moduleManifest;
        public RemoteSystemControlCapabilities86x(IProtocolModuleManifest moduleManifest)
        {
            Guard.ThrowIfParamNull(moduleManifest, "moduleManifest");

            this.m_moduleManifest = moduleManifest;
        }
		#region IRemoteSystemControlCapabilities

        public bool RemoteLoopUpFeatureEnabled
        {
            get
            {
				string model = this.m_moduleManifest.ModelName;
				// Of the four listed names, "FTB-860GL" is the only one mapped to false. It and
				// any unlisted or null name end up false, so only three models enable the feature.
				switch(model)
				{
					case "FTB-860GL":	return false;
					case "FTB-860G":
					case "FTB-860":
					case "FTB-880":		return true;
				}
				return false;
            }
        }

        #endregion
	}
}
