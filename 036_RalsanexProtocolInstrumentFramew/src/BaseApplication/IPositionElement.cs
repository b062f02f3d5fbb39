namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    /// <summary>
    /// An element of a position container; specific positions add their own members.
    /// </summary>
    public interface IPositionElement
    {
    }
}
