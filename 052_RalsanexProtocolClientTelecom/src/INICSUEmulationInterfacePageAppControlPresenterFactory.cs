/*
 * Typed factory that builds the four presenters of the NICSU emulation interface page, each from
 * its view interface and a matching model provider. Only the physical interface presenter also
 * takes a layout parameter, for the auto-detect form.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface INICSUEmulationInterfacePageAppControlPresenterFactory : ITypedFactory
    {
        NICSUEmulationPhysicalInterfaceConfigurationPresenter CreateNICSUEmulationPhysicalInterfaceConfigurationPresenter(
            INICSUEmulationPhysicalInterfaceConfigurationControlView view,
            INICSUEmulationScenarioParameterSettingsModelProvider modelProvider,
            IAutoDetectFormGetterLayoutParam autoDetectFormGetterLayoutParam);

        RxFreqAppControlPresenter CreateRxFrequencyControlPresenter(
            IRxFrequencyView view,
            IFrequencyRxModelProvider modelProvider);

        /// <summary>
        /// Clock sync gets the general test-operation provider rather than a dedicated one; it is
        /// the same type the parameter settings provider exposes as TestOperationModelProvider.
        /// </summary>
        ClockSyncAppControlPresenter CreateClockSyncAppControlPresenter(
            IClockSyncAppControlView view,
            TestCaseHandler.ITestOperationModelProvider modelProvider);

        NICSUEmulationDs1LoopbackAppControlPresenter CreateDs1LoopbackAppControlPresenter(
            INICSUEmulationDs1LoopbackAppControlView view,
            INICSUEmulationDs1LoopbackAppControlModelProvider modelProvider);
    }
}
