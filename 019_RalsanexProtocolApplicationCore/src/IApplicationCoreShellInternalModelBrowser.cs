/*
 * Shell browser that folds the public shell browser, its dependency controller access and more
 * browser contracts into one type, and adds the selection unit info container processor.
 */
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core{
    /// <summary>
    /// Several listed interfaces, such as IUnitSelectionModelBrowser and the report browsers,
    /// already come through IApplicationCoreShellModelBrowser; listing them again changes nothing
    /// in C#.
    /// </summary>
    public interface IApplicationCoreShellInternalModelBrowser : 
        IApplicationCoreShellModelBrowser, IDirectorActivatorStatusModelBrowser, IDirectorActivationProcessorBrowser, 
        IReportGenerationModelBrowser, IReportDetailsModelBrowser, IReportJobInformationModelBrowser, IUserFileManagementModelBrowser,
        ISelectionModelBrowser, IUnitSelectionModelBrowser, IActiveUnitMonitorProcessorBrowser, IActiveUnitMonitorBrowser, 
        IApplicationCoreShellDbModelProcessorDependenciesCtrlAccess, IUnitPresentationGroupActivatorModelBrowser {

        #region IDbSelectionUnitInfoContainerProcessor Members
        IDbSelectionUnitInfoContainerProcessor SelectionUnitInfoContainerProcessor { get; }
        #endregion

    }
}
