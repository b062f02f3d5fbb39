namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    /// <summary>
    /// The database manager: the object provider that the shipment managers deliver from.
    /// </summary>
    internal interface IDbManager : IObjectProvider
    {
    }
}
