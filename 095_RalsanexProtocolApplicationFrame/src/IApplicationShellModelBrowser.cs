namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    /// <summary>
    /// What the director and scenario publishers read from the shell model container (implemented
    /// by ApplicationShellModelContainer through its ApplicationCoreShellModelContainer base).
    /// </summary>
    public interface IApplicationShellModelBrowser
    {
        IDbObjectID DbShellInitializationSettingsID { get; }
        IDbShellInitializationSettingsProcessor DbShellInitializationSettingsProcessor { get; }
        IDbModelProcessorDependenciesController<IDbDriveDetectionModelProvider> ReportGenerationInfoDependenciesController { get; }
        IDbObjectID ReportGenerationInfoModelID { get; }
        IDbObjectID ReportGenerationModelID { get; }
        IDbObjectID ReportDetailsModelID { get; }
        IClientRestoreDefaultProcessor RestoreDefaultProcessor { get; }
        IDbDriveDetectionModelCtrl DriveDetectionModelCtrl { get; }
        IDbObjectID DriveDetectionModelID { get; }
        IDbReportDetailsModelCtrl ReportDetailsModelCtrl { get; }
        IDbReportGenerationInfoModelCtrl ReportGenerationInfoModelCtrl { get; }
        IDbReportGenerationModelCtrl ReportGenerationModelCtrl { get; }
        IDbReportJobInformationModelCtrl ReportJobInformationModelCtrl { get; }
        IDbObjectID ReportJobInformationModelID { get; }
        IDbSelectionUnitInfoProviderProcessor SelectionUnitInfoProviderProcessor { get; }
        IDbUnitPresentationGroupActivatorProcessor UnitPresentationGroupActivatorProcessor { get; }
        IDbModelProcessorDependenciesController<IDbUserFileManagementModelProvider> UserFileManagementDependenciesController { get; }
        IDbUserFileManagementModelCtrl UserFileManagementModelCtrl { get; }
        IDbObjectID UserFileManagementModelID { get; }
    }
}
