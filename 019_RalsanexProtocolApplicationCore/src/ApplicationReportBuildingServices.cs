/*
 * Gives report-building code one service for making organization and view IDs, report list view
 * info, and list or zone workspace builders. Plain IDs and view info are built here with new.
 * Workspace view IDs and builders are delegated to the injected IReportWorkspaceBuilderFactory.
 * The factory reference is the only state, and it is set once in the constructor.
 */
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.UI.Framework;
using System;
using System.Diagnostics.CodeAnalysis;


namespace Ralsanex.Protocol.Application.Core
{
  [CoverageExclude]
  public sealed class ApplicationReportBuildingServices : IApplicationReportBuildingServices
  {
    /// <summary>
    /// The factory goes through Guard.ThrowIfParamNull before it is stored. Every workspace method
    /// below calls it without a further check.
    /// </summary>
    public ApplicationReportBuildingServices(IReportWorkspaceBuilderFactory reportWorkspaceBuilderFactory)
    {
      Guard.ThrowIfParamNull(reportWorkspaceBuilderFactory, "reportWorkspaceBuilderFactory");
      m_reportWorkspaceBuilderFactory = reportWorkspaceBuilderFactory;
    }

    /// <summary>
    /// Builds the ID from the parent and the local ID string. Nothing is looked up or checked here.
    /// </summary>
    public OrganizationID CreateOrganizationID(OrganizationID parent, string ID)
    {
      return new OrganizationID(parent, ID);
    }

    public ViewID CreateViewID(Type viewType, ViewContext context)
    {
      return new ViewID(viewType, context);
    }

    public ViewID CreateListWorkspaceViewID(ViewContext context)
    {
      return m_reportWorkspaceBuilderFactory.CreateReportListWorkspaceViewID(context);
    }

    /// <summary>
    /// All seven arguments go to ReportListViewInfo unchanged and in the same order. Priority is
    /// unsigned, so negative values cannot be passed.
    /// </summary>
    public IReportListViewInfo CreateListWorkspaceViewInfo(bool titleEnabled, TitleNumberingMode titleNumberingMode, TitleIndentationMode titleIndentationMode, bool tableOfContentEntryEnabled, string title, bool pageBreakBeforeSection, uint priority)
    {
      return new ReportListViewInfo(titleEnabled, titleNumberingMode, titleIndentationMode, tableOfContentEntryEnabled, title, pageBreakBeforeSection, priority);
    }

    /// <summary>
    /// List builder overload that also forwards a view tag. The overload below omits the tag and
    /// calls the factory's one-argument form.
    /// </summary>
    public IReportWorkspaceBuilder CreateReportListWorkspaceBuilder(ViewID ID, object viewTag)
    {
      return m_reportWorkspaceBuilderFactory.CreateReportListWorkspaceBuilder(ID, viewTag);
    }

    public IReportWorkspaceBuilder CreateReportListWorkspaceBuilder(ViewID ID)
    {
      return m_reportWorkspaceBuilderFactory.CreateReportListWorkspaceBuilder(ID);
    }

    /// <summary>
    /// Zone counterpart of CreateListWorkspaceViewID. It asks the same factory for a zone rather
    /// than a list workspace view ID.
    /// </summary>
    public ViewID CreateZoneWorkspaceViewID(ViewContext context)
    {
      return m_reportWorkspaceBuilderFactory.CreateReportZoneWorkspaceViewID(context);
    }

    public IReportWorkspaceBuilder CreateReportZoneWorkspaceBuilder(ViewID ID, object viewTag)
    {
      return m_reportWorkspaceBuilderFactory.CreateReportZoneWorkspaceBuilder(ID, viewTag);
    }

    public IReportWorkspaceBuilder CreateReportZoneWorkspaceBuilder(ViewID ID)
    {
      return m_reportWorkspaceBuilderFactory.CreateReportZoneWorkspaceBuilder(ID);
    }

    /// <summary>
    /// Read-only after construction and shared by every delegating method.
    /// </summary>
    readonly IReportWorkspaceBuilderFactory m_reportWorkspaceBuilderFactory;
  }
}
