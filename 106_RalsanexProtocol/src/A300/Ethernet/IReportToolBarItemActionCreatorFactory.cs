using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// A typed factory to create a ReportPopUpLauncherAction instance.
    /// </summary>
    public interface IReportToolBarItemActionCreatorFactory : ITypedFactory
    {
        /// <summary>
        /// Container-created instance. Hand it back through Release when it is no longer used.
        /// </summary>
        ReportPopUpLauncherAction CreateReportPopUpLauncherAction();
        /// <summary>
        /// Returns an action from CreateReportPopUpLauncherAction to the container for disposal.
        /// </summary>
        void Release(ReportPopUpLauncherAction action);
    }
}
