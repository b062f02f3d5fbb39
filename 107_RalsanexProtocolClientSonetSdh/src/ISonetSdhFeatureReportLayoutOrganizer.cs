namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Protocol.Application.Core;
    using global::Ralsanex.Protocol.Application.ModelServices;
    using global::Ralsanex.Protocol.Client.Framework;
    using global::Ralsanex.Protocol.Client.Framework.Types;

    /// <summary>
    /// Places the SONET/SDH sections in the report: each has a workspace ID and a position number.
    /// </summary>
    public interface ISonetSdhFeatureReportLayoutOrganizer : IApplicationCoreReportLayoutOrganizer, ILayoutOrganizer, IActivable, IInitializable
    {
        /// <summary>Sets performance monitoring section L/RS workspace ID</summary>
        ViewID PerformanceMonitoringSectionWorkspaceID { set;}
        
        /// <summary>Sets performance monitoring report position</summary>
        uint PerformanceMonitoringReportPosition { set;}

        /// <summary>Sets alarms section workspace ID</summary>
        ViewID AlarmsSectionWorkspaceID { set;}

        /// <summary>Sets section line RS/MS alarm report position</summary>
        uint SectionLineRsMsAlarmReportPosition { set;}

        /// <summary>Sets Sts AU alarm report position</summary>
        uint StsAuAlarmReportPosition { set;}

        /// <summary>Sets Vt TU alarm report position</summary>
        uint VtTuAlarmReportPosition { set;}

        /// <summary>Sets errors section workspace ID</summary>
        ViewID ErrorsSectionWorkspaceID { set; }

        /// <summary>Sets section line RS/MS error report position</summary>
        uint SectionLineRsMsErrorReportPosition { set; }

        /// <summary>Sets Sts AU error report position</summary>
        uint StsAuErrorReportPosition { set; }

        /// <summary>Sets Vt TU error report position</summary>
        uint VtTuErrorReportPosition { set; }

        /// <summary>Sets sonet sdh and flexible flexible type change adaptive controller</summary>
        IAdaptiveContentLayoutController SonetSdhAndLopTypeChangeAdaptiveContent { set; }

        /// <summary>
        /// Rebuilds the layouts for the given transmit and receive contents; both are needed
        /// because sections depend on direction.
        /// </summary>
        void UpdateSonetSdhLopTypeLayouts(ISonetSdhAndLopTypeChangeAdaptiveContent adaptiveContentTx, ISonetSdhAndLopTypeChangeAdaptiveContent adaptiveContentRx);
        /// <summary>
        /// Marks the layouts stale without rebuilding; UpdateSonetSdhLopTypeLayouts must follow
        /// before they are used.
        /// </summary>
        void InvalidateSonetSdhLopTypeLayouts();

        /// <summary>
        /// Traces and labels appear in two places, test setup and their own section, each with its
        /// own workspace and position.
        /// </summary>
        ViewID TracesLabelsInTestSetupSectionWorkspaceID { set; }
        ViewID TracesLabelsSectionWorkspaceID { set;}
        
        uint TracesLabelsInTestSetupReportPosition { set; }
        uint TracesLabelsReportPosition { set; }

        /// <summary>
        /// Decides which directions, and so which sections, take part.
        /// </summary>
        DirectionConfiguration DirectionConfiguration { set; }
    }
}
