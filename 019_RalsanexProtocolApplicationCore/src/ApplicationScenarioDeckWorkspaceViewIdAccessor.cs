/*
 * Computes the deck workspace view ID for one scenario once, when constructed, and exposes it
 * through ViewId.
 */
namespace Ralsanex.Protocol.Application.Core {
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Protocol.Client.Framework.Types;

    internal sealed class ApplicationScenarioDeckWorkspaceViewIdAccessor : IApplicationScenarioDeckWorkspaceViewIdAccessor {
        public ApplicationScenarioDeckWorkspaceViewIdAccessor ( IApplicationViewBuildingServices viewBuildingServices, OrganizationID scenarioID ) {
            // The ID is built from the DeckWorkspace type and a ViewContext holding the scenario
            // ID, and it is never recomputed afterwards.
            ViewId = viewBuildingServices.CreateViewID(typeof( DeckWorkspace), new ViewContext(scenarioID));
        }

        public ViewID ViewId { get; private set; }
    }
}
