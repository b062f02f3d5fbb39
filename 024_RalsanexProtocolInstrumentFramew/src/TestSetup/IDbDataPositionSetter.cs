namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    /// <summary>
    /// Setter of a feature's position: the new value moves the matching connection points of the
    /// blueprint.
    /// </summary>
    public interface IDbDataPositionSetter<T> : IDbDataSetter<T>
    {
    }
}
