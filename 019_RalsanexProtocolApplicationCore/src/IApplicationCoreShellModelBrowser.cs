/*
 * Public browser for the application shell. On top of the director activation, unit selection,
 * active unit monitor, report and user file browsers, it exposes the processors the shell works
 * with. Several of these come with the database object ID of their object, and the initialization
 * settings processor also comes with a dependency controller.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core{
    public interface IApplicationCoreShellModelBrowser : IDirectorActivatorStatusModelBrowser, IUnitSelectionModelBrowser,IDirectorActivationProcessorBrowser, IActiveUnitMonitorBrowser,
                                                               IReportGenerationModelBrowser, IReportDetailsModelBrowser, IReportJobInformationModelBrowser, IUserFileManagementModelBrowser, IModelBrowser {

        #region IDbSelectionUnitInfoProviderProcessor Members
        IDbSelectionUnitInfoProviderProcessor SelectionUnitInfoProviderProcessor { get; }
        #endregion

        #region ITestApplicationSelectionWaitFormProcessor Members
        ITestApplicationSelectionWaitFormProcessor TestApplicationSelectionWaitFormProcessor { get; }
        #endregion

        #region IDbRunningTestMonitorProcessor Members
        IDbRunningTestMonitorProcessor RunningTestMonitorProcessor { get; }
        /// <summary>
        /// IDbObjectID is the same type that IClientModelPublicationFactory.CreateModelID turns
        /// into an IModelID for model providers.
        /// </summary>
        IDbObjectID RunningTestMonitorID { get; }
        #endregion

        #region DirectorTestExclusivityMonitorProcessor Members
        IDbDirectorTestExclusivityMonitorProcessor DirectorTestExclusivityMonitorProcessor { get; }
        IDbObjectID DirectorTestExclusivityMonitorID { get; }
        #endregion

        #region IDbShellInitializationSettingsProcessor Members
        IDbObjectID DbShellInitializationSettingsID { get; }
        IDbShellInitializationSettingsProcessor DbShellInitializationSettingsProcessor { get; }
        IDbModelProcessorDependenciesController<IDbShellInitializationSettingsCtrlDependenciesProvider> DbShellInitializationSettingsCtrlDependenciesProvider { get; }
        #endregion

        #region IDbResourcesManagerProcessor Members
        /// <summary>
        /// Typed as IApplicationCoreResourcesManagerProcessor, so through this browser a caller can
        /// set the default director to activate and the restore-settings flag.
        /// </summary>
        IApplicationCoreResourcesManagerProcessor ResourcesManagerProcessor { get; }
        #endregion

     #region IDbUnitPresentationGroupActivatorProcessor Members
     IDbUnitPresentationGroupActivatorProcessor UnitPresentationGroupActivatorProcessor { get; }
     #endregion

     #region IDbRestoreDatabaseProcessor Members
     IClientRestoreDefaultProcessor RestoreDefaultProcessor { get; }
     #endregion


   }
}
