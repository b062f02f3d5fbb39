using System.Collections.Generic;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Application.Report
{
    /// <summary>
    /// Interface for the registered service that holds workspaces. The ID:s for this set are different from
    /// the ID:s for the view map in the ReportGeneration service.
    /// </summary>
    public interface IReportRegisteredWorkspaceService
    {
        /// <summary>
        /// Returns all workspaces registered in the service.
        /// </summary>
        IList<ViewID> GetRegisteredWorkspaces();

        /// <summary>
        /// Fetch all children that is registered binded to a workspace.
        /// </summary>
        /// <param name="workspaceID">The workspace ID that already has children
        /// in the service</param>
        /// <returns>An ordered list of all children that has ever been called
        /// to the service with under the specific workspaceID</returns>
        IList<ViewID> GetWorkspaceRegisteredChildren(ViewID workspaceID);
    }
}
