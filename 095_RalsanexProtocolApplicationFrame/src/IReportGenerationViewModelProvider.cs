namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.Framework.Types;

    /// <summary>
    /// Assembles all the models containers needed to generate the report.
    /// </summary>
    public interface IReportGenerationViewModelProvider : IModelProvider
    {
        // Report Generation Model
        IModelID ReportGenerationModelID { get; }
        /// <summary>
        /// Every model ID in this provider is paired with its controller, so views can both read
        /// and write each model.
        /// </summary>
        IDbReportGenerationModelCtrl ReportGenerationModelCtrl { get; }

        // Report Generation Information Model
        IModelID ReportGenerationInfoModelID { get; }
        IDbReportGenerationInfoModelCtrl ReportGenerationInfoModelCtrl { get; }

        // Report Generation Details Model
        IModelID ReportDetailsModelID { get; }
        IDbReportDetailsModelCtrl ReportDetailsModelCtrl { get; }

        // Report Generation Job Information Model
        IModelID ReportJobInformationModelID { get; }
        /// <summary>
        /// Job information is held in its own model, apart from the report details.
        /// </summary>
        IDbReportJobInformationModelCtrl ReportJobInformationModelCtrl { get; }

        // Report Generation Selection Unit Info Model
        IModelID DbActiveUnitMonitorID { get; }
        /// <summary>
        /// This provides information on the active test unit for the report.
        /// </summary>
        IDbSelectionUnitInfoProviderProcessor SelectionUnitInfoProviderOperation { get; }

        // Drive detection model (to know if a drive is connected to save reports)
        IModelID DriveDetectionModelID { get; }
        /// <summary>
        /// Drive detection lets the view know whether any drive is connected before a report is
        /// saved.
        /// </summary>
        IDbDriveDetectionModelCtrl DriveDetectionModelCtrl { get; }
    }
}
