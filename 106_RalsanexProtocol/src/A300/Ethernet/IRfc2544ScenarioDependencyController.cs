/*
 * Declares a parameterless callback that returns an RFC2544 scenario UI elements provider on
 * demand.
 */
namespace Ralsanex.Protocol.A300.Ethernet
{
    public delegate IRFC2544ScenarioUIElementsProvider ScenarioRFCUIElementsProviderCallBack();
}
