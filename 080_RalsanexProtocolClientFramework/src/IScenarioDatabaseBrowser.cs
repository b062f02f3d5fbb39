namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Browses the scenarios of a scenario manager.
    /// </summary>
    internal interface IScenarioDatabaseBrowser
    {
    }
}
