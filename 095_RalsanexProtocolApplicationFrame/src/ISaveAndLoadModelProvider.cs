/*
 * Model provider that also extends IFactoryDefaultSettingsModelProvider and gathers a
 * save-and-load processor, a test operation controller, an active-unit model ID with its
 * selection-unit processor, restore-default and test-portal setup operations, and drive detection
 * as ID plus controller.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

    public interface ISaveAndLoadModelProvider : IFactoryDefaultSettingsModelProvider, IModelProvider
    {
        /// <summary>
        /// This is the same IDbSaveAndLoadProcessor type that IApplicationDirectorModelBrowser
        /// exposes as SaveAndLoadProcessor.
        /// </summary>
        IDbSaveAndLoadProcessor SaveAndLoadOperation { get; }
        ITestOperationCtrl TestOperation { get; }

        //DBAUM
        IModelID DbActiveUnitMonitorID { get; }
        IDbSelectionUnitInfoProviderProcessor SelectionUnitInfoProviderOperation { get; }

        // Restore default settings
        IClientRestoreDefaultProcessor RestoreDefaultOperation { get; }
        ICtrlTestPortalSetup TestPortalSetupOperation { get; }

        // Drive detection model (to know if a drive is connected to save reports)
        IModelID DriveDetectionModelID { get; }
        IDbDriveDetectionModelCtrl DriveDetectionModelCtrl { get; }
    }
}
