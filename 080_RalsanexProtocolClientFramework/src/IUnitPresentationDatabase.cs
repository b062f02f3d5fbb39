namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Holds the presentations of a unit.
    /// </summary>
    internal interface IUnitPresentationDatabase : IUnitPresentationDatabasePublisher, IUnitPresentationControllerDatabaseBrowser, IUnitPresentationAccessDatabaseBrowser
    {
    }
}
