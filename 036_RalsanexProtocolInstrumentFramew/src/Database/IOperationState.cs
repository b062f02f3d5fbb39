namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// Operation state carried by a database item; it has no members of its own.
    /// </summary>
    public interface IOperationState
    {
    }
}
