/*
 * Model provider exposing drive detection and user file management, each as both an IModelID and a
 * controller interface; IReportOpenModelProvider gives user file management only as an IModelID.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.Framework.Types;

    public interface IImportAndExportModelProvider : IModelProvider
    {
        //DDM model
        IModelID DriveDetectionModelID { get; }
        IDbDriveDetectionModelCtrl DriveDetectionModelCtrl { get; }

        //UFM model
        IDbUserFileManagementModelCtrl UserFileManagementModelCtrl { get; }
        IModelID UserFileManagementModelID { get; }
    }
}
