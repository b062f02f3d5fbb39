/*
 * Gives RFC 2544 flags from the manifest's model name: whether the test is available at all, the
 * as-remote flag, and whether pass/fail verdicts apply.
 */
namespace Ralsanex.Product86x.Instrument.ProductManager
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.DetectionTypes;
    using Ralsanex.Protocol.Capability.Framework;

    internal class Rfc2544Capabilities86x :  Capabilities, IRfc2544Capabilities
    {
        #region MemberVariables
        private readonly IProtocolModuleManifest m_moduleManifest;
        #endregion

        #region Constructors

        public Rfc2544Capabilities86x(IProtocolModuleManifest moduleManifest)
        {
            Guard.ThrowIfParamNull(moduleManifest, "moduleManifest");
            this.m_moduleManifest = moduleManifest;
        }

        #endregion

		#region IRfc2544Capabilities

        /// <summary>
        /// Indicates whether RFC 2544 testing is enabled on this module.
        /// </summary>
        public bool Rfc2544Enabled
        {
            get
            {
				string model = this.m_moduleManifest.ModelName;
				// The separate "FTB-860GL" case returns the same true as the other three, so all
				// four listed names enable RFC 2544; only unlisted or null names give false.
				switch(model)
				{
					case "FTB-860GL":   return true;
					case "FTB-860G":
					case "FTB-860":
					case "FTB-880":		return true;
				}
				return false;
            }

        }

        public bool Rfc2544AsRemoteEnabled
        {
            get
            {
                string model = this.m_moduleManifest.ModelName;
                // Single-case switch: true only for an exact "FTB-860GL" match, which is also the
                // one model for which PassFailVerdictEnabled below is false.
                switch (model)
                {
                    case "FTB-860GL": return true;
                }
                return false;
            }
        }
        public bool PassFailVerdictEnabled
        {
            get
            {
                return this.m_moduleManifest.ModelName != "FTB-860GL";
            }
        }

        #endregion
	}
}
