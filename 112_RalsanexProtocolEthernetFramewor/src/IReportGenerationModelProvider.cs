using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    /// <summary>
    /// Instrument scenario models plus the report generator, the report popup action and test
    /// condition statistics.
    /// </summary>
    public interface IReportGenerationModelProvider : IProtocolInstrumentBasedScenarioModelProvider, 
                                                        IRemoteSystemControlSettingsModelProvider,
                                                        IModelProvider
    {        
        /// <summary>
        /// This object exposes the Report Generator services.
        /// </summary>
        IReportGenerator ReportGenerator { get; }

        /// <summary>
        /// This ApplicationActionLauncherButtonPresenter provides the action for current scenario.
        /// When this action is executed, a popUp window launches for report saving.
        /// </summary>
        Action ReportPopUpLauncherAction { get; }

        /// <summary>
        /// This model object provides the TestConditionStatistic.
        /// </summary>
        ITestConditionStatistic TestConditionStatisticModel { get; }
    }
}
