namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Browses the presentations of a unit.
    /// </summary>
    internal interface IUnitPresentationDatabaseBrowser
    {
    }
}
