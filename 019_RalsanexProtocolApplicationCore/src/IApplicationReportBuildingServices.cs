/*
 * Factory methods for report layout. They create organization and view IDs, list and zone
 * workspace view IDs, list view info with title options, and report workspace builders for list
 * and zone layouts.
 */
using System;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Application.Core {
    public interface IApplicationReportBuildingServices {
        OrganizationID CreateOrganizationID(OrganizationID parent, string ID);
        ViewID CreateViewID(Type viewType, ViewContext context);
        ViewID CreateListWorkspaceViewID(ViewContext context);
        /// <summary>
        /// Priority is a UInt32 and cannot be negative, unlike the int priorityOrder taken by the
        /// page folder and tab view info factories.
        /// </summary>
        IReportListViewInfo CreateListWorkspaceViewInfo(bool titleEnabled, TitleNumberingMode titleNumberingMode, TitleIndentationMode titleIndentationMode, bool tableOfContentEntryEnabled, string title, bool pageBreakBeforeSection, UInt32 priority);
        IReportWorkspaceBuilder CreateReportListWorkspaceBuilder(ViewID ID, Object viewTag);
        /// <summary>
        /// Both the list and the zone builder have an overload without viewTag, for a builder with
        /// no tag object attached.
        /// </summary>
        IReportWorkspaceBuilder CreateReportListWorkspaceBuilder(ViewID ID);
        ViewID CreateZoneWorkspaceViewID(ViewContext context);
        IReportWorkspaceBuilder CreateReportZoneWorkspaceBuilder(ViewID ID, Object viewTag);
        IReportWorkspaceBuilder CreateReportZoneWorkspaceBuilder(ViewID ID);
    }
}
