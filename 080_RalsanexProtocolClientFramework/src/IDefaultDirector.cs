namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// The director activated when no director of the database is.
    /// </summary>
    public interface IDefaultDirector : IClientUnitController
    {
    }
}
