/*
 * Start/stop model provider. On top of the test activation model ID it exposes the test activation
 * controller, the report generation info ID and controller, the unit presentation group activator
 * processor and the suspend/resume notifier.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;

using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;



namespace Ralsanex.Protocol.Application.Core

{
    public interface IStartStopModelProvider

        : ITestActivationModelProvider

        , IModelProvider

    {

        ITestActivationCtrl TestActivation { get; }



		IModelID ReportGenerationInfoModelID { get; }



        IDbReportGenerationInfoModelCtrl ReportGenerationInfoModelCtrl { get; }



        IDbUnitPresentationGroupActivatorProcessor UnitPresentationGroupActivatorProcessor { get; }

        ISuspendResumeNotifier SuspendResumeNotifier { get; }

    }

}
