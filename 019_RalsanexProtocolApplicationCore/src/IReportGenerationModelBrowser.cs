/*
 * Model browser for report generation. It exposes three pairs of database object ID and
 * controller, for report generation, report generation info and drive detection.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.ModelServices;



namespace Ralsanex.Protocol.Application.Core

{
    public interface IReportGenerationModelBrowser

        : IModelBrowser

    {

        IDbObjectID ReportGenerationModelID { get; }



        IDbReportGenerationModelCtrl ReportGenerationModelCtrl { get; }



        IDbObjectID ReportGenerationInfoModelID { get; }



        IDbReportGenerationInfoModelCtrl ReportGenerationInfoModelCtrl { get; }



        IDbObjectID DriveDetectionModelID { get; }



        IDbDriveDetectionModelCtrl DriveDetectionModelCtrl { get; }



        /// <summary>
        /// This dependencies controller is typed on IDbDriveDetectionModelProvider.
        /// </summary>
        IDbModelProcessorDependenciesController<IDbDriveDetectionModelProvider>

            ReportGenerationInfoDependenciesController { get; }

    }

}
