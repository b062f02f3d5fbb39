using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Provides access to all 'application' views for a test that contains a DSN-through configuration.
    /// </summary>
    public interface IDsnThroughScenarioParameterSettingsView : IDsnPdhBertThroughScenarioParameterSettingsView
    {
        /// <summary>
        /// Gets the physical interface configuration view.
        /// </summary>
        /// <value>
        /// The physical interface configuration view.
        /// </value>
        IThroughDsnPhysicalInterfaceConfigurationControlView PhysicalInterfaceConfigurationView { get; }
        
        /// <summary>
        /// The auto detect app control view.
        /// </summary>
        IAutoDetectAppControlView AutoDetectAppControlView { get; }
    }
}
