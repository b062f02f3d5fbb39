namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// The model container of a director; it holds the activation model of its scenarios.
    /// </summary>
    public interface IDirectorModelContainer : IModelContainer, IScenarioActivationModelBrowser
    {
    }
}
