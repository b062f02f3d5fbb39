namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// IScenarioActivationModel accessor.
    /// </summary>
    public interface IScenarioActivationModelBrowser
    {
        /// <summary>
        /// Gets the scenario activation model.
        /// </summary>
        IScenarioActivationModel ScenarioActivationModel { get; }
    }
}
