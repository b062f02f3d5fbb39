namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Creates a director.
    /// </summary>
    internal interface IDirectorCreator : IClientUnitCreator<IDirector>
    {
    }
}
