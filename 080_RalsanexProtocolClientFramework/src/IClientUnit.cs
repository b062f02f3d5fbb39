namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// A unit of the shell hierarchy (shell, director, scenario manager, scenario): controlled through its lifecycle and
    /// identified by its organization ID.
    /// </summary>
    public interface IClientUnit : IClientUnitController, IClientUnitServiceAccess
    {
    }
}
