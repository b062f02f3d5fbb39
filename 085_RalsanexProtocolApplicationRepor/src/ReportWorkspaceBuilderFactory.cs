/*
 * Maps the list and zone workspace kinds to view IDs and builders. Each ViewID pairs the workspace
 * type with the given context, and each builder is a ReportWorkspaceBuilder closed over that type.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;


namespace Ralsanex.Protocol.Application.Report
{
    internal sealed class ReportWorkspaceBuilderFactory : IReportWorkspaceBuilderFactory
    {
        public Ralsanex.Kernos.UI.Framework.ViewID CreateReportListWorkspaceViewID(Ralsanex.Kernos.UI.Framework.ViewContext context)
        {
            return new ViewID(typeof(ReportListWorkspace), context);
        }

        public IReportWorkspaceBuilder CreateReportListWorkspaceBuilder(ViewID viewID)
        {
            return new ReportWorkspaceBuilder<ReportListWorkspace>(viewID);
        }

        /// <summary>
        /// The tag overloads pass the tag through to the builder, whose constructor throws on a
        /// null tag.
        /// </summary>
        public IReportWorkspaceBuilder CreateReportListWorkspaceBuilder(ViewID viewID, object viewTag)
        {
            return new ReportWorkspaceBuilder<ReportListWorkspace>(viewID, viewTag);
        }

        public ViewID CreateReportZoneWorkspaceViewID(ViewContext context)
        {
            return new ViewID(typeof(ReportZoneWorkspace), context);
        }

        public IReportWorkspaceBuilder CreateReportZoneWorkspaceBuilder(ViewID viewID)
        {
            return new ReportWorkspaceBuilder<ReportZoneWorkspace>(viewID);
        }

        public IReportWorkspaceBuilder CreateReportZoneWorkspaceBuilder(ViewID viewID, object viewTag)
        {
            return new ReportWorkspaceBuilder<ReportZoneWorkspace>(viewID, viewTag);
        }
    }
}
