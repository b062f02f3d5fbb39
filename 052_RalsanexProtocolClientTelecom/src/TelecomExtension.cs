using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Registers the telecom scenario extension with the framework.
    /// </summary>
    [CoverageExcludeAttribute]
    class TelecomExtension : ScenarioExtension
    {
        protected override ApplicationExtensionID CreateApplicationExtensionID()
        {
            return new ApplicationExtensionID("TelecomScenarioExtension");
        } //end of protected override ApplicationExtensionID CreateApplicationExtensionID()
    } //end of class TelecomExtension : ScenarioExtension
} //end of namespace Ralsanex.Protocol.Client.Telecom
