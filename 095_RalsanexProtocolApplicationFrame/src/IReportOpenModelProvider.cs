/*
 * Exposes drive detection as an IModelID plus controller but user file management only as an
 * IModelID, whereas IImportAndExportModelProvider gives both a controller.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Application.ModelServices;

    public interface IReportOpenModelProvider : IModelProvider
    {
        //DDM model
        IModelID DriveDetectionModelID { get; }
        IDbDriveDetectionModelCtrl DriveDetectionModelCtrl { get; }

        //UFM model
        IModelID UserFileManagementModelID { get; }

    }
}
