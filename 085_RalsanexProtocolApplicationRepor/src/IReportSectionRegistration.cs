using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Application.Report
{
    /// <summary>
    /// An interface for registering section into the layout.
    /// The registration is an interface bridge to a component, between the document and the
    /// transaction/registry service.
    /// </summary>
    public interface IReportSectionRegistration
    {
        #region Registration
        /// <summary>
        /// Adds a new section to the layout, the section will be poked and created by
        /// the given builder type in the viewinfo.
        /// </summary>
        /// <param name="builder">The builder that will do the built of the section</param>
        /// <param name="viewInfo">The view information of what layout this section will take
        /// in the visualisation and formatting of a from-view-to-print document</param>
        /// <param name="workspaceID">The ID that will be used to call against when placing the view
        /// inside the registration service as a child from its parent</param>
        void Add(IReportSectionBuilder builder, IReportSectionViewInfo viewInfo, ViewID workspaceID);

        /// <summary>
        /// Adds a new section to the layout, the section will be poked and created by
        /// the given builder type in the viewinfo.
        /// </summary>
        /// <param name="builder">The builder that will do the built of the section</param>
        /// <param name="viewInfo">The view information of what layout this section will take
        /// in the visualisation and formatting of a from-view-to-print document</param>
        void Add(IReportSectionBuilder builder, IReportSectionViewInfo viewInfo);

        /// <summary>
        /// Finds the section and removes it from the layout.
        /// </summary>
        /// <param name="viewToRemove">The viewID that is to be searched for in the registration and </param>
        void Remove(ViewID viewToRemove);
        #endregion
    }
}
