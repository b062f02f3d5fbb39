/*
 * View accessor exposing two ViewID values and one OrganizationID, all getter-only, so
 * implementers supply these identifiers and callers cannot change them.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Client.Framework.Types;

    public interface IApplicationScenarioManagerInterfaceTabWorkspaceAccessor : IViewAccessor
    {
        ViewID InterfaceTabWorkspaceViewID { get; }
        ViewID ParameterSettingsAreaDeckWorkspaceViewID { get; }
        OrganizationID ParameterSettingsAreaDeckWorkspaceOrganizationID { get; }
    }
}
